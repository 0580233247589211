/*
 * Wraps the Java class com/velrara/decode/configuration/PostalRoyalMail, a SymbologyBase subclass,
 * and exposes its sendChecksum field as the SendChecksum property. Reads and writes of that field
 * use a JNI field ID that is found through class_ref on first use and cached in a static. The
 * constructors either create a new Java object from an IPropertyGetter or wrap one that already
 * exists.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalRoyalMail']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/PostalRoyalMail", DoNotGenerateAcw=true)]
	public class PostalRoyalMail : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// Stays zero until SendChecksum is first read or written; the getter and the setter both
		/// look it up on demand and then share it.
		/// </summary>
		static IntPtr sendChecksum_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalRoyalMail']/field[@name='sendChecksum']"
		[Register ("sendChecksum")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty SendChecksum {
			get {
				if (sendChecksum_jfieldId == IntPtr.Zero)
					sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				// GetObjectField returns a new local reference; with TransferLocalRef the returned
				// wrapper owns it and releases it.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sendChecksum_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sendChecksum_jfieldId == IntPtr.Zero)
					sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				// A local reference to value lives only for the SetField call. The finally block
				// deletes it, so it does not leak even if SetField throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sendChecksum_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Declared new to hide SymbologyBase's cache, so the field ID above is resolved against
		/// PostalRoyalMail's own Java class.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/PostalRoyalMail", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports PostalRoyalMail's Java class to the base wrapper in place of the one
		/// SymbologyBase would report.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PostalRoyalMail); }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper; no Java
		/// constructor runs.
		/// </summary>
		protected PostalRoyalMail (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalRoyalMail']/constructor[@name='PostalRoyalMail' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe PostalRoyalMail (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, there is nothing left to construct.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// Subclasses are created through their own Java type, found from GetType(), with the
			// same one-argument signature.
			if (GetType () != typeof (PostalRoyalMail)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The ID is cached the first time this exact class is constructed directly.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// editor is referenced only through its handle in __args, so it must stay alive until
			// the JNI constructor call is done.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
