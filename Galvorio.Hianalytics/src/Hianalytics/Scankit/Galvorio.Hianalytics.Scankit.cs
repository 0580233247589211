/*
 * Wraps two Java classes for .NET over JNI. HiAnalyticsTools has a public constructor and two
 * static enableLog overloads: one takes no arguments and one passes an int. ScanController has a
 * static GetInstance that wraps whatever object the Java static method "mn" returns. It also has
 * three virtual instance calls: SetOperation maps to "mn", GetOperation to "no" and IsActive to
 * "op". Each virtual member is paired with a lazily cached native callback, named in its Register
 * attribute, so Java calls on a managed subclass reach the managed override. Each type routes its
 * JNI lookups through its own static _members table.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Scankit {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalyticsTools']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/scankit/HiAnalyticsTools", DoNotGenerateAcw=true)]
	public class HiAnalyticsTools : global::Java.Lang.Object {
		
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and only needs a managed wrapper. The transfer
		/// value decides who owns the incoming reference.
		/// </summary>
		protected HiAnalyticsTools (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalyticsTools']/constructor[@name='HiAnalyticsTools' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe HiAnalyticsTools ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so Handle is only non-zero when a Java object
			// was already attached to this peer. Going on in that case would create a second Java
			// instance.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passing GetType() rather than the declared type lets a managed subclass get a
			// matching Java peer class. The handle is attached before FinishCreateInstance runs
			// the Java "()V" constructor.
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalyticsTools']/method[@name='enableLog' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enableLog", "()V", "")]
		public static unsafe void EnableLog ()
		{
			// Calls the static Java enableLog with no arguments, so no argument buffer is needed.
			_members.StaticMethods.InvokeVoidMethod ("enableLog.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalyticsTools']/method[@name='enableLog' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("enableLog", "(I)V", "")]
		public static unsafe void EnableLog (int p0)
		{
			// The single int goes into a one-slot stack buffer and reaches Java unchanged as a JNI
			// int. For example, 3 arrives in Java as 3.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.StaticMethods.InvokeVoidMethod ("enableLog.(I)V", __args);
		}
		/// <summary>
		/// Binds the Java class name to HiAnalyticsTools. The constructor and both enableLog
		/// wrappers resolve their ids through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/scankit/HiAnalyticsTools", typeof (HiAnalyticsTools));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/scankit/mn", DoNotGenerateAcw=true)]
	public class ScanController : global::Java.Lang.Object {
		
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ScanController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='mn']/constructor[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ScanController ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as in HiAnalyticsTools: skip creating a Java object when this wrapper
			// already has one.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			var __o = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='mn']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()Lcom/galvorio/hianalytics/scankit/mn;", "")]
		public static unsafe global::Galvorio.Hianalytics.Scankit.ScanController GetInstance ()
		{
			const string __id = "mn.()Lcom/galvorio/hianalytics/scankit/mn;";
			try {
				// The static "mn" call takes no arguments. GetObject turns the returned local
				// reference into a ScanController wrapper, or null if Java returns null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.ScanController> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Holds the delegate once it is built, so later lookups by the runtime reuse it instead of
		/// creating a new one.
		/// </summary>
		static Delegate cb_mn_Lcom_galvorio_hianalytics_mn_rs_op_;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetOperation. The runtime calls it to get the native
		/// entry point Java uses when a managed subclass overrides SetOperation.
		/// </summary>
		static Delegate GetInvokeMn_Lcom_galvorio_hianalytics_mn_rs_op_Handler ()
		{
			if (cb_mn_Lcom_galvorio_hianalytics_mn_rs_op_ == null)
				cb_mn_Lcom_galvorio_hianalytics_mn_rs_op_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeMn_Lcom_galvorio_hianalytics_mn_rs_op_);
			return cb_mn_Lcom_galvorio_hianalytics_mn_rs_op_;
		}

		static void n_InvokeMn_Lcom_galvorio_hianalytics_mn_rs_op_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Both handles belong to the Java caller, so DoNotTransfer wraps them without taking
			// ownership. The virtual SetOperation call then dispatches to any managed override.
			global::Galvorio.Hianalytics.Scankit.ScanController __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.ScanController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Galvorio.Hianalytics.Mn.Rs.Operation p0 = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Mn.Rs.Operation> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOperation (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='mn']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='com.galvorio.hianalytics.mn.rs.op']]"
		[global::Android.Runtime.Register ("mn", "(Lcom/galvorio/hianalytics/mn/rs/op;)V", "GetInvokeMn_Lcom_galvorio_hianalytics_mn_rs_op_Handler")]
		public virtual unsafe void SetOperation (global::Galvorio.Hianalytics.Mn.Rs.Operation p0)
		{
			const string __id = "mn.(Lcom/galvorio/hianalytics/mn/rs/op;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null operation is sent as a zero handle, so Java receives null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the JNI call returns. Otherwise its wrapper could be
				// collected and its handle released while Java still uses it.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate cb_no;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the callback for GetOperation, in the same way as the
		/// SetOperation handler.
		/// </summary>
		static Delegate GetNoHandler ()
		{
			if (cb_no == null)
				cb_no = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_No);
			return cb_no;
		}

		static IntPtr n_No (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Scankit.ScanController __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.ScanController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands the Java caller a fresh local reference to the returned
			// operation. A null result becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.GetOperation ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='mn']/method[@name='no' and count(parameter)=0]"
		[global::Android.Runtime.Register ("no", "()Lcom/galvorio/hianalytics/mn/rs/op;", "GetNoHandler")]
		public virtual unsafe global::Galvorio.Hianalytics.Mn.Rs.Operation GetOperation ()
		{
			const string __id = "no.()Lcom/galvorio/hianalytics/mn/rs/op;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef lets the wrapper take over and release the local reference
				// returned by "no". A null result yields null.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Mn.Rs.Operation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_op;
#pragma warning disable 0169
		static Delegate GetOpHandler ()
		{
			// Builds the "op" callback on first request and reuses it on later requests.
			if (cb_op == null)
				cb_op = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Op);
			return cb_op;
		}

		static bool n_Op (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Scankit.ScanController __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Scankit.ScanController> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed override's boolean straight to Java. No reference needs
			// converting.
			return __this.IsActive ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='mn']/method[@name='op' and count(parameter)=0]"
		[global::Android.Runtime.Register ("op", "()Z", "GetOpHandler")]
		public virtual unsafe bool IsActive ()
		{
			const string __id = "op.()Z";
			try {
				// A JNI boolean is a plain value, so no handle needs converting or releasing,
				// unlike the object-returning calls.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}
		/// <summary>
		/// Binds the Java class name to ScanController. Every wrapper in this class looks up its
		/// method ids here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/scankit/mn", typeof (ScanController));
	}
}
