/*
 * Lets managed code read the Java enum's constants and call its valueOf and values methods over
 * JNI. class_ref supplies the class handle for every call, and the field and method IDs are looked
 * up only the first time they are needed and kept in static fields. Each returned local reference
 * is turned into a managed wrapper that takes over releasing it.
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
	/// Binds the Java enum com/velrara/softspot/ImageEnum; the managed property names are
	/// Pascal-cased, but lookups use the Java constant names.
	/// </summary>
	[global::Android.Runtime.Register ("com/velrara/softspot/ImageEnum", DoNotGenerateAcw=true)]
	public sealed class ImageEnum : global::Java.Lang.Enum {
		/// <summary>
		/// Zero until the matching property first runs; after that the stored ID lets each read
		/// skip the name lookup.
		/// </summary>
		static IntPtr GREEN_BARCODE_jfieldId;
		static IntPtr GREEN_BARCODE_NUMERIC_jfieldId;
		static IntPtr RED_TARGET_jfieldId;

		// This debugging attribute will create a reference to the field when building 
		//  and suppress the 'never assigned warning'.
#pragma warning disable 169
		internal static IntPtr java_class_handle;
#pragma warning restore 169

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[global::Android.Runtime.Register ("GREEN_BARCODE")]
		public static global::Com.Velrara.Softspot.ImageEnum GreenBarcode {
			get {
				if (GREEN_BARCODE_jfieldId == IntPtr.Zero)
					GREEN_BARCODE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GREEN_BARCODE", "Lcom/velrara/softspot/ImageEnum;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GREEN_BARCODE_jfieldId);
				// The local reference from GetStaticObjectField is given to the wrapper with
				// TransferLocalRef rather than deleted here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageEnum> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("GREEN_BARCODE_NUMERIC")]
		public static global::Com.Velrara.Softspot.ImageEnum GreenBarcodeNumeric {
			get {
				if (GREEN_BARCODE_NUMERIC_jfieldId == IntPtr.Zero)
					GREEN_BARCODE_NUMERIC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "GREEN_BARCODE_NUMERIC", "Lcom/velrara/softspot/ImageEnum;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, GREEN_BARCODE_NUMERIC_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageEnum> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("RED_TARGET")]
		public static global::Com.Velrara.Softspot.ImageEnum RedTarget {
			get {
				if (RED_TARGET_jfieldId == IntPtr.Zero)
					RED_TARGET_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RED_TARGET", "Lcom/velrara/softspot/ImageEnum;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, RED_TARGET_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageEnum> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get {
				// The ref parameter lets FindClass store the class handle in java_class_handle on
				// the first call and reuse it afterwards.
				return JNIEnv.FindClass ("com/velrara/softspot/ImageEnum", ref java_class_handle);
			}
		}

		/// <summary>
		/// Both overrides report this binding's own Java class and managed type to the
		/// Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ImageEnum); }
		}

		internal ImageEnum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/ImageEnum;", "")]
		public static unsafe global::Com.Velrara.Softspot.ImageEnum ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/ImageEnum;");
			// Created as a local reference, so the finally block below must delete it whether or
			// not the call throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// Java's valueOf compares names exactly, so it needs the Java spelling:
				// ValueOf("GREEN_BARCODE") gives the constant GreenBarcode reads, while an unknown
				// name makes Java throw.
				global::Com.Velrara.Softspot.ImageEnum __ret = global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ImageEnum> (JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/softspot/ImageEnum;", "")]
		public static global::Com.Velrara.Softspot.ImageEnum[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/softspot/ImageEnum;");
			// Each call gets a fresh Java array from values(), listed in declaration order, and
			// converts it into managed wrappers.
			return (global::Com.Velrara.Softspot.ImageEnum[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Softspot.ImageEnum));
		}
	}
}
