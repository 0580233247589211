/*
 * Wraps a Java class and its nested Java enum so managed code can call them through JNI. Each
 * managed method converts its arguments to JNI references, calls the Java method by its name and
 * signature key through the shared peer-member table, then turns the returned local reference into
 * a managed string, array or wrapper. An instance comes from GetInstance or from a wrapped Java
 * return value, because the only constructor takes an existing handle. The methods that take a
 * ReportLevel need a value read from the Level properties, ValueOf or Values.
 */
using Android.Runtime;
using System;
using System.ComponentModel;
using System.Diagnostics;
using Java.Interop;

namespace Galvorio.Hianalytics.Bridge
{
    /// <summary>
    /// The Register name must match the Java class exactly, because the runtime uses it to bind
    /// this type to its Java peer; DoNotGenerateAcw means no Java callable wrapper is generated, so
    /// the Java class has to exist already.
    /// </summary>
    [Register("com/galvorio/hianalytics/mn/no/mn/no", DoNotGenerateAcw = true)]
    public sealed class Reporter : Java.Lang.Object
    {
        /// <summary>
        /// Every JNI call in this class goes through this one member table, which looks up methods
        /// and fields by "name.signature" keys tied to the registered Java class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/hianalytics/mn/no/mn/no", typeof(Reporter));

