/*
 * Lets managed code create or wrap a Java Code93 configuration object. Beyond what
 * SymbologyLengths provides, it adds only its constructors and the class identity the base type
 * needs. The public constructor passes an IPropertyGetter to the Java constructor and binds the
 * new object's handle.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code93']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Code93", DoNotGenerateAcw=true)]
	public class Code93 : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{
		// jclass holder
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The class reference is cached in java_class_handle on the first call.
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Code93", ref java_class_handle);
			}
		}

		// protected implementtion

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Code93); }
		}

		// protected Java constructor

		protected Code93 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// public constructors

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code93']/constructor[@name='Code93' and count(parameter)=1 and parameter[1][@type='PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Code93 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once when a Java peer is already attached.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// Subclasses are created as their own registered Java type, by signature, without the
			// cached constructor ID.
			if (GetType () != typeof (Code93)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// The constructor's method ID is resolved only once and reused for later instances.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// SetHandle adopts the local reference between the start and finish of Java
			// construction.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);

			// Keeps editor alive until the Java constructor has used its handle.
			GC.KeepAlive (editor);
		}
	}
}
