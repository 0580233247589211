/*
 * Wraps a Java PropertyGroup of five formatting settings as managed properties: three TextProperty
 * fields, one BooleanProperty and one EnumProperty. Each getter reads the Java field of the
 * wrapped instance and returns a managed wrapper for it. Each setter writes a JNI handle for the
 * given value back into the field. Field IDs and the Java class reference are looked up lazily and
 * cached in statics shared by all instances, so only the first access of each property pays for
 * the extra JNI lookup.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Formatting", DoNotGenerateAcw=true)]
	public class Formatting : global::Com.Velrara.Device.Configuration.PropertyGroup {
		/// <summary>
		/// Each of these five statics caches one JNI field ID; zero means the lookup in the
		/// matching property has not yet happened.
		/// </summary>
		static IntPtr gsSubstitution_jfieldId;

		static IntPtr labelPrefix_jfieldId;

		static IntPtr labelSuffix_jfieldId;

		static IntPtr removeNonPrintableChars_jfieldId;

		static IntPtr sendCodeId_jfieldId;
		/// <summary>
		/// Declared new so that FindClass fills this class's own slot, not the one PropertyGroup
		/// uses for its own Java class.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the Java class by its slash-separated name on first use and reuses
		/// the stored handle afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Formatting", ref java_class_handle);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']/field[@name='gsSubstitution']"
		[Register ("gsSubstitution")]
		public global::Com.Velrara.Device.Configuration.TextProperty GsSubstitution {
			get {
				// The descriptor string must match the Java field's declared type exactly, or the
				// lookup fails and the access throws.
				if (gsSubstitution_jfieldId == IntPtr.Zero)
					gsSubstitution_jfieldId = JNIEnv.GetFieldID (class_ref, "gsSubstitution", "Lcom/velrara/device/configuration/TextProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, gsSubstitution_jfieldId);
				// TransferLocalRef gives the local reference from GetObjectField to the returned
				// wrapper, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.TextProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (gsSubstitution_jfieldId == IntPtr.Zero)
					gsSubstitution_jfieldId = JNIEnv.GetFieldID (class_ref, "gsSubstitution", "Lcom/velrara/device/configuration/TextProperty;");
				// ToLocalJniHandle makes a fresh local reference for the value's Java object,
				// which must be released after SetField, hence the finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gsSubstitution_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']/field[@name='labelPrefix']"
		[Register ("labelPrefix")]
		public global::Com.Velrara.Device.Configuration.TextProperty LabelPrefix {
			get {
				if (labelPrefix_jfieldId == IntPtr.Zero)
					labelPrefix_jfieldId = JNIEnv.GetFieldID (class_ref, "labelPrefix", "Lcom/velrara/device/configuration/TextProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, labelPrefix_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.TextProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (labelPrefix_jfieldId == IntPtr.Zero)
					labelPrefix_jfieldId = JNIEnv.GetFieldID (class_ref, "labelPrefix", "Lcom/velrara/device/configuration/TextProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, labelPrefix_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']/field[@name='labelSuffix']"
		[Register ("labelSuffix")]
		public global::Com.Velrara.Device.Configuration.TextProperty LabelSuffix {
			get {
				if (labelSuffix_jfieldId == IntPtr.Zero)
					labelSuffix_jfieldId = JNIEnv.GetFieldID (class_ref, "labelSuffix", "Lcom/velrara/device/configuration/TextProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, labelSuffix_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.TextProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (labelSuffix_jfieldId == IntPtr.Zero)
					labelSuffix_jfieldId = JNIEnv.GetFieldID (class_ref, "labelSuffix", "Lcom/velrara/device/configuration/TextProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, labelSuffix_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']/field[@name='removeNonPrintableChars']"
		[Register ("removeNonPrintableChars")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty RemoveNonPrintableChars {
			get {
				if (removeNonPrintableChars_jfieldId == IntPtr.Zero)
					removeNonPrintableChars_jfieldId = JNIEnv.GetFieldID (class_ref, "removeNonPrintableChars", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, removeNonPrintableChars_jfieldId);
				// Same read path as the text properties, but the result is wrapped as a
				// BooleanProperty to match the field's descriptor.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (removeNonPrintableChars_jfieldId == IntPtr.Zero)
					removeNonPrintableChars_jfieldId = JNIEnv.GetFieldID (class_ref, "removeNonPrintableChars", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, removeNonPrintableChars_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']/field[@name='sendCodeId']"
		[Register ("sendCodeId")]
		public global::Com.Velrara.Device.Configuration.EnumProperty SendCodeId {
			get {
				if (sendCodeId_jfieldId == IntPtr.Zero)
					sendCodeId_jfieldId = JNIEnv.GetFieldID (class_ref, "sendCodeId", "Lcom/velrara/device/configuration/EnumProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sendCodeId_jfieldId);
				// Read as EnumProperty; a field of another Java type would fail the descriptor
				// check at GetFieldID rather than here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.EnumProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (sendCodeId_jfieldId == IntPtr.Zero)
					sendCodeId_jfieldId = JNIEnv.GetFieldID (class_ref, "sendCodeId", "Lcom/velrara/device/configuration/EnumProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sendCodeId_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this binding
		/// stands for; the base class compares them with the runtime type to choose how calls on
		/// derived managed types are dispatched.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Formatting); }
		}

		/// <summary>
		/// Used to wrap an existing Java Formatting instance; transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected Formatting (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Formatting']/constructor[@name='Formatting' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Formatting (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so a non-zero handle here means a Java object is
			// already attached and nothing more must be created.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// For a managed subclass, the Java type comes from GetType and the constructor is
			// found by signature, instead of using this class's cached method ID.
			if (GetType () != typeof (Formatting)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// The constructor method ID is looked up once and shared by all later direct
			// constructions of this class.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Creation is split in two: StartCreateInstance allocates the Java object and
			// SetHandle binds it before FinishCreateInstance runs the constructor, so the handle
			// is already set while the Java constructor runs.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Ensures the editor is not collected before the Java constructor returns, because the
			// JValue only carries its handle.
			GC.KeepAlive (editor);
		}

	}
}
