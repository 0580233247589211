/*
 * Wraps a Java object that holds three BooleanProperty fields, convertToUpcA, sendChecksum and
 * sendSystemDigit, each read and written through a managed property. Every accessor resolves its
 * instance field ID once, caches it in a static field, and then works on the Java object behind
 * Handle. Reads and writes therefore go straight to that object and not to managed state. The
 * public constructor builds the Java object from an IPropertyGetter, and the protected one wraps
 * an object that already exists.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace Com.Velrara.Decode.Configuration
{
	/// <summary>
	/// <para>Editor of the UPC-E symbology configurator properties.</para>
	/// </summary>
	/// <java-name>
	/// com/velrara/decode/configuration/UpcE
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/UpcE", DoNotGenerateAcw=true)]
	public class UpcE : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// One field ID serves every UpcE instance. The instance is chosen at each access by
		/// passing Handle.
		/// </summary>
		static IntPtr convertToUpcA_jfieldId;

		/// <java-name>
		/// convertToUpcA
		/// </java-name>
		[Register ("convertToUpcA")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty ConvertToUpcA {
			get {
				if (convertToUpcA_jfieldId == IntPtr.Zero)
					convertToUpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToUpcA", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The local reference to the current BooleanProperty in the field is handed to the
				// returned wrapper through TransferLocalRef.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, convertToUpcA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (convertToUpcA_jfieldId == IntPtr.Zero)
					convertToUpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToUpcA", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Makes a temporary local reference for value. The finally deletes it once
				// SetField has stored the value, because the Java field keeps its own reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, convertToUpcA_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Distinct from UpcA's sendChecksum cache, because this ID is resolved against the UpcE
		/// class.
		/// </summary>
		static IntPtr sendChecksum_jfieldId;

		/// <java-name>
		/// sendChecksum
		/// </java-name>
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

		static IntPtr sendSystemDigit_jfieldId;

		/// <java-name>
		/// sendSystemDigit
		/// </java-name>
		[Register ("sendSystemDigit")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty SendSystemDigit {
			get {
				if (sendSystemDigit_jfieldId == IntPtr.Zero)
					sendSystemDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "sendSystemDigit", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, sendSystemDigit_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sendSystemDigit_jfieldId == IntPtr.Zero)
					sendSystemDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "sendSystemDigit", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sendSystemDigit_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Hides SymbologyBase's java_class_handle, so class_ref below caches the UpcE class and
		/// not the base class.
		/// </summary>
		internal static new IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/UpcE", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UpcE); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; no Java constructor runs on this path.
		/// </summary>
		protected UpcE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe UpcE (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A set handle means this wrapper is already bound to a Java object, so construction
			// stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The argument array holds editor's JNI handle, matching the single PropertyGetter
			// parameter in the signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// When a subclass of UpcE is constructed, the Java object is created for that
			// subclass's type through the signature string. This path does not use the UpcE
			// constructor ID.
			if (GetType () != typeof (UpcE)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// Resolved only once; later UpcE constructions reuse the cached constructor ID.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// The Java object is allocated and attached to this wrapper first.
			// FinishCreateInstance then invokes its constructor with editor.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Prevents editor from being collected before the Java constructor finishes, because
			// only its handle was passed in the JValue.
			GC.KeepAlive (editor);
		}
	}
}
