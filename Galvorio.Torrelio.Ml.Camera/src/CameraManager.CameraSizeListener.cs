/*
 * Exposes a Java listener interface that reports a preview size as an android.graphics.Point,
 * along with an invoker that lets managed code call a Java-side implementation of that interface.
 * Calls cross in both directions. When Java calls postPreviewSize on an object backed by managed
 * code, the runtime follows the connector string in the Register attribute to
 * GetPostPreviewSize_Landroid_graphics_Point_Handler, whose cached delegate runs
 * n_PostPreviewSize_Landroid_graphics_Point_ and forwards the Point to the managed peer. When
 * managed code holds a Java implementation instead, the invoker's PostPreviewSize looks up the
 * Java method once and calls it through JNI. Each invoker keeps a global reference to its object's
 * class from construction until Dispose.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera
{
	public partial class CameraManager
	{
		/// <summary>
		/// The third argument names the invoker type the runtime creates when a Java object
		/// implementing this interface has to be surfaced in managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$CameraSizeListener", "", "Galvorio.Torrelio.Ml.Camera.CameraManager/ICameraSizeListenerInvoker")]
		public interface ICameraSizeListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

			/// <summary>
			/// The connector string names the static method, and the type and assembly that hold
			/// it, which supplies the native delegate Java invokes for postPreviewSize.
			/// </summary>
			[global::Android.Runtime.Register ("postPreviewSize", "(Landroid/graphics/Point;)V", "GetPostPreviewSize_Landroid_graphics_Point_Handler:Galvorio.Torrelio.Ml.Camera.CameraManager/ICameraSizeListenerInvoker, Galvorio.Torrelio.MlComputerCameraInner")]
			void PostPreviewSize (global::Android.Graphics.Point p0);

		}

		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$CameraSizeListener", DoNotGenerateAcw=true)]
		internal class ICameraSizeListenerInvoker : global::Java.Lang.Object, ICameraSizeListener {

			/// <summary>
			/// Static peer members shared by every invoker, keyed by the Java interface name;
			/// java_class_ref and JniPeerMembers both read from this one instance.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraManager$CameraSizeListener", typeof (ICameraSizeListenerInvoker));

			/// <summary>
			/// The interface class itself, used only by Validate; class_ref below holds the wrapped
			/// object's concrete class instead.
			/// </summary>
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
			/// Global reference to the wrapped object's runtime class, created in the constructor
			/// and released in Dispose; GetMethodID looks methods up on it, so it must stay valid
			/// for as long as PostPreviewSize can run.
			/// </summary>
			IntPtr class_ref;

			public static ICameraSizeListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICameraSizeListener> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, so a handle whose object does not implement
			/// the interface throws InvalidCastException, naming its actual Java class, before any
			/// wrapper takes ownership of it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					            JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.torrelio.ml.camera.CameraManager.CameraSizeListener"));
				return handle;
			}

			/// <summary>
			/// Zeroing class_ref after the delete means a second Dispose skips the delete instead
			/// of freeing the same global reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public ICameraSizeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that is valid only in the current JNI
				// frame; promoting it to a global one lets class_ref outlive this call, after
				// which the local copy is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_postPreviewSize_Landroid_graphics_Point_;
#pragma warning disable 0169
			/// <summary>
			/// Creates the delegate on the first request and returns the same instance afterwards,
			/// so every Java-to-managed postPreviewSize call goes through one shared wrapper.
			/// </summary>
			static Delegate GetPostPreviewSize_Landroid_graphics_Point_Handler ()
			{
				if (cb_postPreviewSize_Landroid_graphics_Point_ == null)
					cb_postPreviewSize_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PostPreviewSize_Landroid_graphics_Point_);
				return cb_postPreviewSize_Landroid_graphics_Point_;
			}

			static void n_PostPreviewSize_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both lookups use DoNotTransfer because the references belong to the Java caller
				// and stay valid only for the duration of the callback.
				global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Point p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.PostPreviewSize (p0);
			}
#pragma warning restore 0169

			IntPtr id_postPreviewSize_Landroid_graphics_Point_;
			public unsafe void PostPreviewSize (global::Android.Graphics.Point p0)
			{
				// The method ID is resolved once per invoker against the concrete class and cached
				// in the field above, so later calls skip the lookup.
				if (id_postPreviewSize_Landroid_graphics_Point_ == IntPtr.Zero)
					id_postPreviewSize_Landroid_graphics_Point_ = JNIEnv.GetMethodID (class_ref, "postPreviewSize", "(Landroid/graphics/Point;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_postPreviewSize_Landroid_graphics_Point_, __args);
			}

		}
	}
}
