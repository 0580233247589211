/*
 * Exposes a Java callback that receives image data as a byte array, together with an invoker for
 * calling a Java implementation of it. Java calls to onImage on a managed implementation go
 * through the cached delegate to n_OnImage_arrayB. That method copies the Java array into a
 * managed one, runs OnImage, and writes the managed contents back, so in-place edits are visible
 * to Java. The invoker's OnImage copies the managed array into a new Java array, calls onImage,
 * then copies any changes back into the caller's array, so each call copies the whole buffer both
 * ways.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera
{
	public partial class CameraManager
	{
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$ImageCallback", "", "Galvorio.Torrelio.Ml.Camera.CameraManager/IImageCallbackInvoker")]
		public interface IImageCallback : IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

			/// <summary>
			/// The connector routes Java's onImage calls to GetOnImage_arrayBHandler in the invoker
			/// type.
			/// </summary>
			[global::Android.Runtime.Register ("onImage", "([B)V", "GetOnImage_arrayBHandler:Galvorio.Torrelio.Ml.Camera.CameraManager/IImageCallbackInvoker, Galvorio.Torrelio.MlComputerCameraInner")]
			void OnImage (byte[] p0);

		}

		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$ImageCallback", DoNotGenerateAcw=true)]
		internal class IImageCallbackInvoker : global::Java.Lang.Object, IImageCallback {

			/// <summary>
			/// Peer members keyed by the callback interface's JNI name and shared by all invokers.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraManager$ImageCallback", typeof (IImageCallbackInvoker));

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
			/// Global reference to the wrapped object's concrete class, used for the onImage lookup
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			public static IImageCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IImageCallback> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException for a handle whose object is not an ImageCallback,
			/// before the base constructor takes it over.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					            JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.torrelio.ml.camera.CameraManager.ImageCallback"));
				return handle;
			}

			/// <summary>
			/// Zeroing after the delete means a second Dispose does not release the class reference
			/// again.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The class reference is made global so that it outlives the constructor's JNI frame,
			/// and the temporary local one is freed.
			/// </summary>
			public IImageCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onImage_arrayB;
#pragma warning disable 0169
			/// <summary>
			/// Builds the marshalling delegate on the first request and reuses it afterwards.
			/// </summary>
			static Delegate GetOnImage_arrayBHandler ()
			{
				if (cb_onImage_arrayB == null)
					cb_onImage_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnImage_arrayB);
				return cb_onImage_arrayB;
			}

			static void n_OnImage_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Galvorio.Torrelio.Ml.Camera.CameraManager.IImageCallback __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.IImageCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A managed copy of the Java array is made without taking the caller's reference;
				// a null result skips the copy-back.
				byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
				__this.OnImage (p0);
				// Copies the managed contents back into the Java array, so changes the handler
				// makes to p0 reach Java.
				if (p0 != null)
					JNIEnv.CopyArray (p0, native_p0);
			}
#pragma warning restore 0169

			IntPtr id_onImage_arrayB;
			public unsafe void OnImage (byte[] p0)
			{
				// The onImage method ID is resolved once per invoker and then cached.
				if (id_onImage_arrayB == IntPtr.Zero)
					id_onImage_arrayB = JNIEnv.GetMethodID (class_ref, "onImage", "([B)V");
				// NewArray copies p0 into a new Java byte[] for the call.
				IntPtr native_p0 = JNIEnv.NewArray (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_onImage_arrayB, __args);
				// Java-side changes are copied back into the caller's array, and the local
				// reference is freed.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
