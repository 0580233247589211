/*
 * Lets managed code create or wrap a Java Datamatrix configuration object on top of
 * SymbologyLengths. It declares no fields of its own, only constructors and the class identity the
 * base needs. The public constructor builds the Java object from an IPropertyGetter, and the
 * protected one adopts an existing handle.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Datamatrix']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Datamatrix", DoNotGenerateAcw=true)]
	public class Datamatrix : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{
		// jclass holder
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref argument caches the class reference, so FindClass searches only on the
				// first call.
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Datamatrix", ref java_class_handle);
			}
		}

		// protected implementtion

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Datamatrix); }
		}

		// protected Java constructor

		protected Datamatrix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// public constructors

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Datamatrix']/constructor[@name='Datamatrix' and count(parameter)=1 and parameter[1][@type='PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Datamatrix (global::Com.Velrara.Device.Configuration.IPropertyGetter editor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle shows a Java object is already bound, so nothing is created.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass gets its own registered Java type, built by signature, and
			// returns without using the cached Datamatrix constructor ID.
			if (GetType () != typeof (Datamatrix)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// The constructor method ID is looked up on the first exact Datamatrix construction
			// and cached.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// The handle is taken over through SetHandle before FinishCreateInstance runs the Java
			// constructor.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);

			// Keeps editor reachable through the JNI calls, whose argument holds only its handle.
			GC.KeepAlive (editor);
		}
	}
}
