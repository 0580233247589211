/*
 * Binds a Java camera controller class to managed code. CameraManager forwards each property and
 * method to its Java counterpart through JNI: setup against a SurfaceHolder or TextureView,
 * preview start and stop, focus, exposure, metering, zoom, torch, orientation, capture, lifecycle
 * hooks and state queries. Each member also has a path in the reverse direction. A static cb_
 * field and a handler getter named in the member's Register attribute produce the delegate Java
 * uses when a managed subclass overrides the member, and the n_ method it wraps finds the managed
 * peer and calls the virtual member. Listener and callback setters pass managed implementations of
 * the nested interfaces to Java, and CameraSizeEvent, Closed, Failed and Opened wrap those setters
 * so handlers can be attached without implementing the interfaces. The wrapper keeps no camera
 * state and checks no call order; the Java class alone decides what each call is allowed to do.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera
{
	[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager", DoNotGenerateAcw=true)]
	public partial class CameraManager : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached delegate for getCameraExposureData, built on the first request and shared by all
		/// instances, like every other cb_ field in this class.
		/// </summary>
		private static Delegate cb_getCameraExposureData;
#pragma warning disable 0169
		private static Delegate GetGetCameraExposureDataHandler ()
		{
			if (cb_getCameraExposureData == null)
				cb_getCameraExposureData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraExposureData);
			return cb_getCameraExposureData;
		}

		/// <summary>
		/// Entered when Java calls getCameraExposureData on an object whose managed type overrides
		/// the property; the managed result goes back as a new local reference that the Java caller
		/// takes over.
		/// </summary>
		static IntPtr n_GetCameraExposureData (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the calling Java frame, and the lookup
			// must not release it.
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.CameraExposureData);
		}
#pragma warning restore 0169

		static Delegate cb_getCameraFocusMode;
#pragma warning disable 0169
		static Delegate GetGetCameraFocusModeHandler ()
		{
			if (cb_getCameraFocusMode == null)
				cb_getCameraFocusMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraFocusMode);
			return cb_getCameraFocusMode;
		}

		static IntPtr n_GetCameraFocusMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed string is turned into a new Java string local reference for the caller
			// to consume.
			return JNIEnv.NewString (__this.CameraFocusMode);
		}
#pragma warning restore 0169

		static Delegate cb_getCameraMeteringData;
#pragma warning disable 0169
		private static Delegate GetGetCameraMeteringDataHandler ()
		{
			if (cb_getCameraMeteringData == null)
				cb_getCameraMeteringData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraMeteringData);
			return cb_getCameraMeteringData;
		}

		static IntPtr n_GetCameraMeteringData (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Metering data returns to Java the same way as exposure data: as a fresh local
			// reference to its Java object.
			return JNIEnv.ToLocalJniHandle (__this.CameraMeteringData);
		}
#pragma warning restore 0169

		static Delegate cb_getCameraOrientation;
#pragma warning disable 0169
		static Delegate GetGetCameraOrientationHandler ()
		{
			if (cb_getCameraOrientation == null)
				cb_getCameraOrientation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCameraOrientation);
			return cb_getCameraOrientation;
		}

		/// <summary>
		/// Primitive results such as this int go back to Java directly, with no reference to create
		/// or free.
		/// </summary>
		static int n_GetCameraOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CameraOrientation;
		}
#pragma warning restore 0169

		static Delegate cb_getCameraSize;
#pragma warning disable 0169
		static Delegate GetGetCameraSizeHandler ()
		{
			if (cb_getCameraSize == null)
				cb_getCameraSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraSize);
			return cb_getCameraSize;
		}

		static IntPtr n_GetCameraSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Point the override returns is handed to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.CameraSize);
		}
#pragma warning restore 0169

		static Delegate cb_getCameraZoomData;
#pragma warning disable 0169
		static Delegate GetGetCameraZoomDataHandler ()
		{
			if (cb_getCameraZoomData == null)
				cb_getCameraZoomData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraZoomData);
			return cb_getCameraZoomData;
		}

		static IntPtr n_GetCameraZoomData (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Zoom data returns to Java as a new local reference, following the same pattern as
			// the other object-valued getters.
			return JNIEnv.ToLocalJniHandle (__this.CameraZoomData);
		}
#pragma warning restore 0169

		static Delegate cb_isSupportZoom;
#pragma warning disable 0169
		static Delegate GetIsSupportZoomHandler ()
		{
			if (cb_isSupportZoom == null)
				cb_isSupportZoom = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSupportZoom);
			return cb_isSupportZoom;
		}

		/// <summary>
		/// The managed bool is returned directly as the JNI boolean result.
		/// </summary>
		static bool n_IsSupportZoom (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSupportZoom;
		}
#pragma warning restore 0169

		static Delegate cb_getTorchStatus;
#pragma warning disable 0169
		static Delegate GetGetTorchStatusHandler ()
		{
			if (cb_getTorchStatus == null)
				cb_getTorchStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTorchStatus);
			return cb_getTorchStatus;
		}

		static IntPtr n_GetTorchStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The torch status string goes back as a new Java string local reference.
			return JNIEnv.NewString (__this.TorchStatus);
		}
#pragma warning restore 0169

		static Delegate cb_setTorchStatus_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetTorchStatus_Ljava_lang_String_Handler ()
		{
			if (cb_setTorchStatus_Ljava_lang_String_ == null)
				cb_setTorchStatus_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTorchStatus_Ljava_lang_String_);
			return cb_setTorchStatus_Ljava_lang_String_;
		}

		/// <summary>
		/// GetString copies the Java string into a managed one without taking over the caller's
		/// reference; the value is then assigned through the property, so a managed override of the
		/// setter runs.
		/// </summary>
		static void n_SetTorchStatus_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.TorchStatus = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Each getter below reads through the shared peer members; object results are wrapped with
		/// TransferLocalRef, so the wrapper owns the local reference Java returned.
		/// </summary>
		public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraExposureData CameraExposureData {
			[global::Android.Runtime.Register ("getCameraExposureData", "()Lcom/galvorio/torrelio/ml/camera/CameraExposureData;", "GetGetCameraExposureDataHandler")]
			get {
				const string __id = "getCameraExposureData.()Lcom/galvorio/torrelio/ml/camera/CameraExposureData;";
				// InvokeVirtual calls virtually when this object is exactly CameraManager and
				// non-virtually on CameraManager's Java method otherwise, so a subclass override
				// that calls base reaches the Java code instead of looping back through the n_
				// handler.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraExposureData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe string CameraFocusMode {
			[global::Android.Runtime.Register ("getCameraFocusMode", "()Ljava/lang/String;", "GetGetCameraFocusModeHandler")]
			get {
				const string __id = "getCameraFocusMode.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The Java string is copied into a managed string, and its local reference is released
			// as part of the transfer.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraMeteringData CameraMeteringData {
			[global::Android.Runtime.Register ("getCameraMeteringData", "()Lcom/galvorio/torrelio/ml/camera/CameraMeteringData;", "GetGetCameraMeteringDataHandler")]
			get {
				const string __id = "getCameraMeteringData.()Lcom/galvorio/torrelio/ml/camera/CameraMeteringData;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraMeteringData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The int comes straight from Java's getCameraOrientation; its units and range are defined
		/// there.
		/// </summary>
		public virtual unsafe int CameraOrientation {
			[global::Android.Runtime.Register ("getCameraOrientation", "()I", "GetGetCameraOrientationHandler")]
			get {
				const string __id = "getCameraOrientation.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		public virtual unsafe global::Android.Graphics.Point CameraSize {
			[global::Android.Runtime.Register ("getCameraSize", "()Landroid/graphics/Point;", "GetGetCameraSizeHandler")]
			get {
				const string __id = "getCameraSize.()Landroid/graphics/Point;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Returns a Point wrapper that owns the local reference from getCameraSize.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraZoomData CameraZoomData {
			[global::Android.Runtime.Register ("getCameraZoomData", "()Lcom/galvorio/torrelio/ml/camera/CameraZoomData;", "GetGetCameraZoomDataHandler")]
			get {
				const string __id = "getCameraZoomData.()Lcom/galvorio/torrelio/ml/camera/CameraZoomData;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraZoomData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public virtual unsafe bool IsSupportZoom {
			[global::Android.Runtime.Register ("isSupportZoom", "()Z", "GetIsSupportZoomHandler")]
			get {
				const string __id = "isSupportZoom.()Z";
				// Forwards to Java's isSupportZoom and returns its boolean unchanged.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// A string-valued property with both accessors bound to Java; the values it accepts and
		/// returns are defined by the Java class.
		/// </summary>
		public virtual unsafe string TorchStatus {
			[global::Android.Runtime.Register ("getTorchStatus", "()Ljava/lang/String;", "GetGetTorchStatusHandler")]
			get {
				const string __id = "getTorchStatus.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setTorchStatus", "(Ljava/lang/String;)V", "GetSetTorchStatus_Ljava_lang_String_Handler")]
			set {
				// The value becomes a Java string local reference, which the finally block
				// releases even if setTorchStatus throws.
				IntPtr native_p0 = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					const string __id = "setTorchStatus.(Ljava/lang/String;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_cancelAutoFocus;
#pragma warning disable 0169
		static Delegate GetCancelAutoFocusHandler ()
		{
			if (cb_cancelAutoFocus == null)
				cb_cancelAutoFocus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelAutoFocus);
			return cb_cancelAutoFocus;
		}

		static void n_CancelAutoFocus (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's call to the managed CancelAutoFocus, so a subclass override runs.
			__this.CancelAutoFocus ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Parameterless forwards like this one pass a null argument pointer to the Java method;
		/// CaptureImage, the lifecycle hooks, PreSetCameraCallback, RequestPreviewFrame,
		/// StartPreview and StopPreview work the same way.
		/// </summary>
		[global::Android.Runtime.Register ("cancelAutoFocus", "()V", "GetCancelAutoFocusHandler")]
		public virtual unsafe void CancelAutoFocus ()
		{
			const string __id = "cancelAutoFocus.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_captureImage;
#pragma warning disable 0169
		static Delegate GetCaptureImageHandler ()
		{
			if (cb_captureImage == null)
				cb_captureImage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CaptureImage);
			return cb_captureImage;
		}

		static void n_CaptureImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CaptureImage ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("captureImage", "()V", "GetCaptureImageHandler")]
		public virtual unsafe void CaptureImage ()
		{
			const string __id = "captureImage.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_getCameraState;
#pragma warning disable 0169
		static Delegate GetGetCameraStateHandler ()
		{
			if (cb_getCameraState == null)
				cb_getCameraState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraState);
			return cb_getCameraState;
		}

		static IntPtr n_GetCameraState (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed CameraState returned by GetCameraState is handed back to Java as a new
			// local reference.
			return JNIEnv.ToLocalJniHandle (__this.GetCameraState ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns a CameraState peer wrapping whichever constant the Java side reports; compare it
		/// against the CameraState properties to branch on the state.
		/// </summary>
		[global::Android.Runtime.Register ("getCameraState", "()Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;", "GetGetCameraStateHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraManager.CameraState GetCameraState ()
		{
			const string __id = "getCameraState.()Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.CameraState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_initCamera_Landroid_view_SurfaceHolder_;
#pragma warning disable 0169
		static Delegate GetInitCamera_Landroid_view_SurfaceHolder_Handler ()
		{
			if (cb_initCamera_Landroid_view_SurfaceHolder_ == null)
				cb_initCamera_Landroid_view_SurfaceHolder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitCamera_Landroid_view_SurfaceHolder_);
			return cb_initCamera_Landroid_view_SurfaceHolder_;
		}

		static void n_InitCamera_Landroid_view_SurfaceHolder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The interface-typed argument is resolved to a managed object, an invoker when Java
			// supplied its own implementation, before the override is called.
			global::Android.Views.ISurfaceHolder p0 = global::Java.Lang.Object.GetObject<global::Android.Views.ISurfaceHolder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitCamera (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The two InitCamera overloads differ only in their JNI signature, which selects the
		/// matching Java overload; managed overload resolution picks which of the two runs.
		/// </summary>
		[global::Android.Runtime.Register ("initCamera", "(Landroid/view/SurfaceHolder;)V", "GetInitCamera_Landroid_view_SurfaceHolder_Handler")]
		public virtual unsafe void InitCamera (global::Android.Views.ISurfaceHolder p0)
		{
			try {
				JValue* __args = stackalloc JValue [1];
				// The JValue takes p0's Java handle; a null p0 is passed as a null reference.
				__args [0] = new JValue (p0);
				const string __id = "initCamera.(Landroid/view/SurfaceHolder;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// KeepAlive keeps p0 reachable until after the JNI call, so its wrapper cannot be
				// collected, with its handle released, while Java still uses the argument.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_initCamera_Landroid_view_TextureView_;
#pragma warning disable 0169
		static Delegate GetInitCamera_Landroid_view_TextureView_Handler ()
		{
			if (cb_initCamera_Landroid_view_TextureView_ == null)
				cb_initCamera_Landroid_view_TextureView_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitCamera_Landroid_view_TextureView_);
			return cb_initCamera_Landroid_view_TextureView_;
		}

		static void n_InitCamera_Landroid_view_TextureView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.TextureView p0 = global::Java.Lang.Object.GetObject<global::Android.Views.TextureView> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitCamera (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The TextureView overload sends the same call with a TextureView argument under its own
		/// JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("initCamera", "(Landroid/view/TextureView;)V", "GetInitCamera_Landroid_view_TextureView_Handler")]
		public virtual unsafe void InitCamera (global::Android.Views.TextureView p0)
		{
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				const string __id = "initCamera.(Landroid/view/TextureView;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_initScanCamera_Landroid_view_SurfaceHolder_;
#pragma warning disable 0169
		static Delegate GetInitScanCamera_Landroid_view_SurfaceHolder_Handler ()
		{
			if (cb_initScanCamera_Landroid_view_SurfaceHolder_ == null)
				cb_initScanCamera_Landroid_view_SurfaceHolder_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitScanCamera_Landroid_view_SurfaceHolder_);
			return cb_initScanCamera_Landroid_view_SurfaceHolder_;
		}

		static void n_InitScanCamera_Landroid_view_SurfaceHolder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.ISurfaceHolder p0 = global::Java.Lang.Object.GetObject<global::Android.Views.ISurfaceHolder> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitScanCamera (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards to Java's initScanCamera with a SurfaceHolder; how its setup differs from
		/// InitCamera is decided on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("initScanCamera", "(Landroid/view/SurfaceHolder;)V", "GetInitScanCamera_Landroid_view_SurfaceHolder_Handler")]
		public virtual unsafe void InitScanCamera (global::Android.Views.ISurfaceHolder p0)
		{
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				const string __id = "initScanCamera.(Landroid/view/SurfaceHolder;)V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_onDestroy;
#pragma warning disable 0169
		static Delegate GetOnDestroyHandler ()
		{
			if (cb_onDestroy == null)
				cb_onDestroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDestroy);
			return cb_onDestroy;
		}

		static void n_OnDestroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDestroy ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Lifecycle hook forwarded as-is; the managed wrapper stays a valid object afterwards, but
		/// what Java permits after onDestroy is up to Java.
		/// </summary>
		[global::Android.Runtime.Register ("onDestroy", "()V", "GetOnDestroyHandler")]
		public virtual unsafe void OnDestroy ()
		{
			const string __id = "onDestroy.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onPause;
#pragma warning disable 0169
		static Delegate GetOnPauseHandler ()
		{
			if (cb_onPause == null)
				cb_onPause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnPause);
			return cb_onPause;
		}

		static void n_OnPause (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnPause ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the pause hook to Java without arguments.
		/// </summary>
		[global::Android.Runtime.Register ("onPause", "()V", "GetOnPauseHandler")]
		public virtual unsafe void OnPause ()
		{
			const string __id = "onPause.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_onResume;
#pragma warning disable 0169
		static Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnResume);
			return cb_onResume;
		}

		static void n_OnResume (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnResume ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the resume hook to Java without arguments.
		/// </summary>
		[global::Android.Runtime.Register ("onResume", "()V", "GetOnResumeHandler")]
		public virtual unsafe void OnResume ()
		{
			const string __id = "onResume.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_preSetCameraCallback;
#pragma warning disable 0169
		static Delegate GetPreSetCameraCallbackHandler ()
		{
			if (cb_preSetCameraCallback == null)
				cb_preSetCameraCallback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PreSetCameraCallback);
			return cb_preSetCameraCallback;
		}

		static void n_PreSetCameraCallback (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PreSetCameraCallback ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards preSetCameraCallback to Java; any ordering it needs relative to the callback
		/// setters is enforced, if at all, by the Java class.
		/// </summary>
		[global::Android.Runtime.Register ("preSetCameraCallback", "()V", "GetPreSetCameraCallbackHandler")]
		public virtual unsafe void PreSetCameraCallback ()
		{
			const string __id = "preSetCameraCallback.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_refreshCameraOrientation_I;
#pragma warning disable 0169
		static Delegate GetRefreshCameraOrientation_IHandler ()
		{
			if (cb_refreshCameraOrientation_I == null)
				cb_refreshCameraOrientation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_RefreshCameraOrientation_I);
			return cb_refreshCameraOrientation_I;
		}

		/// <summary>
		/// Int arguments arrive as plain values, so there is nothing to convert or release before
		/// calling the override.
		/// </summary>
		static void n_RefreshCameraOrientation_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RefreshCameraOrientation (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The int is passed by value in a single JValue; its meaning and valid range are defined
		/// by the Java method.
		/// </summary>
		[global::Android.Runtime.Register ("refreshCameraOrientation", "(I)V", "GetRefreshCameraOrientation_IHandler")]
		public virtual unsafe void RefreshCameraOrientation (int p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "refreshCameraOrientation.(I)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_requestFocus_I;
#pragma warning disable 0169
		static Delegate GetRequestFocus_IHandler ()
		{
			if (cb_requestFocus_I == null)
				cb_requestFocus_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_RequestFocus_I);
			return cb_requestFocus_I;
		}

		static void n_RequestFocus_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RequestFocus (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the int to Java's requestFocus unchanged; no range check happens here.
		/// </summary>
		[global::Android.Runtime.Register ("requestFocus", "(I)V", "GetRequestFocus_IHandler")]
		public virtual unsafe void RequestFocus (int p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "requestFocus.(I)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_requestPreviewFrame;
#pragma warning disable 0169
		static Delegate GetRequestPreviewFrameHandler ()
		{
			if (cb_requestPreviewFrame == null)
				cb_requestPreviewFrame = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RequestPreviewFrame);
			return cb_requestPreviewFrame;
		}

		static void n_RequestPreviewFrame (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RequestPreviewFrame ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards requestPreviewFrame; any frame data produced reaches managed code only through
		/// the Java side's own delivery, not as a return value.
		/// </summary>
		[global::Android.Runtime.Register ("requestPreviewFrame", "()V", "GetRequestPreviewFrameHandler")]
		public virtual unsafe void RequestPreviewFrame ()
		{
			const string __id = "requestPreviewFrame.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_setCameraExposureValue_I;
#pragma warning disable 0169
		static Delegate GetSetCameraExposureValue_IHandler ()
		{
			if (cb_setCameraExposureValue_I == null)
				cb_setCameraExposureValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCameraExposureValue_I);
			return cb_setCameraExposureValue_I;
		}

		static void n_SetCameraExposureValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraExposureValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The exposure value goes to Java unchanged; CameraExposureData, read through its
		/// property, is the Java side's report of exposure settings.
		/// </summary>
		[global::Android.Runtime.Register ("setCameraExposureValue", "(I)V", "GetSetCameraExposureValue_IHandler")]
		public virtual unsafe void SetCameraExposureValue (int p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "setCameraExposureValue.(I)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setCameraMeteringArea_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSetCameraMeteringArea_Ljava_util_List_Handler ()
		{
			if (cb_setCameraMeteringArea_Ljava_util_List_ == null)
				cb_setCameraMeteringArea_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCameraMeteringArea_Ljava_util_List_);
			return cb_setCameraMeteringArea_Ljava_util_List_;
		}

		static void n_SetCameraMeteringArea_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming Java list is wrapped as a JavaList of Area without taking over the
			// caller's reference.
			global::System.Collections.Generic.IList<global::Galvorio.Torrelio.Ml.Camera.CameraMeteringData.Area> p0 = global::Android.Runtime.JavaList<global::Galvorio.Torrelio.Ml.Camera.CameraMeteringData.Area>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraMeteringArea (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends a list of metering areas to Java; the list must hold Area objects that can be
		/// marshalled to Java.
		/// </summary>
		[global::Android.Runtime.Register ("setCameraMeteringArea", "(Ljava/util/List;)V", "GetSetCameraMeteringArea_Ljava_util_List_Handler")]
		public virtual unsafe void SetCameraMeteringArea (global::System.Collections.Generic.IList<global::Galvorio.Torrelio.Ml.Camera.CameraMeteringData.Area> p0)
		{
			// ToLocalJniHandle produces a java.util.List local reference for p0, and the finally
			// block releases it once the call returns, even if it throws.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Galvorio.Torrelio.Ml.Camera.CameraMeteringData.Area>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			const string __id = "setCameraMeteringArea.(Ljava/util/List;)V";
			try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// KeepAlive keeps the managed list reachable until Java has finished with the
				// call.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_setCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_;
#pragma warning disable 0169
		static Delegate GetSetCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_Handler ()
		{
			if (cb_setCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_ == null)
				cb_setCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_);
			return cb_setCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_;
		}

		static void n_SetCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener argument is resolved to a managed object, possibly an invoker around a
			// Java implementation, before the override runs.
			global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener p0 = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraSizeListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passing null sends a null reference to Java; the CameraSizeEvent remove accessor relies
		/// on this to detach its implementor.
		/// </summary>
		[global::Android.Runtime.Register ("setCameraSizeListener", "(Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraSizeListener;)V", "GetSetCameraSizeListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraSizeListener_Handler")]
		public virtual unsafe void SetCameraSizeListener (global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "setCameraSizeListener.(Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraSizeListener;)V";
			try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// The first handler added creates an ICameraSizeListenerImplementor through the factory
		/// below and registers it with SetCameraSizeListener; later handlers are combined into that
		/// implementor's Handler while the weak reference still finds it. Removing a handler takes
		/// it off Handler, and once __IsEmpty reports none left, SetCameraSizeListener(null) clears
		/// the Java listener.
		/// </summary>
		public event global::System.EventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.CameraSizeEventArgs> CameraSizeEvent {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListenerImplementor> (
						ref weak_implementor_SetCameraSizeListener,
						__CreateICameraSizeListenerImplementor,
						SetCameraSizeListener,
						(__h) => __h.Handler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListenerImplementor> (
						ref weak_implementor_SetCameraSizeListener,
						global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListenerImplementor.__IsEmpty,
						(__v) => { SetCameraSizeListener (null); },
						(__h) => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Factory passed to the event helper; this manager becomes the sender of every
		/// CameraSizeEvent raised.
		/// </summary>
		global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListenerImplementor __CreateICameraSizeListenerImplementor ()
		{
			return new global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListenerImplementor (this);
		}

		/// <summary>
		/// Weak reference to the current size-listener implementor, so the manager itself does not
		/// hold it strongly; when it is null or its target is gone, the next add builds and
		/// registers a new implementor.
		/// </summary>
		private System.WeakReference weak_implementor_SetCameraSizeListener;

		static Delegate cb_setCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_;
#pragma warning disable 0169
		static Delegate GetSetCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_Handler ()
		{
			if (cb_setCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_ == null)
				cb_setCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_);
			return cb_setCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_;
		}

		static void n_SetCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the status listener argument to a managed object before calling the
			// override.
			global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener p0 = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraStatusListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sets Java's status listener; the Closed, Failed and Opened remove accessors call this
		/// with null once their shared implementor is empty.
		/// </summary>
		[global::Android.Runtime.Register ("setCameraStatusListener", "(Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraStatusListener;)V", "GetSetCameraStatusListener_Lcom_galvorio_torrelio_ml_camera_CameraManager_CameraStatusListener_Handler")]
		public virtual unsafe void SetCameraStatusListener (global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "setCameraStatusListener.(Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraStatusListener;)V";
			try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Closed, Failed and Opened share one weak reference and one implementor, so the first
		/// handler on any of them registers the listener, and it is cleared only when all three are
		/// empty.
		/// </summary>
		public event global::System.EventHandler Closed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor> (
						ref weak_implementor_SetCameraStatusListener,
						__CreateICameraStatusListenerImplementor,
						SetCameraStatusListener,
						(__h) => __h.OnClosedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor> (
						ref weak_implementor_SetCameraStatusListener,
						global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor.__IsEmpty,
						(__v) => { SetCameraStatusListener (null); },
						(__h) => __h.OnClosedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to and removes from OnFailedHandler on the same shared implementor.
		/// </summary>
		public event global::System.EventHandler Failed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor> (
						ref weak_implementor_SetCameraStatusListener,
						__CreateICameraStatusListenerImplementor,
						SetCameraStatusListener,
						(__h) => __h.OnFailedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor> (
						ref weak_implementor_SetCameraStatusListener,
						global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor.__IsEmpty,
						(__v) => { SetCameraStatusListener (null); },
						(__h) => __h.OnFailedHandler -= value);
			}
		}

		/// <summary>
		/// Adds to and removes from OnOpenedHandler on the same shared implementor.
		/// </summary>
		public event global::System.EventHandler Opened {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor> (
						ref weak_implementor_SetCameraStatusListener,
						__CreateICameraStatusListenerImplementor,
						SetCameraStatusListener,
						(__h) => __h.OnOpenedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor> (
						ref weak_implementor_SetCameraStatusListener,
						global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor.__IsEmpty,
						(__v) => { SetCameraStatusListener (null); },
						(__h) => __h.OnOpenedHandler -= value);
			}
		}

		/// <summary>
		/// Factory shared by all three status events; the implementor reports this manager as the
		/// sender.
		/// </summary>
		global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor __CreateICameraStatusListenerImplementor ()
		{
			return new global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListenerImplementor (this);
		}

		/// <summary>
		/// Weak reference to the one status-listener implementor used by Closed, Failed and Opened.
		/// </summary>
		private System.WeakReference weak_implementor_SetCameraStatusListener;

		static Delegate cb_setCameraZoomValue_I;
#pragma warning disable 0169
		static Delegate GetSetCameraZoomValue_IHandler ()
		{
			if (cb_setCameraZoomValue_I == null)
				cb_setCameraZoomValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCameraZoomValue_I);
			return cb_setCameraZoomValue_I;
		}

		static void n_SetCameraZoomValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetCameraZoomValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards the zoom value unchanged; the range Java accepts is not checked here, and
		/// IsSupportZoom reports whether zoom is available at all.
		/// </summary>
		[global::Android.Runtime.Register ("setCameraZoomValue", "(I)V", "GetSetCameraZoomValue_IHandler")]
		public virtual unsafe void SetCameraZoomValue (int p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "setCameraZoomValue.(I)V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_;
#pragma warning disable 0169
		static Delegate GetSetFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_Handler ()
		{
			if (cb_setFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_ == null)
				cb_setFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_);
			return cb_setFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_;
		}

		static void n_SetFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the frame callback argument, possibly to an invoker, before calling the
			// override.
			global::Galvorio.Torrelio.Ml.Camera.CameraManager.IFrameCallback p0 = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.IFrameCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetFrameCallback (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// No event wraps this setter, so a managed object implementing IFrameCallback, such as a
		/// Java.Lang.Object subclass, is passed straight to Java; null is passed as a null
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("setFrameCallback", "(Lcom/galvorio/torrelio/ml/camera/CameraManager$FrameCallback;)V", "GetSetFrameCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_FrameCallback_Handler")]
		public virtual unsafe void SetFrameCallback (global::Galvorio.Torrelio.Ml.Camera.CameraManager.IFrameCallback p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "setFrameCallback.(Lcom/galvorio/torrelio/ml/camera/CameraManager$FrameCallback;)V";
			try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_setImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_;
#pragma warning disable 0169
		static Delegate GetSetImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_Handler ()
		{
			if (cb_setImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_ == null)
				cb_setImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_);
			return cb_setImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_;
		}

		static void n_SetImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the image callback argument, possibly to an invoker, before calling the
			// override.
			global::Galvorio.Torrelio.Ml.Camera.CameraManager.IImageCallback p0 = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager.IImageCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImageCallback (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Like SetFrameCallback, this takes an IImageCallback implementation directly, and no
		/// event wrapper sits in front of it.
		/// </summary>
		[global::Android.Runtime.Register ("setImageCallback", "(Lcom/galvorio/torrelio/ml/camera/CameraManager$ImageCallback;)V", "GetSetImageCallback_Lcom_galvorio_torrelio_ml_camera_CameraManager_ImageCallback_Handler")]
		public virtual unsafe void SetImageCallback (global::Galvorio.Torrelio.Ml.Camera.CameraManager.IImageCallback p0)
		{
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			const string __id = "setImageCallback.(Lcom/galvorio/torrelio/ml/camera/CameraManager$ImageCallback;)V";
			try {
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_startPreview;
#pragma warning disable 0169
		static Delegate GetStartPreviewHandler ()
		{
			if (cb_startPreview == null)
				cb_startPreview = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartPreview);
			return cb_startPreview;
		}

		static void n_StartPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartPreview ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards startPreview; whether the camera must be initialised and opened first is up to
		/// the Java class.
		/// </summary>
		[global::Android.Runtime.Register ("startPreview", "()V", "GetStartPreviewHandler")]
		public virtual unsafe void StartPreview ()
		{
			const string __id = "startPreview.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_stopPreview;
#pragma warning disable 0169
		static Delegate GetStopPreviewHandler ()
		{
			if (cb_stopPreview == null)
				cb_stopPreview = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopPreview);
			return cb_stopPreview;
		}

		static void n_StopPreview (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Ml.Camera.CameraManager __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopPreview ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Forwards stopPreview to Java without arguments.
		/// </summary>
		[global::Android.Runtime.Register ("stopPreview", "()V", "GetStopPreviewHandler")]
		public virtual unsafe void StopPreview ()
		{
			const string __id = "stopPreview.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Static peer members for the Java CameraManager class; every forwarding call above
		/// resolves its method ID through this instance, keyed by the name and signature in __id.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraManager", typeof (CameraManager));

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The Java class reference, exposed for other code in the assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java CameraManager without creating a new one;
		/// transfer says whether the wrapper takes over the reference.
		/// </summary>
		protected CameraManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Landroid/content/Context;Lcom/galvorio/torrelio/ml/camera/CameraConfig;)V", "")]
		public unsafe CameraManager (global::Android.Content.Context p0, global::Galvorio.Torrelio.Ml.Camera.CameraConfig p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When Java created the object first and the runtime is now building its managed peer,
			// Handle is already set, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JValue* __args = stackalloc JValue [2];
				// A null context or config becomes a null JNI reference; what the Java constructor
				// does with it is decided there.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Passing GetType() lets a managed subclass have its own Java class instantiated
				// instead of the base CameraManager class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lcom/galvorio/torrelio/ml/camera/CameraConfig;)V", GetType (), __args);
				// SetHandle binds this wrapper to the new object between the two creation steps,
				// so the managed peer already exists when FinishCreateInstance completes
				// construction.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lcom/galvorio/torrelio/ml/camera/CameraConfig;)V", this, __args);
			} finally {
				// Both arguments are kept reachable until construction has fully returned, so
				// their handles stay valid throughout.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}
	}
}
