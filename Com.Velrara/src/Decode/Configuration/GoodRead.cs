/*
 * Exposes a Java PropertyGroup holding four BooleanProperty settings as managed properties that
 * read and write the fields of the wrapped Java object through JNI. A getter fetches the field and
 * wraps the result. A setter converts the value to a local JNI handle, stores it and frees the
 * handle. The class reference and each field ID are resolved on first use and then kept in statics
 * shared by every instance, and the constructor creates the Java object from an IPropertyGetter.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {

	/// <summary>
	/// Register binds this type to the named Java class; DoNotGenerateAcw=true means no Java-side
	/// callable wrapper is built for it, because the Java class is supplied already.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/GoodRead", DoNotGenerateAcw=true)]
	public class GoodRead : global::Com.Velrara.Device.Configuration.PropertyGroup {
		/// <summary>
		/// One cached field ID per property; each starts at zero and is filled by whichever
		/// accessor of its property runs first.
		/// </summary>
		static IntPtr goodReadEnable_jfieldId;

		static IntPtr goodReadLedEnable_jfieldId;

		static IntPtr goodReadVibrateEnable_jfieldId;

		static IntPtr greenSpotEnable_jfieldId;
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Every field and constructor lookup in this class goes through this class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/GoodRead", ref java_class_handle);
			}
		}

		[Register ("goodReadEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty GoodReadEnable {
			get {
				if (goodReadEnable_jfieldId == IntPtr.Zero)
					goodReadEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// GetObjectField returns a local reference, which TransferLocalRef passes to the
				// wrapper from GetObject rather than leaving it for the caller to free.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadEnable_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (goodReadEnable_jfieldId == IntPtr.Zero)
					goodReadEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The handle is converted, stored and then deleted in finally, so the local
				// reference is released whether or not SetField throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadEnable_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("goodReadLedEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty GoodReadLedEnable {
			get {
				if (goodReadLedEnable_jfieldId == IntPtr.Zero)
					goodReadLedEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadLedEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadLedEnable_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (goodReadLedEnable_jfieldId == IntPtr.Zero)
					goodReadLedEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadLedEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadLedEnable_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("goodReadVibrateEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty GoodReadVibrateEnable {
			get {
				if (goodReadVibrateEnable_jfieldId == IntPtr.Zero)
					goodReadVibrateEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadVibrateEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodReadVibrateEnable_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (goodReadVibrateEnable_jfieldId == IntPtr.Zero)
					goodReadVibrateEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "goodReadVibrateEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodReadVibrateEnable_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("greenSpotEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty GreenSpotEnable {
			get {
				if (greenSpotEnable_jfieldId == IntPtr.Zero)
					greenSpotEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "greenSpotEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, greenSpotEnable_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			} 
			set {
				if (greenSpotEnable_jfieldId == IntPtr.Zero)
					greenSpotEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "greenSpotEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, greenSpotEnable_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Reports the Java class of this binding so the base class can tell whether a call comes
		/// from a derived managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GoodRead); }
		}

		/// <summary>
		/// Wraps a Java GoodRead that already exists instead of creating one; ownership of
		/// javaReference follows transfer.
		/// </summary>
		protected GoodRead (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='GoodRead']/constructor[@name='GoodRead' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe GoodRead (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already attached, so the Java object is never created
			// twice for one managed instance.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass is created through its own Java type, found from GetType, and
			// returns before the shared method ID below is used.
			if (GetType () != typeof (GoodRead)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// Looks up the Java constructor taking a PropertyGetter once; later constructions
			// reuse the ID.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			// FinishCreateInstance runs the Java constructor on the object that SetHandle has
			// already bound to this wrapper.
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// The JValue stores only the editor's handle, so this keeps the managed editor from
			// being collected during the call.
			GC.KeepAlive (editor);
		}

	}
}
