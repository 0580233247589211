/*
 * Binds a Java configuration class that adds no fields of its own to the SymbologyLengths wrapper
 * it extends. Only the class lookup, the threshold overrides and the two constructors are declared
 * here.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Discrete25']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Discrete25", DoNotGenerateAcw=true)]
	public class Discrete25 : global::Com.Velrara.Decode.Configuration.SymbologyLengths {

		/// <summary>
		/// Cached Java class handle, zero until class_ref first resolves it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Discrete25", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Lets the base distinguish exact instances of this class from managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Discrete25); }
		}

		/// <summary>
		/// Wraps an existing Java object, with transfer deciding who owns javaReference.
		/// </summary>
		protected Discrete25 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Discrete25']/constructor[@name='Discrete25' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Discrete25 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already present, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (editor);
			// Managed subclasses are built from their own Java peer class, using the constructor
			// signature string.
			if (GetType () != typeof (Discrete25)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Direct instances use the cached constructor ID. The handle is set before the
			// constructor body runs.
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// The argument array holds only editor's raw handle, so editor is kept alive here
			// until construction finishes.
			GC.KeepAlive (editor);
		}

	}
}
