/*
 * Makes one boolean property object of a Java configuration class, the enable field, readable and
 * writable from C# through JNI. Field and class lookups happen once and are cached in statics. The
 * getter and setter each manage the JNI local references they create. Construction goes through
 * the base wrapper with no handle, then allocates the Java object, binds it and runs its
 * constructor.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DisplayNotification']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/DisplayNotification", DoNotGenerateAcw=true)]
	public class DisplayNotification : global::Com.Velrara.Device.Configuration.PropertyGroup {

		/// <summary>
		/// Field ID for enable in this class. It is kept separately from any same-named field ID in
		/// other classes, because JNI IDs are per class.
		/// </summary>
		static IntPtr enable_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DisplayNotification']/field[@name='enable']"
		[Register ("enable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Enable {
			get {
				// The first access performs the lookup against class_ref. Later accesses skip it.
				if (enable_jfieldId == IntPtr.Zero)
					enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, enable_jfieldId);
				// Converts the local reference into a BooleanProperty wrapper and hands over its
				// ownership.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (enable_jfieldId == IntPtr.Zero)
					enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The handle is local, so it must be released once the field has been set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, enable_jfieldId, native_value);
				} finally {
					// Deleting in finally means an exception from SetField does not leave the
					// reference behind.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The JNI name passed here must match the Java class exactly, or every field
				// lookup in this type fails.
				return JNIEnv.FindClass ("com/velrara/decode/configuration/DisplayNotification", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DisplayNotification); }
		}

		/// <summary>
		/// Runtime entry point for wrapping a Java object that already exists.
		/// </summary>
		protected DisplayNotification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='DisplayNotification']/constructor[@name='DisplayNotification' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe DisplayNotification (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle set during base construction means the Java object already exists.
			if (Handle != IntPtr.Zero)
				return;

			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (editor);
			// A managed subclass needs its Java peer class, so this path uses the runtime type.
			if (GetType () != typeof (DisplayNotification)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Allocate, bind the handle, then construct. The binding comes first so managed
			// callbacks during the constructor reach this wrapper.
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Prevents editor from being collected while the constructor call still uses its
			// handle.
			GC.KeepAlive (editor);
		}

	}
}
