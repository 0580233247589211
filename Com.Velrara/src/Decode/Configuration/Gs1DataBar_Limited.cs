/*
 * Binds a Java SymbologyBase subclass that declares no members of its own, so it only caches its
 * Java class, reports it for dispatch and builds or wraps Java instances. A new instance comes
 * from the Java constructor taking a PropertyGetter. That constructor is reached through a cached
 * method ID unless the managed type is a subclass.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {

	/// <summary>
	/// Ties this managed type to the slash-separated JNI class name used by class_ref below.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Gs1DataBar_Limited", DoNotGenerateAcw=true)]
	public class Gs1DataBar_Limited : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Gs1DataBar_Limited", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Gs1DataBar_Limited); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this object takes ownership
		/// of it.
		/// </summary>
		protected Gs1DataBar_Limited (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Gs1DataBar_Limited']/constructor[@name='Gs1DataBar_Limited' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Gs1DataBar_Limited (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Stack-allocated argument array with room for the single editor argument.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			if (GetType () != typeof (Gs1DataBar_Limited)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Binding the handle before FinishCreateInstance lets the wrapper exist while the Java
			// constructor runs.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			GC.KeepAlive (editor);
		}

	}
}
