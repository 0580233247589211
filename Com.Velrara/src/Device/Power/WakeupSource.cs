/*
 * Gives C# code access to the constants of a Java enum of wakeup sources, plus lookup by exact
 * constant name and a list of all constants. This wrapper stores no data of its own. A constant
 * property and each method go through class_ref to find the Java class, look up a JNI field or
 * method ID once per member and cache it in a static IntPtr, and then make the Java call. The
 * wrapper returned for a constant holds a Java reference that the runtime handed to it. Unlike the
 * suspend timeout enum, this one exposes no conversion to or from a number.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Velrara.Device.Power
{
	/// <summary>
	/// Registered under the Java class name with no Java callable wrapper, because the managed type
	/// only mirrors an existing Java enum.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/device/power/WakeupSource", DoNotGenerateAcw=true)]
	public sealed class WakeupSource : global::Java.Lang.Enum {

		/// <summary>
		/// ID cache for the ACCELEROMETER field. IntPtr.Zero means not looked up yet.
		/// </summary>
		static IntPtr ACCELEROMETER_jfieldId;

		[global::Android.Runtime.Register ("ACCELEROMETER")]
		public static global::Com.Velrara.Device.Power.WakeupSource Accelerometer {
			get {
				// The name and type signature must match the Java field exactly. A mismatch fails
				// at the first read of Accelerometer, not earlier.
				if (ACCELEROMETER_jfieldId == IntPtr.Zero)
					ACCELEROMETER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ACCELEROMETER", "Lcom/velrara/device/power/WakeupSource;");
				// Reads the field on every access, so no managed copy of the constant is kept
				// between reads.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ACCELEROMETER_jfieldId);
				// TransferLocalRef makes the wrapper own the local reference returned by the field
				// read, so this getter frees nothing itself.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each constant has its own ID field. Copying a getter to add a constant means giving it
		/// its own cache field and name string, otherwise it reads the wrong field.
		/// </summary>
		static IntPtr POWER_IN_jfieldId;

		[global::Android.Runtime.Register ("POWER_IN")]
		public static global::Com.Velrara.Device.Power.WakeupSource PowerIn {
			get {
				if (POWER_IN_jfieldId == IntPtr.Zero)
					POWER_IN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POWER_IN", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, POWER_IN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr POWER_KEY_jfieldId;

		[global::Android.Runtime.Register ("POWER_KEY")]
		public static global::Com.Velrara.Device.Power.WakeupSource PowerKey {
			get {
				if (POWER_KEY_jfieldId == IntPtr.Zero)
					POWER_KEY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "POWER_KEY", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, POWER_KEY_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RTC_ALARM_jfieldId;

		[global::Android.Runtime.Register ("RTC_ALARM")]
		public static global::Com.Velrara.Device.Power.WakeupSource RtcAlarm {
			get {
				if (RTC_ALARM_jfieldId == IntPtr.Zero)
					RTC_ALARM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RTC_ALARM", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RTC_ALARM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same pattern again. Only the Java name string and the cache field differ between these
		/// getters.
		/// </summary>
		static IntPtr TOUCH_jfieldId;

		[global::Android.Runtime.Register ("TOUCH")]
		public static global::Com.Velrara.Device.Power.WakeupSource Touch {
			get {
				if (TOUCH_jfieldId == IntPtr.Zero)
					TOUCH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TOUCH", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TOUCH_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The TRIG_ names are used exactly as Java declares them. valueOf needs these spellings,
		/// not the C# property names.
		/// </summary>
		static IntPtr TRIG_AUTOSCAN_jfieldId;

		[global::Android.Runtime.Register ("TRIG_AUTOSCAN")]
		public static global::Com.Velrara.Device.Power.WakeupSource TrigAutoscan {
			get {
				if (TRIG_AUTOSCAN_jfieldId == IntPtr.Zero)
					TRIG_AUTOSCAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIG_AUTOSCAN", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIG_AUTOSCAN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TRIG_FRONT_jfieldId;

		[global::Android.Runtime.Register ("TRIG_FRONT")]
		public static global::Com.Velrara.Device.Power.WakeupSource TrigFront {
			get {
				if (TRIG_FRONT_jfieldId == IntPtr.Zero)
					TRIG_FRONT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIG_FRONT", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIG_FRONT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TRIG_LEFT_jfieldId;

		[global::Android.Runtime.Register ("TRIG_LEFT")]
		public static global::Com.Velrara.Device.Power.WakeupSource TrigLeft {
			get {
				if (TRIG_LEFT_jfieldId == IntPtr.Zero)
					TRIG_LEFT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIG_LEFT", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIG_LEFT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TRIG_PISTOL_jfieldId;

		[global::Android.Runtime.Register ("TRIG_PISTOL")]
		public static global::Com.Velrara.Device.Power.WakeupSource TrigPistol {
			get {
				if (TRIG_PISTOL_jfieldId == IntPtr.Zero)
					TRIG_PISTOL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIG_PISTOL", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIG_PISTOL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TRIG_RIGHT_jfieldId;

		[global::Android.Runtime.Register ("TRIG_RIGHT")]
		public static global::Com.Velrara.Device.Power.WakeupSource TrigRight {
			get {
				if (TRIG_RIGHT_jfieldId == IntPtr.Zero)
					TRIG_RIGHT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRIG_RIGHT", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRIG_RIGHT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr WIFI_jfieldId;

		[global::Android.Runtime.Register ("WIFI")]
		public static global::Com.Velrara.Device.Power.WakeupSource Wifi {
			get {
				if (WIFI_jfieldId == IntPtr.Zero)
					WIFI_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WIFI", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WIFI_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Last constant getter. The order of the getters here carries no meaning for Values.
		/// </summary>
		static IntPtr WWAN_jfieldId;

		[global::Android.Runtime.Register ("WWAN")]
		public static global::Com.Velrara.Device.Power.WakeupSource Wwan {
			get {
				if (WWAN_jfieldId == IntPtr.Zero)
					WWAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WWAN", "Lcom/velrara/device/power/WakeupSource;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WWAN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class handle filled by FindClass on first use and reused by all members of WakeupSource.
		/// It is separate from the handle of any other enum class.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass receives the field by ref, so after the first lookup it returns the
				// cached handle.
				return JNIEnv.FindClass ("com/velrara/device/power/WakeupSource", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tell the base Java.Lang.Object which Java class and which managed type this wrapper
		/// represents.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (WakeupSource); }
		}

		/// <summary>
		/// Internal, so only this assembly can call it. Wrappers come into being when GetObject
		/// wraps a Java reference, using transfer to decide ownership.
		/// </summary>
		internal WakeupSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.power']/enum[@name='WakeupSource']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/device/power/WakeupSource;", "")]
		public static unsafe global::Com.Velrara.Device.Power.WakeupSource ValueOf (string name)
		{
			// Method ID cached on first use, looked up by name and by its full JNI signature.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/device/power/WakeupSource;");
			// Creates a Java string as a local reference, which the finally block must free.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// A single argument slot on the stack. It is valid only inside this try block,
				// while the Java call runs.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// Java's valueOf needs the exact constant name, e.g. "POWER_KEY". Any other string
				// makes Java throw, and that exception reaches the caller as a managed exception
				// after the finally block runs.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.WakeupSource> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				// Runs on success and on a thrown exception alike, so the temporary Java string is
				// always released.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.power']/enum[@name='WakeupSource']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/device/power/WakeupSource;", "")]
		public static unsafe global::Com.Velrara.Device.Power.WakeupSource[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/device/power/WakeupSource;");
			// Copies the Java array from values() into a new managed array of wrappers in Java
			// declaration order. The caller gets a fresh array on each call, so changing it does
			// not affect later calls.
			return (global::Com.Velrara.Device.Power.WakeupSource[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Device.Power.WakeupSource));
		}
	}
}
