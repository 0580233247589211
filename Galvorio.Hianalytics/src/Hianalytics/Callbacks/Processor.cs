/*
 * Binds an existing Java class so C# can read and write its String field "op" and call its five
 * methods that each take one String: mn, no, op, pq and qr. C# subclasses can also override those
 * methods to receive calls made from Java. Each method pairs a cached delegate and a static JNI
 * handler, which turns incoming handles into a peer and a string, with a public virtual method
 * that converts a managed string and invokes the Java method. One static _members table serves
 * every lookup, and ProcessorInvoker wraps Java instances that have no managed subclass.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Callbacks {
    /// <summary>
    /// The Java class already exists, so no wrapper class is produced for this type; subclasses
    /// still get their own.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/op", DoNotGenerateAcw=true)]
    public abstract class Processor : global::Java.Lang.Object, global::Galvorio.Hianalytics.Callbacks.IEventSink {

        /// <summary>
        /// Reads and writes the Java instance field "op". Its id "op.Ljava/lang/String;" has no
        /// parentheses, which keeps it apart from the method op with the same name.
        /// </summary>
        [Register ("op")]
        protected string hianalyOpNoOpfield {
            get {
                const string __id = "op.Ljava/lang/String;";
                // Returns a local reference that GetString frees after copying, because ownership
                // is passed with TransferLocalRef.
                var __v = _members.InstanceFields.GetObjectValue (__id, this);
                return Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set {
                const string __id = "op.Ljava/lang/String;";
                IntPtr native_value = Android.Runtime.JNIEnv.NewString (value);
                try {
                    // Once stored, the Java field keeps its own reference to the string, so the
                    // local reference can then be deleted.
                    _members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
                } finally {
                    // Runs even when SetValue throws, so the temporary reference never leaks.
                    Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// JNI handle of the Java class, owned by the peer type inside _members, not by the caller.
        /// </summary>
        internal static   IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Static cache of field and method IDs for this Java class. Each __id below has the form
        /// name.signature: for example, "no.(Ljava/lang/String;)V" is method no, taking a String
        /// and returning void.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/no/op", typeof (Processor));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, this decides whether InvokeVirtualVoidMethod calls
        /// virtually, or calls non-virtually on this class when the instance is a managed subclass,
        /// which keeps base calls from overrides out of a loop through Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object; transfer says who owns the given reference.
        /// </summary>
        protected Processor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register (".ctor", "()V", "")]
        public unsafe Processor () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means the Java object already exists and this peer is being
            // attached to it, so no new object is created.
            if (Handle != IntPtr.Zero)
                return;

            const string __id = "()V";
            try {
                // Passing GetType() lets a managed subclass create an instance of its own Java
                // class rather than this abstract one.
                var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
                // The peer is bound before the Java constructor finishes, so callbacks made during
                // construction can reach overrides.
                SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance (__id, this, null);
            } finally {
            }
        }

        /// <summary>
        /// Lazily built delegate for the Java method mn, reused after the first lookup.
        /// </summary>
        static Delegate cb_mn_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this method through the name given in the Register attribute on
        /// SendMessage.
        /// </summary>
        static Delegate GetMn_Ljava_lang_String_Handler ()
        {
            if (cb_mn_Ljava_lang_String_ == null)
                cb_mn_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Mn_Ljava_lang_String_);
            return cb_mn_Ljava_lang_String_;
        }

        /// <summary>
        /// Java calls to mn enter here. Handles are borrowed for the call (DoNotTransfer); the
        /// string is copied and passed to the virtual SendMessage.
        /// </summary>
        static void n_Mn_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Processor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
                // One stack slot for the single String argument, which needs unsafe.
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            } finally {
                Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Delegate cache for no, filled on first use.
        /// </summary>
        static Delegate cb_no_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetNo_Ljava_lang_String_Handler ()
        {
            if (cb_no_Ljava_lang_String_ == null)
                cb_no_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_No_Ljava_lang_String_);
            return cb_no_Ljava_lang_String_;
        }

        /// <summary>
        /// Forwards Java calls of no to the virtual SendNo.
        /// </summary>
        static void n_No_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Processor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SendNo (p0);
        }
#pragma warning restore 0169

        [Register ("no", "(Ljava/lang/String;)V", "GetNo_Ljava_lang_String_Handler")]
        public virtual unsafe void SendNo (string? p0)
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

        static Delegate cb_op_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on InvokeOp names this handler, so renaming either one breaks the
        /// binding for op.
        /// </summary>
        static Delegate GetInvokeOp_Ljava_lang_String_Handler ()
        {
            if (cb_op_Ljava_lang_String_ == null)
                cb_op_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeOp_Ljava_lang_String_);
            return cb_op_Ljava_lang_String_;
        }

        /// <summary>
        /// Forwards Java calls of op to the virtual InvokeOp.
        /// </summary>
        static void n_InvokeOp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Processor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.InvokeOp (p0);
        }
#pragma warning restore 0169

        [Register ("op", "(Ljava/lang/String;)V", "GetInvokeOp_Ljava_lang_String_Handler")]
        public virtual unsafe void InvokeOp (string? p0)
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
        /// Delegate cache for pq.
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
        /// Forwards Java calls of pq to the virtual SendPq.
        /// </summary>
        static void n_Pq_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Processor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
        /// Delegate cache for qr, the last of the five methods.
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
        /// Forwards Java calls of qr to the virtual SendQr.
        /// </summary>
        static void n_Qr_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Callbacks.Processor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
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
    }

    /// <summary>
    /// The runtime builds this through the handle constructor for Java objects of this abstract
    /// class that have no managed subclass. Its own _members make ThresholdType match the runtime
    /// type, so calls go virtually to the Java implementation.
    /// </summary>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/op", DoNotGenerateAcw=true)]
    internal class ProcessorInvoker : global::Galvorio.Hianalytics.Callbacks.Processor {
        public ProcessorInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/no/op", typeof (ProcessorInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
    }

}
