/*
 * Wraps a Java enumeration so managed code can read its six constants and call its valueOf and
 * values methods through JNI. Every accessor follows one path. class_ref finds the Java class, and
 * a cached field or method ID names the member. The JNI call then returns a local reference, and
 * GetObject turns that reference into a managed SendCodeID that takes it over. The IDs live in
 * static fields that are filled on first use and reused afterwards, so callers need no set call
 * order beyond the Java class being loadable.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace Com.Velrara.Decode.Configuration
{
	/// <java-name>
	/// com/velrara/decode/configuration/SendCodeID
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/SendCodeID", DoNotGenerateAcw=true)]
	public sealed class SendCodeID : global::Java.Lang.Enum {
		/// <summary>
		/// Holds the JNI field ID for the Java constant. It stays IntPtr.Zero until the first read
		/// of AimIdentifierBeforeLabel, and every later read reuses it.
		/// </summary>
		private static IntPtr AIM_IDENTIFIER_BEFORE_LABEL_jfieldId;

		/// <java-name>
		/// AIM_IDENTIFIER_BEFORE_LABEL
		/// </java-name>
		[Register ("AIM_IDENTIFIER_BEFORE_LABEL")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID AimIdentifierBeforeLabel {
			get {
				// A field ID stays valid while its class is loaded, so the lookup by name and
				// signature runs once and later reads go straight to the field fetch.
				if (AIM_IDENTIFIER_BEFORE_LABEL_jfieldId == IntPtr.Zero)
					AIM_IDENTIFIER_BEFORE_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AIM_IDENTIFIER_BEFORE_LABEL", "Lcom/velrara/decode/configuration/SendCodeID;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AIM_IDENTIFIER_BEFORE_LABEL_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the
				// wrapper, so no separate DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each constant has its own cache slot. The same lazy lookup repeats in every remaining
		/// getter, and only the Java field name differs.
		/// </summary>
		static IntPtr VELRARA_IDENTIFIER_AFTER_LABEL_jfieldId;

		/// <java-name>
		/// VELRARA_IDENTIFIER_AFTER_LABEL
		/// </java-name>
		[Register ("VELRARA_IDENTIFIER_AFTER_LABEL")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID VelraraIdentifierAfterLabel {
			get {
				if (VELRARA_IDENTIFIER_AFTER_LABEL_jfieldId == IntPtr.Zero)
					VELRARA_IDENTIFIER_AFTER_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VELRARA_IDENTIFIER_AFTER_LABEL", "Lcom/velrara/decode/configuration/SendCodeID;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VELRARA_IDENTIFIER_AFTER_LABEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr VELRARA_IDENTIFIER_BEFORE_LABEL_jfieldId;

		/// <java-name>
		/// VELRARA_IDENTIFIER_BEFORE_LABEL
		/// </java-name>
		[Register ("VELRARA_IDENTIFIER_BEFORE_LABEL")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID VelraraIdentifierBeforeLabel {
			get {
				if (VELRARA_IDENTIFIER_BEFORE_LABEL_jfieldId == IntPtr.Zero)
					VELRARA_IDENTIFIER_BEFORE_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VELRARA_IDENTIFIER_BEFORE_LABEL", "Lcom/velrara/decode/configuration/SendCodeID;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VELRARA_IDENTIFIER_BEFORE_LABEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Named NONE on the Java side; ValueOf must be given that exact spelling rather than the
		/// managed name None.
		/// </summary>
		static IntPtr NONE_jfieldId;

		/// <java-name>
		/// NONE
		/// </java-name>
		[Register ("NONE")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/velrara/decode/configuration/SendCodeID;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr USERDEFINED_IDENTIFIER_AFTER_LABEL_jfieldId;

		/// <java-name>
		/// USERDEFINED_IDENTIFIER_AFTER_LABEL
		/// </java-name>
		[Register ("USERDEFINED_IDENTIFIER_AFTER_LABEL")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID UserdefinedIdentifierAfterLabel {
			get {
				if (USERDEFINED_IDENTIFIER_AFTER_LABEL_jfieldId == IntPtr.Zero)
					USERDEFINED_IDENTIFIER_AFTER_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USERDEFINED_IDENTIFIER_AFTER_LABEL", "Lcom/velrara/decode/configuration/SendCodeID;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USERDEFINED_IDENTIFIER_AFTER_LABEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr USERDEFINED_IDENTIFIER_BEFORE_LABEL_jfieldId;

		/// <java-name>
		/// USERDEFINED_IDENTIFIER_BEFORE_LABEL
		/// </java-name>
		[Register ("USERDEFINED_IDENTIFIER_BEFORE_LABEL")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID UserdefinedIdentifierBeforeLabel {
			get {
				if (USERDEFINED_IDENTIFIER_BEFORE_LABEL_jfieldId == IntPtr.Zero)
					USERDEFINED_IDENTIFIER_BEFORE_LABEL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "USERDEFINED_IDENTIFIER_BEFORE_LABEL", "Lcom/velrara/decode/configuration/SendCodeID;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, USERDEFINED_IDENTIFIER_BEFORE_LABEL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// FindClass fills this on the first class_ref read and every later read reuses it, so the
		/// class is looked up by name only once.
		/// </summary>
		internal static IntPtr java_class_handle;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/SendCodeID", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SendCodeID); }
		}

		/// <summary>
		/// GetObject calls this to wrap an existing Java reference, such as a constant fetched
		/// above; transfer says whether the wrapper takes over that reference.
		/// </summary>
		internal SendCodeID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/SendCodeID;", "")]
		public static unsafe global::Com.Velrara.Decode.Configuration.SendCodeID ValueOf (string name)
		{
			// The method ID is cached in the same lazy way as the field IDs.
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/SendCodeID;");
			// Converts the managed string into a new Java string local reference; the finally
			// below frees it even if valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// valueOf has one parameter, so one JValue slot is enough.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// Java enum names match exactly. ValueOf("NONE") yields the same constant as the
				// None property, while ValueOf("None") makes the Java valueOf throw.
				IntPtr __ret = JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args);
				global::Com.Velrara.Decode.Configuration.SendCodeID __result = global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.SendCodeID> (__ret, JniHandleOwnership.TransferLocalRef);
				return __result;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[Register ("values", "()[Lcom/velrara/decode/configuration/SendCodeID;", "")]
		public static global::Com.Velrara.Decode.Configuration.SendCodeID[] Values ()
		{
			// values takes no arguments, so no JValue array is built for this call.
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/decode/configuration/SendCodeID;");
			// GetArray builds a managed SendCodeID[] from the returned Java array, and
			// TransferLocalRef releases the array's local reference. Each call returns a new
			// array.
			return (global::Com.Velrara.Decode.Configuration.SendCodeID[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Decode.Configuration.SendCodeID));
		}

	}
}
