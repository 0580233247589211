/*
 * Gives C# code access to a two-constant Java enum of action types, with lookup by name and a list
 * of all constants. A constant property and each method go through class_ref, cache a JNI field or
 * method ID in a static IntPtr on first use, and then call into Java, wrapping the result with a
 * transfer of the local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Velrara.Softspot
{
	[global::Android.Runtime.Register ("com/velrara/softspot/ActionType", DoNotGenerateAcw=true)]
	public sealed class ActionType : global::Java.Lang.Enum {

		/// <summary>
		/// Zero until the first read of Application looks up the field ID.
		/// </summary>
		static IntPtr APPLICATION_jfieldId;

		[global::Android.Runtime.Register ("APPLICATION")]
		public static global::Com.Velrara.Softspot.ActionType Application {
			get {
				if (APPLICATION_jfieldId == IntPtr.Zero)
					APPLICATION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "APPLICATION", "Lcom/velrara/softspot/ActionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, APPLICATION_jfieldId);
				// The wrapper takes over the local reference, so nothing is freed here.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ActionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SCAN_jfieldId;

		[global::Android.Runtime.Register ("SCAN")]
		public static global::Com.Velrara.Softspot.ActionType Scan {
			get {
				if (SCAN_jfieldId == IntPtr.Zero)
					SCAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SCAN", "Lcom/velrara/softspot/ActionType;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SCAN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ActionType> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class reference filled lazily by FindClass and reused by both constants and both
		/// methods.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/softspot/ActionType", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ActionType); }
		}

		/// <summary>
		/// Wrappers are made by GetObject from Java references, never built from managed values.
		/// </summary>
		internal ActionType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.softspot']/enum[@name='ActionType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/ActionType;", "")]
		public static unsafe global::Com.Velrara.Softspot.ActionType ValueOf (string name)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/softspot/ActionType;");
			// The Java copy of name is a local reference that the finally block deletes even if
			// valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_name);
				// Only "APPLICATION" or "SCAN" match. Any other name makes Java's valueOf throw,
				// and the exception is raised here.
				var __rm = global::Java.Lang.Object.GetObject<global::Com.Velrara.Softspot.ActionType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.softspot']/enum[@name='ActionType']/method[@name='values' and count(parameter)=0]"
		[global::Android.Runtime.Register ("values", "()[Lcom/velrara/softspot/ActionType;", "")]
		public static unsafe global::Com.Velrara.Softspot.ActionType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/softspot/ActionType;");
			// values() returns a new Java array, which is copied into a new managed array of
			// wrappers in Java declaration order.
			return (global::Com.Velrara.Softspot.ActionType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Softspot.ActionType));
		}
	}
}
