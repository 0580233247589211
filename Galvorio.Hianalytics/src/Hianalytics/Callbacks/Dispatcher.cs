/*
 * Binds an existing Java class so C# can read and write its String field "no" and call its six
 * methods that each take one String: mn, no, op, pq, qr and rs. C# subclasses can also override
 * those methods to receive calls made from Java. Each method has three linked parts: a cached
 * delegate, a static handler that Java calls through, and a public virtual method. The handler
 * turns the JNI handles into a managed peer and a string and calls the virtual method. The virtual
 * method copies a managed string into Java and invokes the Java method. All parts look up IDs in
 * one static _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Callbacks {
    /// <summary>
    /// DoNotGenerateAcw=true stops a Java wrapper class being produced for this type itself, since
    /// the named Java class already exists; managed subclasses still get their own.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/no", DoNotGenerateAcw=true)]
    public abstract class Dispatcher : global::Java.Lang.Object, global::Galvorio.Hianalytics.Callbacks.IEventSink {

        /// <summary>
        /// Reads and writes the Java instance field "no". Java keeps fields apart from methods, so
        /// this does not clash with the method "no"; the two are told apart by their id strings,
        /// "no.Ljava/lang/String;" here and "no.(Ljava/lang/String;)V" below.
        /// </summary>
        [Register ("no")]
        protected string hianalyOpNoNofield {
            get {
                const string __id = "no.Ljava/lang/String;";
                // The field read returns a JNI local reference, and GetString with
                // TransferLocalRef takes ownership of it and releases it after copying the text
                // into a managed string.
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "no.Ljava/lang/String;";
                // The new Java string is only a temporary local reference; once stored, the Java
                // field holds its own reference to the object.
                IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    // Deleting the local reference in finally releases it even when SetValue
                    // throws, so repeated sets do not fill the JNI local reference table.
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// JNI handle of the Java class, taken from the peer type held in _members; the handle
        /// belongs to that peer type, so callers use it without deleting it.
        /// </summary>
        internal static   IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// One table per managed type, keyed by the Java class name, that caches field and method
        /// IDs. Each __id string below is a "name.signature" key into it: for example,
        /// "mn.(Ljava/lang/String;)V" means method mn, taking a String and returning void.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/no/no", typeof (Dispatcher));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// InvokeVirtualVoidMethod compares the instance's runtime type with ThresholdType. When
        /// they differ, as with a managed subclass, it calls the method non-virtually on this
        /// class, so a subclass override that calls base does not loop back into itself through
        /// Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer says whether this peer takes over the
        /// given reference or leaves it to the caller.
        /// </summary>
        protected Dispatcher (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register (".ctor", "()V", "")]
        public unsafe Dispatcher () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when the Java side created the object first and the runtime is
            // attaching this managed peer; making a second Java object would orphan the first.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            try {
                // GetType() rather than typeof(Dispatcher) lets a managed subclass create an
                // instance of its own Java class instead of this abstract one.
                var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
                // SetHandle takes ownership of the new local reference before the constructor
                // finishes, so the peer is already bound if the Java constructor calls back into
                // overridden methods.
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Caches the wrapped delegate so it is built once per process rather than on every lookup.
        /// </summary>
        static Delegate cb_mn_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Named as the third argument of the Register attribute on SendMessage; the runtime looks
        /// it up by that name when a managed subclass is wired to the Java method mn.
        /// </summary>
        static Delegate GetMn_Ljava_lang_String_Handler ()
        {
            if (cb_mn_Ljava_lang_String_ == null)
                cb_mn_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Mn_Ljava_lang_String_);
            return cb_mn_Ljava_lang_String_;
        }

        /// <summary>
        /// Java enters here when it calls mn. Both handles are borrowed from the JVM for the length
        /// of the call, hence DoNotTransfer. The string is copied out and passed to the virtual
        /// SendMessage, so a subclass override runs.
        /// </summary>
        static void n_Mn_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Dispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SendMessage (p0);
        }
#pragma warning restore 0169

        [Register ("mn", "(Ljava/lang/String;)V", "GetMn_Ljava_lang_String_Handler")]
        public virtual unsafe void SendMessage (string? p0)
        {
            const string __id = "mn.(Ljava/lang/String;)V";
            IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
            try {
                // A single argument slot on the stack, so the call makes no heap allocation; this
                // needs the unsafe modifier.
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                // Releases the temporary Java string whether or not the Java method throws.
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Cached delegate for Java method no, built in the same way as the one for mn.
        /// </summary>
        static Delegate cb_no_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on InvokeNo refers to this method by name, so renaming either one
        /// breaks the binding for no.
        /// </summary>
        static Delegate GetInvokeNo_Ljava_lang_String_Handler ()
        {
            if (cb_no_Ljava_lang_String_ == null)
                cb_no_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeNo_Ljava_lang_String_);
            return cb_no_Ljava_lang_String_;
        }

        /// <summary>
        /// Java's call to no arrives here and is forwarded to the virtual InvokeNo with the copied
        /// string.
        /// </summary>
        static void n_InvokeNo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Dispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.InvokeNo (p0);
        }
#pragma warning restore 0169

        [Register ("no", "(Ljava/lang/String;)V", "GetInvokeNo_Ljava_lang_String_Handler")]
        public virtual unsafe void InvokeNo (string? p0)
        {
            const string __id = "no.(Ljava/lang/String;)V";
            IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache and handler for op work exactly as for mn.
        /// </summary>
        static Delegate cb_op_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetOp_Ljava_lang_String_Handler ()
        {
            if (cb_op_Ljava_lang_String_ == null)
                cb_op_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Op_Ljava_lang_String_);
            return cb_op_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridges Java calls of op to the virtual SendOp.
        /// </summary>
        static void n_Op_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Dispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SendOp (p0);
        }
#pragma warning restore 0169

        [Register ("op", "(Ljava/lang/String;)V", "GetOp_Ljava_lang_String_Handler")]
        public virtual unsafe void SendOp (string? p0)
        {
            const string __id = "op.(Ljava/lang/String;)V";
            IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for pq; it is filled on the first lookup only.
        /// </summary>
        static Delegate cb_pq_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetPq_Ljava_lang_String_Handler ()
        {
            if (cb_pq_Ljava_lang_String_ == null)
                cb_pq_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Pq_Ljava_lang_String_);
            return cb_pq_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridges Java calls of pq to the virtual SendPq.
        /// </summary>
        static void n_Pq_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Dispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SendPq (p0);
        }
#pragma warning restore 0169

        [Register ("pq", "(Ljava/lang/String;)V", "GetPq_Ljava_lang_String_Handler")]
        public virtual unsafe void SendPq (string? p0)
        {
            const string __id = "pq.(Ljava/lang/String;)V";
            IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for qr.
        /// </summary>
        static Delegate cb_qr_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetQr_Ljava_lang_String_Handler ()
        {
            if (cb_qr_Ljava_lang_String_ == null)
                cb_qr_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Qr_Ljava_lang_String_);
            return cb_qr_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridges Java calls of qr to the virtual SendQr.
        /// </summary>
        static void n_Qr_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Dispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SendQr (p0);
        }
#pragma warning restore 0169

        [Register ("qr", "(Ljava/lang/String;)V", "GetQr_Ljava_lang_String_Handler")]
        public virtual unsafe void SendQr (string? p0)
        {
            const string __id = "qr.(Ljava/lang/String;)V";
            IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for rs, the last of the six methods.
        /// </summary>
        static Delegate cb_rs_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetRs_Ljava_lang_String_Handler ()
        {
            if (cb_rs_Ljava_lang_String_ == null)
                cb_rs_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Rs_Ljava_lang_String_);
            return cb_rs_Ljava_lang_String_;
        }

        /// <summary>
        /// Bridges Java calls of rs to the virtual SendRs.
        /// </summary>
        static void n_Rs_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Dispatcher> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SendRs (p0);
        }
#pragma warning restore 0169

        [Register ("rs", "(Ljava/lang/String;)V", "GetRs_Ljava_lang_String_Handler")]
        public virtual unsafe void SendRs (string? p0)
        {
            const string __id = "rs.(Ljava/lang/String;)V";
            IntPtr native_p0 = Android.Runtime.JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }
    }

    /// <summary>
    /// A concrete peer that the runtime builds through the handle constructor when a Java object of
    /// this abstract class reaches C# with no managed subclass to wrap it. Its own _members, keyed
    /// to DispatcherInvoker, make ThresholdType equal the runtime type, so inherited calls such as
    /// SendMessage go virtually to the Java object's own implementation.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/no", DoNotGenerateAcw=true)]
    internal class DispatcherInvoker : global::Galvorio.Hianalytics.Callbacks.Dispatcher {
        public DispatcherInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/no/no", typeof (DispatcherInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
    }

}
