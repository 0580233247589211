/*
 * Binds the Java class com/velrara/decode/configuration/PostalKix, a SymbologyBase subclass with
 * no members of its own, to a managed wrapper. The public constructor passes one IPropertyGetter
 * to the Java constructor through JNI. The protected constructor wraps a Java object that already
 * exists. Both rely on class_ref, which looks up the Java class and keeps it in java_class_handle.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalKix']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/PostalKix", DoNotGenerateAcw=true)]
	public class PostalKix : global::Com.Velrara.Decode.Configuration.SymbologyBase {
		/// <summary>
		/// JNIEnv.FindClass fills this on first use and returns it after that. It is declared new
		/// so that this class keeps its own Java class apart from the one SymbologyBase holds.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/PostalKix", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base wrapper which Java class this type stands for. Returning class_ref here
		/// ties calls to PostalKix rather than to SymbologyBase.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PostalKix); }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating an object; transfer says whether the
		/// wrapper takes over that reference.
		/// </summary>
		protected PostalKix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='PostalKix']/constructor[@name='PostalKix' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe PostalKix (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call was given IntPtr.Zero, so a handle here means a Java peer is already
			// attached and no second Java object must be made.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass has its own Java counterpart, so the object is created from
			// GetType() and the signature instead of the PostalKix constructor ID.
			if (GetType () != typeof (PostalKix)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The constructor ID is looked up once and kept in the static field for every later
			// construction.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Creation is split into allocation and constructor call; TransferLocalRef hands the
			// new local reference to this wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// __args holds only editor's JNI handle, so editor is kept reachable until the Java
			// constructor has run.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
