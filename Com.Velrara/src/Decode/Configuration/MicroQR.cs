/*
 * Wraps the Java MicroQR configuration class so it can be used as a SymbologyLengths; the class
 * adds nothing beyond its two constructors. The public one creates the Java object with a property
 * getter as its only argument, and the protected one wraps a Java object that already exists.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  The Micro QR symbology provides a method for setting the message length property.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/MicroQR", DoNotGenerateAcw=true)]
	public class MicroQR : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{

		/// <summary>
		/// Redeclared with new so that class_ref and ThresholdClass name the MicroQR Java class,
		/// not the base class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/MicroQR", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MicroQR); }
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer states whether this wrapper takes over
		/// the handle.
		/// </summary>
		protected MicroQR (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='MicroQR']/constructor[@name='MicroQR' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe MicroQR (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when a Java object exists for this instance, so nothing more
			// is created.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// For a managed subclass, the Java object is built from GetType() so it matches that
			// subclass.
			if (GetType () != typeof (MicroQR)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			GC.KeepAlive (editor);
		}

	}
}
