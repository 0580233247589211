/*
 * Exposes the constants of a Java enum to .NET as static properties, plus that enum's valueOf and
 * values methods. Each member first gets the Java class through class_ref, which locates the class
 * once through java_class_handle and reuses it after that. The member then resolves a JNI field or
 * method ID and caches it in a static IntPtr that stays zero until first use. Every Java handle
 * that comes back is a local reference handed to GetObject or GetArray, so callers receive managed
 * wrappers and never free handles themselves. No call has to come before another, because the
 * first use of any member does the lookups it needs.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode;

/// <summary>
/// Binds the Java enum com/velrara/decode/Symbology so .NET code can pass and receive its
/// constants. DoNotGenerateAcw means no Java callable wrapper is generated, so the Java class must
/// already exist on the device.
/// </summary>
[global::Android.Runtime.Register("com/velrara/decode/Symbology", DoNotGenerateAcw = true)]
public sealed class Symbology : global::Java.Lang.Enum
{
    #pragma warning disable CS0169
    /// <summary>
    /// Holds one cached JNI field ID per enum constant, 35 in all, and each is read by exactly one
    /// property below. IntPtr.Zero means the ID has not been looked up yet. The first read of a
    /// property pays for GetStaticFieldID, and later reads skip it.
    /// </summary>
    static IntPtr AZTEC_jfieldId;
    static IntPtr CODABAR_jfieldId;
    static IntPtr CODE128_jfieldId;
    static IntPtr CODE32_jfieldId;
    static IntPtr CODE39_jfieldId;
    static IntPtr CODE93_jfieldId;
    static IntPtr DATAMATRIX_jfieldId;
    static IntPtr DIGIMARC_jfieldId;
    static IntPtr DISCRETE25_jfieldId;
    static IntPtr EAN13_jfieldId;
    static IntPtr EAN8_jfieldId;
    static IntPtr EAN_EXT_2_DIGIT_jfieldId;
    static IntPtr EAN_EXT_5_DIGIT_jfieldId;
    static IntPtr GS1_128_jfieldId;
    static IntPtr GS1_14_jfieldId;
    static IntPtr GS1_EXP_jfieldId;
    static IntPtr GS1_LIMIT_jfieldId;
    static IntPtr INTERLEAVED25_jfieldId;
    static IntPtr MATRIX25_jfieldId;
    static IntPtr MAXICODE_jfieldId;
    static IntPtr MICROPDF417_jfieldId;
    static IntPtr MICRO_QR_jfieldId;
    static IntPtr MSI_jfieldId;
    static IntPtr PDF417_jfieldId;
    static IntPtr POSTAL_4STATE_jfieldId;
    static IntPtr POSTAL_AUSTRALIAN_jfieldId;
    static IntPtr POSTAL_JAPAN_jfieldId;
    static IntPtr POSTAL_KIX_jfieldId;
    static IntPtr POSTAL_PLANET_jfieldId;
    static IntPtr POSTAL_POSTNET_jfieldId;
    static IntPtr POSTAL_ROYALMAIL_jfieldId;
    static IntPtr QRCODE_jfieldId;
    static IntPtr TRIOPTIC_jfieldId;
    static IntPtr UPCA_jfieldId;
    static IntPtr UPCE_jfieldId;
    /// <summary>
    /// Holds the Java class handle that class_ref passes by reference to JNIEnv.FindClass, so the
    /// class is located on first need and reused afterwards. Every property and method in this type
    /// depends on it.
    /// </summary>
    internal static IntPtr java_class_handle;
#pragma warning restore CS0169

    /// <summary>
    /// The Register attribute ties this property to the Java constant AZTEC. Because the .NET names
    /// differ from the Java ones, ValueOf expects Java-side names such as this one, not property
    /// names.
    /// </summary>
    [Register("AZTEC")]
    public static Symbology Aztec {
        get {
            // The ID is looked up only while it is still zero, and a JNI field ID stays valid
            // while the class is loaded, so one lookup serves every later read. The third argument
            // is the JNI type descriptor, meaning an object of class com/velrara/decode/Symbology;
            // it must match the Java field's declared type or the lookup fails.
            if (AZTEC_jfieldId == IntPtr.Zero)
                AZTEC_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "AZTEC", "Lcom/velrara/decode/Symbology;");
            // Reads the field's current value as a new local reference. The cached ID only says
            // where the field is; it is not the constant itself.
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, AZTEC_jfieldId);
            // TransferLocalRef gives the local reference to GetObject, which wraps it in a
            // Symbology and takes charge of releasing it, so the getter leaves no JNI reference
            // behind.
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Follows the same pattern as Aztec, with its own cached ID and the shared class_ref. The
    /// wrapper itself is not cached, so every read of a property makes a fresh JNI call to fetch
    /// the field value.
    /// </summary>
    [Register("CODABAR")]
    public static Symbology Codabar {
        get {
            if (CODABAR_jfieldId == IntPtr.Zero)
                CODABAR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CODABAR", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CODABAR_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("CODE128")]
    public static Symbology Code128 {
        get {
            // The check and the assignment are not locked, so two threads reading for the first
            // time may both call GetStaticFieldID; both get the ID of the same field and store
            // that value.
            if (CODE128_jfieldId == IntPtr.Zero)
                CODE128_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CODE128", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CODE128_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("CODE32")]
    public static Symbology Code32 {
        get {
            if (CODE32_jfieldId == IntPtr.Zero)
                CODE32_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CODE32", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CODE32_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("CODE39")]
    public static Symbology Code39 {
        get {
            if (CODE39_jfieldId == IntPtr.Zero)
                CODE39_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CODE39", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CODE39_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("CODE93")]
    public static Symbology Code93 {
        get {
            if (CODE93_jfieldId == IntPtr.Zero)
                CODE93_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CODE93", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, CODE93_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// The Java name DATAMATRIX becomes Datamatrix as a single word, so ValueOf("DATAMATRIX")
    /// refers to this constant.
    /// </summary>
    [Register("DATAMATRIX")]
    public static Symbology Datamatrix {
        get {
            if (DATAMATRIX_jfieldId == IntPtr.Zero)
                DATAMATRIX_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DATAMATRIX", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, DATAMATRIX_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("DIGIMARC")]
    public static Symbology Digimarc {
        get {
            if (DIGIMARC_jfieldId == IntPtr.Zero)
                DIGIMARC_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DIGIMARC", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, DIGIMARC_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("DISCRETE25")]
    public static Symbology Discrete25 {
        get {
            if (DISCRETE25_jfieldId == IntPtr.Zero)
                DISCRETE25_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "DISCRETE25", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, DISCRETE25_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("EAN13")]
    public static Symbology Ean13 {
        get {
            if (EAN13_jfieldId == IntPtr.Zero)
                EAN13_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EAN13", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EAN13_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("EAN8")]
    public static Symbology Ean8 {
        get {
            if (EAN8_jfieldId == IntPtr.Zero)
                EAN8_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EAN8", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EAN8_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// EAN_EXT_2_DIGIT becomes EanExt2Digit: underscores are dropped and each word is capitalized.
    /// ValueOf("EAN_EXT_2_DIGIT") names this constant, while "EanExt2Digit" does not match the
    /// registered Java name.
    /// </summary>
    [Register("EAN_EXT_2_DIGIT")]
    public static Symbology EanExt2Digit {
        get {
            if (EAN_EXT_2_DIGIT_jfieldId == IntPtr.Zero)
                EAN_EXT_2_DIGIT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EAN_EXT_2_DIGIT", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EAN_EXT_2_DIGIT_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("EAN_EXT_5_DIGIT")]
    public static Symbology EanExt5Digit {
        get {
            if (EAN_EXT_5_DIGIT_jfieldId == IntPtr.Zero)
                EAN_EXT_5_DIGIT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "EAN_EXT_5_DIGIT", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, EAN_EXT_5_DIGIT_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("GS1_128")]
    public static Symbology Gs1128 {
        get {
            if (GS1_128_jfieldId == IntPtr.Zero)
                GS1_128_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GS1_128", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, GS1_128_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Gs114 joins GS1 and 14 with no separator, so the property name loses the word boundary that
    /// the Java name GS1_14 shows.
    /// </summary>
    [Register("GS1_14")]
    public static Symbology Gs114 {
        get {
            if (GS1_14_jfieldId == IntPtr.Zero)
                GS1_14_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GS1_14", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, GS1_14_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("GS1_EXP")]
    public static Symbology Gs1Exp {
        get {
            if (GS1_EXP_jfieldId == IntPtr.Zero)
                GS1_EXP_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GS1_EXP", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, GS1_EXP_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("GS1_LIMIT")]
    public static Symbology Gs1Limit {
        get {
            if (GS1_LIMIT_jfieldId == IntPtr.Zero)
                GS1_LIMIT_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "GS1_LIMIT", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, GS1_LIMIT_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("INTERLEAVED25")]
    public static Symbology Interleaved25 {
        get {
            if (INTERLEAVED25_jfieldId == IntPtr.Zero)
                INTERLEAVED25_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "INTERLEAVED25", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, INTERLEAVED25_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("MATRIX25")]
    public static Symbology Matrix25 {
        get {
            if (MATRIX25_jfieldId == IntPtr.Zero)
                MATRIX25_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MATRIX25", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MATRIX25_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("MAXICODE")]
    public static Symbology Maxicode {
        get {
            if (MAXICODE_jfieldId == IntPtr.Zero)
                MAXICODE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MAXICODE", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MAXICODE_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// MICROPDF417 becomes Micropdf417, with only the first letter kept upper case.
    /// </summary>
    [Register("MICROPDF417")]
    public static Symbology Micropdf417 {
        get {
            if (MICROPDF417_jfieldId == IntPtr.Zero)
                MICROPDF417_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MICROPDF417", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MICROPDF417_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("MICRO_QR")]
    public static Symbology MicroQr {
        get {
            if (MICRO_QR_jfieldId == IntPtr.Zero)
                MICRO_QR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MICRO_QR", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MICRO_QR_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("MSI")]
    public static Symbology Msi {
        get {
            if (MSI_jfieldId == IntPtr.Zero)
                MSI_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "MSI", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, MSI_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("PDF417")]
    public static Symbology Pdf417 {
        get {
            if (PDF417_jfieldId == IntPtr.Zero)
                PDF417_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "PDF417", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, PDF417_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// The Java name POSTAL_4STATE becomes Postal4state, and the digit stays in place.
    /// </summary>
    [Register("POSTAL_4STATE")]
    public static Symbology Postal4state {
        get {
            if (POSTAL_4STATE_jfieldId == IntPtr.Zero)
                POSTAL_4STATE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_4STATE", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_4STATE_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("POSTAL_AUSTRALIAN")]
    public static Symbology PostalAustralian {
        get {
            if (POSTAL_AUSTRALIAN_jfieldId == IntPtr.Zero)
                POSTAL_AUSTRALIAN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_AUSTRALIAN", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_AUSTRALIAN_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("POSTAL_JAPAN")]
    public static Symbology PostalJapan {
        get {
            if (POSTAL_JAPAN_jfieldId == IntPtr.Zero)
                POSTAL_JAPAN_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_JAPAN", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_JAPAN_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("POSTAL_KIX")]
    public static Symbology PostalKix {
        get {
            if (POSTAL_KIX_jfieldId == IntPtr.Zero)
                POSTAL_KIX_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_KIX", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_KIX_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("POSTAL_PLANET")]
    public static Symbology PostalPlanet {
        get {
            if (POSTAL_PLANET_jfieldId == IntPtr.Zero)
                POSTAL_PLANET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_PLANET", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_PLANET_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("POSTAL_POSTNET")]
    public static Symbology PostalPostnet {
        get {
            if (POSTAL_POSTNET_jfieldId == IntPtr.Zero)
                POSTAL_POSTNET_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_POSTNET", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_POSTNET_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("POSTAL_ROYALMAIL")]
    public static Symbology PostalRoyalmail {
        get {
            if (POSTAL_ROYALMAIL_jfieldId == IntPtr.Zero)
                POSTAL_ROYALMAIL_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "POSTAL_ROYALMAIL", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, POSTAL_ROYALMAIL_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// For example, Qrcode and ValueOf("QRCODE") read the same Java constant, one through a static
    /// field and one through the enum's valueOf method.
    /// </summary>
    [Register("QRCODE")]
    public static Symbology Qrcode {
        get {
            if (QRCODE_jfieldId == IntPtr.Zero)
                QRCODE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "QRCODE", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, QRCODE_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("TRIOPTIC")]
    public static Symbology Trioptic {
        get {
            if (TRIOPTIC_jfieldId == IntPtr.Zero)
                TRIOPTIC_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "TRIOPTIC", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, TRIOPTIC_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("UPCA")]
    public static Symbology Upca {
        get {
            if (UPCA_jfieldId == IntPtr.Zero)
                UPCA_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "UPCA", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, UPCA_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// UPCE is the last binding. Each added constant needs its own ID field above and a property in
    /// this shape, with the same descriptor string.
    /// </summary>
    [Register("UPCE")]
    public static Symbology Upce {
        get {
            if (UPCE_jfieldId == IntPtr.Zero)
                UPCE_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "UPCE", "Lcom/velrara/decode/Symbology;");
            IntPtr __ret = JNIEnv.GetStaticObjectField(class_ref, UPCE_jfieldId);
            return GetObject<Symbology>(__ret, JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// This getter runs on every access, but FindClass receives java_class_handle by reference, so
    /// the class lookup happens once and the stored handle is returned after that. That is why no
    /// property or method here needs a separate setup call.
    /// </summary>
    internal static IntPtr class_ref {
        get {
            return JNIEnv.FindClass("com/velrara/decode/Symbology", ref java_class_handle);
        }
    }

    /// <summary>
    /// Tells the Java.Lang.Object base class which Java class this binding represents. Since the
    /// class is sealed, it always names this exact class.
    /// </summary>
    protected override IntPtr ThresholdClass {
        get { return class_ref; }
    }

    /// <summary>
    /// Gives the .NET type that pairs with ThresholdClass. The base class compares it with an
    /// instance's runtime type.
    /// </summary>
    protected override global::System.Type ThresholdType {
        get { return typeof (Symbology); }
    }

    /// <summary>
    /// GetObject and GetArray build wrappers through this constructor, passing the raw handle and
    /// who owns it. Because the constructor is internal, outside code gets instances only through
    /// the properties, ValueOf and Values.
    /// </summary>
    internal Symbology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

    /// <summary>
    /// Caches the method ID for Java's static valueOf(String). It is resolved on the first call, in
    /// the same way as the field IDs.
    /// </summary>
    static IntPtr id_valueOf_Ljava_lang_String_;
    [Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/Symbology;", "")]
    public static unsafe Symbology ValueOf (string name)
    {
        // The descriptor means one java.lang.String parameter and a Symbology return value. It
        // must match the Java method exactly for GetStaticMethodID to find it.
        if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
            id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/Symbology;");
        // Converts the .NET string into a new Java string held as a local reference. No wrapper
        // takes ownership of it, so this method must delete it itself.
        IntPtr native_name = JNIEnv.NewString (name);
        try {
            // Java call arguments travel in a JValue array. This one has a single slot for the
            // name and is allocated on the stack, which is why the method is declared unsafe.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (native_name);
            // If the name matches no constant, Java's Enum.valueOf throws
            // IllegalArgumentException, which reaches the caller as an exception after the finally
            // block has run. On success the returned local reference goes to GetObject, as in the
            // properties.
            Symbology __ret = GetObject<Symbology>(JNIEnv.CallStaticObjectMethod (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            return __ret;
        } finally {
            // Runs whether or not valueOf threw, so the Java string's local reference is released
            // on every path. Without it, repeated calls would pile up local references.
            JNIEnv.DeleteLocalRef (native_name);
        }
    }

    /// <summary>
    /// Caches the method ID for Java's static values(), resolved on first call.
    /// </summary>
    static IntPtr id_values;
    [Register ("values", "()[Lcom/velrara/decode/Symbology;", "")]
    public static Symbology[] Values ()
    {
        // The descriptor means no parameters and an array of Symbology. Java's values() returns
        // the constants in declaration order in a new array each time.
        if (id_values == IntPtr.Zero)
            id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/decode/Symbology;");
        // GetArray builds a managed Symbology[] with one wrapper per Java element, and
        // TransferLocalRef lets it release the Java array reference. Writing to the returned array
        // therefore changes nothing on the Java side.
        return (Symbology[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Symbology));
    }

}
