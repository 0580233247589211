/*
 * Wraps the Java Maxicode configuration class as a SymbologyLengths with no members of its own
 * beyond construction. One constructor creates a new Java object from a property getter; the
 * protected one adopts an existing Java object and its handle.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  Maxicode symbology does not have additional attributes.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Maxicode", DoNotGenerateAcw=true)]
	public class Maxicode : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{

		/// <summary>
		/// Hides the inherited class handle so class_ref resolves the Maxicode Java class rather
		/// than the base class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Maxicode", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Maxicode); }
		}

		protected Maxicode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Maxicode']/constructor[@name='Maxicode' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Maxicode (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java peer is already attached, construction stops here instead of making
			// another Java object.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// Subclasses are created by their own type so the Java object matches the subclass,
			// bypassing the cached Maxicode constructor ID.
			if (GetType () != typeof (Maxicode)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			// The Java constructor ID is looked up once and reused by later constructions.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor alive until the Java call has taken its handle.
			GC.KeepAlive (editor);
		}

	}
}
