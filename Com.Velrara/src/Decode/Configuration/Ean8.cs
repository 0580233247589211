/*
 * Maps a Java configuration object onto a managed SymbologyBase subclass, so that its two
 * BooleanProperty fields are read and written straight through JNI on the wrapped Java instance.
 * Every access goes through class_ref, which finds the Java class once. Each access also uses a
 * field ID that is looked up on first use and kept in a static. The public constructor creates the
 * Java object from an IPropertyGetter, and the protected one wraps a Java instance that already
 * exists.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {

	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Ean8", DoNotGenerateAcw=true)]
	public class Ean8 : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// JNI field IDs stay at zero until the first get or set of the matching property, and are
		/// then reused for every instance.
		/// </summary>
		static IntPtr convertToEan13_jfieldId;
		static IntPtr sendChecksum_jfieldId;
		/// <summary>
		/// Hides the base class's handle so this class keeps its own cached reference to its Java
		/// class rather than the parent's.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Ean8", ref java_class_handle);
			}
		}

		[Register ("convertToEan13")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty ConvertToEan13 {
			get {
				if (convertToEan13_jfieldId == IntPtr.Zero)
					convertToEan13_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEan13", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The local reference returned here is handed to the wrapper with
				// TransferLocalRef, so the getter must not delete it itself.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, convertToEan13_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (convertToEan13_jfieldId == IntPtr.Zero)
					convertToEan13_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEan13", "Lcom/velrara/device/configuration/BooleanProperty;");
				// A null value becomes a zero handle, which stores a Java null; the finally block
				// frees the local reference even when SetField throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, convertToEan13_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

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

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Ean8); }
		}

		protected Ean8 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Ean8']/constructor[@name='Ean8' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Ean8 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass must build its own Java peer type by signature, so it skips this
			// class's cached constructor ID.
			if (GetType () != typeof (Ean8)) 
			{
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor reachable until the Java constructor has run, since the argument array
			// holds only its JNI handle.
			GC.KeepAlive (editor);
		}

	}
}
