/*
 * Exposes a Java camera-configuration class to managed code through JNI. Constants copy the Java
 * static fields. Read-only properties forward to Java getters, and a nested Factory acts as a
 * builder: its setters return a Factory so calls can be chained, and Create returns the finished
 * CameraConfig. Every Java method has three parts that work together. A static delegate cache and
 * a handler getter are named in the Register attribute, an n_ method carries calls from Java into
 * managed overrides, and the public member calls Java through the shared _members table using a
 * "name.signature" id.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Galvorio.Torrelio.Ml.Camera {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraConfig", DoNotGenerateAcw=true)]
	public class CameraConfig : global::Java.Lang.Object {
		/// <summary>
		/// Shared by every instance; every invoke in the outer class resolves its Java method by id
		/// inside this table, keyed to the Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraConfig", typeof (global::Galvorio.Torrelio.Ml.Camera.CameraConfig));
		/// <summary>
		/// Overriding this makes the base Java.Lang.Object invoke helpers resolve members against
		/// CameraConfig's Java class rather than java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_FACING_BACK']"
		[Register ("CAMERA_FACING_BACK")]
		public const int CameraFacingBack = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_FACING_FRONT']"
		[Register ("CAMERA_FACING_FRONT")]
		public const int CameraFacingFront = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_FIRST_DEGREE']"
		[Register ("CAMERA_FIRST_DEGREE")]
		public const int CameraFirstDegree = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_FOCUS_AUTO']"
		[Register ("CAMERA_FOCUS_AUTO")]
		public const string CameraFocusAuto = "auto";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_FOCUS_MACRO']"
		[Register ("CAMERA_FOCUS_MACRO")]
		public const string CameraFocusMacro = "macro";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_FOURTH_DEGREE']"
		[Register ("CAMERA_FOURTH_DEGREE")]
		public const int CameraFourthDegree = (int) 270;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_ID']"
		[Register ("CAMERA_ID")]
		public const int CameraId = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_PICTURE_MODE']"
		[Register ("CAMERA_PICTURE_MODE")]
		public const int CameraPictureMode = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_PREVIEW_MULTI_SHOT']"
		[Register ("CAMERA_PREVIEW_MULTI_SHOT")]
		public const int CameraPreviewMultiShot = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_PREVIEW_ONE_SHOT']"
		[Register ("CAMERA_PREVIEW_ONE_SHOT")]
		public const int CameraPreviewOneShot = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_SECOND_DEGREE']"
		[Register ("CAMERA_SECOND_DEGREE")]
		public const int CameraSecondDegree = (int) 90;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_THIRD_DEGREE']"
		[Register ("CAMERA_THIRD_DEGREE")]
		public const int CameraThirdDegree = (int) 180;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_TORCH_OFF']"
		[Register ("CAMERA_TORCH_OFF")]
		public const string CameraTorchOff = "off";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/field[@name='CAMERA_TORCH_ON']"
		[Register ("CAMERA_TORCH_ON")]
		public const string CameraTorchOn = "torch";

		/// <summary>
		/// Raw JNI class handle taken from the peer table; declared new to hide the inherited
		/// class_ref of Java.Lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this class's JNI handle and managed type to the
		/// base-class machinery that needs to know which binding type it is dealing with.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor, so managed code gets instances by wrapping a Java reference, for
		/// example through GetObject in Factory.Create; transfer tells the wrapper whether it now
		/// owns that reference.
		/// </summary>
		protected CameraConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Lazily created marshalling delegate; null until the handler getter is first asked for
		/// it, then reused.
		/// </summary>
		static Delegate? cb_getCameraExpectSize;
#pragma warning disable 0169
		/// <summary>
		/// Found by the name given in the Register attribute on the CameraExpectSize getter;
		/// returns the delegate that Java invokes when a managed subclass overrides that getter.
		/// </summary>
		static Delegate GetGetCameraExpectSizeHandler ()
		{
			if (cb_getCameraExpectSize == null)
				cb_getCameraExpectSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCameraExpectSize);
			return cb_getCameraExpectSize;
		}

		/// <summary>
		/// Java-to-managed entry: it finds the managed peer for native__this without taking
		/// ownership of the reference, since JNI still owns it. It then reads the virtual property,
		/// so an override runs, and hands the Point back to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetCameraExpectSize (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CameraExpectSize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='getCameraExpectSize' and count(parameter)=0]"
		public virtual unsafe Android.Graphics.Point CameraExpectSize {
			// Ties the getter to the Java method name, its JNI signature (no arguments, returns
			// android.graphics.Point) and the handler getter above.
			[Register ("getCameraExpectSize", "()Landroid/graphics/Point;", "GetGetCameraExpectSizeHandler")]
			get {
				// The id must be the exact Java name plus signature; if either part drifts from
				// the Java class, the method lookup fails when the call is made.
				const string __id = "getCameraExpectSize.()Landroid/graphics/Point;";
				try {
					// Calls the Java getter with no arguments; the result is a local JNI
					// reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands that local reference to the wrapper, so the wrapper
					// releases it and no explicit delete is needed here.
					return global::Java.Lang.Object.GetObject<Android.Graphics.Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate? cb_getCameraFacing;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the size handler, but the delegate type marshals an int return
		/// instead of an object reference.
		/// </summary>
		static Delegate GetGetCameraFacingHandler ()
		{
			if (cb_getCameraFacing == null)
				cb_getCameraFacing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCameraFacing);
			return cb_getCameraFacing;
		}

		/// <summary>
		/// An int crosses JNI by value, so unlike the object getters no handle conversion is needed
		/// on the way back.
		/// </summary>
		static int n_GetCameraFacing (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CameraFacing;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='getCameraFacing' and count(parameter)=0]"
		public virtual unsafe int CameraFacing {
			// Signature "()I" means no arguments and a Java int result.
			[Register ("getCameraFacing", "()I", "GetGetCameraFacingHandler")]
			get {
				const string __id = "getCameraFacing.()I";
				try {
					// The int is returned exactly as the Java getter produced it; nothing on this
					// side checks it against the constants above.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate? cb_getCameraMode;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate through which Java calls a managed override of CameraMode.
		/// </summary>
		static Delegate GetGetCameraModeHandler ()
		{
			if (cb_getCameraMode == null)
				cb_getCameraMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCameraMode);
			return cb_getCameraMode;
		}

		/// <summary>
		/// Java-to-managed path for getCameraMode; the override's int goes straight back to Java.
		/// </summary>
		static int n_GetCameraMode (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CameraMode;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='getCameraMode' and count(parameter)=0]"
		public virtual unsafe int CameraMode {
			[Register ("getCameraMode", "()I", "GetGetCameraModeHandler")]
			get {
				const string __id = "getCameraMode.()I";
				try {
					// Returns the Java int unchanged.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		/// <summary>
		/// Getter and setter of CameraOrientation each get their own delegate cache and handler,
		/// because Java registers them as two separate methods.
		/// </summary>
		static Delegate? cb_getCameraOrientation;
#pragma warning disable 0169
		static Delegate GetGetCameraOrientationHandler ()
		{
			if (cb_getCameraOrientation == null)
				cb_getCameraOrientation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCameraOrientation);
			return cb_getCameraOrientation;
		}

		static int n_GetCameraOrientation (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CameraOrientation;
		}
#pragma warning restore 0169

		static Delegate? cb_setCameraOrientation_I;
#pragma warning disable 0169
		/// <summary>
		/// Delegate type ends in V: it takes an int and returns void, matching the "(I)V" setter
		/// signature.
		/// </summary>
		static Delegate GetSetCameraOrientation_IHandler ()
		{
			if (cb_setCameraOrientation_I == null)
				cb_setCameraOrientation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetCameraOrientation_I);
			return cb_setCameraOrientation_I;
		}

		/// <summary>
		/// Lets Java call a managed override of the setter: p0 is assigned through the property, so
		/// a subclass's setter runs.
		/// </summary>
		static void n_SetCameraOrientation_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CameraOrientation = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='getCameraOrientation' and count(parameter)=0]"
		public virtual unsafe int CameraOrientation {
			// The getter and the setter carry separate Register attributes, so Java sees two
			// methods under one managed property.
			[Register ("getCameraOrientation", "()I", "GetGetCameraOrientationHandler")]
			get {
				const string __id = "getCameraOrientation.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='setCameraOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setCameraOrientation", "(I)V", "GetSetCameraOrientation_IHandler")]
			set {
				// Id for the void setter that takes one int.
				const string __id = "setCameraOrientation.(I)V";
				try {
					// One stack slot holds the single argument; it is freed when the method
					// returns, so nothing needs releasing in finally.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, setting CameraOrientation to CameraSecondDegree packs the int
					// 90 into the slot.
					__args [0] = new JniArgumentValue (value);
					// Void call; Java's side effects are all that result.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate? cb_getRecordingHint;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate used when Java calls a managed override of RecordingHint.
		/// </summary>
		static Delegate GetGetRecordingHintHandler ()
		{
			if (cb_getRecordingHint == null)
				cb_getRecordingHint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetRecordingHint);
			return cb_getRecordingHint;
		}

		/// <summary>
		/// Java boolean (signature Z) marshals to a managed bool in both directions.
		/// </summary>
		static bool n_GetRecordingHint (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.RecordingHint;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='getRecordingHint' and count(parameter)=0]"
		public virtual unsafe bool RecordingHint {
			[Register ("getRecordingHint", "()Z", "GetGetRecordingHintHandler")]
			get {
				const string __id = "getRecordingHint.()Z";
				try {
					// Calls the Java boolean getter and returns its value unchanged.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate? cb_getTorchMode;
#pragma warning disable 0169
		/// <summary>
		/// Delegate type returns an object reference, since a Java String is an object.
		/// </summary>
		static Delegate GetGetTorchModeHandler ()
		{
			if (cb_getTorchMode == null)
				cb_getTorchMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTorchMode);
			return cb_getTorchMode;
		}

		/// <summary>
		/// The managed string is turned into a new Java String, and the reference to it is returned
		/// to Java.
		/// </summary>
		static IntPtr n_GetTorchMode (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.TorchMode);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/method[@name='getTorchMode' and count(parameter)=0]"
		public virtual unsafe string? TorchMode {
			// Nullable because the Java getter can return a null String.
			[Register ("getTorchMode", "()Ljava/lang/String;", "GetGetTorchModeHandler")]
			get {
				const string __id = "getTorchMode.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Converts the Java String to a managed string; TransferLocalRef frees the
					// local reference once it has been read.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']"
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraConfig$Factory", DoNotGenerateAcw=true)]
		public class Factory : global::Java.Lang.Object {
			/// <summary>
			/// Factory keeps its own peer table under the nested Java name with a $ separator; it
			/// hides the outer _members inside Factory, so all Factory ids resolve against that
			/// nested class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraConfig$Factory", typeof (global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory));
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java Factory that already exists, for instance the one returned from each
			/// setter.
			/// </summary>
			protected Factory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/constructor[@name='CameraConfig.Factory' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Factory () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Handle is non-zero only if the peer was already bound to a Java object before
				// this body ran; returning here avoids creating a second Java instance.
				if (Handle != IntPtr.Zero)
					return;

				// Passing GetType() lets construction pick the Java type that matches the runtime
				// managed type, which covers a managed subclass too.
				var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle has to be set before FinishCreateInstance, because that step runs the
				// Java constructor on this very object.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor; the order start, set handle, finish has
				// to be kept.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			static Delegate? cb_create;
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate Java uses when a managed subclass overrides Create.
			/// </summary>
			static Delegate GetCreateHandler ()
			{
				if (cb_create == null)
					cb_create = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Create);
				return cb_create;
			}

			/// <summary>
			/// Runs the managed Create, which may be an override, and converts the resulting
			/// CameraConfig to a local reference for Java.
			/// </summary>
			static IntPtr n_Create (IntPtr jnienv, IntPtr native__this)
			{
				return JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Create ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='create' and count(parameter)=0]"
			[Register ("create", "()Lcom/galvorio/torrelio/ml/camera/CameraConfig;", "GetCreateHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig? Create ()
			{
				const string __id = "create.()Lcom/galvorio/torrelio/ml/camera/CameraConfig;";
				try {
					// Asks the Java builder to build the configuration from whatever its setters
					// recorded.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the result as a CameraConfig through its protected constructor; the
					// declared return type allows null.
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate? cb_setCameraExpectSize_Landroid_graphics_Point_;
#pragma warning disable 0169
			/// <summary>
			/// Delegate type PPL_L takes one object reference and returns one, matching a setter
			/// that returns the builder.
			/// </summary>
			static Delegate GetSetCameraExpectSize_Landroid_graphics_Point_Handler ()
			{
				if (cb_setCameraExpectSize_Landroid_graphics_Point_ == null)
					cb_setCameraExpectSize_Landroid_graphics_Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCameraExpectSize_Landroid_graphics_Point_);
				return cb_setCameraExpectSize_Landroid_graphics_Point_;
			}

			/// <summary>
			/// Both the Factory and the incoming Point are resolved with DoNotTransfer, because
			/// Java still owns those references during the call.
			/// </summary>
			static IntPtr n_SetCameraExpectSize_Landroid_graphics_Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Graphics.Point p0 = global::Java.Lang.Object.GetObject<Android.Graphics.Point> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetCameraExpectSize (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='setCameraExpectSize' and count(parameter)=1 and parameter[1][@type='android.graphics.Point']]"
			[Register ("setCameraExpectSize", "(Landroid/graphics/Point;)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;", "GetSetCameraExpectSize_Landroid_graphics_Point_Handler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory? SetCameraExpectSize (global::Android.Graphics.Point? p0)
			{
				const string __id = "setCameraExpectSize.(Landroid/graphics/Point;)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null Point goes to Java as a zero handle, which is Java null.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Wraps whatever Factory Java returns so the caller can chain the next setter.
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the Point wrapper reachable until the Java call is done, so its handle
					// cannot be released during the call.
					global::System.GC.KeepAlive (p0);
				}
			}

			static Delegate? cb_setCameraFacing_I;
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for a managed override of SetCameraFacing.
			/// </summary>
			static Delegate GetSetCameraFacing_IHandler ()
			{
				if (cb_setCameraFacing_I == null)
					cb_setCameraFacing_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetCameraFacing_I);
				return cb_setCameraFacing_I;
			}

			/// <summary>
			/// Java-to-managed path: the int arrives by value, and the returned Factory goes back
			/// as a local reference.
			/// </summary>
			static IntPtr n_SetCameraFacing_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetCameraFacing (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='setCameraFacing' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setCameraFacing", "(I)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;", "GetSetCameraFacing_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory? SetCameraFacing (int p0)
			{
				const string __id = "setCameraFacing.(I)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, passing CameraFacingFront sends the int 1.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate? cb_setCameraMode_I;
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate for a managed override of SetCameraMode.
			/// </summary>
			static Delegate GetSetCameraMode_IHandler ()
			{
				if (cb_setCameraMode_I == null)
					cb_setCameraMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetCameraMode_I);
				return cb_setCameraMode_I;
			}

			/// <summary>
			/// Calls the managed SetCameraMode, which may be an override, and returns the resulting
			/// Factory to Java as a local reference.
			/// </summary>
			static IntPtr n_SetCameraMode_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetCameraMode (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='setCameraMode' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setCameraMode", "(I)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;", "GetSetCameraMode_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory? SetCameraMode (int p0)
			{
				const string __id = "setCameraMode.(I)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, CameraPreviewMultiShot would be sent as 2; the value is not
					// checked on this side.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Separate from the outer class's field with the same name: this one uses PPI_L, which
			/// returns the Factory, while the outer one uses PPI_V, which returns void.
			/// </summary>
			static Delegate? cb_setCameraOrientation_I;
#pragma warning disable 0169
			static Delegate GetSetCameraOrientation_IHandler ()
			{
				if (cb_setCameraOrientation_I == null)
					cb_setCameraOrientation_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetCameraOrientation_I);
				return cb_setCameraOrientation_I;
			}

			/// <summary>
			/// Java-to-managed path for the builder's orientation setter.
			/// </summary>
			static IntPtr n_SetCameraOrientation_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetCameraOrientation (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='setCameraOrientation' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setCameraOrientation", "(I)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;", "GetSetCameraOrientation_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory? SetCameraOrientation (int p0)
			{
				const string __id = "setCameraOrientation.(I)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, CameraThirdDegree is sent as the int 180.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate? cb_setRecordingHint_Z;
#pragma warning disable 0169
			/// <summary>
			/// Delegate type PPZ_L takes a boolean and returns the Factory reference.
			/// </summary>
			static Delegate GetSetRecordingHint_ZHandler ()
			{
				if (cb_setRecordingHint_Z == null)
					cb_setRecordingHint_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetRecordingHint_Z);
				return cb_setRecordingHint_Z;
			}

			/// <summary>
			/// The Java boolean arrives as a managed bool and is passed to SetRecordingHint, which
			/// may be an override.
			/// </summary>
			static IntPtr n_SetRecordingHint_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetRecordingHint (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='setRecordingHint' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setRecordingHint", "(Z)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;", "GetSetRecordingHint_ZHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory? SetRecordingHint (bool p0)
			{
				const string __id = "setRecordingHint.(Z)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is packed into the single argument slot as a JNI boolean.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static Delegate? cb_setTorchMode_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetTorchMode_Ljava_lang_String_Handler ()
			{
				// Delegate for a managed override of SetTorchMode; the string arrives as an object
				// reference.
				if (cb_setTorchMode_Ljava_lang_String_ == null)
					cb_setTorchMode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetTorchMode_Ljava_lang_String_);
				return cb_setTorchMode_Ljava_lang_String_;
			}

			static IntPtr n_SetTorchMode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// DoNotTransfer, because the String reference belongs to the calling Java frame
				// and must not be freed here.
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetTorchMode (p0));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraConfig']/class[@name='Factory']/method[@name='setTorchMode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setTorchMode", "(Ljava/lang/String;)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;", "GetSetTorchMode_Ljava_lang_String_Handler")]
			public virtual unsafe global::Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory? SetTorchMode (string? p0)
			{
				const string __id = "setTorchMode.(Ljava/lang/String;)Lcom/galvorio/torrelio/ml/camera/CameraConfig$Factory;";
				// The Java String is created before the try so that finally can always delete it,
				// even if the call throws.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// For example, passing CameraTorchOn sends a Java String holding "torch".
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Ml.Camera.CameraConfig.Factory> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
						// Releases the local String reference once Java has returned, so repeated
						// calls do not pile up local references in the current JNI frame.
						JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
