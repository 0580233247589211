/*
 * Lets C# code create and read a Java configuration exception whose peer object lives in the Java
 * VM. Its three instance fields (BadIdBuffer, BadIdLength, ErrorNumber) are read and written
 * straight on that Java object through JNI field IDs. Each ID is looked up on first use and then
 * cached in a static field. class_ref resolves the Java class once and caches it in
 * java_class_handle, and every field, method and constructor lookup depends on it. Each
 * constructor builds the Java peer in two steps, start then finish, and picks either this class's
 * Java constructor or the one registered for a C# subclass.
 */
using Android.Runtime;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Com.Velrara.Device.Configuration
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']"
    [global::Android.Runtime.Register("com/velrara/device/configuration/ConfigException", DoNotGenerateAcw = true)]
    public class ConfigException : global::Java.Lang.RuntimeException
    {

        /// <summary>
        /// JNI field ID for bad_id_buffer. It stays zero until the first get or set, and then both
        /// accessors share it.
        /// </summary>
        static IntPtr bad_id_buffer_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/field[@name='bad_id_buffer']"
        [Register("bad_id_buffer")]
        public IList<int> BadIdBuffer
        {
            get
            {
                // "[I" is the JNI signature for an int array. If the Java field does not have that
                // type, the lookup fails.
                if (bad_id_buffer_jfieldId == IntPtr.Zero)
                    bad_id_buffer_jfieldId = JNIEnv.GetFieldID(class_ref, "bad_id_buffer", "[I");
                // GetObjectField hands back a local reference. TransferLocalRef gives it to the
                // returned wrapper so it is released without a separate DeleteLocalRef here.
                return JavaArray<int>.FromJniHandle(JNIEnv.GetObjectField(Handle, bad_id_buffer_jfieldId), JniHandleOwnership.TransferLocalRef);
            }

            set
            {
                if (bad_id_buffer_jfieldId == IntPtr.Zero)
                    bad_id_buffer_jfieldId = JNIEnv.GetFieldID(class_ref, "bad_id_buffer", "[I");
                // Turns the C# list into a Java int array reachable through a local reference. The
                // Java field then refers to that array object.
                IntPtr native_value = JavaArray<int>.ToLocalJniHandle(value);
                try {
                    JNIEnv.SetField(Handle, bad_id_buffer_jfieldId, native_value);
                } finally {
                    // Runs in finally, so the temporary local reference is freed even if SetField
                    // throws. The field's own reference to the array is not affected.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// JNI field ID for bad_id_length, with signature "I" for a Java int, cached the same way
        /// as the buffer's ID.
        /// </summary>
        static IntPtr bad_id_length_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/field[@name='bad_id_length']"
        [Register("bad_id_length")]
        public int BadIdLength
        {
            get
            {
                if (bad_id_length_jfieldId == IntPtr.Zero)
                    bad_id_length_jfieldId = JNIEnv.GetFieldID(class_ref, "bad_id_length", "I");
                // Reads the current value from the Java object on every call, so a change made on
                // the Java side shows up at once.
                return JNIEnv.GetIntField(Handle, bad_id_length_jfieldId);
            }

            set
            {
                if (bad_id_length_jfieldId == IntPtr.Zero)
                    bad_id_length_jfieldId = JNIEnv.GetFieldID(class_ref, "bad_id_length", "I");
                JNIEnv.SetField(Handle, bad_id_length_jfieldId, value);
            }
        }

        /// <summary>
        /// The nine error codes fill every integer from -131072 through -131064, one each, while
        /// Success is 0. Compare ErrorNumber against these constants rather than testing for a sign
        /// or a range.
        /// </summary>
        [Register("BARCODE_SERVICE_ERROR")]
        public const int BarcodeServiceError = -131072;

        [Register("COMMIT_ERROR")]
        public const int CommitError = -131066;

        [Register("DECODER_BUSY_ERROR")]
        public const int DecoderBusyError = -131065;

        [Register("GENERIC_ERROR")]
        public const int GenericError = -131070;

        /// <summary>
        /// Cached JNI field ID for error_number, which holds one of the code constants in this
        /// class or any other int the Java side stored.
        /// </summary>
        static IntPtr error_number_jfieldId;

        // Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/field[@name='error_number']"
        [Register("error_number")]
        public int ErrorNumber
        {
            get
            {
                if (error_number_jfieldId == IntPtr.Zero)
                    error_number_jfieldId = JNIEnv.GetFieldID(class_ref, "error_number", "I");
                // Like BadIdLength, this reads the Java field directly each time and keeps no C#
                // copy.
                return JNIEnv.GetIntField(Handle, error_number_jfieldId);
            }

            set
            {
                if (error_number_jfieldId == IntPtr.Zero)
                    error_number_jfieldId = JNIEnv.GetFieldID(class_ref, "error_number", "I");
                JNIEnv.SetField(Handle, error_number_jfieldId, value);
            }
        }

        [Register("ID_ERROR")]
        public const int IdError = -131068;

        [Register("NULL_POINTER_ERROR")]
        public const int NullPointerError = -131071;

        [Register("REMOTE_CALL_ERROR")]
        public const int RemoteCallError = -131069;

        [Register("SUCCESS")]
        public const int Success = 0;

        [Register("SUPPORT_ERROR")]
        public const int SupportError = -131064;

        [Register("VALUE_ERROR")]
        public const int ValueError = -131067;
        /// <summary>
        /// Holds the class reference that FindClass fills in on the first use of class_ref. Later
        /// calls reuse it instead of searching again.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/device/configuration/ConfigException", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime base which Java class and C# type this
        /// wrapper stands for.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ConfigException); }
        }

        /// <summary>
        /// Wraps a Java object that already exists. transfer says whether the wrapper takes over
        /// the reference passed in.
        /// </summary>
        protected ConfigException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/constructor[@name='ConfigException' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public ConfigException () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call passes IntPtr.Zero, so a nonzero Handle here means a peer was already
            // attached. Creating a second Java object must then be skipped.
            if (Handle != IntPtr.Zero)
                return;

            // For a C# subclass, the Java object is made from the type registered for GetType(),
            // so the subclass's Java side is the one created. The signature string is used because
            // the cached ctor ID belongs to this class only.
            if (GetType () != typeof (ConfigException)) {
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, "()V");
                return;
            }

            // The constructor ID is looked up once and cached for every later plain
            // ConfigException() call.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            // Start allocates the object and sets Handle before Finish runs the Java constructor.
            // This order means the wrapper is already linked if that constructor calls back into
            // C#.
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        static IntPtr id_ctor_Lcom_velrara_device_configuration_ConfigException_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/constructor[@name='ConfigException' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.ConfigException']]"
        [Register (".ctor", "(Lcom/velrara/device/configuration/ConfigException;)V", "")]
        public unsafe ConfigException (global::Com.Velrara.Device.Configuration.ConfigException ex) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // This signature must match the Register attribute and the Java constructor exactly,
            // or the lookup fails.
            const string __id = "(Lcom/velrara/device/configuration/ConfigException;)V";
            try {
                // The argument block lives on the stack, so it is valid only while this
                // constructor runs. The JNI calls below use it synchronously.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (ex);
                if (GetType () != typeof (ConfigException)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), __id, __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    return;
                }

                if (id_ctor_Lcom_velrara_device_configuration_ConfigException_ == IntPtr.Zero)
                    id_ctor_Lcom_velrara_device_configuration_ConfigException_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/ConfigException;)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_ConfigException_, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_ConfigException_, __args);
            } finally {
            }
        }

        static IntPtr id_ctor_I;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/constructor[@name='ConfigException' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register (".ctor", "(I)V", "")]
        public unsafe ConfigException (int number) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The int is passed by value in a JValue, so no JNI reference needs releasing. That is
            // why the finally block stays empty.
            const string __id = "(I)V";
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (number);
                if (GetType () != typeof (ConfigException)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), __id, __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    return;
                }

                if (id_ctor_I == IntPtr.Zero)
                    id_ctor_I = JNIEnv.GetMethodID (class_ref, "<init>", "(I)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_I, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_I, __args);
            } finally {
            }
        }

        static IntPtr id_ctor_Ljava_lang_String_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/constructor[@name='ConfigException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe ConfigException (string s) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // NewString makes a Java string behind a local reference. The finally block releases
            // it on both paths, including the early return inside try.
            IntPtr native_s = JNIEnv.NewString (s);
            const string __id = "(Ljava/lang/String;)V";
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_s);
                if (GetType () != typeof (ConfigException)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), __id, __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    return;
                }

                if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_s);
            }
        }

        static IntPtr id_ctor_Ljava_lang_String_I;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/constructor[@name='ConfigException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
        [Register (".ctor", "(Ljava/lang/String;I)V", "")]
        public unsafe ConfigException (string s, int number) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Same local-string handling as the one-string constructor. The int travels as the
            // second JValue.
            IntPtr native_s = JNIEnv.NewString (s);
            const string __id = "(Ljava/lang/String;I)V";
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_s);
                __args [1] = new JValue (number);
                if (GetType () != typeof (ConfigException)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), __id, __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    return;
                }

                if (id_ctor_Ljava_lang_String_I == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;I)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_I, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_I, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_s);
            }
        }

        static IntPtr id_ctor_Ljava_lang_String_arrayII;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='ConfigException']/constructor[@name='ConfigException' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int[]'] and parameter[3][@type='int']]"
        [Register (".ctor", "(Ljava/lang/String;[II)V", "")]
        public unsafe ConfigException (string s, int[] id_buff, int buff_length) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_s = JNIEnv.NewString (s);
            // Makes a Java int array filled from id_buff. It is held by a local reference until
            // the finally block.
            IntPtr native_id_buff = JNIEnv.NewArray (id_buff);
            const string __id = "(Ljava/lang/String;[II)V";
            try {
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (native_s);
                __args [1] = new JValue (native_id_buff);
                // buff_length goes across as given and is not taken from id_buff.Length, so the
                // two can differ.
                __args [2] = new JValue (buff_length);
                if (GetType () != typeof (ConfigException)) {
                    SetHandle (
                            JNIEnv.StartCreateInstance (GetType (), __id, __args),
                            JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    return;
                }

                if (id_ctor_Ljava_lang_String_arrayII == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_arrayII = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;[II)V");
                SetHandle (
                        JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_arrayII, __args),
                        JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_arrayII, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_s);
                // Only a non-null id_buff has its contents copied back from the Java array before
                // the reference is freed. For example, if the Java constructor changed element 0,
                // id_buff[0] holds that new value after construction.
                if (id_buff != null) {
                    JNIEnv.CopyArray (native_id_buff, id_buff);
                    JNIEnv.DeleteLocalRef (native_id_buff);
                }
            }
        }

    }
}
