/*
 * Gives C# code access to a Java enum of suspend timeout constants, with conversion between a
 * constant and a count of seconds and lookup by name or as a full list. Each member first gets the
 * Java class through class_ref. It then caches a JNI field or method ID in a static IntPtr that
 * starts at zero, and only after that calls into Java and wraps the returned reference. No
 * constant is stored on the managed side, so every property read and every call crosses into the
 * Java runtime again.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Velrara.Device.Power
{
	/// <summary>
	/// Register ties this type to the Java class name, and DoNotGenerateAcw stops a Java callable
	/// wrapper being produced, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/device/power/SuspendTimeout", DoNotGenerateAcw=true)]
	public sealed class SuspendTimeout : global::Java.Lang.Enum {

		/// <summary>
		/// Cached JNI field ID for MINUTES_1. Zero means not looked up yet; once set it stays
		/// usable while the class is loaded, so later reads skip the name lookup.
		/// </summary>
		static IntPtr MINUTES_1_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_1")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes1 {
			get {
				// The lookup runs only while the ID is zero. A wrong name or type signature
				// therefore fails on the first read of this property, not when the class loads.
				if (MINUTES_1_jfieldId == IntPtr.Zero)
					MINUTES_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_1", "Lcom/velrara/device/power/SuspendTimeout;");
				// GetStaticObjectField returns a JNI local reference to the constant's Java
				// object.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_1_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, which takes ownership
				// of it, so no DeleteLocalRef appears here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same lazy field-ID cache as Minutes1, kept separately for each constant so that one
		/// lookup never serves another field.
		/// </summary>
		static IntPtr MINUTES_10_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_10")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes10 {
			get {
				if (MINUTES_10_jfieldId == IntPtr.Zero)
					MINUTES_10_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_10", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_10_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINUTES_15_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_15")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes15 {
			get {
				if (MINUTES_15_jfieldId == IntPtr.Zero)
					MINUTES_15_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_15", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_15_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINUTES_2_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_2")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes2 {
			get {
				if (MINUTES_2_jfieldId == IntPtr.Zero)
					MINUTES_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_2", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each cache is written only after a successful lookup, so a failed GetStaticFieldID
		/// leaves it at zero and the next read tries again.
		/// </summary>
		static IntPtr MINUTES_20_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_20")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes20 {
			get {
				if (MINUTES_20_jfieldId == IntPtr.Zero)
					MINUTES_20_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_20", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_20_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINUTES_3_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_3")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes3 {
			get {
				if (MINUTES_3_jfieldId == IntPtr.Zero)
					MINUTES_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_3", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINUTES_30_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_30")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes30 {
			get {
				if (MINUTES_30_jfieldId == IntPtr.Zero)
					MINUTES_30_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_30", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_30_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINUTES_4_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_4")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes4 {
			get {
				if (MINUTES_4_jfieldId == IntPtr.Zero)
					MINUTES_4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_4", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_4_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINUTES_5_jfieldId;

		[global::Android.Runtime.Register ("MINUTES_5")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Minutes5 {
			get {
				if (MINUTES_5_jfieldId == IntPtr.Zero)
					MINUTES_5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINUTES_5", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINUTES_5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Nothing here gives NEVER a seconds value. What ToSeconds returns for it, and whether
		/// FromSeconds maps any input to it, is decided in Java.
		/// </summary>
		static IntPtr NEVER_jfieldId;

		[global::Android.Runtime.Register ("NEVER")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Never {
			get {
				if (NEVER_jfieldId == IntPtr.Zero)
					NEVER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NEVER", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NEVER_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECONDS_15_jfieldId;

		[global::Android.Runtime.Register ("SECONDS_15")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Seconds15 {
			get {
				if (SECONDS_15_jfieldId == IntPtr.Zero)
					SECONDS_15_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECONDS_15", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECONDS_15_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SECONDS_30_jfieldId;

		[global::Android.Runtime.Register ("SECONDS_30")]
		public static global::Com.Velrara.Device.Power.SuspendTimeout Seconds30 {
			get {
				if (SECONDS_30_jfieldId == IntPtr.Zero)
					SECONDS_30_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SECONDS_30", "Lcom/velrara/device/power/SuspendTimeout;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SECONDS_30_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the class reference that FindClass fills in on first use. Every property and
		/// method of this class shares it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Passing the field by ref lets FindClass reuse the stored handle instead of
				// searching for the class on each access.
				return JNIEnv.FindClass ("com/velrara/device/power/SuspendTimeout", ref java_class_handle);
			}
		}

		/// <summary>
		/// Report the Java class and the managed type this wrapper stands for, which the base
		/// Java.Lang.Object uses when calls are dispatched to Java.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SuspendTimeout); }
		}

		/// <summary>
		/// Code outside this assembly cannot call this constructor. Instances come from GetObject
		/// wrapping a reference returned by Java, and transfer says who owns that reference.
		/// </summary>
		internal SuspendTimeout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_fromSeconds_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.power']/enum[@name='SuspendTimeout']/method[@name='fromSeconds' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("fromSeconds", "(I)Lcom/velrara/device/power/SuspendTimeout;", "")]
		public static unsafe SuspendTimeout FromSeconds (int seconds)
		{
			// The static method ID is found by name and by the signature (I) returning the enum,
			// so both must match the Java method exactly.
			if (id_fromSeconds_I == IntPtr.Zero)
				id_fromSeconds_I = JNIEnv.GetStaticMethodID (class_ref, "fromSeconds", "(I)Lcom/velrara/device/power/SuspendTimeout;");
			// One argument slot on the stack holds the int. stackalloc needs no heap array, and
			// the slot lives until the method returns.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (seconds);
			// What happens for a seconds value with no matching constant, whether null or a thrown
			// Java exception, depends on the Java method. If Java returns null, null is returned
			// here.
			var __rm = global::Java.Lang.Object.GetObject<SuspendTimeout> (JNIEnv.CallStaticObjectMethod  (class_ref, id_fromSeconds_I, __args), JniHandleOwnership.TransferLocalRef);
			return __rm;
		}

		static IntPtr id_toSeconds;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.power']/enum[@name='SuspendTimeout']/method[@name='toSeconds' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toSeconds", "()I", "")]
		public int ToSeconds ()
		{
			// ToSeconds is an instance method, so its ID comes from GetMethodID and the call
			// targets this wrapper's Handle rather than class_ref.
			if (id_toSeconds == IntPtr.Zero)
				id_toSeconds = JNIEnv.GetMethodID (class_ref, "toSeconds", "()I");
			// A primitive int comes back, so no reference ownership is involved. Whether
			// FromSeconds(ToSeconds()) gives back the same constant is up to the Java code and is
			// not checked here.
			int __rm = JNIEnv.CallIntMethod (Handle, id_toSeconds);
			return __rm;
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.power']/enum[@name='SuspendTimeout']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/device/power/SuspendTimeout;", "")]
		public static unsafe global::Com.Velrara.Device.Power.SuspendTimeout ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/device/power/SuspendTimeout;");
			// The managed string is copied into a new Java string held by a local reference. The
			// finally block deletes it whether valueOf returns or throws, so repeated lookups do
			// not pile up local references.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// Java's enum valueOf matches the exact Java constant name, e.g. "MINUTES_5", not
				// the C# name Minutes5. An unknown name makes Java throw IllegalArgumentException,
				// which surfaces here as a managed exception.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Power.SuspendTimeout> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.power']/enum[@name='SuspendTimeout']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/device/power/SuspendTimeout;", "")]
		public static unsafe global::Com.Velrara.Device.Power.SuspendTimeout[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/device/power/SuspendTimeout;");
			// values() returns a new Java array in the Java declaration order, which need not
			// match the alphabetical order of the properties above. GetArray copies it into a
			// managed array of wrappers and frees the array's local reference.
			return (global::Com.Velrara.Device.Power.SuspendTimeout[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Device.Power.SuspendTimeout));
		}
	}
}
