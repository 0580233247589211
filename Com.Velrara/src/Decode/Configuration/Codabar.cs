/*
 * Gives managed code access to a Java Codabar configuration object through JNI, as a layer over
 * SymbologyLengths. The public constructor creates the Java instance from an IPropertyGetter and
 * binds it to this wrapper. The protected constructor wraps an instance that already exists. Four
 * BooleanProperty fields are then read and written directly on the Java object, so no copy of
 * their values is kept on the managed side. The class reference, the constructor ID and each field
 * ID are looked up on first use and cached in statics.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Codabar']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Codabar", DoNotGenerateAcw=true)]
	public class Codabar : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{
		// jclass holder
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass stores the class reference in java_class_handle through the ref argument, so
		/// only the first call searches. The constructor and every field-ID lookup below depend on
		/// this reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Codabar", ref java_class_handle);
			}
		}

		// protected implementtion

		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this tells the Java.Lang.Object base which Java class
			// and managed type this wrapper level stands for.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Codabar); }
		}

		// protected Java constructor

		protected Codabar (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// public constructors

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Codabar']/constructor[@name='Codabar' and count(parameter)=1 and parameter[1][@type='PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Codabar (global::Com.Velrara.Device.Configuration.IPropertyGetter editor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, and creating another would
			// replace it.
			if (Handle != IntPtr.Zero)
				return;

			// The single argument lives on the stack, which is enough because every JNI call that
			// reads it runs inside this constructor.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass is created from its own registered Java type by signature. That
			// path skips the cached Codabar constructor ID and returns before GC.KeepAlive.
			if (GetType () != typeof (Codabar)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// StartCreateInstance and FinishCreateInstance together build the Java object.
			// SetHandle adopts the returned local reference (TransferLocalRef) between the two
			// steps.
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);

			// Keeps editor reachable until the Java constructor has run, because the JValue holds
			// only its handle.
			GC.KeepAlive (editor);
		}

		/// <summary>
		/// Zero until ConvertToCLSI is first read or set. A JNI field ID stays valid while the
		/// class is loaded, so one lookup serves every instance.
		/// </summary>
		static IntPtr convertToCLSI_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Codabar']/field[@name='convertToCLSI']"
		[Register ("convertToCLSI")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty ConvertToCLSI {
			get {
				if (convertToCLSI_jfieldId == IntPtr.Zero)
					convertToCLSI_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToCLSI", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, convertToCLSI_jfieldId);
				// TransferLocalRef hands the local reference from GetObjectField to the returned
				// wrapper, so none is left behind.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (convertToCLSI_jfieldId == IntPtr.Zero)
					convertToCLSI_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToCLSI", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The local reference made for value is deleted in finally even if SetField
				// throws, so repeated sets do not build up references. The Java field keeps its
				// own reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, convertToCLSI_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same cached-ID and reference handling as ConvertToCLSI, for the Java field
		/// enableChecksum.
		/// </summary>
		static IntPtr enableChecksum_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Codabar']/field[@name='enableChecksum']"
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
		/// Same pattern again, for the Java field sendChecksum.
		/// </summary>
		static IntPtr sendChecksum_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Codabar']/field[@name='sendChecksum']"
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
		/// Same pattern again, for the Java field sendStartStop.
		/// </summary>
		static IntPtr sendStartStop_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Codabar']/field[@name='sendStartStop']"
		[Register ("sendStartStop")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty SendStartStop {
			get {
				if (sendStartStop_jfieldId == IntPtr.Zero)
					sendStartStop_jfieldId = JNIEnv.GetFieldID (class_ref, "sendStartStop", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sendStartStop_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sendStartStop_jfieldId == IntPtr.Zero)
					sendStartStop_jfieldId = JNIEnv.GetFieldID (class_ref, "sendStartStop", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sendStartStop_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
