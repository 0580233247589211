/*
 * Wraps the Java PostalAustralian configuration class. It derives from SymbologyBase rather than
 * SymbologyLengths and adds no members beyond construction. The public constructor creates the
 * Java object from a property getter, and the protected one wraps an existing Java object.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  The Australian Postal symbology does not have additional attributes.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/PostalAustralian", DoNotGenerateAcw=true)]
	public class PostalAustralian : global::Com.Velrara.Decode.Configuration.SymbologyBase
	{

		/// <summary>
		/// Hides the inherited handle so class_ref resolves the PostalAustralian Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/PostalAustralian", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PostalAustralian); }
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer states whether the wrapper takes over the
		/// handle.
		/// </summary>
		protected PostalAustralian (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalAustralian']/constructor[@name='PostalAustralian' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe PostalAustralian (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, construction ends here.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass is created by its own type so the Java object matches it; plain
			// PostalAustralian uses the cached constructor ID below.
			if (GetType () != typeof (PostalAustralian)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor alive until the Java constructor has taken its handle.
			GC.KeepAlive (editor);
		}

	}
}
