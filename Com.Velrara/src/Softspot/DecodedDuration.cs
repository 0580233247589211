/*
 * Exposes a Java enum to managed code over JNI: each static property reads one named constant, and
 * ValueOf and Values call the enum's static methods. All lookups start from class_ref, and each
 * field or method ID is looked up on first use and kept in a static field, where IntPtr.Zero means
 * it has not been looked up yet.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Lang;
using Com.Velrara.Softspot;
using Android.Print;
using Android.Graphics;

namespace Com.Velrara.Softspot
{
	/// <summary>
	/// Binds the Java enum com/velrara/softspot/DecodedDuration; DoNotGenerateAcw stops a Java
	/// wrapper from being generated, so the Java class must already exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/softspot/DecodedDuration", DoNotGenerateAcw=true)]
	public sealed class DecodedDuration : global::Java.Lang.Enum {
		/// <summary>
		/// Cached JNI field IDs, one per constant; an ID depends only on the class, name and type,
		/// so one lookup serves every later read.
		/// </summary>
		static IntPtr Sec0_jfieldId;
		static IntPtr Sec1_jfieldId;
		static IntPtr Sec2_jfieldId;
		static IntPtr Sec3_jfieldId;
		static IntPtr Sec4_jfieldId;

		// This debugging attribute will create a reference to the field when building 
		//  and suppress the 'never assigned warning'.
#pragma warning disable 169
		internal static IntPtr java_class_handle;
#pragma warning restore 169

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[global::Android.Runtime.Register ("Sec0")]
		public static global::Com.Velrara.Softspot.DecodedDuration Sec0 {
			get {
				// A name or type signature that doesn't match the Java class makes this lookup
				// fail at run time; the constant itself is read anew on each access.
				if (Sec0_jfieldId == IntPtr.Zero)
					Sec0_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sec0", "Lcom/velrara/softspot/DecodedDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Sec0_jfieldId);
				// TransferLocalRef hands the local reference to the wrapping call, which releases
				// it, so no DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.DecodedDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Sec1")]
		public static global::Com.Velrara.Softspot.DecodedDuration Sec1 {
			get {
				if (Sec1_jfieldId == IntPtr.Zero)
					Sec1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sec1", "Lcom/velrara/softspot/DecodedDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Sec1_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.DecodedDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Sec2")]
		public static global::Com.Velrara.Softspot.DecodedDuration Sec2 {
			get {
				if (Sec2_jfieldId == IntPtr.Zero)
					Sec2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sec2", "Lcom/velrara/softspot/DecodedDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Sec2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.DecodedDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Sec3")]
		public static global::Com.Velrara.Softspot.DecodedDuration Sec3 {
			get {
				if (Sec3_jfieldId == IntPtr.Zero)
					Sec3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sec3", "Lcom/velrara/softspot/DecodedDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Sec3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.DecodedDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("Sec4")]
		public static global::Com.Velrara.Softspot.DecodedDuration Sec4 {
			get {
				if (Sec4_jfieldId == IntPtr.Zero)
					Sec4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Sec4", "Lcom/velrara/softspot/DecodedDuration;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, Sec4_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.DecodedDuration> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// java_class_handle is passed by reference so the class found on the first access
				// is stored there and given back on later calls.
				return JNIEnv.FindClass ("com/velrara/softspot/DecodedDuration", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DecodedDuration); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over the
		/// handle.
		/// </summary>
		internal DecodedDuration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/DecodedDuration;", "")]
		public static unsafe global::Com.Velrara.Softspot.DecodedDuration ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/DecodedDuration;");
			// This Java string is a local reference owned here, which is why the finally block
			// deletes it even when valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// The name must match a Java constant exactly: ValueOf("Sec2") names the constant
				// the Sec2 property reads, while a name the enum lacks makes Java's valueOf throw
				// and the exception reaches the caller.
				global::Com.Velrara.Softspot.DecodedDuration __ret = global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.DecodedDuration> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/softspot/DecodedDuration;", "")]
		public static global::Com.Velrara.Softspot.DecodedDuration[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/softspot/DecodedDuration;");
			// Java's values() builds a new array in declaration order on every call; GetArray
			// turns it into a managed array of wrappers and takes over the array reference.
			return (global::Com.Velrara.Softspot.DecodedDuration[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Softspot.DecodedDuration));
		}

	}
}
