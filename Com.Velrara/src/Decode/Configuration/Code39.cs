/*
 * Maps a Java Code39 configuration object, derived from SymbologyLengths, into managed code
 * through JNI. It has seven object-typed Java fields: five are BooleanProperty and two are
 * CharacterProperty. Each is reached through a property that resolves its field ID on first access
 * and reads or writes the Java object directly. Instances come from the public constructor, which
 * builds a new Java object around an IPropertyGetter, or from the protected constructor, which
 * wraps an existing handle. All lookups depend on the class reference cached by class_ref.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Code39", DoNotGenerateAcw=true)]
	public class Code39 : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{
		// jclass holder
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once into java_class_handle; the constructor and all seven
		/// field-ID lookups use it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Code39", ref java_class_handle);
			}
		}

		// protected implementtion

		protected override IntPtr ThresholdClass {
			// Supplies the base class with this level's Java class, and ThresholdType supplies the
			// matching managed type.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Code39); }
		}

		// protected Java constructor

		protected Code39 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// public constructors

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/constructor[@name='Code39' and count(parameter)=1 and parameter[1][@type='PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Code39 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means a Java object is attached to this wrapper, so
			// building another is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// One stack-allocated JValue carries editor's handle into the Java constructor; it is
			// only valid within this method.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// When the runtime type is a subclass, its own Java type is built by signature, and
			// this path returns before the cached Code39 constructor ID is touched.
			if (GetType () != typeof (Code39)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// The method ID for the one-argument Java constructor is fetched on the first exact
			// Code39 construction and reused afterwards.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// StartCreateInstance returns a local reference that SetHandle takes over
			// (TransferLocalRef). FinishCreateInstance then completes the Java construction on
			// that handle.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);

			// Keeps the managed editor from being collected while the Java constructor may still
			// use its handle.
			GC.KeepAlive (editor);
		}

		/// <summary>
		/// Cached ID for the Java field code32, zero until the property is first used.
		/// </summary>
		static IntPtr code32_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='code32']"
		[Register ("code32")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Code32 {
			get {
				if (code32_jfieldId == IntPtr.Zero)
					code32_jfieldId = JNIEnv.GetFieldID (class_ref, "code32", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The Java field is read on every access; the local reference it yields is handed
				// to the returned wrapper.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, code32_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code32_jfieldId == IntPtr.Zero)
					code32_jfieldId = JNIEnv.GetFieldID (class_ref, "code32", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Releasing the local reference in finally keeps local references from
				// accumulating, whether or not SetField succeeds.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code32_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Refers to a CharacterProperty field, so its JNI signature differs from the Boolean ones
		/// around it and must match the Java declaration.
		/// </summary>
		static IntPtr code32_userID_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='code32_userID']"
		[Register ("code32_userID")]
		public global::Com.Velrara.Device.Configuration.CharacterProperty Code32UserID {
			get {
				if (code32_userID_jfieldId == IntPtr.Zero)
					code32_userID_jfieldId = JNIEnv.GetFieldID (class_ref, "code32_userID", "Lcom/velrara/device/configuration/CharacterProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, code32_userID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.CharacterProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code32_userID_jfieldId == IntPtr.Zero)
					code32_userID_jfieldId = JNIEnv.GetFieldID (class_ref, "code32_userID", "Lcom/velrara/device/configuration/CharacterProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code32_userID_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same lazy field-ID and reference pattern as Code32, applied to enableChecksum.
		/// </summary>
		static IntPtr enableChecksum_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='enableChecksum']"
		[Register ("enableChecksum")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty EnableChecksum {
			get {
				if (enableChecksum_jfieldId == IntPtr.Zero)
					enableChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "enableChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, enableChecksum_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (enableChecksum_jfieldId == IntPtr.Zero)
					enableChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "enableChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, enableChecksum_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same pattern, for the Java field fullAscii.
		/// </summary>
		static IntPtr fullAscii_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='fullAscii']"
		[Register ("fullAscii")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty FullAscii {
			get {
				if (fullAscii_jfieldId == IntPtr.Zero)
					fullAscii_jfieldId = JNIEnv.GetFieldID (class_ref, "fullAscii", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, fullAscii_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (fullAscii_jfieldId == IntPtr.Zero)
					fullAscii_jfieldId = JNIEnv.GetFieldID (class_ref, "fullAscii", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, fullAscii_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same pattern, for the Java field sendChecksum.
		/// </summary>
		static IntPtr sendChecksum_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='sendChecksum']"
		[Register ("sendChecksum")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty SendChecksum {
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
		/// Same pattern, for the Java field trioptic.
		/// </summary>
		static IntPtr trioptic_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='trioptic']"
		[Register ("trioptic")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Trioptic {
			get {
				if (trioptic_jfieldId == IntPtr.Zero)
					trioptic_jfieldId = JNIEnv.GetFieldID (class_ref, "trioptic", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, trioptic_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (trioptic_jfieldId == IntPtr.Zero)
					trioptic_jfieldId = JNIEnv.GetFieldID (class_ref, "trioptic", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, trioptic_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// A second CharacterProperty field, trioptic_userID, using the same lazy lookup and
		/// local-reference cleanup as Code32UserID.
		/// </summary>
		static IntPtr trioptic_userID_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code39']/field[@name='trioptic_userID']"
		[Register ("trioptic_userID")]
		public global::Com.Velrara.Device.Configuration.CharacterProperty TriopticUserID {
			get {
				if (trioptic_userID_jfieldId == IntPtr.Zero)
					trioptic_userID_jfieldId = JNIEnv.GetFieldID (class_ref, "trioptic_userID", "Lcom/velrara/device/configuration/CharacterProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, trioptic_userID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.CharacterProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (trioptic_userID_jfieldId == IntPtr.Zero)
					trioptic_userID_jfieldId = JNIEnv.GetFieldID (class_ref, "trioptic_userID", "Lcom/velrara/device/configuration/CharacterProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, trioptic_userID_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
