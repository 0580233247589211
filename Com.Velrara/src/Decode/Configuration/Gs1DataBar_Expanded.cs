/*
 * Binds a Java class derived from SymbologyLengths that adds no fields of its own. This type only
 * resolves its Java class, reports it to the base class and creates or wraps instances, and it
 * inherits what SymbologyLengths provides. Construction follows the two-step JNI path: allocate
 * the Java object, bind its handle, then run the constructor that takes an IPropertyGetter.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {

	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Gs1DataBar_Expanded", DoNotGenerateAcw=true)]
	public class Gs1DataBar_Expanded : global::Com.Velrara.Decode.Configuration.SymbologyLengths {
		/// <summary>
		/// Kept separate from the class handle cached by SymbologyLengths because of the new
		/// modifier.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Gs1DataBar_Expanded", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Paired with ThresholdClass so the base class can spot managed subclasses of this
		/// binding.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Gs1DataBar_Expanded); }
		}

		protected Gs1DataBar_Expanded (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Gs1DataBar_Expanded']/constructor[@name='Gs1DataBar_Expanded' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Gs1DataBar_Expanded (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			if (GetType () != typeof (Gs1DataBar_Expanded)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// Method ID for the one-argument Java constructor, looked up on the first direct
			// construction only.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Prevents collection of editor while its handle is still in use by the JNI call.
			GC.KeepAlive (editor);
		}

	}
}
