/*
 * Exposes a Java class to .NET as a managed peer whose methods forward to Java over JNI. Each Java
 * method gets a public virtual wrapper that calls into Java, plus a static callback and a lazily
 * cached delegate that let Java reach a .NET override of that wrapper. Four method names each come
 * in three overloads: no argument returning a boolean, a boolean argument, and a string argument.
 * Four more methods take nothing and return a string. Every lookup goes through the single static
 * _members table, which ties the JNI class name to this managed type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Bindings.Operations {

	/// <summary>
	/// The attribute binds this type to the given JNI class name. DoNotGenerateAcw stops the build
	/// from emitting a Java callable wrapper, because the Java class already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/mn/no", DoNotGenerateAcw=true)]
	public class EventConfig : global::Java.Lang.Object {
		/// <summary>
		/// Returns the raw JNI handle of the Java class, which _members resolves once and then
		/// reuses on each read.
		/// </summary>
		internal static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands base-class code the shared table, so method and field IDs are resolved against
			// this Java class and not against java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			// Together with ThresholdType, this marks where this binding sits in the class
			// hierarchy, so the runtime can tell a plain instance of this type from a .NET
			// subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java instance. transfer says
		/// whether the new peer takes over the passed reference or only borrows it.
		/// </summary>
		protected EventConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe EventConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when Java created the object first and is now activating its
			// managed peer. Creating a second Java object here would leave the pair split.
			if (Handle != IntPtr.Zero)
				return;

			{
			  	// StartCreateInstance returns the new Java object before its constructor has run.
			  	// Passing the runtime type instead of typeof(EventConfig) lets a .NET subclass get
			  	// an instance of its own Java type through the same no-argument signature.
			  	JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// SetHandle must come before FinishCreateInstance, so that any virtual call the
				// Java constructor makes finds this peer instead of creating another.
				// TransferLocalRef gives the peer ownership of o's local reference, so nothing
				// else should free it.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}
		}

		/// <summary>
		/// Caches the delegate that the runtime hands to Java for mn()Z. It is built on first
		/// request and reused after that.
		/// </summary>
		static Delegate cb_mn;
		/// <summary>
		/// The Register attribute on Mn() names this method. The runtime calls it when a .NET
		/// subclass overrides Mn() and Java needs a native entry point.
		/// </summary>
		static Delegate GetMnHandler ()
		{
			if (cb_mn == null)
				cb_mn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Mn);
			return cb_mn;
		}

		/// <summary>
		/// Java calls this for mn()Z. DoNotTransfer is used because the JNI caller still owns
		/// native__this: the lookup only borrows it to find the managed peer. The call is then
		/// dispatched virtually, so an override runs.
		/// </summary>
		static bool n_Mn (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Mn ();
		}

		/// <summary>
		/// The name and signature here must match the Java method exactly. A mismatch only shows up
		/// at run time, when the method ID lookup fails.
		/// </summary>
		[Register ("mn", "()Z", "GetMnHandler")]
		public virtual unsafe bool Mn ()
		{
			// The key "mn.()Z" is the name plus the signature, and _members caches the method ID
			// under it. On a plain EventConfig the call is virtual. From a subclass it goes to the
			// Java method directly, so an override calling base.Mn() does not loop back into
			// itself.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("mn.()Z", this, null);
		}

		static Delegate cb_mn_Z;
		static Delegate GetMn_ZHandler ()
		{
			if (cb_mn_Z == null)
				cb_mn_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Mn_Z);
			return cb_mn_Z;
		}

		/// <summary>
		/// The jboolean arrives already converted to bool, so only the peer has to be resolved
		/// before the virtual call.
		/// </summary>
		static void n_Mn_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Mn (p0);
		}

		[Register ("mn", "(Z)V", "GetMn_ZHandler")]
		public virtual unsafe void Mn (bool p0)
		{
			// A single argument slot on the stack is enough, because JNI reads the arguments
			// before this call returns.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.(Z)V", this, __args);
		}

		static Delegate cb_mn_Ljava_lang_String_;
		static Delegate GetMn_Ljava_lang_String_Handler ()
		{
			if (cb_mn_Ljava_lang_String_ == null)
				cb_mn_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Mn_Ljava_lang_String_);
			return cb_mn_Ljava_lang_String_;
		}

		static void n_Mn_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The string reference belongs to the JNI caller. It is read into a .NET string here
			// but not deleted.
			string? p0 = (string?) global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Mn (p0);
		}

		[Register ("mn", "(Ljava/lang/String;)V", "GetMn_Ljava_lang_String_Handler")]
		public virtual unsafe void Mn (string? p0)
		{
			// NewString makes a local reference that JNI keeps until control goes back to Java.
			// The finally block frees it, even if the Java method throws, so repeated calls from a
			// .NET loop do not fill the local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_no;
		/// <summary>
		/// The managed name differs from the Java name no. Only the Register attribute and the
		/// "no..." keys tie them together, so the .NET name can change but those strings cannot.
		/// </summary>
		static Delegate GetInvokeNoHandler ()
		{
			if (cb_no == null)
				cb_no = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_InvokeNo);
			return cb_no;
		}

		static bool n_InvokeNo (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.InvokeNo ();
		}

		[Register ("no", "()Z", "GetInvokeNoHandler")]
		public virtual unsafe bool InvokeNo ()
		{
			// This follows the same lookup and dispatch rules as Mn(), keyed on the Java name no.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("no.()Z", this, null);
		}

		static Delegate cb_no_Z;
		static Delegate GetInvokeNo_ZHandler ()
		{
			if (cb_no_Z == null)
				cb_no_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_InvokeNo_Z);
			return cb_no_Z;
		}

		/// <summary>
		/// This is the boolean overload's callback. Its delegate is cached in cb_no_Z and reaches a
		/// .NET override of InvokeNo(bool).
		/// </summary>
		static void n_InvokeNo_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.InvokeNo (p0);
		}

		[Register ("no", "(Z)V", "GetInvokeNo_ZHandler")]
		public virtual unsafe void InvokeNo (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("no.(Z)V", this, __args);
		}

		static Delegate cb_no_Ljava_lang_String_;
		static Delegate GetInvokeNo_Ljava_lang_String_Handler ()
		{
			if (cb_no_Ljava_lang_String_ == null)
				cb_no_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeNo_Ljava_lang_String_);
			return cb_no_Ljava_lang_String_;
		}

		static void n_InvokeNo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = (string?) global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InvokeNo (p0);
		}

		[Register ("no", "(Ljava/lang/String;)V", "GetInvokeNo_Ljava_lang_String_Handler")]
		public virtual unsafe void InvokeNo (string? p0)
		{
			// The string overload pairs NewString with DeleteLocalRef in finally, as Mn(string)
			// does.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("no.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_op;
		/// <summary>
		/// The delegate is built lazily on first request, as for mn, and serves overrides of Op().
		/// </summary>
		static Delegate GetOpHandler ()
		{
			if (cb_op == null)
				cb_op = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Op);
			return cb_op;
		}

		/// <summary>
		/// The managed peer is resolved from the borrowed this-reference, and its Op() result goes
		/// back to Java as a jboolean.
		/// </summary>
		static bool n_Op (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Op ();
		}

		[Register ("op", "()Z", "GetOpHandler")]
		public virtual unsafe bool Op ()
		{
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("op.()Z", this, null);
		}

		static Delegate cb_op_Z;
		static Delegate GetOp_ZHandler ()
		{
			if (cb_op_Z == null)
				cb_op_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Op_Z);
			return cb_op_Z;
		}

		static void n_Op_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Op (p0);
		}

		[Register ("op", "(Z)V", "GetOp_ZHandler")]
		public virtual unsafe void Op (bool p0)
		{
			// Packs the boolean into one argument slot for the call to op(Z)V.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("op.(Z)V", this, __args);
		}

		static Delegate cb_op_Ljava_lang_String_;
		static Delegate GetOp_Ljava_lang_String_Handler ()
		{
			if (cb_op_Ljava_lang_String_ == null)
				cb_op_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Op_Ljava_lang_String_);
			return cb_op_Ljava_lang_String_;
		}

		static void n_Op_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Only the .NET copy of the string is kept. The JNI caller frees the original
			// reference.
			string? p0 = (string?) global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Op (p0);
		}

		[Register ("op", "(Ljava/lang/String;)V", "GetOp_Ljava_lang_String_Handler")]
		public virtual unsafe void Op (string? p0)
		{
			// This is the same local-reference lifetime as the other string overloads; removing
			// the finally would leak one reference per call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("op.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_pq;
		/// <summary>
		/// The pq methods repeat the three overload shapes, with their own delegate caches.
		/// </summary>
		static Delegate GetPqHandler ()
		{
			if (cb_pq == null)
				cb_pq = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Pq);
			return cb_pq;
		}

		static bool n_Pq (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Pq ();
		}

		[Register ("pq", "()Z", "GetPqHandler")]
		public virtual unsafe bool Pq ()
		{
			// Returns whatever the Java pq()Z method returns for this object.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("pq.()Z", this, null);
		}

		static Delegate cb_pq_Z;
		static Delegate GetPq_ZHandler ()
		{
			if (cb_pq_Z == null)
				cb_pq_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_Pq_Z);
			return cb_pq_Z;
		}

		static void n_Pq_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Pq (p0);
		}

		[Register ("pq", "(Z)V", "GetPq_ZHandler")]
		public virtual unsafe void Pq (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The call resolves and caches the ID for "pq.(Z)V" on first use.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("pq.(Z)V", this, __args);
		}

		static Delegate cb_pq_Ljava_lang_String_;
		static Delegate GetPq_Ljava_lang_String_Handler ()
		{
			if (cb_pq_Ljava_lang_String_ == null)
				cb_pq_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Pq_Ljava_lang_String_);
			return cb_pq_Ljava_lang_String_;
		}

		static void n_Pq_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = (string?) global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Pq (p0);
		}

		[Register ("pq", "(Ljava/lang/String;)V", "GetPq_Ljava_lang_String_Handler")]
		public virtual unsafe void Pq (string? p0)
		{
			// The Java string lives only until finally runs, so the Java method must not keep the
			// local reference beyond this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("pq.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_qr;
		static Delegate GetQrHandler ()
		{
			// The delegate is typed _JniMarshal_PP_L because this callback returns a reference and
			// not a primitive.
			if (cb_qr == null)
				cb_qr = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Qr);
			return cb_qr;
		}

		static IntPtr n_Qr (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the override's .NET string into a new Java string and returns its local
			// reference. JNI frees that reference once the native method returns to Java, so it is
			// not deleted here.
			return JNIEnv.NewString (__this.Qr ());
		}

		[Register ("qr", "()Ljava/lang/String;", "GetQrHandler")]
		public virtual unsafe string? Qr ()
		{
			// InvokeVirtualObjectMethod returns a local reference. TransferLocalRef lets GetString
			// read the text and release that reference in one step.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("qr.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_rs;
		static Delegate GetRsHandler ()
		{
			if (cb_rs == null)
				cb_rs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Rs);
			return cb_rs;
		}

		static IntPtr n_Rs (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This is the same conversion as n_Qr: the override's result becomes a fresh Java
			// string, owned by the returning JNI frame.
			return JNIEnv.NewString (__this.Rs ());
		}

		[Register ("rs", "()Ljava/lang/String;", "GetRsHandler")]
		public virtual unsafe string? Rs ()
		{
			// Ownership of the returned local reference passes to GetString, which releases it
			// after copying.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("rs.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_st;
		static Delegate GetStHandler ()
		{
			if (cb_st == null)
				cb_st = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_St);
			return cb_st;
		}

		static IntPtr n_St (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.St ());
		}

		[Register ("st", "()Ljava/lang/String;", "GetStHandler")]
		public virtual unsafe string? St ()
		{
			// Follows the same read-and-release pattern as Qr() and Rs(), for st.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("st.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_tu;
		static Delegate GetTuHandler ()
		{
			if (cb_tu == null)
				cb_tu = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Tu);
			return cb_tu;
		}

		static IntPtr n_Tu (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventConfig __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives a new local reference for the override's string result.
			return JNIEnv.NewString (__this.Tu ());
		}

		[Register ("tu", "()Ljava/lang/String;", "GetTuHandler")]
		public virtual unsafe string? Tu ()
		{
			// The last of the four string getters uses the same TransferLocalRef conversion.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("tu.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// One table, shared by every member above, maps the JNI class name to EventConfig and
		/// caches the class handle and method IDs. Static initialization runs before any member can
		/// use it, even though the field is declared last.
		/// </summary>
		static readonly XAPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/mn/no", typeof (EventConfig));
	}
}
