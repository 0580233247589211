/*
 * Binds the Java class com/velrara/decode/configuration/QRCode, a SymbologyLengths subclass with
 * no members of its own, to a managed wrapper. The public constructor sends an IPropertyGetter to
 * the Java constructor through JNI. The protected constructor wraps a Java object that already
 * exists. Both look up the Java class through class_ref, which keeps it in java_class_handle.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='QRCode']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/QRCode", DoNotGenerateAcw=true)]
	public class QRCode : global::Com.Velrara.Decode.Configuration.SymbologyLengths {
		/// <summary>
		/// JNIEnv.FindClass caches the class here on first use. It is declared new so that QRCode
		/// keeps its own class apart from SymbologyLengths'.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/QRCode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports QRCode's Java class, not SymbologyLengths', to the base wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (QRCode); }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a Java object; transfer says whether
		/// the wrapper owns that reference.
		/// </summary>
		protected QRCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='QRCode']/constructor[@name='QRCode' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe QRCode (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base got IntPtr.Zero, so a handle here means a Java object is already attached
			// and construction ends.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass is created from its own type and the signature, not from QRCode's
			// cached constructor ID.
			if (GetType () != typeof (QRCode)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The constructor ID is resolved on the first direct construction and kept for later
			// ones.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Allocates and then initializes the Java object; TransferLocalRef gives the new local
			// reference to this wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// Only editor's handle is in __args, so editor is kept reachable until the constructor
			// has run.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
