/*
 * Binds the Java class com/velrara/decode/configuration/PostalUsPlanet, a SymbologyBase subclass
 * with no members of its own, to a managed type. One constructor builds a new Java object from an
 * IPropertyGetter through JNI. The other wraps an existing Java reference. Both resolve the Java
 * class through class_ref, which caches it in java_class_handle.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalUsPlanet']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/PostalUsPlanet", DoNotGenerateAcw=true)]
	public class PostalUsPlanet : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// Passed by reference to JNIEnv.FindClass, which stores the found class here so that later
		/// lookups reuse it. new keeps this separate from SymbologyBase's copy.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/PostalUsPlanet", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the base wrapper PostalUsPlanet's Java class instead of SymbologyBase's.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PostalUsPlanet); }
		}

		/// <summary>
		/// Attaches a wrapper to a Java object that already exists; transfer decides who owns the
		/// reference.
		/// </summary>
		protected PostalUsPlanet (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalUsPlanet']/constructor[@name='PostalUsPlanet' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe PostalUsPlanet (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base was built with IntPtr.Zero, so a nonzero Handle means a Java object is
			// already attached and must not be created twice.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// For a managed subclass, the Java object is made from the subclass's type and the
			// signature, not from PostalUsPlanet's constructor ID.
			if (GetType () != typeof (PostalUsPlanet)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The constructor ID is looked up once and reused by every later direct construction.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Allocates the object and then runs its constructor; the wrapper takes over the new
			// local reference.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// Only editor's handle sits in __args, so editor is kept reachable until the Java
			// constructor returns.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
