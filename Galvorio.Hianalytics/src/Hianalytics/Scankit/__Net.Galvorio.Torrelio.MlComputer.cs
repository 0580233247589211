/*
 * Lets managed code drive a Java configuration class and its nested builder through JNI. Each
 * managed method packs its arguments into a stack array and turns strings into Java local
 * references. It then calls the Java method by a name-and-signature key through a shared
 * peer-member table, and wraps any returned builder back into a managed object, so setter calls
 * can chain. For each Java method, a cached delegate and a static n_ callback form the reverse
 * path. When Java calls the method on a managed object, the callback finds that object and calls
 * its virtual method, so subclass overrides run.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Scankit
{
    /// <summary>
    /// <para>The HiAnalyticsConf class helps developers configure common collection options. </para>
    /// </summary>
    /// <java-name>com/galvorio/hianalytics/scankit/HiAnalyticsConf</java-name>
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/scankit/HiAnalyticsConf", DoNotGenerateAcw=true)]
    public class HiAnalyticsConf : global::Java.Lang.Object
    {
        /// <summary>
        /// Raw JNI class handle for the Java class, read from the peer-member table so it names the
        /// same class that every constructor and method lookup here uses; the new modifier hides
        /// the base member of the same name.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the base Object the table it uses for constructor and instance-method lookups;
        /// returning the static table means instances of this class share one set of cached method
        /// IDs instead of resolving them per object.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, reports the Java class and managed type this wrapper binds;
        /// the runtime compares an instance's real type against these to tell a plain wrapper from
        /// a managed subclass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The managed side of the threshold pair; it is taken from the same table, so it cannot
        /// drift from ThresholdClass.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Built once per type from the JNI class name and this managed type; it resolves and
        /// caches the class reference and method IDs read by class_ref, the constructor and every
        /// call. The name must match the Java class exactly, or lookups fail at first use.
        /// </summary>
        static readonly  global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/scankit/HiAnalyticsConf", typeof (HiAnalyticsConf));
        /// <summary>
        /// Wraps a Java object that already exists, without making a new one; transfer tells the
        /// base whether the wrapper takes over the given reference or only copies it.
        /// </summary>
        protected HiAnalyticsConf (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        //Constructors
        [Register (".ctor", "()V", "")]
        public unsafe HiAnalyticsConf () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call starts with a zero handle. The handle is non-zero here only if the
            // runtime already bound this instance while Java was building it. Making a second Java
            // object then would replace that binding.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() rather than this class lets a managed subclass get its own Java
            // peer type; the "()V" signature picks the Java constructor that takes no arguments.
            var __os = JniPeerMembers.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
            // Takes over the local reference that allocation returned, so the wrapper keeps a
            // lasting reference and the local one is not left behind; this has to happen before
            // FinishCreateInstance, which works on this handle.
            SetHandle (__os.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java constructor on the object allocated above, which finishes the two-step
            // create.
            JniPeerMembers.InstanceMethods.FinishCreateInstance ("()V", this, null);
        }

        /// <summary>
        /// Managed wrapper for the nested Java builder class; every setter forwards one value to
        /// the Java object and returns the builder that Java hands back.
        /// </summary>
        [global::Android.Runtime.Register ("com/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder", DoNotGenerateAcw=true)]
        public class Builder : global::Java.Lang.Object
        {
            /// <summary>
            /// Same role as the outer class_ref, but it reads the builder's own table, so it yields
            /// the nested class rather than the enclosing one.
            /// </summary>
            internal static new IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            /// <summary>
            /// Returns the builder's table, so lookups by this type search the nested Java class
            /// and not the outer one.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Mirrors the outer threshold pair, but for the nested builder class and type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override IntPtr ThresholdClass {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Keyed by the nested class's JNI name with its dollar separator; giving the outer
            /// name here would resolve the wrong class, and every builder method lookup would then
            /// fail.
            /// </summary>
            static readonly  global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder", typeof (HiAnalyticsConf.Builder));
            /// <summary>
            /// Wraps an existing Java builder. GetObject takes this path when a setter returns a
            /// Java builder that has no managed wrapper yet.
            /// </summary>
            protected Builder (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            //Constructors
            [Register (".ctor", "(Landroid/content/Context;)V", "")]
            public unsafe Builder (global::Android.Content.Context p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // Same guard as the outer constructor: if a handle was already bound during
                // construction from the Java side, no second Java object is made.
                if (Handle != IntPtr.Zero)
                    return;

                try {
                    // A one-slot argument array on the stack holds the Context reference; it only
                    // has to last for the JNI calls inside this constructor.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null Context is sent as a zero handle, which Java receives as null;
                    // otherwise the Context's existing handle is passed without creating a new
                    // reference.
                    __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                    // The signature string picks the Java constructor that takes a Context; it
                    // must match a constructor that the Java class declares.
                    var __os = JniPeerMembers.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
                    SetHandle (__os.Handle, JniHandleOwnership.TransferLocalRef);
                    // Gets the same argument array as the allocation step, so the Java constructor
                    // receives the Context.
                    JniPeerMembers.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
                } finally {
                    // Keeps the managed Context reachable until the JNI calls have returned;
                    // without this, the collector could finalize it and free the handle stored in
                    // the argument array while the call still uses it.
                    global::System.GC.KeepAlive (p0);
                }
            }

            /// <summary>
            /// Cached marshalling delegate for Java calls to create; it is built on first need and
            /// then reused.
            /// </summary>
            static Delegate cb_create;
#pragma warning disable 0169
            /// <summary>
            /// Named as the third argument of Create's Register attribute, so the runtime asks for
            /// it when Java must be able to reach a managed override of Create.
            /// </summary>
            static Delegate GetCreateHandler ()
            {
                // The first call wraps n_Create in a delegate and later calls return the stored
                // one; keeping it in a static field also keeps it from being collected while Java
                // can still call through it.
                if (cb_create == null)
                    cb_create = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Create);
                return cb_create;
            }

            /// <summary>
            /// Entry point used when Java calls create on an object that has a managed peer;
            /// native__this is that Java object.
            /// </summary>
            static void n_Create (IntPtr jnienv, IntPtr native__this)
            {
                // DoNotTransfer because the reference belongs to the Java caller's frame; the
                // lookup returns the managed object already tied to that Java object.
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // A virtual call, so a subclass override runs; without an override, Create below
                // forwards the call to the Java method.
                __this.Create ();
            }
#pragma warning restore 0169

            /// <summary>
            /// The key "create.()V" joins the Java name and its JNI signature; ()V means no
            /// arguments and no return value, so the managed caller gets nothing back.
            /// </summary>
            [Register ("create", "()V", "GetCreateHandler")]
            public virtual unsafe void Create ()
            {
                const string __id = "create.()V";
                try {
                    // A null argument pointer matches the empty parameter list; the table resolves
                    // the method ID on first use and caches it for later calls.
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for refresh, filled lazily by GetRefresh_ZHandler in the same way as
            /// cb_create.
            /// </summary>
            static Delegate cb_refresh_Z;
#pragma warning disable 0169
            static Delegate GetRefresh_ZHandler ()
            {
                if (cb_refresh_Z == null)
                    cb_refresh_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Refresh_Z);
                return cb_refresh_Z;
            }

            /// <summary>
            /// The Java boolean arrives already converted to a C# bool, so only the object
            /// reference needs a lookup.
            /// </summary>
            static void n_Refresh_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.Refresh (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Signature (Z)V: one Java boolean in and nothing returned, so unlike the setters this
            /// does not yield a builder to chain on.
            /// </summary>
            [Register ("refresh", "(Z)V", "GetRefresh_ZHandler")]
            public virtual unsafe void Refresh (bool p0)
            {
                const string __id = "refresh.(Z)V";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // The bool is stored as a Java boolean value, so no reference is created and
                    // none has to be deleted; that is why the finally block is empty.
                    __args [0] = new JniArgumentValue (p0);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setAndroidId; the _JniMarshal_PPL_L shape is the environment and
            /// object pointers plus one reference argument in, and one reference out.
            /// </summary>
            static Delegate cb_setAndroidId_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetAndroidId_Ljava_lang_String_Handler ()
            {
                if (cb_setAndroidId_Ljava_lang_String_ == null)
                    cb_setAndroidId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAndroidId_Ljava_lang_String_);
                return cb_setAndroidId_Ljava_lang_String_;
            }

            /// <summary>
            /// Reverse path for a string setter: the Java string is read into a managed string, the
            /// managed setter runs, and its builder is sent back to Java.
            /// </summary>
            static IntPtr n_SetAndroidId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 // GetString with DoNotTransfer copies the text and leaves the caller's reference
                 // alone; a zero reference becomes a null string.
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                // ToLocalJniHandle makes a new local reference to the returned builder for Java to
                // receive; a null result becomes a zero handle, which Java reads as null.
                return JNIEnv.ToLocalJniHandle (__this.SetAndroidId (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Returns the builder that Java returns, so calls can chain, for example
            /// builder.SetAppID(a).SetChannel(b).
            /// </summary>
            [Register ("setAndroidId", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetAndroidId_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetAndroidId (string p0)
            {
                const string __id = "setAndroidId.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                // NewString makes a Java local reference holding a copy of the text, and a null
                // string yields a zero handle that Java sees as null. It is created before the try
                // so the finally only deletes a handle that was made.
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    // Calls the Java setter; the builder it returns comes back as a local JNI
                    // reference.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    // TransferLocalRef gives that local reference to GetObject, which frees it
                    // after finding or creating the managed wrapper; if Java returned this same
                    // builder, the existing managed object comes back. A Java null gives null.
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Deleted in finally so the string's local reference is freed even when the
                    // call throws; local references are a limited resource, and leaking one per
                    // call in a long loop could use them up.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate cache for setAppID, built lazily like the other string setters' caches.
            /// </summary>
            static Delegate cb_setAppID_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetAppID_Ljava_lang_String_Handler ()
            {
                if (cb_setAppID_Ljava_lang_String_ == null)
                    cb_setAppID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetAppID_Ljava_lang_String_);
                return cb_setAppID_Ljava_lang_String_;
            }

            static IntPtr n_SetAppID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                // Finds the managed builder for the calling Java object before the string is
                // converted.
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetAppID (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Same marshalling as SetAndroidId: one string in, a builder out, with the string
            /// reference freed afterwards.
            /// </summary>
            [Register ("setAppID", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetAppID_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetAppID (string p0)
            {
                const string __id = "setAppID.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    // The method ID is looked up by the key above, so the key must match the Java
                    // method's name and signature.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate cache for setChannel; same reference-in, reference-out shape as setAppID.
            /// </summary>
            static Delegate cb_setChannel_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetChannel_Ljava_lang_String_Handler ()
            {
                if (cb_setChannel_Ljava_lang_String_ == null)
                    cb_setChannel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetChannel_Ljava_lang_String_);
                return cb_setChannel_Ljava_lang_String_;
            }

            static IntPtr n_SetChannel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                // The managed SetChannel may be overridden, so Java calls reach the override
                // through here.
                return JNIEnv.ToLocalJniHandle (__this.SetChannel (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// String setter: a null channel reaches Java as null, and the returned builder allows
            /// chaining.
            /// </summary>
            [Register ("setChannel", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetChannel_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetChannel (string p0)
            {
                const string __id = "setChannel.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate cache for setCollectURL, the only two-argument method in this class; its
            /// _JniMarshal_PPIL_L shape puts an int before the reference.
            /// </summary>
            static Delegate cb_setCollectURL_ILjava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetCollectURL_ILjava_lang_String_Handler ()
            {
                if (cb_setCollectURL_ILjava_lang_String_ == null)
                    cb_setCollectURL_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_SetCollectURL_ILjava_lang_String_);
                return cb_setCollectURL_ILjava_lang_String_;
            }

            /// <summary>
            /// The int arrives as is, and only the string at native_p1 needs converting.
            /// </summary>
            static IntPtr n_SetCollectURL_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetCollectURL (p0, p1));
            }
#pragma warning restore 0169

            /// <summary>
            /// Signature (ILjava/lang/String;): an int, then a string, in that order, matching p0
            /// and then p1.
            /// </summary>
            [Register ("setCollectURL", "(ILjava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetCollectURL_ILjava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetCollectURL (int p0, string p1)
            {
                const string __id = "setCollectURL.(ILjava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                // Only the string needs a local reference, because the int is passed by value.
                IntPtr native_p1 = JNIEnv.NewString (p1);
                try {
                    // Two slots, filled in signature order; swapping them would send the int where
                    // Java expects a reference.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                    __args [0] = new JniArgumentValue (p0);
                    __args [1] = new JniArgumentValue (native_p1);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Only the string's reference is freed here; the returned builder's reference
                    // was already taken over by GetObject.
                    JNIEnv.DeleteLocalRef (native_p1);
                }
            }

            /// <summary>
            /// Delegate cache for setEnableAndroidID; _JniMarshal_PPZ_L takes a boolean and returns
            /// a reference, unlike refresh's PPZ_V, which returns nothing.
            /// </summary>
            static Delegate cb_setEnableAndroidID_Z;
#pragma warning disable 0169
            static Delegate GetSetEnableAndroidID_ZHandler ()
            {
                if (cb_setEnableAndroidID_Z == null)
                    cb_setEnableAndroidID_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableAndroidID_Z);
                return cb_setEnableAndroidID_Z;
            }

            /// <summary>
            /// Boolean reverse path: no string to convert, only the peer lookup and the returned
            /// builder reference.
            /// </summary>
            static IntPtr n_SetEnableAndroidID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetEnableAndroidID (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Boolean setter: unlike the string setters it creates no Java reference of its own,
            /// so only the returned builder reference needs handling.
            /// </summary>
            [Register ("setEnableAndroidID", "(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetEnableAndroidID_ZHandler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetEnableAndroidID (bool p0)
            {
                const string __id = "setEnableAndroidID.(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    // The returned reference is taken over and freed by GetObject, the same as for
                    // the string setters.
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setEnableImei, with the same boolean-in, reference-out shape.
            /// </summary>
            static Delegate cb_setEnableImei_Z;
#pragma warning disable 0169
            static Delegate GetSetEnableImei_ZHandler ()
            {
                if (cb_setEnableImei_Z == null)
                    cb_setEnableImei_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableImei_Z);
                return cb_setEnableImei_Z;
            }

            static IntPtr n_SetEnableImei_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetEnableImei (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Sends p0 as a Java boolean and returns the builder that Java gives back.
            /// </summary>
            [Register ("setEnableImei", "(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetEnableImei_ZHandler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetEnableImei (bool p0)
            {
                const string __id = "setEnableImei.(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setEnableMccMnc, created on first request from Java.
            /// </summary>
            static Delegate cb_setEnableMccMnc_Z;
#pragma warning disable 0169
            static Delegate GetSetEnableMccMnc_ZHandler ()
            {
                if (cb_setEnableMccMnc_Z == null)
                    cb_setEnableMccMnc_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableMccMnc_Z);
                return cb_setEnableMccMnc_Z;
            }

            static IntPtr n_SetEnableMccMnc_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetEnableMccMnc (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Same pattern as the other boolean setters; nothing is allocated that the empty
            /// finally would need to release.
            /// </summary>
            [Register ("setEnableMccMnc", "(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetEnableMccMnc_ZHandler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetEnableMccMnc (bool p0)
            {
                const string __id = "setEnableMccMnc.(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setEnableSN, kept in a static field so Java can call through it
            /// repeatedly.
            /// </summary>
            static Delegate cb_setEnableSN_Z;
#pragma warning disable 0169
            static Delegate GetSetEnableSN_ZHandler ()
            {
                if (cb_setEnableSN_Z == null)
                    cb_setEnableSN_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableSN_Z);
                return cb_setEnableSN_Z;
            }

            static IntPtr n_SetEnableSN_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetEnableSN (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Boolean setter for setEnableSN; its string counterpart is SetSN further down.
            /// </summary>
            [Register ("setEnableSN", "(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetEnableSN_ZHandler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetEnableSN (bool p0)
            {
                const string __id = "setEnableSN.(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setEnableUDID, filled lazily by its handler.
            /// </summary>
            static Delegate cb_setEnableUDID_Z;
#pragma warning disable 0169
            static Delegate GetSetEnableUDID_ZHandler ()
            {
                if (cb_setEnableUDID_Z == null)
                    cb_setEnableUDID_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableUDID_Z);
                return cb_setEnableUDID_Z;
            }

            static IntPtr n_SetEnableUDID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetEnableUDID (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Boolean setter; a null builder from Java reaches the caller as null, so chained
            /// calls would then fail on the next setter.
            /// </summary>
            [Register ("setEnableUDID", "(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetEnableUDID_ZHandler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetEnableUDID (bool p0)
            {
                const string __id = "setEnableUDID.(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setEnableUUID, the last boolean setter here.
            /// </summary>
            static Delegate cb_setEnableUUID_Z;
#pragma warning disable 0169
            static Delegate GetSetEnableUUID_ZHandler ()
            {
                if (cb_setEnableUUID_Z == null)
                    cb_setEnableUUID_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetEnableUUID_Z);
                return cb_setEnableUUID_Z;
            }

            static IntPtr n_SetEnableUUID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetEnableUUID (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// Sends the flag as a Java boolean and wraps the returned builder.
            /// </summary>
            [Register ("setEnableUUID", "(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetEnableUUID_ZHandler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetEnableUUID (bool p0)
            {
                const string __id = "setEnableUUID.(Z)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }

            /// <summary>
            /// Delegate cache for setIMEI, with the string-in, reference-out shape.
            /// </summary>
            static Delegate cb_setIMEI_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetIMEI_Ljava_lang_String_Handler ()
            {
                if (cb_setIMEI_Ljava_lang_String_ == null)
                    cb_setIMEI_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetIMEI_Ljava_lang_String_);
                return cb_setIMEI_Ljava_lang_String_;
            }

            static IntPtr n_SetIMEI_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetIMEI (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// String setter: the value is copied into a Java string for the call and that
            /// reference is freed afterwards.
            /// </summary>
            [Register ("setIMEI", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetIMEI_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetIMEI (string p0)
            {
                const string __id = "setIMEI.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Freed whether the call returns or throws.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate cache for setSDKPkgName, built on first use.
            /// </summary>
            static Delegate cb_setSDKPkgName_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetSDKPkgName_Ljava_lang_String_Handler ()
            {
                if (cb_setSDKPkgName_Ljava_lang_String_ == null)
                    cb_setSDKPkgName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSDKPkgName_Ljava_lang_String_);
                return cb_setSDKPkgName_Ljava_lang_String_;
            }

            static IntPtr n_SetSDKPkgName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetSDKPkgName (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// String setter; a null p0 reaches Java as null rather than as an empty string.
            /// </summary>
            [Register ("setSDKPkgName", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetSDKPkgName_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetSDKPkgName (string p0)
            {
                const string __id = "setSDKPkgName.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate cache for setSN; the handler name ties it to SetSN's Register attribute.
            /// </summary>
            static Delegate cb_setSN_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetSN_Ljava_lang_String_Handler ()
            {
                if (cb_setSN_Ljava_lang_String_ == null)
                    cb_setSN_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSN_Ljava_lang_String_);
                return cb_setSN_Ljava_lang_String_;
            }

            static IntPtr n_SetSN_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetSN (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// String counterpart of SetEnableSN, with the same string marshalling as the other
            /// setters.
            /// </summary>
            [Register ("setSN", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetSN_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetSN (string p0)
            {
                const string __id = "setSN.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }

            /// <summary>
            /// Delegate cache for setUDID, the last string setter in the builder.
            /// </summary>
            static Delegate cb_setUDID_Ljava_lang_String_;
#pragma warning disable 0169
            static Delegate GetSetUDID_Ljava_lang_String_Handler ()
            {
                if (cb_setUDID_Ljava_lang_String_ == null)
                    cb_setUDID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetUDID_Ljava_lang_String_);
                return cb_setUDID_Ljava_lang_String_;
            }

            static IntPtr n_SetUDID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                 string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
                return JNIEnv.ToLocalJniHandle (__this.SetUDID (p0));
            }
#pragma warning restore 0169

            /// <summary>
            /// String setter: converts p0, calls Java, wraps the returned builder and then frees
            /// the string reference.
            /// </summary>
            [Register ("setUDID", "(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;", "GetSetUDID_Ljava_lang_String_Handler")]
            public virtual unsafe global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder SetUDID (string p0)
            {
                const string __id = "setUDID.(Ljava/lang/String;)Lcom/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder;";
                IntPtr native_p0 = JNIEnv.NewString (p0);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_p0);
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                    return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.HiAnalyticsConf.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Freeing here keeps each call from leaving a Java string reference behind.
                    JNIEnv.DeleteLocalRef (native_p0);
                }
            }
        }
    }
}
