/*
 * Binds the Java class com/velrara/decode/configuration/PostalUsps4State, a SymbologyBase subclass
 * with no members of its own, to a managed type. The public constructor creates the Java object
 * from an IPropertyGetter through JNI. The protected one wraps a Java reference that already
 * exists. Both reach the Java class through class_ref, which caches it in java_class_handle.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalUsps4State']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/PostalUsps4State", DoNotGenerateAcw=true)]
	public class PostalUsps4State : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// Holds the class that JNIEnv.FindClass found, so later lookups reuse it. new keeps it
		/// apart from SymbologyBase's field of the same name.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/PostalUsps4State", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base wrapper to treat this object as PostalUsps4State's Java class rather than
		/// SymbologyBase's.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PostalUsps4State); }
		}

		/// <summary>
		/// Attaches this wrapper to an existing Java object; no Java constructor runs, and transfer
		/// decides who owns the reference.
		/// </summary>
		protected PostalUsps4State (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalUsps4State']/constructor[@name='PostalUsps4State' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe PostalUsps4State (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle after the IntPtr.Zero base call means a Java peer already exists,
			// so a second one must not be created.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// Subclasses are built from their own Java type, taken from GetType(), and the
			// signature instead of PostalUsps4State's constructor ID.
			if (GetType () != typeof (PostalUsps4State)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The constructor ID is looked up on the first direct construction and reused after
			// that.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Allocation and the constructor call happen in two steps; the wrapper takes ownership
			// of the resulting local reference.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// editor is reachable through __args only as a handle, so it is kept alive until the
			// JNI call has completed.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
