/*
 * Maps a Java enum into managed code over JNI: Decoded and Normal read its constants, ValueOf
 * resolves one by name and Values lists them all. Field and method IDs are resolved on first use
 * and cached against the class handle from class_ref.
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
	/// Binds the Java enum com/velrara/softspot/ImageState, which has the two constants DECODED
	/// and NORMAL.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/softspot/ImageState", DoNotGenerateAcw=true)]
	public sealed class ImageState : global::Java.Lang.Enum {
		/// <summary>
		/// Each stays IntPtr.Zero until its property is first read, which triggers the
		/// GetStaticFieldID lookup.
		/// </summary>
		static IntPtr DECODED_jfieldId;
		static IntPtr NORMAL_jfieldId;

		// This debugging attribute will create a reference to the field when building 
		//  and suppress the 'never assigned warning'.
#pragma warning disable 169
		internal static IntPtr java_class_handle;
#pragma warning restore 169

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[global::Android.Runtime.Register ("DECODED")]
		public static global::Com.Velrara.Softspot.ImageState Decoded {
			get {
				if (DECODED_jfieldId == IntPtr.Zero)
					DECODED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DECODED", "Lcom/velrara/softspot/ImageState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DECODED_jfieldId);
				// Reads the static field on every access; TransferLocalRef makes the wrapper
				// responsible for the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("NORMAL")]
		public static global::Com.Velrara.Softspot.ImageState Normal {
			get {
				if (NORMAL_jfieldId == IntPtr.Zero)
					NORMAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NORMAL", "Lcom/velrara/softspot/ImageState;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, NORMAL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageState> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by reference lets the first lookup be kept and
				// returned on later calls.
				return JNIEnv.FindClass ("com/velrara/softspot/ImageState", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ImageState); }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer tells the base whether to take
		/// ownership of it.
		/// </summary>
		internal ImageState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/ImageState;", "")]
		public static unsafe global::Com.Velrara.Softspot.ImageState ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/ImageState;");
			// Deleted in the finally block because this local reference belongs to this method,
			// also when valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// For example, ValueOf("NORMAL") names the same constant as the Normal property; a
				// name the Java enum doesn't declare makes valueOf throw instead.
				global::Com.Velrara.Softspot.ImageState __ret = global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageState> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/softspot/ImageState;", "")]
		public static global::Com.Velrara.Softspot.ImageState[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/softspot/ImageState;");
			// values() is called afresh each time, and GetArray converts its array, in declaration
			// order, into an ImageState[] while taking over the array reference.
			return (global::Com.Velrara.Softspot.ImageState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Softspot.ImageState));
		}

	}
}
