/*
 * Binds a Java enumeration of tone notification modes that has three constants, AUDIO_FILE, BEEP
 * and NONE, along with its valueOf and values methods. Each property resolves the Java class
 * through class_ref and caches a JNI static field ID on first use. It then fetches the constant
 * and wraps it with GetObject, which takes over the local reference. ValueOf and Values call the
 * static Java methods the same way and cache their method IDs in static fields.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace Com.Velrara.Decode.Configuration
{
	/// <summary>
	/// <para>Tone notification mode.</para>
	/// </summary>
	/// <java-name>
	/// com/velrara/decode/configuration/ToneNotificationMode
	/// </java-name>
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/ToneNotificationMode", DoNotGenerateAcw=true)]
	public sealed class ToneNotificationMode : global::Java.Lang.Enum {
		/// <summary>
		/// <para>Device produces the audio file at barcode decode.</para>
		/// </summary>
		/// <java-name>
		/// AUDIO_FILE
		/// </java-name>
		[Register ("AUDIO_FILE")]
		public static global::Com.Velrara.Decode.Configuration.ToneNotificationMode AudioFile {
			get {
				// AUDIO_FILE_jfieldId is declared below this property, but as a static field it is
				// already IntPtr.Zero before any read, so the first access performs the lookup.
				if (AUDIO_FILE_jfieldId == IntPtr.Zero)
					AUDIO_FILE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AUDIO_FILE", "Lcom/velrara/decode/configuration/ToneNotificationMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, AUDIO_FILE_jfieldId);
				// The wrapper takes ownership of the local reference returned by
				// GetStaticObjectField, so nothing is left to delete here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.ToneNotificationMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr AUDIO_FILE_jfieldId;
		/// <summary>
		/// <para>Device beeps to notify the barcode decode.</para>
		/// </summary>
		/// <java-name>
		/// BEEP
		/// </java-name>
		[Register ("BEEP")]
		public static global::Com.Velrara.Decode.Configuration.ToneNotificationMode Beep {
			get {
				if (BEEP_jfieldId == IntPtr.Zero)
					BEEP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BEEP", "Lcom/velrara/decode/configuration/ToneNotificationMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BEEP_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.ToneNotificationMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr BEEP_jfieldId;
		/// <summary>
		/// This cache belongs only to ToneNotificationMode and is separate from the NONE slot in
		/// SendCodeID, because each field ID is resolved against its own class_ref.
		/// </summary>
		static IntPtr NONE_jfieldId;

		/// <java-name>
		/// NONE
		/// </java-name>
		[Register ("NONE")]
		public static global::Com.Velrara.Decode.Configuration.ToneNotificationMode None {
			get {
				if (NONE_jfieldId == IntPtr.Zero)
					NONE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NONE", "Lcom/velrara/decode/configuration/ToneNotificationMode;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NONE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.ToneNotificationMode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;

		/// <summary>
		/// FindClass stores the class handle in java_class_handle on the first read, so later
		/// properties and calls skip the lookup by name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/ToneNotificationMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Lets the Java.Lang.Object base know which Java class this wrapper binds; ThresholdType
		/// below gives the matching managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ToneNotificationMode); }
		}

		/// <summary>
		/// Called by GetObject to wrap a Java constant already fetched; it does not create a Java
		/// object.
		/// </summary>
		internal ToneNotificationMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;

		/// <java-name>
		/// valueOf
		/// </java-name>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/ToneNotificationMode;", "")]
		public static unsafe global::Com.Velrara.Decode.Configuration.ToneNotificationMode ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/ToneNotificationMode;");
			// Creates a temporary Java string that the finally block below releases.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// ValueOf("BEEP") returns the same constant as the Beep property. Any name that
				// does not exactly match a Java constant, such as "beep", makes valueOf throw.
				IntPtr __ret = JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args);
				global::Com.Velrara.Decode.Configuration.ToneNotificationMode __result = global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.ToneNotificationMode> (__ret, JniHandleOwnership.TransferLocalRef);
				return __result;
			} finally {
				// Runs whether valueOf returned or threw, so the string reference never outlives
				// this call.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;

		/// <java-name>
		/// values
		/// </java-name>
		[Register ("values", "()[Lcom/velrara/decode/configuration/ToneNotificationMode;", "")]
		public static global::Com.Velrara.Decode.Configuration.ToneNotificationMode[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/decode/configuration/ToneNotificationMode;");
			// Converts the Java array returned by values into a managed ToneNotificationMode[] and
			// releases the array's local reference through TransferLocalRef.
			return (global::Com.Velrara.Decode.Configuration.ToneNotificationMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Decode.Configuration.ToneNotificationMode));
		}

	}
}
