// Stand-in for the Android host's API (Java.Interop / Mono.Android), written from its callers:
// the Android.Runtime types that the binding libraries call. There is no Java VM here, so
// every JNI call does nothing and returns the default value (null, 0, false, IntPtr.Zero), but for
// the callable wrappers' objects and the strings of the Java classes that the host has (Stubs.JavaVM).
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field |
			AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed partial class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
			: this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
	}

	public partial interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public partial struct JValue {
		readonly long value;

		public JValue (IntPtr value) { this.value = (long) value; }
		public JValue (int value) { this.value = value; }
		public JValue (IJavaObject value) { this.value = (long) (value == null ? IntPtr.Zero : value.Handle); }
	}

	public static partial class JNINativeWrapper {
		// The real wrapper adds exception marshalling around the callback; nothing calls it here.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public partial class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	public static partial class TypeManager {
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
			=> Java.Interop.TypeManager.RegisterPackages (packages, lookups);

		public static string LookupTypeMapping (string[] mappings, string javaType)
			=> Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
	}

	public partial class JavaList<T> : Java.Lang.Object {
		protected JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		/// <summary>
		/// Null for every handle, whereas Mono.Android wraps a non-zero handle in a list.
		/// </summary>
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IList<T> items) => IntPtr.Zero;
	}

	public partial class JavaDictionary<K, V> : Java.Lang.Object {
		protected JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary) => IntPtr.Zero;
	}

	public partial class JavaSet<T> : Java.Lang.Object {
		protected JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
	}

	public partial class JavaArray<T> : Java.Lang.Object {
		protected JavaArray (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => null;
		public static IntPtr ToLocalJniHandle (IList<T> value) => IntPtr.Zero;
	}

	public static unsafe partial class JNIEnv {
		/// <summary>
		/// The cached handle is returned unchanged, so it stays IntPtr.Zero unless the caller set
		/// it; Mono.Android looks the class up and stores it in the cache when the cache is zero.
		/// </summary>
		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle) => cachedJniClassHandle;
		public static IntPtr GetFieldID (IntPtr jclass, string name, string sig) => IntPtr.Zero;
		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig) => IntPtr.Zero;
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => IntPtr.Zero;
		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string sig) => IntPtr.Zero;

		public static IntPtr GetObjectField (IntPtr jobject, IntPtr jfieldID) => IntPtr.Zero;
		public static int GetIntField (IntPtr jobject, IntPtr jfieldID) => 0;
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => IntPtr.Zero;
		public static void SetField (IntPtr jobject, IntPtr jfieldID, IntPtr val) { }
		public static void SetField (IntPtr jobject, IntPtr jfieldID, int val) { }

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod) => IntPtr.Zero;
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => IntPtr.Zero;
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) { }
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) { }
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => 0;

		/// <summary>
		/// These four overloads create no Java object and give IntPtr.Zero; in Mono.Android they
		/// allocate the Java instance that FinishCreateInstance then constructs.
		/// </summary>
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) => IntPtr.Zero;
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) => IntPtr.Zero;
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, JValue* constructorParameters) => IntPtr.Zero;
		public static IntPtr StartCreateInstance (Type type, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
		// A callable wrapper's Java object: its methods are its managed peer's (Stubs.JavaVM.Call).
		public static IntPtr StartCreateInstance (string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) => new Stubs.JavaObject ().Handle;
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
		public static void FinishCreateInstance (IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }

		/// <summary>
		/// No Java string is made, so the handle is always IntPtr.Zero; Mono.Android returns a new
		/// local reference to a Java string.
		/// </summary>
		public static IntPtr NewString (string text) => IntPtr.Zero;
		/// <summary>
		/// Text comes back only for a handle that the host registered as a string, and null for any
		/// other handle; the transfer argument is ignored, so no reference is deleted as
		/// Mono.Android does.
		/// </summary>
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => Stubs.JavaVM.GetString (value);
		public static void DeleteLocalRef (IntPtr jobject) { }
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static IntPtr NewGlobalRef (IntPtr jobject) => IntPtr.Zero;
		public static IntPtr ToLocalJniHandle (IJavaObject value) => IntPtr.Zero;

		/// <summary>
		/// Always false, even for an object of that very class, unlike JNI.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => false;
		public static IntPtr GetObjectClass (IntPtr jobject) => IntPtr.Zero;
		public static string GetClassNameFromInstance (IntPtr jobject) => null;

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;
		/// <summary>
		/// No Java array is made and the items are not copied; IntPtr.Zero comes back for every
		/// array.
		/// </summary>
		public static IntPtr NewArray<T> (T[] array) => IntPtr.Zero;
		public static void CopyArray<T> (IntPtr src, T[] dest) { }
		public static void CopyArray<T> (T[] src, IntPtr dest) { }
	}
}
