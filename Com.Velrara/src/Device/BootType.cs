/*
 * Exposes the Java boot-type constants ENTERPRISE_RESET, FACTORY_RESET and RESET as static .NET
 * properties, together with that enum's valueOf and values. Each property caches its JNI field ID
 * in a static IntPtr on first read, while class_ref locates the Java class through
 * java_class_handle. Returned local references are handed to GetObject or GetArray, which release
 * them.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Device;

/// <summary>
/// Binds the Java enum com/velrara/device/BootType. It follows the same lazy JNI lookup pattern as
/// Symbology.
/// </summary>
[global::Android.Runtime.Register("com/velrara/device/BootType", DoNotGenerateAcw = true)]
public sealed class BootType : global::Java.Lang.Enum
{
    #pragma warning disable CS0169
    /// <summary>
    /// Each field stays zero until its matching property is first read; there is one ID per
    /// constant and each is used by a single property.
    /// </summary>
    static IntPtr ENTERPRISE_RESET_jfieldId;
    static IntPtr FACTORY_RESET_jfieldId;
    static IntPtr RESET_jfieldId;
    internal static IntPtr java_class_handle;
#pragma warning restore CS0169

    [Register("ENTERPRISE_RESET")]
    public static BootType EnterpriseReset {
        get {
            if (ENTERPRISE_RESET_jfieldId == IntPtr.Zero)
                ENTERPRISE_RESET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "ENTERPRISE_RESET", "Lcom/velrara/device/BootType;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, ENTERPRISE_RESET_jfieldId);
            return GetObject<BootType>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("FACTORY_RESET")]
    public static BootType FactoryReset {
        get {
            if (FACTORY_RESET_jfieldId == IntPtr.Zero)
                FACTORY_RESET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "FACTORY_RESET", "Lcom/velrara/device/BootType;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, FACTORY_RESET_jfieldId);
            return GetObject<BootType>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reset reads the Java constant RESET, so ValueOf("RESET") returns the same constant, while
    /// "Reset" does not match the registered name.
    /// </summary>
    [Register("RESET")]
    public static BootType Reset {
        get {
            if (RESET_jfieldId == IntPtr.Zero)
                RESET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "RESET", "Lcom/velrara/device/BootType;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, RESET_jfieldId);
            return GetObject<BootType>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    internal static IntPtr class_ref {
        get {
            return JNIEnv.FindClass("com/velrara/device/BootType", ref java_class_handle);
        }
    }

    protected override IntPtr ThresholdClass {
        get { return class_ref; }
    }

    protected override global::System.Type ThresholdType {
        get { return typeof (BootType); }
    }

    /// <summary>
    /// GetObject and GetArray create wrappers through this internal constructor. Instances come
    /// only from the properties, ValueOf and Values.
    /// </summary>
    internal BootType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

    static IntPtr id_valueOf_Ljava_lang_String_;
    [Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/device/BootType;", "")]
    public static unsafe BootType ValueOf (string name)
    {
        if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
            id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/device/BootType;");
        // The new Java string is deleted in the finally block even when valueOf throws, for
        // example IllegalArgumentException for a name that matches no constant.
        IntPtr native_name = JNIEnv.NewString (name);
        try {
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_name);
            BootType __ret = GetObject<BootType>(JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        } finally {
            JNIEnv.DeleteLocalRef (native_name);
        }
    }

    static IntPtr id_values;
    [Register ("values", "()[Lcom/velrara/device/BootType;", "")]
    public static BootType[] Values ()
    {
        if (id_values == IntPtr.Zero)
            id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/device/BootType;");
        // Returns a new managed array with one BootType wrapper per constant, and TransferLocalRef
        // lets GetArray release the Java array reference.
        return (BootType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (BootType));
    }

}
