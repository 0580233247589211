/*
 * Exposes five Java configuration types to C# through JNI. IntentDeliveryMode and KeyWedgeMode
 * wrap Java enums, while IntentWedge, KeyboardWedge and Interleaved25 wrap Java property groups.
 * Each class resolves its JNI class reference, field IDs and method IDs on first use. It caches
 * each one in a static IntPtr that starts at zero and reuses it afterward. Enum members read Java
 * static fields or call the static valueOf and values methods. Property-group members read and
 * replace instance fields of the Java object behind Handle, which the IPropertyGetter constructor
 * must create before any property is used.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrara.Decode.Configuration
{
    /// <summary>
    /// Managed peer for a Java enum. DoNotGenerateAcw=true means no Java wrapper is produced,
    /// because the Java type already exists. The only constructor is internal and wraps an existing
    /// reference, so callers get instances only from the three static accessors, ValueOf and
    /// Values.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/velrara/decode/configuration/IntentDeliveryMode", DoNotGenerateAcw=true)]
    public sealed class IntentDeliveryMode : global::Java.Lang.Enum {
        /// <summary>
        /// Cached JNI field ID for BROADCAST. Zero means it has not been looked up yet, so the
        /// first read of Broadcast fills it and later reads skip GetStaticFieldID.
        /// </summary>
        static IntPtr BROADCAST_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("BROADCAST")]
        public static global::Com.Velrara.Decode.Configuration.IntentDeliveryMode Broadcast {
            get {
                if (BROADCAST_jfieldId == IntPtr.Zero)
                    BROADCAST_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BROADCAST", "Lcom/velrara/decode/configuration/IntentDeliveryMode;");
                // Only the ID is remembered; the field value itself is read from Java on every
                // access and comes back as a new local reference.
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BROADCAST_jfieldId);
                // TransferLocalRef hands that local reference to GetObject, which releases it
                // after wrapping it in a managed IntentDeliveryMode peer, so no local reference
                // outlives the getter.
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.IntentDeliveryMode> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Same lazy lookup as for BROADCAST, for the START_ACTIVITY constant; the ID is resolved
        /// against class_ref, not against an instance.
        /// </summary>
        static IntPtr START_ACTIVITY_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("START_ACTIVITY")]
        public static global::Com.Velrara.Decode.Configuration.IntentDeliveryMode StartActivity {
            get {
                if (START_ACTIVITY_jfieldId == IntPtr.Zero)
                    START_ACTIVITY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "START_ACTIVITY", "Lcom/velrara/decode/configuration/IntentDeliveryMode;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, START_ACTIVITY_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.IntentDeliveryMode> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Field ID for START_SERVICE, filled on the first read of StartService.
        /// </summary>
        static IntPtr START_SERVICE_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("START_SERVICE")]
        public static global::Com.Velrara.Decode.Configuration.IntentDeliveryMode StartService {
            get {
                if (START_SERVICE_jfieldId == IntPtr.Zero)
                    START_SERVICE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "START_SERVICE", "Lcom/velrara/decode/configuration/IntentDeliveryMode;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, START_SERVICE_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.IntentDeliveryMode> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Global class reference that FindClass fills on the first class_ref access. All static
        /// lookups and calls in this enum go through it.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// FindClass looks the class up only while java_class_handle is still zero and returns the
        /// stored handle afterward.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/decode/configuration/IntentDeliveryMode", ref java_class_handle);
            }
        }

        /// <summary>
        /// Report this enum's Java class and managed type to the Java.Lang.Object base, which uses
        /// them to tell an instance of exactly this type from a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IntentDeliveryMode); }
        }

        /// <summary>
        /// Wraps a Java reference that already exists; transfer tells the base whether this wrapper
        /// takes over ownership of that reference.
        /// </summary>
        internal IntentDeliveryMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Static method ID for valueOf(String), cached like the field IDs.
        /// </summary>
        static IntPtr id_valueOf_Ljava_lang_String_;
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/IntentDeliveryMode;", "")]
        public static unsafe global::Com.Velrara.Decode.Configuration.IntentDeliveryMode ValueOf (string name)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/IntentDeliveryMode;");
            // The managed name becomes a Java string local reference. The finally block deletes it
            // whether the call returns or throws.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                // One-slot argument array on the stack, matching the single String parameter of
                // valueOf.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_name);
                // Java's enum valueOf needs an exact, case-sensitive constant name, and it throws
                // for any other input. For example, ValueOf("BROADCAST") returns the same constant
                // that Broadcast reads, while ValueOf("broadcast") throws.
                var __rsval = global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.IntentDeliveryMode> (JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __rsval;
            } finally {
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Static method ID for values(), resolved on the first Values call.
        /// </summary>
        static IntPtr id_values;
        [global::Android.Runtime.Register ("values", "()[Lcom/velrara/decode/configuration/IntentDeliveryMode;", "")]
        public static global::Com.Velrara.Decode.Configuration.IntentDeliveryMode[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/decode/configuration/IntentDeliveryMode;");
            // Java's values() returns a new array of every constant in declaration order. GetArray
            // turns it into a managed IntentDeliveryMode array and, through TransferLocalRef,
            // releases the Java array reference.
            return (global::Com.Velrara.Decode.Configuration.IntentDeliveryMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Decode.Configuration.IntentDeliveryMode));
        }
    }

    /// <summary>
    /// Wraps a Java property group whose four instance fields each hold a property object. Each C#
    /// property reads or replaces that Java field itself, not the value stored inside the property
    /// object.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/velrara/decode/configuration/IntentWedge", DoNotGenerateAcw=true)]
    public class IntentWedge : global::Com.Velrara.Device.Configuration.PropertyGroup {
        /// <summary>
        /// Compile-time string keys; reading them needs neither an instance nor any JNI call.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("EXTRA_BARCODE_DATA")]
        public const string ExtraBarcodeData = (string) "com.velrara.decode.intentwedge.barcode_data";
        [global::Android.Runtime.RegisterAttribute ("EXTRA_BARCODE_STRING")]
        public const string ExtraBarcodeString = (string) "com.velrara.decode.intentwedge.barcode_string";
        [global::Android.Runtime.RegisterAttribute ("EXTRA_BARCODE_TYPE")]
        public const string ExtraBarcodeType = (string) "com.velrara.decode.intentwedge.barcode_type";

        /// <summary>
        /// Instance field ID shared by every IntentWedge. It is looked up once against class_ref
        /// and then applied to each object's own Handle.
        /// </summary>
        static IntPtr action_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("action")]
        public  global::Com.Velrara.Device.Configuration.TextProperty Action {
            get {
                if (action_jfieldId == IntPtr.Zero)
                    action_jfieldId = JNIEnv.GetFieldID (class_ref, "action", "Lcom/velrara/device/configuration/TextProperty;");
                // If the Java field is null, this yields IntPtr.Zero, and GetObject then returns
                // null instead of a wrapper.
                IntPtr __ret = JNIEnv.GetObjectField (Handle, action_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.TextProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (action_jfieldId == IntPtr.Zero)
                    action_jfieldId = JNIEnv.GetFieldID (class_ref, "action", "Lcom/velrara/device/configuration/TextProperty;");
                // value becomes a local reference, or IntPtr.Zero for null, which clears the Java
                // field. The finally block deletes it after SetField, so repeated sets do not fill
                // the JNI local reference table.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, action_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for category, filled by whichever of the getter or setter runs first.
        /// </summary>
        static IntPtr category_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("category")]
        public  global::Com.Velrara.Device.Configuration.TextProperty Category {
            get {
                if (category_jfieldId == IntPtr.Zero)
                    category_jfieldId = JNIEnv.GetFieldID (class_ref, "category", "Lcom/velrara/device/configuration/TextProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, category_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.TextProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (category_jfieldId == IntPtr.Zero)
                    category_jfieldId = JNIEnv.GetFieldID (class_ref, "category", "Lcom/velrara/device/configuration/TextProperty;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, category_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for deliveryMode, cached like the others.
        /// </summary>
        static IntPtr deliveryMode_jfieldId;

        /// <summary>
        /// Typed as the general EnumProperty, so callers get no IntentDeliveryMode-typed access
        /// through this property.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute ("deliveryMode")]
        public  global::Com.Velrara.Device.Configuration.EnumProperty DeliveryMode {
            get {
                if (deliveryMode_jfieldId == IntPtr.Zero)
                    deliveryMode_jfieldId = JNIEnv.GetFieldID (class_ref, "deliveryMode", "Lcom/velrara/device/configuration/EnumProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, deliveryMode_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.EnumProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (deliveryMode_jfieldId == IntPtr.Zero)
                    deliveryMode_jfieldId = JNIEnv.GetFieldID (class_ref, "deliveryMode", "Lcom/velrara/device/configuration/EnumProperty;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, deliveryMode_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for enable in IntentWedge's Java class only; KeyboardWedge keeps its own.
        /// </summary>
        static IntPtr enable_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("enable")]
        public  global::Com.Velrara.Device.Configuration.BooleanProperty Enable {
            get {
                if (enable_jfieldId == IntPtr.Zero)
                    enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, enable_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (enable_jfieldId == IntPtr.Zero)
                    enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, enable_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Class reference used by every field and constructor lookup in IntentWedge.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/decode/configuration/IntentWedge", ref java_class_handle);
            }
        }

        /// <summary>
        /// Points the base class at IntentWedge's own Java class and managed type, so it can tell
        /// exact instances from subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (IntentWedge); }
        }

        /// <summary>
        /// Wraps an existing Java object. It is protected, so outside code creates IntentWedge only
        /// through the IPropertyGetter constructor.
        /// </summary>
        protected IntentWedge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Method ID of the Java constructor taking a PropertyGetter. It is used only when the
        /// exact IntentWedge type is constructed.
        /// </summary>
        static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
        [global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
        public unsafe IntentWedge (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a Java peer is already attached, so no second Java object is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            // The editor is passed as the Java constructor's only argument; the JValue stores its
            // JNI handle, not the managed object.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (editor);
            // A managed subclass needs its own Java type instantiated. Creation therefore goes by
            // the subclass type and the constructor signature instead of the cached ID, which
            // belongs to IntentWedge's Java class.
            if (GetType () != typeof (IntentWedge)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
                return;
            }

            // Exact IntentWedge case: look up <init> once, then construct through class_ref.
            if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
                id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
            // StartCreateInstance allocates the Java object and SetHandle binds it to this peer
            // before FinishCreateInstance runs the Java constructor. Any call back into managed
            // code during construction therefore already finds this peer.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
            // Keeps editor reachable until the JNI calls above finish, because the JValue holds
            // only its handle and the collector could otherwise reclaim the managed wrapper
            // mid-call.
            GC.KeepAlive (editor);
        }

    }

    /// <summary>
    /// Uses the same property access and construction path as IntentWedge, over a Java group with
    /// two boolean property fields and one enum property field.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/velrara/decode/configuration/KeyboardWedge", DoNotGenerateAcw=true)]
    public class KeyboardWedge : global::Com.Velrara.Device.Configuration.PropertyGroup {

        /// <summary>
        /// Field IDs belong to a class, so this one is resolved against KeyboardWedge's class_ref
        /// and cannot share IntentWedge's cached enable ID.
        /// </summary>
        static IntPtr enable_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("enable")]
        public  global::Com.Velrara.Device.Configuration.BooleanProperty Enable {
            get {
                if (enable_jfieldId == IntPtr.Zero)
                    enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, enable_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (enable_jfieldId == IntPtr.Zero)
                    enable_jfieldId = JNIEnv.GetFieldID (class_ref, "enable", "Lcom/velrara/device/configuration/BooleanProperty;");
                // A null value is passed as IntPtr.Zero and clears the Java field; the local
                // reference is deleted in finally even if SetField throws.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, enable_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for onlyOnFocus, filled on the first get or set.
        /// </summary>
        static IntPtr onlyOnFocus_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("onlyOnFocus")]
        public  global::Com.Velrara.Device.Configuration.BooleanProperty OnlyOnFocus {
            get {
                if (onlyOnFocus_jfieldId == IntPtr.Zero)
                    onlyOnFocus_jfieldId = JNIEnv.GetFieldID (class_ref, "onlyOnFocus", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, onlyOnFocus_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (onlyOnFocus_jfieldId == IntPtr.Zero)
                    onlyOnFocus_jfieldId = JNIEnv.GetFieldID (class_ref, "onlyOnFocus", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, onlyOnFocus_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for wedgeMode, filled on the first get or set.
        /// </summary>
        static IntPtr wedgeMode_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("wedgeMode")]
        public  global::Com.Velrara.Device.Configuration.EnumProperty WedgeMode {
            get {
                if (wedgeMode_jfieldId == IntPtr.Zero)
                    wedgeMode_jfieldId = JNIEnv.GetFieldID (class_ref, "wedgeMode", "Lcom/velrara/device/configuration/EnumProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, wedgeMode_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.EnumProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (wedgeMode_jfieldId == IntPtr.Zero)
                    wedgeMode_jfieldId = JNIEnv.GetFieldID (class_ref, "wedgeMode", "Lcom/velrara/device/configuration/EnumProperty;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, wedgeMode_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Global class reference for KeyboardWedge, filled by FindClass on first use.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/decode/configuration/KeyboardWedge", ref java_class_handle);
            }
        }

        /// <summary>
        /// Reports KeyboardWedge's Java class and managed type to the base class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (KeyboardWedge); }
        }

        /// <summary>
        /// Wraps an existing Java reference; it is protected, like IntentWedge's.
        /// </summary>
        protected KeyboardWedge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Constructor method ID, used only when the exact KeyboardWedge type is built.
        /// </summary>
        static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
        [global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
        public unsafe KeyboardWedge (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when a Java peer is already attached.
            if (Handle != IntPtr.Zero)
                return;

            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (editor);
            // Subclasses are instantiated by their own type and signature, so their Java type is
            // created instead of KeyboardWedge's.
            if (GetType () != typeof (KeyboardWedge)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
                return;
            }

            if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
                id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
            // The handle is bound before the Java constructor runs, for the same reason as in
            // IntentWedge.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
            // Keeps editor alive until the constructor call has finished using its handle.
            GC.KeepAlive (editor);
        }

    }

    /// <summary>
    /// Wraps a Java enum with two exposed constants, using the same lookup and ownership rules as
    /// IntentDeliveryMode.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/velrara/decode/configuration/KeyWedgeMode", DoNotGenerateAcw=true)]
    public sealed class KeyWedgeMode : global::Java.Lang.Enum {
        /// <summary>
        /// Field ID for KEY_PRESSURE, filled on the first read of KeyPressure.
        /// </summary>
        static IntPtr KEY_PRESSURE_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("KEY_PRESSURE")]
        public static global::Com.Velrara.Decode.Configuration.KeyWedgeMode KeyPressure {
            get {
                if (KEY_PRESSURE_jfieldId == IntPtr.Zero)
                    KEY_PRESSURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "KEY_PRESSURE", "Lcom/velrara/decode/configuration/KeyWedgeMode;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, KEY_PRESSURE_jfieldId);
                // Ownership of the local reference from the static field read passes to GetObject.
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.KeyWedgeMode> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Field ID for TEXT_INJECTION, filled on the first read of TextInjection.
        /// </summary>
        static IntPtr TEXT_INJECTION_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("TEXT_INJECTION")]
        public static global::Com.Velrara.Decode.Configuration.KeyWedgeMode TextInjection {
            get {
                if (TEXT_INJECTION_jfieldId == IntPtr.Zero)
                    TEXT_INJECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TEXT_INJECTION", "Lcom/velrara/decode/configuration/KeyWedgeMode;");
                IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TEXT_INJECTION_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.KeyWedgeMode> (__ret, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Class reference shared by the two accessors, ValueOf and Values.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/decode/configuration/KeyWedgeMode", ref java_class_handle);
            }
        }

        /// <summary>
        /// Reports KeyWedgeMode's Java class and managed type to the base class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (KeyWedgeMode); }
        }

        /// <summary>
        /// Wraps an existing Java reference; it is internal, so callers get constants through the
        /// static members.
        /// </summary>
        internal KeyWedgeMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached method ID for valueOf(String).
        /// </summary>
        static IntPtr id_valueOf_Ljava_lang_String_;
        [global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/KeyWedgeMode;", "")]
        public static unsafe global::Com.Velrara.Decode.Configuration.KeyWedgeMode ValueOf (string name)
        {
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/velrara/decode/configuration/KeyWedgeMode;");
            // The Java string made from name is deleted in finally, so a throwing valueOf does not
            // leak it.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_name);
                // An exact name is required; for example, ValueOf("TEXT_INJECTION") returns the
                // constant TextInjection reads, and an unknown name makes the Java call throw.
                var __rsval = global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.KeyWedgeMode> (JNIEnv.CallStaticObjectMethod(class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __rsval;
            } finally {
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        /// <summary>
        /// Cached method ID for values().
        /// </summary>
        static IntPtr id_values;
        [global::Android.Runtime.Register ("values", "()[Lcom/velrara/decode/configuration/KeyWedgeMode;", "")]
        public static global::Com.Velrara.Decode.Configuration.KeyWedgeMode[] Values ()
        {
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/velrara/decode/configuration/KeyWedgeMode;");
            // GetArray builds a managed KeyWedgeMode array from the Java array, in Java's
            // declaration order, and releases the Java reference.
            return (global::Com.Velrara.Decode.Configuration.KeyWedgeMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod(class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Velrara.Decode.Configuration.KeyWedgeMode));
        }
    }

    /// <summary>
    /// Adds two boolean property fields on top of SymbologyLengths. Field lookups here use
    /// Interleaved25's own class_ref, and construction follows the same path as the two wedge
    /// classes.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/velrara/decode/configuration/Interleaved25", DoNotGenerateAcw=true)]
    public class Interleaved25 : global::Com.Velrara.Decode.Configuration.SymbologyLengths {

        /// <summary>
        /// Field ID for enableChecksum, filled by the first get or set.
        /// </summary>
        static IntPtr enableChecksum_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("enableChecksum")]
        public  global::Com.Velrara.Device.Configuration.BooleanProperty EnableChecksum {
            get {
                if (enableChecksum_jfieldId == IntPtr.Zero)
                    enableChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "enableChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, enableChecksum_jfieldId);
                // Returns null if the Java field is null; otherwise returns a wrapper for the
                // BooleanProperty object stored there.
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (enableChecksum_jfieldId == IntPtr.Zero)
                    enableChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "enableChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, enableChecksum_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Field ID for sendChecksum, filled by the first get or set.
        /// </summary>
        static IntPtr sendChecksum_jfieldId;

        [global::Android.Runtime.RegisterAttribute ("sendChecksum")]
        public  global::Com.Velrara.Device.Configuration.BooleanProperty SendChecksum {
            get {
                if (sendChecksum_jfieldId == IntPtr.Zero)
                    sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
                IntPtr __ret = JNIEnv.GetObjectField (Handle, sendChecksum_jfieldId);
                return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
            }
            set {
                if (sendChecksum_jfieldId == IntPtr.Zero)
                    sendChecksum_jfieldId = JNIEnv.GetFieldID (class_ref, "sendChecksum", "Lcom/velrara/device/configuration/BooleanProperty;");
                // Null clears the Java field; the local reference is released in finally after
                // SetField.
                IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                try {
                    JNIEnv.SetField (Handle, sendChecksum_jfieldId, native_value);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Class reference for Interleaved25, filled by FindClass on first use.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/decode/configuration/Interleaved25", ref java_class_handle);
            }
        }

        /// <summary>
        /// Reports Interleaved25's Java class and managed type to the base class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (Interleaved25); }
        }

        /// <summary>
        /// Wraps an existing Java reference and is open only to subclasses and the runtime.
        /// </summary>
        protected Interleaved25 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Constructor method ID, used only when the exact Interleaved25 type is built.
        /// </summary>
        static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
        [global::Android.Runtime.Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
        public unsafe Interleaved25 (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An attached Java peer means construction already happened, so nothing more is
            // created.
            if (Handle != IntPtr.Zero)
                return;

            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (editor);
            // Subclasses go through their own Java type by signature rather than through this
            // class's cached constructor ID.
            if (GetType () != typeof (Interleaved25)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args);
                return;
            }

            if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
                id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
            // The handle is bound before the Java constructor runs, so callbacks during
            // construction reach this peer.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args);
            // Keeps editor reachable until the JNI constructor call that uses its handle has
            // returned.
            GC.KeepAlive (editor);
        }

    }
}
