/*
 * Exposes the Java LengthControlMode enum to managed code through one static property per named
 * constant, plus ValueOf and Values. Every call goes through JNI. class_ref finds the Java class
 * and keeps it. Each property looks up its static field ID once, then reads the constant again on
 * every access and hands it to GetObject for the managed wrapper. All members share the cached
 * class reference, so the first call of any member pays for finding the class.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	/// <summary>
	///  This class represent available length control modes. 
	/// <para>The ONE_FIXED and TWO_FIXED modes limits the number of character a barcode can contain to one (or two) selected fix value. This modes can be used with custom symbologies as Code128 and Code93.</para>
	/// <para>The NONE mode disable length control mode. </para>
	/// <para>The RANGE mode limits the codes allowed to a range of acceptable lengths.</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/LengthControlMode", DoNotGenerateAcw=true)]
	public sealed class LengthControlMode : global::Java.Lang.Enum
	{
		/// <summary>
		/// Cached ID of the Java NONE field. Zero means it has not been looked up yet, and the None
		/// getter fills it on first read.
		/// </summary>
		static IntPtr NONE_jfieldId;


		/// <summary>
		/// JNIEnv.FindClass fills this through its ref argument on the first class_ref read, and
		/// later reads reuse the stored reference.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/LengthControlMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Like NONE_jfieldId, this ID and the two below start at zero and are filled by the
		/// matching getter.
		/// </summary>
		static IntPtr ONE_FIXED_jfieldId;


		static IntPtr RANGE_jfieldId;


		static IntPtr TWO_FIXED_jfieldId;

		[global::Android.Runtime.Register ("NONE")]
		public static global::Com.Velrara.Decode.Configuration.LengthControlMode None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/velrara/decode/configuration/LengthControlMode;");
				// Only the field ID is cached; the constant itself is fetched on every call.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				// TransferLocalRef passes ownership of the local reference to GetObject, so the
				// reference is released there and repeated reads do not pile up local references.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.LengthControlMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("ONE_FIXED")]
		public static global::Com.Velrara.Decode.Configuration.LengthControlMode OneFixed {
			get {
				if (ONE_FIXED_jfieldId == IntPtr.Zero)
					ONE_FIXED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ONE_FIXED", "Lcom/velrara/decode/configuration/LengthControlMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ONE_FIXED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.LengthControlMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RANGE")]
		public static global::Com.Velrara.Decode.Configuration.LengthControlMode Range {
			get {
				if (RANGE_jfieldId == IntPtr.Zero)
					RANGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RANGE", "Lcom/velrara/decode/configuration/LengthControlMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RANGE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.LengthControlMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("TWO_FIXED")]
		public static global::Com.Velrara.Decode.Configuration.LengthControlMode TwoFixed {
			get {
				if (TWO_FIXED_jfieldId == IntPtr.Zero)
					TWO_FIXED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TWO_FIXED", "Lcom/velrara/decode/configuration/LengthControlMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TWO_FIXED_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.LengthControlMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (LengthControlMode); }
		}

		/// <summary>
		/// Wraps a Java enum object that already exists; transfer states whether the wrapper takes
		/// over the given handle.
		/// </summary>
		internal LengthControlMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/LengthControlMode;", "")]
		public static unsafe global::Com.Velrara.Decode.Configuration.LengthControlMode ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
			id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/LengthControlMode;");
			// The name becomes a new Java string local reference, which the finally block deletes
			// whether valueOf returns or throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				global::Com.Velrara.Decode.Configuration.LengthControlMode __ret = global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.LengthControlMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/decode/configuration/LengthControlMode;", "")]
		public static global::Com.Velrara.Decode.Configuration.LengthControlMode[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/decode/configuration/LengthControlMode;");
			// values() hands back a Java array; GetArray turns it into a managed LengthControlMode
			// array and takes over its local reference.
			return (LengthControlMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Decode.Configuration.LengthControlMode));
		}

	}
}
