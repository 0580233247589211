/*
 * Wraps a Java configuration class that exposes a single boolean property object as Enable, read
 * and written through JNI. The Java class handle and the field ID are each resolved on first use
 * and then cached in statics. The public constructor creates the Java object in two steps and
 * binds it to this wrapper in between.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Digimarc']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Digimarc", DoNotGenerateAcw=true)]
	public class Digimarc : global::Com.Velrara.Device.Configuration.PropertyGroup {

		/// <summary>
		/// Cached JNI ID of the enable field. It is zero until the first get or set.
		/// </summary>
		static IntPtr enable_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Digimarc']/field[@name='enable']"
		[Register ("enable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty Enable {
			get {
				if (enable_jfieldId == IntPtr.Zero)
					enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Returns a local reference, or IntPtr.Zero when the Java field is null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, enable_jfieldId);
				// GetObject takes over the local reference and returns null for a zero handle.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			set {
				if (enable_jfieldId == IntPtr.Zero)
					enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// A null value becomes IntPtr.Zero, which stores a Java null.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, enable_jfieldId, native_value);
				} finally {
					// Frees the temporary local reference even if the field write throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cache for this class's Java class handle, filled by the first use of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Digimarc", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Digimarc); }
		}

		/// <summary>
		/// Used to wrap a Java object handed to managed code, without creating a new one.
		/// </summary>
		protected Digimarc (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Digimarc']/constructor[@name='Digimarc' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Digimarc (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already bound, so the Java object exists and nothing more is created.
			if (Handle != IntPtr.Zero)
				return;

			global::Android.Runtime.JValue* __args = stackalloc global::Android.Runtime.JValue [1];
			__args [0] = new global::Android.Runtime.JValue (editor);
			// Subclasses are created through their own Java peer type, found from GetType().
			if (GetType () != typeof (Digimarc)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Allocates the object and binds the handle before FinishCreateInstance runs the Java
			// constructor.
			SetHandle (global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Holds editor alive through the JNI call, since the argument slot keeps only its
			// handle.
			GC.KeepAlive (editor);
		}

	}
}
