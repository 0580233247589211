/*
 * Exposes a Java listener interface with three parameterless notifications (onClosed, onFailed and
 * onOpened) together with an invoker that wraps Java objects implementing it. Each notification
 * has the same trio of members. A static delegate field holds the delegate, a handler getter named
 * in the interface's Register connector builds it on first use, and an n_ method finds the managed
 * peer and calls the matching interface method. In the other direction, each invoker method caches
 * its own Java method ID and calls it through JNI on the wrapped object. The class_ref global
 * reference taken in the constructor backs every ID lookup and is released in Dispose.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera
{
	public partial class CameraManager
	{
		/// <summary>
		/// The invoker named here is what the runtime creates when a Java CameraStatusListener
		/// reaches managed code.
		/// </summary>
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$CameraStatusListener", "", "Galvorio.Torrelio.Ml.Camera.CameraManager/ICameraStatusListenerInvoker")]
		public interface ICameraStatusListener : IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

			/// <summary>
			/// Each connector string names the invoker's static handler getter and the assembly it
			/// lives in; the three notifications differ only in which getter they name.
			/// </summary>
			[global::Android.Runtime.Register ("onClosed", "()V", "GetOnClosedHandler:Galvorio.Torrelio.Ml.Camera.CameraManager/ICameraStatusListenerInvoker, Galvorio.Torrelio.MlComputerCameraInner")]
			void OnClosed ();

			[global::Android.Runtime.Register ("onFailed", "()V", "GetOnFailedHandler:Galvorio.Torrelio.Ml.Camera.CameraManager/ICameraStatusListenerInvoker, Galvorio.Torrelio.MlComputerCameraInner")]
			void OnFailed ();

			[global::Android.Runtime.Register ("onOpened", "()V", "GetOnOpenedHandler:Galvorio.Torrelio.Ml.Camera.CameraManager/ICameraStatusListenerInvoker, Galvorio.Torrelio.MlComputerCameraInner")]
			void OnOpened ();

		}

		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$CameraStatusListener", DoNotGenerateAcw=true)]
		internal class ICameraStatusListenerInvoker : global::Java.Lang.Object, ICameraStatusListener {

			/// <summary>
			/// Peer members keyed by the interface's JNI name and shared by every invoker instance.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraManager$CameraStatusListener", typeof (ICameraStatusListenerInvoker));

			/// <summary>
			/// The interface class, checked by Validate; class_ref instead holds the concrete class
			/// of the wrapped object.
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
			/// Global class reference owned by this invoker, valid from the constructor until
			/// Dispose; each of the three method IDs is looked up against it.
			/// </summary>
			IntPtr class_ref;

			public static ICameraStatusListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICameraStatusListener> (handle, transfer);
			}

			/// <summary>
			/// Called as part of the base constructor argument, so an object that does not
			/// implement CameraStatusListener is rejected with InvalidCastException before the
			/// wrapper is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
					            JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.torrelio.ml.camera.CameraManager.CameraStatusListener"));
				return handle;
			}

			/// <summary>
			/// Deleting and then zeroing class_ref keeps a repeated Dispose from releasing the same
			/// global reference twice; base.Dispose then handles the object handle itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The local class reference from GetObjectClass is promoted to a global one that
			/// survives past this frame, and the local one is freed straight away.
			/// </summary>
			public ICameraStatusListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onClosed;
#pragma warning disable 0169
			/// <summary>
			/// All three getters follow one pattern: the delegate is created only on the first
			/// request, and the same instance is returned after that.
			/// </summary>
			static Delegate GetOnClosedHandler ()
			{
				if (cb_onClosed == null)
					cb_onClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClosed);
				return cb_onClosed;
			}

			/// <summary>
			/// The peer lookup uses DoNotTransfer because the reference is owned by the calling
			/// Java frame.
			/// </summary>
			static void n_OnClosed (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnClosed ();
			}
#pragma warning restore 0169

			IntPtr id_onClosed;
			public unsafe void OnClosed ()
			{
				// Method IDs are per-instance fields, so each invoker resolves onClosed once on
				// first use; the three notifications cache independently of one another.
				if (id_onClosed == IntPtr.Zero)
					id_onClosed = JNIEnv.GetMethodID (class_ref, "onClosed", "()V");
				// No argument array is passed because the Java method takes no parameters;
				// OnFailed and OnOpened call the same way.
				JNIEnv.CallVoidMethod (Handle, id_onClosed);
			}

			static Delegate cb_onFailed;
#pragma warning disable 0169
			static Delegate GetOnFailedHandler ()
			{
				if (cb_onFailed == null)
					cb_onFailed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnFailed);
				return cb_onFailed;
			}

			/// <summary>
			/// Same dispatch as n_OnClosed, forwarding to OnFailed on the managed peer.
			/// </summary>
			static void n_OnFailed (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnFailed ();
			}
#pragma warning restore 0169

			IntPtr id_onFailed;
			public unsafe void OnFailed ()
			{
				if (id_onFailed == IntPtr.Zero)
					id_onFailed = JNIEnv.GetMethodID (class_ref, "onFailed", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onFailed);
			}

			static Delegate cb_onOpened;
#pragma warning disable 0169
			static Delegate GetOnOpenedHandler ()
			{
				if (cb_onOpened == null)
					cb_onOpened = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnOpened);
				return cb_onOpened;
			}

			/// <summary>
			/// Same dispatch as n_OnClosed, forwarding to OnOpened on the managed peer.
			/// </summary>
			static void n_OnOpened (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnOpened ();
			}
#pragma warning restore 0169

			IntPtr id_onOpened;
			public unsafe void OnOpened ()
			{
				if (id_onOpened == IntPtr.Zero)
					id_onOpened = JNIEnv.GetMethodID (class_ref, "onOpened", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onOpened);
			}

		}
	}
}
