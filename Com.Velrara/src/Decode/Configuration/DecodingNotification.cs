/*
 * Exposes the public fields of one Java configuration object to managed code as read/write C#
 * properties, using JNI. There are six: one text property, one enum property and four numeric
 * property objects. Each accessor looks up its JNI field ID once, keeps it in a static, and then
 * reads or writes that field on the Java instance behind Handle. The Java class reference comes
 * lazily from class_ref, and the field lookups, the threshold overrides and the constructor all
 * share it. A new instance is built in two JNI steps, so the wrapper owns its handle before the
 * Java constructor runs.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/DecodingNotification", DoNotGenerateAcw=true)]
	public class DecodingNotification : global::Com.Velrara.Device.Configuration.PropertyGroup {

		/// <summary>
		/// Field ID for goodReadAudioFile. It stays zero until the first get or set looks it up,
		/// and is then reused by every instance, because a JNI field ID belongs to the class, not
		/// to the object.
		/// </summary>
		static IntPtr goodReadAudioFile_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadAudioFile']"
		[Register ("goodReadAudioFile")]
		public global::Com.Velrara.Device.Configuration.TextProperty GoodReadAudioFile {
			get {
				// A zero ID means no lookup has happened yet. The lookup needs both the field name
				// and the TextProperty type signature to match the Java declaration.
				if (goodReadAudioFile_jfieldId == IntPtr.Zero)
					goodReadAudioFile_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadAudioFile", "Lcom/velrara/device/configuration/TextProperty;");
				// Reads the field as a JNI local reference. A null Java field comes back as
				// IntPtr.Zero.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadAudioFile_jfieldId);
				// TransferLocalRef passes the local reference to GetObject, which releases it, so
				// repeated gets do not pile up local references. A zero handle is returned as
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.TextProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Marks the setter as advanced, so editors may leave it out of ordinary completion
			// lists. Callers can still use it.
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				// This is the same lazy lookup as the getter and shares the same static ID, so
				// whichever accessor runs first does the lookup.
				if (goodReadAudioFile_jfieldId == IntPtr.Zero)
					goodReadAudioFile_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadAudioFile", "Lcom/velrara/device/configuration/TextProperty;");
				// Creates a new local reference to the wrapped Java object. A null value gives
				// IntPtr.Zero, so the Java field is set to null.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java field now holds its own reference to the object, so the local
					// reference is no longer needed after this call.
					JNIEnv.SetField (Handle, goodReadAudioFile_jfieldId, native_value);
				} finally {
					// Runs even if SetField throws, so each set releases exactly the one local
					// reference it created.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for goodReadAudioMode. It follows the same lazy rule as the ID above and is
		/// shared by this property's getter and setter.
		/// </summary>
		static IntPtr goodReadAudioMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadAudioMode']"
		[Register ("goodReadAudioMode")]
		public global::Com.Velrara.Device.Configuration.EnumProperty GoodReadAudioMode {
			get {
				if (goodReadAudioMode_jfieldId == IntPtr.Zero)
					goodReadAudioMode_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadAudioMode", "Lcom/velrara/device/configuration/EnumProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadAudioMode_jfieldId);
				// The managed type asked for here, EnumProperty, has to agree with the type
				// signature used in the field lookup.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.EnumProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (goodReadAudioMode_jfieldId == IntPtr.Zero)
					goodReadAudioMode_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadAudioMode", "Lcom/velrara/device/configuration/EnumProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadAudioMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for goodReadAudioVolume, the first of the four fields typed as
		/// NumericProperty.
		/// </summary>
		static IntPtr goodReadAudioVolume_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadAudioVolume']"
		[Register ("goodReadAudioVolume")]
		public global::Com.Velrara.Device.Configuration.NumericProperty GoodReadAudioVolume {
			get {
				if (goodReadAudioVolume_jfieldId == IntPtr.Zero)
					goodReadAudioVolume_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadAudioVolume", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadAudioVolume_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (goodReadAudioVolume_jfieldId == IntPtr.Zero)
					goodReadAudioVolume_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadAudioVolume", "Lcom/velrara/device/configuration/NumericProperty;");
				// Same pattern as the other setters: the local reference exists only for the
				// duration of SetField.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadAudioVolume_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for goodReadCount. Its accessors differ from the volume accessors only in the
		/// field name.
		/// </summary>
		static IntPtr goodReadCount_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadCount']"
		[Register ("goodReadCount")]
		public global::Com.Velrara.Device.Configuration.NumericProperty GoodReadCount {
			get {
				if (goodReadCount_jfieldId == IntPtr.Zero)
					goodReadCount_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadCount", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadCount_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (goodReadCount_jfieldId == IntPtr.Zero)
					goodReadCount_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadCount", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadCount_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for goodReadDuration, another NumericProperty field that is looked up by name
		/// on first use.
		/// </summary>
		static IntPtr goodReadDuration_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadDuration']"
		[Register ("goodReadDuration")]
		public global::Com.Velrara.Device.Configuration.NumericProperty GoodReadDuration {
			get {
				if (goodReadDuration_jfieldId == IntPtr.Zero)
					goodReadDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadDuration", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadDuration_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (goodReadDuration_jfieldId == IntPtr.Zero)
					goodReadDuration_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadDuration", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadDuration_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached ID for goodReadInterval, the last field this class exposes.
		/// </summary>
		static IntPtr goodReadInterval_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/field[@name='goodReadInterval']"
		[Register ("goodReadInterval")]
		public global::Com.Velrara.Device.Configuration.NumericProperty GoodReadInterval {
			get {
				if (goodReadInterval_jfieldId == IntPtr.Zero)
					goodReadInterval_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadInterval", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadInterval_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (goodReadInterval_jfieldId == IntPtr.Zero)
					goodReadInterval_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadInterval", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadInterval_jfieldId, native_value);
				} finally {
					// Releases the local handle whether or not the write succeeded.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Holds the Java class handle once FindClass has resolved it. Until then it is zero.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass resolves the slash-separated JNI class name only while
				// java_class_handle is zero. After that it returns the cached handle.
				return JNIEnv.FindClass ("com/velrara/decode/configuration/DecodingNotification", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base wrapper which Java class this binding stands for. Together with
		/// ThresholdType, this lets it recognise instances of managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type matched against GetType() when the base decides whether an instance is
		/// exactly this class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (DecodingNotification); }
		}

		/// <summary>
		/// Wraps a Java object that already exists when it reaches managed code. No new Java object
		/// is created, and transfer decides whether the wrapper takes over javaReference.
		/// </summary>
		protected DecodingNotification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the one-argument Java constructor. It is looked up only on the
		/// direct-construction path.
		/// </summary>
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DecodingNotification']/constructor[@name='DecodingNotification' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe DecodingNotification (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor may already have bound a handle, for example when the Java side
			// created the object and is activating its managed peer. In that case no second Java
			// object is made.
			if (Handle != IntPtr.Zero)
				return;

			// One stack slot for the editor argument. The slot carries only the raw JNI handle,
			// not a managed reference.
			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (editor);
			// A managed subclass has its own Java peer class, so creation goes by the runtime type
			// and the constructor signature instead of the cached method ID.
			if (GetType () != typeof (DecodingNotification)) {
				// Binds the allocated but not yet constructed Java object to this wrapper first.
				// Any callback into managed code during the Java constructor then reaches this
				// instance.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// For direct instances of this class, the constructor ID is looked up once and reused
			// by later constructions.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor reachable until the Java constructor has returned, because __args holds
			// only its handle.
			GC.KeepAlive (editor);
		}

	}
}
