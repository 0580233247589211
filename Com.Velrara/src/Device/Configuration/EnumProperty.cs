/*
 * Lets C# code use a Java property class derived from Property whose Java type parameter E must be
 * an enum. It offers an int constructor and an Enum property that calls getEnum. When Java calls
 * getEnum on an object backed by a C# subclass, the call is routed into C# through n_GetEnum. The
 * handler that binds n_GetEnum is created lazily by GetGetEnumHandler, which the Register
 * attribute names.
 */
using Android.Runtime;
using Java.Lang;
using System;

namespace Com.Velrara.Device.Configuration
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='EnumProperty']"
    [global::Android.Runtime.Register("com/velrara/device/configuration/EnumProperty", DoNotGenerateAcw = true)]
    // The following are fixups for type parameters that the Java source code
    // didn't tell us about. These are extracted from Metadata.xml.
    [global::Java.Interop.JavaTypeParameters(new string[]{
        "E extends java.lang.Enum<E>"
    })]
    public class EnumProperty : global::Com.Velrara.Device.Configuration.Property
    {
        // Caches the Java class reference for EnumProperty. The constructor and getEnum ID lookups
        // resolve against it.
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/velrara/device/configuration/EnumProperty", ref java_class_handle);
            }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (EnumProperty); }
        }

        // Wraps an existing Java EnumProperty. transfer decides who owns the incoming reference.
        protected EnumProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_I;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='EnumProperty']/constructor[@name='EnumProperty' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register (".ctor", "(I)V", "")]
        public unsafe EnumProperty (int index) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "(I)V";
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (index);
                // A C# subclass gets a Java object of its own registered type. Only exact
                // EnumProperty instances use the cached ctor ID.
                if (GetType () != typeof (EnumProperty)) {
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

        // The delegate is created once and cached, so repeated bindings reuse one instance.
        // Warning 0169 is silenced because these members are reached only by name.
        static Delegate cb_getEnum;
        #pragma warning disable 0169
        static Delegate GetGetEnumHandler ()
        {
            if (cb_getEnum == null)
                cb_getEnum = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEnum);
            return cb_getEnum;
        }

        static IntPtr n_GetEnum (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the incoming reference belongs to the JNI caller. This
            // code only looks up the wrapper and must not release that reference.
            global::Com.Velrara.Device.Configuration.EnumProperty __this = global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.EnumProperty> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Calls the possibly overridden C# Enum and returns a new local reference for Java to
            // consume.
            return JNIEnv.ToLocalJniHandle (__this.Enum);
        }
        #pragma warning restore 0169

        static IntPtr id_getEnum;
        // Because E is not visible in C#, the result is a plain Java Class object.
        public virtual unsafe global::Java.Lang.Class Enum {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='EnumProperty']/method[@name='getEnum' and count(parameter)=0]"
            [Register ("getEnum", "()Ljava/lang/Class;", "GetGetEnumHandler")]
            get {
                if (id_getEnum == IntPtr.Zero)
                    id_getEnum = JNIEnv.GetMethodID (class_ref, "getEnum", "()Ljava/lang/Class;");
                // The exact type calls getEnum virtually. A subclass calls EnumProperty's Java
                // method nonvirtually, so a C# override calling base.Enum does not loop back
                // through n_GetEnum into itself.
                if (GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Class>(JNIEnv.CallObjectMethod  (Handle, id_getEnum), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Java.Lang.Class>(JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, global::Android.Runtime.JNIEnv.GetMethodID (ThresholdClass, "getEnum", "()Ljava/lang/Class;")), JniHandleOwnership.TransferLocalRef);
            }
        }

    }
}
