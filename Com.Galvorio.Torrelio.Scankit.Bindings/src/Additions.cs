/*
 * Exposes three Java classes of the scan kit to C# through JNI: each wrapper type holds a
 * JniPeerMembers table that resolves Java method IDs from a name-and-signature string and performs
 * the call on the wrapped Java object or class. ScanFrame2 can be constructed from C#, and its
 * virtual methods can be overridden in a managed subclass; Java calls then come back through
 * static n_* callbacks found via the handler names in each Register attribute. ArrayProcessor and
 * ImageDecoder only forward calls into Java. Their array arguments are copied into a fresh Java
 * array before the call and copied back afterwards.
 */
using System;
using System.ComponentModel;
using Android.Runtime;
using Java.Interop;
using Object = Java.Lang.Object;

namespace Com.Galvorio.Torrelio.Scankit.Bindings
{
    /// <summary>
    /// DoNotGenerateAcw marks this as a wrapper over an existing Java class, so no Java-side class
    /// is emitted for it; the JNI name must match the Java class exactly.
    /// </summary>
    [global::Android.Runtime.Register("com/galvorio/torrelio/scankit/p/Rc", DoNotGenerateAcw = true)]
    public class ScanFrame2 : Object
    {
        /// <summary>
        /// One table per wrapper type caches the Java class reference and method IDs; every call
        /// below resolves its target through it using the strings such as "a.()V".
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/torrelio/scankit/p/Rc", typeof(ScanFrame2));

        /// <summary>
        /// Raw JNI class handle for the bound Java class, hiding the base class's handle so code in
        /// this assembly gets this class rather than java.lang.Object.
        /// </summary>
        new internal static IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

        /// <summary>
        /// Returning this type's own table makes calls made through base-class helpers resolve
        /// against the bound Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// The class and managed type reported here let the runtime compare an instance's real type
        /// with the bound type when it decides how to dispatch.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime when a Java object reached through GetObject needs a managed
        /// wrapper; transfer says whether the wrapper takes over the given reference.
        /// </summary>
        protected ScanFrame2(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Calls the Java constructor taking (int, long); the base call starts with no handle so
        /// the Java object can be created here.
        /// </summary>
        [Register(".ctor", "(IJ)V", "")]
        public unsafe ScanFrame2(int p0, long p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle can already be present when the Java side created the object and is
            // activating its managed peer; creating a second Java instance would then be wrong.
            if (Handle != IntPtr.Zero)
                return;

            // Arguments live on the stack for the duration of the JNI call, in the order of the
            // (IJ)V signature.
            var __a = stackalloc JniArgumentValue[2];

            __a[0] = new JniArgumentValue(p0);

            __a[1] = new JniArgumentValue(p1);

            // GetType() is passed so that, for a managed subclass, the Java object is created for
            // that subclass rather than only for the bound class.
            var __r = _members.InstanceMethods.StartCreateInstance(@"(IJ)V", GetType(), __a);

            // The local reference from creation is handed to this wrapper, which keeps its own
            // reference and releases the local one.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);

            // The Java constructor body runs only after the handle is set, so callbacks it
            // triggers can already find this managed peer.
            _members.InstanceMethods.FinishCreateInstance(@"(IJ)V", this, __a);
        }
        /// <summary>
        /// Cached callback delegate for a Java call of "a()" on a managed subclass; null until
        /// GetAHandler first runs.
        /// </summary>
        private static Delegate? cb_a ;

        /// <summary>
        /// Named in the Register attribute of Reset; the runtime asks for it when it binds an
        /// override, and the delegate is built once and then reused.
        /// </summary>
        private static Delegate? GetAHandler()
        {
            if (cb_a is null)
                cb_a = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V)n_A);

            return cb_a;
        }

        /// <summary>
        /// Entry point when Java invokes "a()" on an object whose managed type overrides Reset.
        /// </summary>
        private static void n_A(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the reference belongs to the JNI call frame; the wrapper must
            // not release it.
            var __this = GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

            __this.Reset();
        }

