/*
 * Wraps the Java Matrix25 configuration class as a SymbologyLengths and adds no members beyond
 * construction. The public constructor builds a new Java object from a property getter, and the
 * protected one wraps a Java object that already exists.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  The Matrix25 symbology provides a method for setting the decode security and message length properties.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Matrix25", DoNotGenerateAcw=true)]
	public class Matrix25 : global::Com.Velrara.Decode.Configuration.SymbologyLengths
	{

		/// <summary>
		/// The new keyword hides the base class's handle and lookup, so class_ref here finds the
		/// Matrix25 Java class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/Matrix25", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Matrix25); }
		}

		protected Matrix25 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Matrix25']/constructor[@name='Matrix25' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe Matrix25 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, so no second one is made.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// For a managed subclass, the Java object is created from the subclass type so it
			// matches that subclass; the cached constructor ID below is only for plain Matrix25.
			if (GetType () != typeof (Matrix25)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
				return;
			}

			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
			// Keeps editor reachable until the Java constructor has run, because only its JNI
			// handle was placed in __args.
			GC.KeepAlive (editor);
		}

	}
}
