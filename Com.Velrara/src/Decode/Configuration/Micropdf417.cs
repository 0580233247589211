/*
 * Wraps the Java Micropdf417 configuration class as a SymbologyLengths with no members beyond
 * construction. The public constructor makes a Java object from a property getter through JNI in
 * two steps, starting and then finishing the instance. The protected one wraps an existing Java
 * object.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  The Micro PDF417 symbology provides a method for setting the message length properties.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Micropdf417", DoNotGenerateAcw=true)]
	public class Micropdf417 : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{

		/// <summary>
		/// Hides the base handle so the Micropdf417 Java class is found and kept here on the first
		/// class_ref read.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Micropdf417", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Micropdf417); }
		}

		protected Micropdf417 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Micropdf417']/constructor[@name='Micropdf417' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Micropdf417 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The single constructor argument goes to JNI as one stack-allocated JValue holding
			// the editor's handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A subclass is created by its own type so the Java object matches it; only plain
			// Micropdf417 uses the cached constructor ID.
			if (GetType () != typeof (Micropdf417)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Prevents editor from being collected before the Java constructor has received its
			// handle.
			GC.KeepAlive (editor);
		}

	}
}
