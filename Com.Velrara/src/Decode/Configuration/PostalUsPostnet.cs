/*
 * Binds the Java class com/velrara/decode/configuration/PostalUsPostnet, a SymbologyBase subclass
 * that adds no members, to a managed wrapper. The public constructor hands an IPropertyGetter to
 * the Java constructor through JNI. The protected constructor wraps a Java object that already
 * exists. Both use class_ref, which finds the Java class once and keeps it in java_class_handle.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalUsPostnet']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/PostalUsPostnet", DoNotGenerateAcw=true)]
	public class PostalUsPostnet : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// JNIEnv.FindClass stores the class here on first use. It is declared new so that
		/// PostalUsPostnet does not share SymbologyBase's cached class.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/PostalUsPostnet", ref java_class_handle);
			}
		}

		/// <summary>
		/// Names PostalUsPostnet's Java class to the base wrapper, so calls are not tied to
		/// SymbologyBase's class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PostalUsPostnet); }
		}

		/// <summary>
		/// Wraps an existing Java reference without constructing anything; transfer states whether
		/// ownership moves to the wrapper.
		/// </summary>
		protected PostalUsPostnet (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalUsPostnet']/constructor[@name='PostalUsPostnet' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe PostalUsPostnet (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Since the base received IntPtr.Zero, a handle here can only mean a Java peer is
			// already attached, so construction stops.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass gets its own Java counterpart, created from GetType() and the
			// signature rather than from this class's cached constructor ID.
			if (GetType () != typeof (PostalUsPostnet)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The constructor ID is resolved once and then kept for all later direct
			// constructions.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Two-step creation allocates and then runs the constructor; TransferLocalRef passes
			// the local reference to this wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// __args carries only editor's handle, so editor is kept alive until the Java
			// constructor has finished.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
