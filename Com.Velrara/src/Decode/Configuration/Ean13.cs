/*
 * Binds a Java symbology configuration class that extends SymbologyBase with three boolean
 * property objects, each exposed as a read/write C# property. Every accessor resolves its field ID
 * lazily against class_ref and then reads or writes the field on this instance's Java object.
 * Reads hand the returned local reference to GetObject. Writes create a temporary local reference
 * and release it in a finally block. The constructors either wrap an existing Java object or
 * create and bind a new one.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Ean13']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Ean13", DoNotGenerateAcw=true)]
	public class Ean13 : global::Com.Velrara.Decode.Configuration.SymbologyBase {

		/// <summary>
		/// Cached JNI field ID for convertToISBN, shared by its getter and setter.
		/// </summary>
		static IntPtr convertToISBN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Ean13']/field[@name='convertToISBN']"
		[Register ("convertToISBN")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty ConvertToISBN {
			get {
				// Looked up only while the ID is zero. The type signature must be BooleanProperty
				// to match the Java field.
				if (convertToISBN_jfieldId == IntPtr.Zero)
					convertToISBN_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToISBN", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, convertToISBN_jfieldId);
				// A null Java field yields null here. Otherwise it yields a wrapper that owns the
				// former local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (convertToISBN_jfieldId == IntPtr.Zero)
					convertToISBN_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToISBN", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The local reference is valid only until it is deleted below, so it is used for
				// the one SetField call only.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, convertToISBN_jfieldId, native_value);
				} finally {
					// Always runs, so a failed write still frees the temporary reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for convertToISSN. Each field keeps its own static because JNI IDs are per
		/// field.
		/// </summary>
		static IntPtr convertToISSN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Ean13']/field[@name='convertToISSN']"
		[Register ("convertToISSN")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty ConvertToISSN {
			get {
				if (convertToISSN_jfieldId == IntPtr.Zero)
					convertToISSN_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToISSN", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, convertToISSN_jfieldId);
				// Same ownership rule as the other getters: TransferLocalRef hands the reference
				// to GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (convertToISSN_jfieldId == IntPtr.Zero)
					convertToISSN_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToISSN", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Null becomes IntPtr.Zero, which clears the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, convertToISSN_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for sendChecksum, the third boolean field in this class.
		/// </summary>
		static IntPtr sendChecksum_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Ean13']/field[@name='sendChecksum']"
		[Register ("sendChecksum")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty SendChecksum {
			get {
				if (sendChecksum_jfieldId == IntPtr.Zero)
					sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sendChecksum_jfieldId);
				// Wraps the field value as BooleanProperty, or returns null when the field holds
				// nothing.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (sendChecksum_jfieldId == IntPtr.Zero)
					sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sendChecksum_jfieldId, native_value);
				} finally {
					// Frees the temporary handle created for this write.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Class handle cached by the first FindClass call and used by all three field lookups and
		/// the constructor.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Ean13", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The base compares this type with GetType() to recognise managed subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (Ean13); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, rather than constructing one.
		/// </summary>
		protected Ean13 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Ean13']/constructor[@name='Ean13' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Ean13 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already bound handle means the Java object exists, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (editor);
			// Subclass path: creation is by runtime type and signature, so the cached constructor
			// ID is not used.
			if (GetType () != typeof (Ean13)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// Looks up the one-argument constructor only once across all direct constructions.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// The handle is bound before the Java constructor runs, so callbacks during
			// construction reach this wrapper.
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor reachable until the JNI constructor call has finished with its handle.
			GC.KeepAlive (editor);
		}

	}
}
