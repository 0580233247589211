/*
 * Binds a Java Code128 configuration object, which extends SymbologyLengths, to managed code
 * through JNI. A wrapper either adopts an existing Java handle or creates a new Java instance from
 * an IPropertyGetter. Two properties, one BooleanProperty and one CharacterProperty, read and
 * write fields on that Java object. The class reference, the constructor ID and each field ID are
 * resolved lazily and cached in statics, so only the first use of each pays for a JNI lookup.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code128']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Code128", DoNotGenerateAcw=true)]
	public class Code128 : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{
		// jclass holder
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref argument lets FindClass fill java_class_handle once; later calls read
				// the cached value.
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Code128", ref java_class_handle);
			}
		}

		// protected implementtion

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Code128); }
		}

		// protected Java constructor

		protected Code128 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// public constructors

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code128']/constructor[@name='Code128' and count(parameter)=1 and parameter[1][@type='PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Code128 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops when a Java peer is already attached, so that peer is not replaced by a second
			// Java object.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A subclass gets a Java object of its own registered type, created by signature
			// rather than through the cached Code128 constructor ID.
			if (GetType () != typeof (Code128)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// The handle is adopted through SetHandle before FinishCreateInstance completes
			// construction with the editor argument.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);

			// Holds editor alive past the JNI calls, since the argument array carries only its raw
			// handle.
			GC.KeepAlive (editor);
		}

		static IntPtr gs1_128_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code128']/field[@name='gs1_128']"
		[Register ("gs1_128")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Gs1128 {
			get {
				if (gs1_128_jfieldId == IntPtr.Zero)
					gs1_128_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1_128", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, gs1_128_jfieldId);
				// GetObject takes ownership of the local reference that GetObjectField returned.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1_128_jfieldId == IntPtr.Zero)
					gs1_128_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1_128", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The temporary local reference is always released in finally, while the Java
				// field keeps its own reference to the stored object.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1_128_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// The JNI type signature here names CharacterProperty; if it does not match the Java
		/// field's declared type, GetFieldID cannot resolve the field.
		/// </summary>
		static IntPtr gs1_128_userID_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Code128']/field[@name='gs1_128_userID']"
		[Register ("gs1_128_userID")]
		public global::Com.Velrara.Device.Configuration.CharacterProperty Gs1128UserID {
			get {
				if (gs1_128_userID_jfieldId == IntPtr.Zero)
					gs1_128_userID_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1_128_userID", "Lcom/velrara/device/configuration/CharacterProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, gs1_128_userID_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.CharacterProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1_128_userID_jfieldId == IntPtr.Zero)
					gs1_128_userID_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1_128_userID", "Lcom/velrara/device/configuration/CharacterProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1_128_userID_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
