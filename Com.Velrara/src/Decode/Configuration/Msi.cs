/*
 * Wraps the Java Msi configuration class as a SymbologyLengths and exposes three BooleanProperty
 * fields of the Java object as read-write properties. Each property looks up its Java field ID
 * once, caching it in a static that the getter and setter share. It then reads or writes the field
 * on this instance's Handle on every access. The constructors either create a new Java object from
 * a property getter or wrap an existing one.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  The MSI symbology provide a method for setting the check digit generation, the decode security and the message length properties.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Msi", DoNotGenerateAcw=true)]
	public class Msi : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{
		/// <summary>
		/// Cached Java field IDs, zero until first use; whichever of a property's getter or setter
		/// runs first looks the ID up for both.
		/// </summary>
		static IntPtr checksum2Mod11_jfieldId;


		static IntPtr require2Checksum_jfieldId;


		static IntPtr sendChecksum_jfieldId;


		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Msi']/field[@name='checksum2Mod11']"
		[global::Android.Runtime.Register ("checksum2Mod11")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Checksum2Mod11 {
			get {
				if (checksum2Mod11_jfieldId == IntPtr.Zero)
					checksum2Mod11_jfieldId = JNIEnv.GetFieldID (class_ref, "checksum2Mod11", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The field is read from the Java object each time, so the returned wrapper
				// reflects the current Java value.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, checksum2Mod11_jfieldId);
				// TransferLocalRef gives the local reference from GetObjectField to GetObject,
				// which takes care of releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (checksum2Mod11_jfieldId == IntPtr.Zero)
					checksum2Mod11_jfieldId = JNIEnv.GetFieldID (class_ref, "checksum2Mod11", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The managed value is turned into a local JNI reference for SetField, and the
				// finally block deletes it even if SetField throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, checksum2Mod11_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Msi']/field[@name='require2Checksum']"
		[global::Android.Runtime.Register ("require2Checksum")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Require2Checksum {
			// Same pattern as Checksum2Mod11, for the Java require2Checksum field.
			get {
				if (require2Checksum_jfieldId == IntPtr.Zero)
					require2Checksum_jfieldId = JNIEnv.GetFieldID (class_ref, "require2Checksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, require2Checksum_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (require2Checksum_jfieldId == IntPtr.Zero)
					require2Checksum_jfieldId = JNIEnv.GetFieldID (class_ref, "require2Checksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, require2Checksum_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Msi']/field[@name='sendChecksum']"
		[global::Android.Runtime.Register ("sendChecksum")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty SendChecksum {
			// Same pattern as Checksum2Mod11, for the Java sendChecksum field.
			get {
				if (sendChecksum_jfieldId == IntPtr.Zero)
					sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sendChecksum_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sendChecksum_jfieldId == IntPtr.Zero)
					sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sendChecksum_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Hides the base handle so class_ref, and the field lookups above that use it, resolve
		/// against the Msi Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Msi", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Msi); }
		}

		/// <summary>
		/// Wraps an existing Java Msi object; transfer states whether this wrapper takes over the
		/// handle.
		/// </summary>
		protected Msi (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Msi']/constructor[@name='Msi' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Msi (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops if a Java object is already attached to this instance.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A subclass is created by its own type so the Java object matches it, bypassing the
			// cached Msi constructor ID.
			if (GetType () != typeof (Msi)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// The constructor ID is looked up once and reused.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor reachable until the Java constructor has taken its handle.
			GC.KeepAlive (editor);
		}

	}
}
