/*
 * Exposes a Java callback that receives frame data as a byte array, together with an invoker that
 * calls a Java implementation of it. A Java call to onFrame on a managed implementation goes
 * through the cached delegate to n_OnFrame_arrayB. That method copies the Java array into a
 * managed one, runs OnFrame, and copies the managed contents back, so edits made by the handler
 * reach the Java array. The invoker's OnFrame works the other way: it copies the managed array
 * into a new Java array, calls onFrame, then copies any Java-side changes back into the caller's
 * array. Each call therefore copies the whole buffer in both directions, a cost that grows with
 * frame size.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera
{
	public partial class CameraManager
	{
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$FrameCallback", "", "Galvorio.Torrelio.Ml.Camera.CameraManager/IFrameCallbackInvoker")]
		public interface IFrameCallback : IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

			/// <summary>
			/// The connector routes Java's onFrame calls to GetOnFrame_arrayBHandler in the invoker
			/// type.
			/// </summary>
			[global::Android.Runtime.Register ("onFrame", "([B)V", "GetOnFrame_arrayBHandler:Galvorio.Torrelio.Ml.Camera.CameraManager/IFrameCallbackInvoker, Galvorio.Torrelio.MlComputerCameraInner")]
			void OnFrame (byte[] p0);

		}

		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$FrameCallback", DoNotGenerateAcw=true)]
		internal class IFrameCallbackInvoker : global::Java.Lang.Object, IFrameCallback {

			/// <summary>
			/// Peer members keyed by the callback interface's JNI name and shared by all invokers.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraManager$FrameCallback", typeof (IFrameCallbackInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete class, used for the onFrame method
			/// lookup and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static IFrameCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFrameCallback> (handle, transfer);
			}

			/// <summary>
			/// Rejects, with InvalidCastException, a handle whose object is not a FrameCallback,
			/// before the base constructor takes it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					            JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.torrelio.ml.camera.CameraManager.FrameCallback"));
				return handle;
			}

			/// <summary>
			/// Zeroing after the delete makes a repeated Dispose harmless for class_ref.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The class reference is made global so it stays valid after this constructor's JNI
			/// frame ends.
			/// </summary>
			public IFrameCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onFrame_arrayB;
#pragma warning disable 0169
			/// <summary>
			/// Builds the marshalling delegate once and reuses it for every later request.
			/// </summary>
			static Delegate GetOnFrame_arrayBHandler ()
			{
				if (cb_onFrame_arrayB == null)
					cb_onFrame_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnFrame_arrayB);
				return cb_onFrame_arrayB;
			}

			static void n_OnFrame_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Galvorio.Torrelio.Ml.Camera.CameraManager.IFrameCallback __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.IFrameCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// GetArray builds a managed byte[] holding a copy of the Java array without taking
				// over the caller's reference; when p0 comes back null, the copy-back below is
				// skipped.
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				__this.OnFrame (p0);
				// Writes the managed contents back into the Java array, so a handler that changes
				// p0 in place changes what Java sees once the call returns.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
			}
#pragma warning restore 0169

			IntPtr id_onFrame_arrayB;
			public unsafe void OnFrame (byte[] p0)
			{
				// The onFrame method ID is looked up on first use and cached for this invoker.
				if (id_onFrame_arrayB == IntPtr.Zero)
					id_onFrame_arrayB = JNIEnv.GetMethodID (class_ref, "onFrame", "([B)V");
				// NewArray creates a Java byte[] holding a copy of p0 for the call.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onFrame_arrayB, __args);
				// After the call, Java-side changes are copied into the caller's array, and the
				// local reference is released.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