        /// <summary>
        /// Returns the JNI handle of the Java class from the shared member table.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning the same member table that the methods use keeps lookups made by the runtime
        /// and by this class on one Java type.
        /// </summary>
        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        /// <summary>
        /// Names the Java class the runtime treats as the boundary when it resolves methods for
        /// this peer.
        /// </summary>
        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the managed type that was registered with the member table, here typeof(Reporter).
        /// </summary>
        [DebuggerBrowsable (DebuggerBrowsableState.Never)]
        [EditorBrowsable (EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// The runtime uses this to wrap an existing Java object, and transfer decides whether the
        /// wrapper takes over or copies the handle.
        /// </summary>
        internal Reporter(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/method[@name='mn' and count(parameter)=2 and parameter[1][@type='char[]'] and parameter[2][@type='byte[]']]"
        [Register ("mn", "([C[B)Ljava/lang/String;", "")]
        public unsafe string Format (char[] chars, byte[] data)
        {
            // Both arrays are copied into new Java arrays before the call, and the finally block
            // copies them back.
            IntPtr native_chars = JNIEnv.NewArray (chars);
            IntPtr native_data = JNIEnv.NewArray (data);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_chars);
                __args [1] = new JniArgumentValue (native_data);
                // The key "mn.([C[B)Ljava/lang/String;" selects the overload taking char[] and
                // byte[] and returning String, and the nonvirtual call runs this class's own
                // implementation.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("mn.([C[B)Ljava/lang/String;", this, __args);
                // TransferLocalRef hands the returned local reference to the conversion, which
                // releases it after building the managed string.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Any changes the Java method made to the array are copied back into the caller's
                // array before the local reference is freed; a null argument skips both steps.
                if (chars != null) {
                    JNIEnv.CopyArray (native_chars, chars);
                    JNIEnv.DeleteLocalRef (native_chars);
                }
                if (data != null) {
                    JNIEnv.CopyArray (native_data, data);
                    JNIEnv.DeleteLocalRef (native_data);
                }
                // Keeps the managed arrays reachable until the native call and the copy-back have
                // finished.
                global::System.GC.KeepAlive (chars);
                global::System.GC.KeepAlive (data);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/method[@name='mn' and count(parameter)=0]"
        [Register ("mn", "()Lcom/galvorio/hianalytics/mn/no/mn/no;", "")]
        public static unsafe Reporter GetInstance ()
        {
            // Calls the static zero-argument mn, which takes no argument array, and wraps the
            // returned Java object as a Reporter.
            return Java.Lang.Object.GetObject<Reporter> (_members.StaticMethods.InvokeObjectMethod ("mn.()Lcom/galvorio/hianalytics/mn/no/mn/no;", null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='com.galvorio.hianalytics.mn.no.mn.no.mn']]"
        [Register ("mn", "(Lcom/galvorio/hianalytics/mn/no/mn/no$mn;)Lcom/galvorio/hianalytics/mn/no/mn/rs;", "")]
        public unsafe IDataProcessor GetProcessor (Reporter.ReportLevel level)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null level is passed as IntPtr.Zero, so the Java side receives null instead of
                // the call failing in managed code.
                __args [0] = new JniArgumentValue (level == null ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("mn.(Lcom/galvorio/hianalytics/mn/no/mn/no$mn;)Lcom/galvorio/hianalytics/mn/no/mn/rs;", this, __args);
                // The result is wrapped through the managed IDataProcessor interface, which is
                // bound to the Java return type named in the signature.
                return Java.Lang.Object.GetObject<IDataProcessor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps level alive so its handle stays valid for the whole call.
                global::System.GC.KeepAlive (level);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("mn", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public unsafe string Format (string value)
        {
            // The managed string is copied into a new Java string, which the finally block frees
            // once the call returns or throws.
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("mn.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Deleting the local reference keeps JNI local references from building up when
                // this is called many times from one native frame.
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/method[@name='no' and count(parameter)=1 and parameter[1][@type='com.galvorio.hianalytics.mn.no.mn.no.mn']]"
        [Register ("no", "(Lcom/galvorio/hianalytics/mn/no/mn/no$mn;)Ljava/lang/String;", "")]
        public unsafe string GetLevelName (Reporter.ReportLevel level)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // As in GetProcessor, a null level is sent to Java as null.
                __args [0] = new JniArgumentValue (level == null ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("no.(Lcom/galvorio/hianalytics/mn/no/mn/no$mn;)Ljava/lang/String;", this, __args);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                global::System.GC.KeepAlive (level);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/method[@name='no' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("no", "(Ljava/lang/String;)[B", "")]
        public unsafe byte[] ToBytes (string value)
        {
            // The argument is converted the same way as in Format(string), but the key here
            // selects the no method returning byte[].
            IntPtr native_value = JNIEnv.NewString (value);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_value);
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("no.(Ljava/lang/String;)[B", this, __args);
                // GetArray copies the Java byte array into a new managed array and releases the
                // local reference.
                return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
            } finally {
                JNIEnv.DeleteLocalRef (native_value);
            }
        }

        /// <summary>
        /// The "$mn" suffix marks this as the nested Java class mn inside no, which is why it
        /// appears as a nested managed class.
        /// </summary>
        [Register ("com/galvorio/hianalytics/mn/no/mn/no$mn", DoNotGenerateAcw = true)]
        public sealed class ReportLevel : Java.Lang.Enum
        {
            /// <summary>
            /// This member table is separate from the outer class's table and resolves only the
            /// enum's fields and methods.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/mn/no$mn", typeof (ReportLevel));

            internal static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            [DebuggerBrowsable (DebuggerBrowsableState.Never)]
            [EditorBrowsable (EditorBrowsableState.Never)]
            protected override global::System.Type ThresholdType {
                get {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Enum constants are never built in managed code; the runtime wraps existing Java
            /// constants through this constructor.
            /// </summary>
            internal ReportLevel(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/field[@name='mn']"
            [Register ("mn")]
            public static Reporter.ReportLevel Level1 {
                // Each get reads the Java static field mn again over JNI and wraps the result;
                // Level2 to Level4 do the same with the fields no, op and pq.
                get {
                    return Java.Lang.Object.GetObject<Reporter.ReportLevel> (_members.StaticFields.GetObjectValue ("mn.Lcom/galvorio/hianalytics/mn/no/mn/no$mn;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/field[@name='no']"
            [Register ("no")]
            public static Reporter.ReportLevel Level2 {
                get {
                    return Java.Lang.Object.GetObject<Reporter.ReportLevel> (_members.StaticFields.GetObjectValue ("no.Lcom/galvorio/hianalytics/mn/no/mn/no$mn;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/field[@name='op']"
            [Register ("op")]
            public static Reporter.ReportLevel Level3 {
                get {
                    return Java.Lang.Object.GetObject<Reporter.ReportLevel> (_members.StaticFields.GetObjectValue ("op.Lcom/galvorio/hianalytics/mn/no/mn/no$mn;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/field[@name='pq']"
            [Register ("pq")]
            public static Reporter.ReportLevel Level4 {
                get {
                    return Java.Lang.Object.GetObject<Reporter.ReportLevel> (_members.StaticFields.GetObjectValue ("pq.Lcom/galvorio/hianalytics/mn/no/mn/no$mn;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/method[@name='mn' and count(parameter)=0]"
            [Register ("mn", "()I", "")]
            public unsafe int GetCode ()
            {
                // Passes null because the Java method mn takes no arguments, and the int result
                // comes back directly without any reference handling.
                return _members.InstanceMethods.InvokeNonvirtualInt32Method ("mn.()I", this, null);
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
            [Register ("valueOf", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/mn/no/mn/no$mn;", "")]
            public static unsafe Reporter.ReportLevel ValueOf (string name)
            {
                // The name has to match the Java constant names (mn, no, op, pq), not the managed
                // property names such as Level1.
                IntPtr native_name = JNIEnv.NewString (name);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_name);
                    // This is the standard Java enum valueOf, which throws on Java's side when no
                    // constant has the given name.
                    var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/galvorio/hianalytics/mn/no/mn/no$mn;", __args);
                    return Java.Lang.Object.GetObject<Reporter.ReportLevel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // The Java string is freed even if valueOf throws.
                    JNIEnv.DeleteLocalRef (native_name);
                }
            }

            // Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/class[@name='no']/class[@name='mn']/method[@name='values' and count(parameter)=0]"
            [Register ("values", "()[Lcom/galvorio/hianalytics/mn/no/mn/no$mn;", "")]
            public static unsafe Reporter.ReportLevel[] Values ()
            {
                // Java's values() returns its constants in declaration order, and GetArray copies
                // them into a managed array of ReportLevel wrappers.
                return (Reporter.ReportLevel[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/galvorio/hianalytics/mn/no/mn/no$mn;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Reporter.ReportLevel));
            }

        }
    }
}
