/*
 * Binds a Java SymbologyBase subclass that declares no fields of its own. The managed type
 * therefore adds only class lookup, type reporting and construction, and inherits whatever
 * SymbologyBase exposes. The public constructor builds the Java object from an IPropertyGetter,
 * while the protected one wraps an existing Java reference.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {

	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Gs1DataBar_14", DoNotGenerateAcw=true)]
	public class Gs1DataBar_14 : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// Shadows the base class's handle so the lookup below caches this class, not
		/// SymbologyBase.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Gs1DataBar_14", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Gs1DataBar_14); }
		}

		protected Gs1DataBar_14 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Gs1DataBar_14']/constructor[@name='Gs1DataBar_14' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Gs1DataBar_14 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips construction when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// Subclasses are built by signature against their own Java type, not with this class's
			// constructor ID.
			if (GetType () != typeof (Gs1DataBar_14)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Holds editor alive until the JNI call that consumed its handle has finished.
			GC.KeepAlive (editor);
		}

	}
}
