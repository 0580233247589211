/*
 * Wraps a Java enum of camera states as a sealed managed class rather than a C# enum. It has five
 * constants: closed, initialised, opened, preview started and preview stopped. Each static
 * property reads its Java static field through JNI on every access and returns a managed peer for
 * it. Value reads the constant's int through getValue, and ValueOf and Values call the enum's
 * static methods. CameraManager.GetCameraState returns instances of this type.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Camera
{
	public partial class CameraManager
	{
		[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraManager$CameraState", DoNotGenerateAcw=true)]
		public sealed class CameraState : global::Java.Lang.Enum {
			/// <summary>
			/// One static set of peer members serves every field read, method call and class
			/// reference below, all keyed by the enum's JNI name.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraManager$CameraState", typeof (CameraState));

			[global::Android.Runtime.Register ("CAMERA_CLOSED")]
			public static CameraManager.CameraState CameraClosed {
				get {
					// The lookup key joins the field name and its JNI type signature with a dot;
					// TransferLocalRef hands the local reference from the field read to the
					// returned wrapper, which then owns it. The other four constants follow the
					// same pattern.
					return global::Java.Lang.Object.GetObject<CameraManager.CameraState> (_members.StaticFields.GetObjectValue ("CAMERA_CLOSED.Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("CAMERA_INITIALED")]
			public static CameraManager.CameraState CameraInitialed {
				get {
					return global::Java.Lang.Object.GetObject<CameraManager.CameraState> (_members.StaticFields.GetObjectValue ("CAMERA_INITIALED.Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("CAMERA_OPENED")]
			public static CameraManager.CameraState CameraOpened {
				get {
					return global::Java.Lang.Object.GetObject<CameraManager.CameraState> (_members.StaticFields.GetObjectValue ("CAMERA_OPENED.Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PREVIEW_STARTED")]
			public static CameraManager.CameraState PreviewStarted {
				get {
					return global::Java.Lang.Object.GetObject<CameraManager.CameraState> (_members.StaticFields.GetObjectValue ("PREVIEW_STARTED.Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PREVIEW_STOPPED")]
			public static CameraManager.CameraState PreviewStopped {
				get {
					return global::Java.Lang.Object.GetObject<CameraManager.CameraState> (_members.StaticFields.GetObjectValue ("PREVIEW_STOPPED.Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Calls getValue non-virtually, which is sufficient because the class is sealed; the
			/// int comes from the Java constant, and its meaning is defined there, not here.
			/// </summary>
			public unsafe int Value {
				[global::Android.Runtime.Register ("getValue", "()I", "")]
				get {
					const string __id = "getValue.()I";
					return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				}
			}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;", "")]
			public static unsafe CameraManager.CameraState ValueOf (string p0)
			{
				// The name becomes a Java string local reference that the finally block frees even
				// when valueOf throws, as Java enums do for a name that matches no constant.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;", __args);
					return global::Java.Lang.Object.GetObject<CameraManager.CameraState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			[global::Android.Runtime.Register ("values", "()[Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;", "")]
			public static unsafe CameraManager.CameraState[] Values ()
			{
				const string __id = "values.()[Lcom/galvorio/torrelio/ml/camera/CameraManager$CameraState;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray turns the Java array returned by values() into a managed array of peers
				// and takes over its local reference.
				return (CameraManager.CameraState[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (CameraManager.CameraState));
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Hides the inherited member of the same name and always returns the enum's class
			/// reference from the shared peer members.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Used by the runtime to wrap an existing Java constant; transfer says whether the new
			/// wrapper takes over the reference.
			/// </summary>
			internal CameraState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}
	}
}