        /// <summary>
        /// Calls Java method "a" with signature ()V; virtual dispatch lets a Java subclass override
        /// take effect.
        /// </summary>
        [Register("a", "()V", "GetAHandler")]
        public virtual unsafe void Reset()
        {
            const string __id = "a.()V";

            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
        }

        private static Delegate? cb_a_Landroid_graphics_Rect_I ;

        private static Delegate? GetA_Landroid_graphics_Rect_IHandler()
        {
            if (cb_a_Landroid_graphics_Rect_I is null)
                cb_a_Landroid_graphics_Rect_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLI_V)n_A_Landroid_graphics_Rect_I);

            return cb_a_Landroid_graphics_Rect_I;
        }

        /// <summary>
        /// Java-to-managed path for "a(Rect, int)": both the object and the Rect are looked up
        /// without taking ownership, then routed to the possibly overridden Update.
        /// </summary>
        private static void n_A_Landroid_graphics_Rect_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            var __this = GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

            var p0 = GetObject<Android.Graphics.Rect>(native_p0, JniHandleOwnership.DoNotTransfer);

            __this.Update(p0, p1);
        }

        /// <summary>
        /// A null Rect is passed to Java as null; p1 goes across unchanged as a JNI int.
        /// </summary>
        [Register("a", "(Landroid/graphics/Rect;I)V", "GetA_Landroid_graphics_Rect_IHandler")]
        public virtual unsafe void Update(global::Android.Graphics.Rect? p0, int p1)
        {
            try
            {
                var __a = stackalloc JniArgumentValue[2];

                // The cast to Java.Lang.Object reads the handle of the existing Java Rect; no copy
                // of the rectangle is made.
                __a[0] = new JniArgumentValue(p0 is null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);

                __a[1] = new JniArgumentValue(p1);

                const string __id = "a.(Landroid/graphics/Rect;I)V";

                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __a);
            }
            finally
            {
                // Keeps the Rect wrapper reachable until the Java call has returned, so its handle
                // cannot be collected during the call.
                GC.KeepAlive(p0);
            }
        }

        private static Delegate? cb_a_FF ;

        private static Delegate? GetA_FFHandler()
        {
            if (cb_a_FF is null)
                cb_a_FF = JNINativeWrapper.CreateDelegate((_JniMarshal_PPFF_L)n_A_FF);

            return cb_a_FF;
        }

        /// <summary>
        /// Returns a fresh local reference to Java for the ScanFrame2 result of the managed Scale;
        /// a null result becomes a null handle.
        /// </summary>
        private static IntPtr n_A_FF(IntPtr jnienv, IntPtr native__this, float p0, float p1)
        {
            var __this = GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

            var __ret = __this.Scale(p0, p1);

            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Calls Java "a(float, float)", which returns an object of the same Java class, wrapped
        /// here as ScanFrame2.
        /// </summary>
        [Register("a", "(FF)Lcom/galvorio/torrelio/scankit/p/Rc;", "GetA_FFHandler")]
        [return: global::System.Diagnostics.CodeAnalysis.NotNullAttribute()]
        public virtual unsafe Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2 Scale(float p0, float p1)
        {
            var __a = stackalloc JniArgumentValue[2];

            __a[0] = new JniArgumentValue(p0);

            __a[1] = new JniArgumentValue(p1);

            const string __id = "a.(FF)Lcom/galvorio/torrelio/scankit/p/Rc;";

            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __a);

            // TransferLocalRef lets the returned wrapper take over the local reference from the
            // call; an existing wrapper for the same Java object may be returned instead of a new
            // one.
            return GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        private static Delegate? cb_a_IIJJLandroid_view_animation_Interpolator_ ;

        private static Delegate? GetA_IIJJLandroid_view_animation_Interpolator_Handler()
        {
            if (cb_a_IIJJLandroid_view_animation_Interpolator_ is null)
                cb_a_IIJJLandroid_view_animation_Interpolator_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPIIJJL_L)n_A_IIJJLandroid_view_animation_Interpolator_);

            return cb_a_IIJJLandroid_view_animation_Interpolator_;
        }

        /// <summary>
        /// Java-to-managed path for the five-argument "a" overload; the interpolator is wrapped
        /// through its interface type so any Java implementation is accepted.
        /// </summary>
        private static IntPtr n_A_IIJJLandroid_view_animation_Interpolator_(IntPtr jnienv, IntPtr native__this, int p0, int p1, long p2, long p3, IntPtr native_p4)
        {
            var __this = GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

            var p4 = GetObject<Android.Views.Animations.IInterpolator>(native_p4, JniHandleOwnership.DoNotTransfer);

            var __ret = __this.Animate(p0, p1, p2, p3, p4);

            return JNIEnv.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Arguments go in signature order (int, int, long, long, Interpolator); swapping the two
        /// longs or the two ints would compile yet pass different values.
        /// </summary>
        [Register("a", "(IIJJLandroid/view/animation/Interpolator;)Lcom/galvorio/torrelio/scankit/p/Rc;", "GetA_IIJJLandroid_view_animation_Interpolator_Handler")]
        [return: global::System.Diagnostics.CodeAnalysis.NotNullAttribute()]
        public virtual unsafe Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2 Animate(int p0, int p1, long p2, long p3, Android.Views.Animations.IInterpolator? p4)
        {
            try
            {
                var __a = stackalloc JniArgumentValue[5];

                __a[0] = new JniArgumentValue(p0);

                __a[1] = new JniArgumentValue(p1);

                __a[2] = new JniArgumentValue(p2);

                __a[3] = new JniArgumentValue(p3);

                // A null interpolator becomes a Java null; otherwise the existing Java object's
                // handle is passed.
                __a[4] = new JniArgumentValue(p4 is null ? IntPtr.Zero : ((Java.Lang.Object)p4).Handle);

                const string __id = "a.(IIJJLandroid/view/animation/Interpolator;)Lcom/galvorio/torrelio/scankit/p/Rc;";

                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __a);

                return GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
            finally
            {
                // Keeps the interpolator wrapper alive across the call, including when Java throws
                // and the finally block runs.
                GC.KeepAlive(p4);
            }
        }

        private static Delegate? cb_a_J ;

        private static Delegate? GetA_JHandler()
        {
            if (cb_a_J is null)
                cb_a_J = JNINativeWrapper.CreateDelegate((_JniMarshal_PPJ_V)n_A_J);

            return cb_a_J;
        }

        /// <summary>
        /// Java-to-managed path for "a(long)", forwarding the raw long to SetTimestamp.
        /// </summary>
        private static void n_A_J(IntPtr jnienv, IntPtr native__this, long p0)
        {
            var __this = GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

            __this.SetTimestamp(p0);
        }

        /// <summary>
        /// Calls Java "a(long)"; it shares the Java name "a" with four other overloads here and is
        /// told apart only by its "(J)V" signature.
        /// </summary>
        [Register("a", "(J)V", "GetA_JHandler")]
        public virtual unsafe void SetTimestamp(long p0)
        {
            var __a = stackalloc JniArgumentValue[1];

            __a[0] = new JniArgumentValue(p0);

            const string __id = "a.(J)V";

            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __a);
        }

        private static Delegate? cb_b ;

        private static Delegate? GetBHandler()
        {
            if (cb_b is null)
                cb_b = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_B);

            return cb_b;
        }

        /// <summary>
        /// Turns the managed list returned by GetResults into a Java List handle before returning
        /// it to Java.
        /// </summary>
        private static IntPtr n_B(IntPtr jnienv, IntPtr native__this)
        {
            var __this = GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame2>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);

            var __ret = __this.GetResults();

            return JavaList<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame>.ToLocalJniHandle(__ret);
        }

        /// <summary>
        /// Calls Java "b()" and exposes the returned java.util.List as an IList of ScanFrame.
        /// </summary>
        [Register("b", "()Ljava/util/List;", "GetBHandler")]
        [return: global::System.Diagnostics.CodeAnalysis.NotNullAttribute()]
        public virtual unsafe global::System.Collections.Generic.IList<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame> GetResults()
        {
            const string __id = "b.()Ljava/util/List;";

            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);

            // The IList is a wrapper over the Java List that owns the returned local reference;
            // reads and writes go through JNI to the Java collection.
            return global::Android.Runtime.JavaList<Com.Galvorio.Torrelio.Scankit.Bindings.ScanFrame>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }
    }

    /// <summary>
    /// Binds the Java class "Sa"; only the runtime can create wrappers, since the one constructor
    /// is protected and takes an existing handle.
    /// </summary>
    [global::Android.Runtime.Register("com/galvorio/torrelio/scankit/p/Sa", DoNotGenerateAcw = true)]
    public class ArrayProcessor : Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/torrelio/scankit/p/Sa", typeof(ArrayProcessor));

        new internal static IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Called when the runtime wraps an existing Java instance of this class or a subclass.
        /// </summary>
        protected ArrayProcessor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// No connector is registered, so Java cannot route this method to a managed override.
        /// </summary>
        [Register("a", "([I)V", "")]
        protected unsafe void ProcessInts(int[] p0)
        {
            // JNIEnv.NewArray creates a Java int[] holding a copy of p0; Java works on that copy,
            // not on the managed memory.
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[1];

                __a[0] = new JniArgumentValue(__p0);

                // Nonvirtual call: the Java implementation declared in this bound class runs even
                // if a Java subclass overrides "a([I)V".
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("a.([I)V", this, __a);
            }
            finally
            {
                // After the call, including when Java throws, any values Java wrote are copied
                // back into p0 and the local array reference is freed. Example: if p0 is {3, 1, 2}
                // and Java changes it to {1, 2, 3}, the caller's array reads {1, 2, 3} afterwards.
                // A null p0 skips this step.
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Static call to Java "a(int[], boolean)"; p0 is copied to Java and its contents copied
        /// back the same way as in ProcessInts.
        /// </summary>
        [Register("a", "([IZ)Z", "")]
        protected static unsafe bool CheckFlags(int[] p0, bool p1)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[2];

                __a[0] = new JniArgumentValue(__p0);

                __a[1] = new JniArgumentValue(p1);

                // The boolean comes straight from the Java method; this wrapper applies no logic
                // of its own.
                var __rm = _members.StaticMethods.InvokeBooleanMethod("a.([IZ)Z", __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Instance overload taking an array and two ints, invoked nonvirtually on this object.
        /// </summary>
        [Register("a", "([III)Z", "")]
        protected unsafe bool ValidateRange(int[] p0, int p1, int p2)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[3];

                __a[0] = new JniArgumentValue(__p0);

                __a[1] = new JniArgumentValue(p1);

                __a[2] = new JniArgumentValue(p2);

                // The two ints are passed unchecked; Java receives them as given, with no range
                // check against the array length here.
                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod("a.([III)Z", this, __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Adds a boolean to the ValidateRange arguments and calls Java "a([IIIZ)Z" nonvirtually.
        /// </summary>
        [Register("a", "([IIIZ)Z", "")]
        protected unsafe bool ValidateRangeWithFlag(int[] p0, int p1, int p2, bool p3)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[4];

                __a[0] = new JniArgumentValue(__p0);

                __a[1] = new JniArgumentValue(p1);

                __a[2] = new JniArgumentValue(p2);

                __a[3] = new JniArgumentValue(p3);

                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod("a.([IIIZ)Z", this, __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Static call taking two int arrays and a float and returning a float; each array gets its
        /// own Java copy.
        /// </summary>
        [Register("a", "([I[IF)F", "")]
        protected static unsafe float ComputeScore(int[] p0, int[] p1, float p2)
        {
            var __p0 = JNIEnv.NewArray(p0);

            // Both Java arrays are created before the try, so each has its own copy-back and
            // cleanup in the finally block.
            var __p1 = JNIEnv.NewArray(p1);

            try
            {

                var __a = stackalloc JniArgumentValue[3];

                __a[0] = new JniArgumentValue(__p0);

                __a[1] = new JniArgumentValue(__p1);

                __a[2] = new JniArgumentValue(p2);

                var __rm = _members.StaticMethods.InvokeSingleMethod("a.([I[IF)F", __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
                // The second array is handled separately, so a null p1 skips only its own
                // copy-back while p0 is still restored.
                if (p1 != null)
                {
                    if (__p1 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p1, p1);
                        JNIEnv.DeleteLocalRef(__p1);
                    }
                }
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Static Java method "b(int[])"; only the Java method decides the result, including for an
        /// empty or null array.
        /// </summary>
        [Register("b", "([I)Z", "")]
        protected static unsafe bool IsEmpty(int[] p0)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[1];

                __a[0] = new JniArgumentValue(__p0);

                var __rm = _members.StaticMethods.InvokeBooleanMethod("b.([I)Z", __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Instance method "b" with an array and two ints, invoked nonvirtually, with the same
        /// copy-in and copy-back as the other array calls.
        /// </summary>
        [Register("b", "([III)Z", "")]
        protected unsafe bool ContainsRange(int[] p0, int p1, int p2)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[3];

                __a[0] = new JniArgumentValue(__p0);

                __a[1] = new JniArgumentValue(p1);

                __a[2] = new JniArgumentValue(p2);

                var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod("b.([III)Z", this, __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Static Java method "c(int[])" returning a boolean; the array is still copied back after
        /// the call.
        /// </summary>
        [Register("c", "([I)Z", "")]
        protected static unsafe bool IsSorted(int[] p0)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[1];

                __a[0] = new JniArgumentValue(__p0);

                var __rm = _members.StaticMethods.InvokeBooleanMethod("c.([I)Z", __a);

                return __rm;
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Instance method "d(int[])" returning nothing, so any effect reaches the caller only
        /// through the copied-back array contents.
        /// </summary>
        [Register("d", "([I)V", "")]
        protected unsafe void Fill(int[] p0)
        {
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[1];

                __a[0] = new JniArgumentValue(__p0);

                _members.InstanceMethods.InvokeNonvirtualVoidMethod("d.([I)V", this, __a);
            }
            finally
            {
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);
                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }
                GC.KeepAlive(p0);
            }
        }
    }

    /// <summary>
    /// Sealed, with an internal constructor, so C# callers use only the static Decode method and
    /// wrappers exist only when created inside this assembly.
    /// </summary>
    [global::Android.Runtime.Register("com/galvorio/torrelio/scankit/p/Tb", DoNotGenerateAcw = true)]
    public sealed class ImageDecoder : Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/galvorio/torrelio/scankit/p/Tb", typeof(ImageDecoder));

        new internal static IntPtr class_ref { get { return _members.JniPeerType.PeerReference.Handle; } }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Lets the runtime or this assembly wrap an existing Java "Tb" object.
        /// </summary>
        internal ImageDecoder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Calls static Java "a(byte[], int, int)" and wraps the returned "Rb" object as
        /// DecodedImage; p0 may be null.
        /// </summary>
        [Register("a", "([BII)Lcom/galvorio/torrelio/scankit/p/Rb;", "")]
        public static unsafe Com.Galvorio.Torrelio.Scankit.Bindings.DecodedImage? Decode(byte[]? p0, int p1, int p2)
        {
            // A null p0 becomes a Java null; otherwise the bytes are copied into a new Java
            // byte[].
            var __p0 = JNIEnv.NewArray(p0);

            try
            {

                var __a = stackalloc JniArgumentValue[3];

                __a[0] = new JniArgumentValue(__p0);

                __a[1] = new JniArgumentValue(p1);

                __a[2] = new JniArgumentValue(p2);

                var __rm = _members.StaticMethods.InvokeObjectMethod("a.([BII)Lcom/galvorio/torrelio/scankit/p/Rb;", __a);

                // A null Java result gives a null DecodedImage, so callers must check for it.
                return GetObject<Com.Galvorio.Torrelio.Scankit.Bindings.DecodedImage>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Copies any bytes changed by Java back into p0 and frees the local array
                // reference; nothing is copied when p0 is null.
                if (p0 != null)
                {
                    if (__p0 != IntPtr.Zero)
                    {
                        JNIEnv.CopyArray(__p0, p0);

                        JNIEnv.DeleteLocalRef(__p0);
                    }
                }

                GC.KeepAlive(p0);
            }
        }
    }
}
