/*
 * Wraps a Java object that holds three BooleanProperty fields, convertToEan13, sendChecksum and
 * sendSystemDigit, and exposes each as a read-write managed property. Getters and setters resolve
 * an instance field ID once per class. They then read or write the field on this object's Handle,
 * so every access reaches the live Java object. The public constructor creates that Java object
 * from an IPropertyGetter, and the protected one wraps a Java object that already exists.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace Com.Velrara.Decode.Configuration
{
	/// <summary>
	/// <para>Editor of the UPC-A symbology configurator properties.</para>
	/// </summary>
	/// <java-name>
	/// com/velrara/decode/configuration/UpcA
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/UpcA", DoNotGenerateAcw=true)]
	public class UpcA : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// The field ID is shared by all UpcA instances because field IDs belong to the class; the
		/// object to read or write is picked by Handle at each call.
		/// </summary>
		static IntPtr convertToEan13_jfieldId;

		/// <java-name>
		/// convertToEan13
		/// </java-name>
		[Register ("convertToEan13")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty ConvertToEan13 {
			get {
				if (convertToEan13_jfieldId == IntPtr.Zero)
					convertToEan13_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEan13", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Returns a local reference to whatever BooleanProperty the Java field holds at
				// this moment; TransferLocalRef gives that reference to the wrapper.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, convertToEan13_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (convertToEan13_jfieldId == IntPtr.Zero)
					convertToEan13_jfieldId = JNIEnv.GetFieldID (class_ref, "convertToEan13", "Lcom/velrara/device/configuration/BooleanProperty;");
				// ToLocalJniHandle gives a temporary local reference to the value. After SetField
				// the Java field holds its own reference, so the local one is deleted in the
				// finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, convertToEan13_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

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
		/// new hides the field of the same name in SymbologyBase, so UpcA caches the handle of its
		/// own Java class rather than its base's.
		/// </summary>
		internal static new IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/UpcA", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UpcA); }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this wrapper takes over the
		/// given reference.
		/// </summary>
		protected UpcA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe UpcA (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object exists and this managed peer is bound to
			// it, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// editor is passed as its JNI handle in a one-slot argument array that matches the
			// constructor signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass needs a Java instance of its own type. Creation therefore goes
			// through GetType() and the signature string instead of the cached UpcA constructor
			// ID.
			if (GetType () != typeof (UpcA)) {
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// For UpcA itself, the <init> method ID is looked up once and reused by later
			// constructions.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// StartCreateInstance allocates the Java object and SetHandle binds it to this
			// wrapper. FinishCreateInstance then runs the Java constructor with editor, after the
			// handle is in place.
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps the editor wrapper reachable until the Java constructor has run, since the
			// JValue holds only its raw handle.
			GC.KeepAlive (editor);
		}
	}
}
