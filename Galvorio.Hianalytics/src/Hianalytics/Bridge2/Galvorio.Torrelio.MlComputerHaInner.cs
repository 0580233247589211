/*
 * Exposes Java logging and reporting classes to C# by forwarding calls across JNI through a
 * per-class JniPeerMembers cache keyed by Java method name plus signature. Logger has only static
 * calls that take a level or a tag and a message. LogAdapter, ReportContext, ReportTask and
 * StoreTask are instance wrappers: their public constructors create the Java object, and their
 * virtual methods call into it. String, array and list arguments become JNI local references that
 * are released in a finally block after the call, so they are freed even when Java throws. Each
 * virtual method is paired with a cached delegate and an n_ entry point, which let Java reach
 * overrides written in managed subclasses.
 */
#nullable restore
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Bridge2 {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/qr/mn", DoNotGenerateAcw=true)]
	public partial class Logger : global::Java.Lang.Object {
		/// <summary>
		/// Hides the base class_ref and returns the JNI class handle resolved by _members, so other
		/// bindings can name this Java class without looking it up again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The base Java.Lang.Object uses this to find the peer members of this type. It is hidden
		/// from the debugger and IntelliSense because callers never need it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base Java.Lang.Object which Java class and
		/// which managed type this wrapper stands for, so that base members are resolved against
		/// this class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor the runtime uses to wrap a Java instance that already exists. The
		/// transfer value decides whether this wrapper takes over the given reference or leaves it
		/// with the caller.
		/// </summary>
		protected Logger (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Looks up the Java class and caches its method IDs on first use. Every call in this class
		/// names its target as "javaName.signature", and a typo there fails only at runtime.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/mn/no/qr/mn", typeof (Logger));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("mn", "(I)V", "")]
		public static unsafe void SetLevel (int level)
		{
			// Arguments live on the stack, so no heap allocation is needed. The array length must
			// equal the parameter count in the signature string, here one int.
			var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
			__a [0] = new global::Java.Interop.JniArgumentValue (level);
			// Static call on the Java class. No Logger instance is needed, and none can be made
			// from C# because only the protected activation constructor exists.
			_members.StaticMethods.InvokeVoidMethod ("mn.(I)V", __a);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']/method[@name='mn' and (count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'])]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Debug (string? tag, string? message)
		{
			// Both strings become JNI local references owned by this method. They have to be
			// released, because the local reference table of a thread is limited and fills up if
			// references leak in a long loop.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			// The try starts only after both references exist, so the finally block always has two
			// handles to release.
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [2];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_message);
				// This overload and the formatted Debug below share the Java name mn. They are
				// told apart only by the signature in the key.
				_members.StaticMethods.InvokeVoidMethod ("mn.(Ljava/lang/String;Ljava/lang/String;)V", __a);
			} finally {
				// Runs whether or not the Java method throws. Without this the local references
				// would outlive the call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']/method[@name='mn' and (count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object...']) or (count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.Object[]'])]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", "")]
		public static unsafe void Debug (string? tag, string? format, params global::Java.Lang.Object?[]? args)
		{
			// Builds the tag, the format string and a Java Object[] from the managed params array,
			// in that order, matching the (String, String, Object[]) signature.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_format = global::Android.Runtime.JNIEnv.NewString (format);
			// Calling Debug(tag, format) with no extra arguments still passes an empty array,
			// because C# fills in params. Only an explicit null reaches this line as null.
			IntPtr native_args = global::Android.Runtime.JNIEnv.NewArray (args);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [3];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_format);
				__a [2] = new global::Java.Interop.JniArgumentValue (native_args);
				// The Java side receives the array reference and may read or replace its elements
				// before control returns here.
				_members.StaticMethods.InvokeVoidMethod ("mn.(Ljava/lang/String;Ljava/lang/String;[Ljava/lang/Object;)V", __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_format);
				// The copy back and the delete are done only when a managed array was given.
				if (args != null) {
					// Writes the Java array's elements back into args, so any changes Java made to
					// the elements are visible to the caller afterwards.
					global::Android.Runtime.JNIEnv.CopyArray (native_args, args);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_args);
				}
				// Keeps args and the peers it holds reachable until the copy back has finished, so
				// the garbage collector cannot finalize them in the middle of the call.
				GC.KeepAlive (args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']/method[@name='no' and (count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'])]"
		[global::Android.Runtime.Register ("no", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Info (string? tag, string? message)
		{
			// Same marshalling pattern as the two-string Debug, but the call goes to the Java
			// method no.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [2];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_message);
				_members.StaticMethods.InvokeVoidMethod ("no.(Ljava/lang/String;Ljava/lang/String;)V", __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']/method[@name='op' and (count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'])]"
		[global::Android.Runtime.Register ("op", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Warn (string? tag, string? message)
		{
			// Same marshalling pattern, with the call going to the Java method op.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [2];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_message);
				_members.StaticMethods.InvokeVoidMethod ("op.(Ljava/lang/String;Ljava/lang/String;)V", __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='mn']/method[@name='pq' and (count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'])]"
		[global::Android.Runtime.Register ("pq", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Error (string? tag, string? message)
		{
			// Same marshalling pattern, with the call going to the Java method pq. Only the method
			// name in the key tells these four two-string calls apart.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [2];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_message);
				_members.StaticMethods.InvokeVoidMethod ("pq.(Ljava/lang/String;Ljava/lang/String;)V", __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='no']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/qr/no", DoNotGenerateAcw=true)]
	public partial class LogAdapter : global::Java.Lang.Object {
		/// <summary>
		/// Gives the JNI class handle of the Java class no, taken from this class's own _members.
		/// That is a different Java class from the mn used by Logger.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime when a Java LogAdapter that already exists has to show up in managed
		/// code, for example as the this of an incoming n_ callback.
		/// </summary>
		protected LogAdapter (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each binding class keeps its own peer-members cache. Method keys like "mn.(I)V" are
		/// therefore resolved against this Java class, not against Logger's class that has the same
		/// method names.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/mn/no/qr/no", typeof (LogAdapter));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='no']/constructor[@name='no' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LogAdapter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass or the activation path may already have bound a Java object. Returning
			// here keeps the constructor from creating a second Java instance for the same managed
			// object.
			if (Handle != IntPtr.Zero)
				return;

			// Passes the runtime type, so that a managed subclass is created through its own Java
			// peer class rather than the bound class. Overrides can only receive Java calls if
			// that happens.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The new local reference is handed to this object, which keeps its own lasting
			// reference and releases the local one.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction: it runs the Java constructor when StartCreateInstance only
			// allocated the object, and it registers this managed object as the peer.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Created only when first needed and then reused, so every native registration of mn(I)
		/// gets the same delegate, and the static field keeps that delegate from being collected.
		/// </summary>
		static Delegate? cb_mn_I;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in SetLevel's Register attribute. The runtime calls it when a
		/// managed subclass overrides SetLevel and its native method is bound.
		/// </summary>
		static Delegate GetMn_IHandler ()
		{
			if (cb_mn_I == null)
				cb_mn_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_Mn_I);
			return cb_mn_I;
		}

		/// <summary>
		/// Entry point for Java calls to mn(int) on an instance whose Java class is a managed
		/// subclass.
		/// </summary>
		static void n_Mn_I (IntPtr jnienv, IntPtr native__this, int level)
		{
			// DoNotTransfer because the reference belongs to the JNI frame of the caller. The !
			// assumes a managed peer exists for this Java object.
			global::Galvorio.Hianalytics.Bridge2.LogAdapter? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bridge2.LogAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Virtual dispatch runs the subclass override. If that override calls base.SetLevel,
			// the call goes back to the Java method.
			__this.SetLevel (level);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='no']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("mn", "(I)V", "GetMn_IHandler")]
		public virtual unsafe void SetLevel (int level)
		{
			// Passes the level to Java as is. No range is checked on the managed side.
			var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
			__a [0] = new global::Java.Interop.JniArgumentValue (level);
			// If the runtime type is exactly LogAdapter, this is an ordinary virtual Java call.
			// For a managed subclass it calls LogAdapter's Java implementation nonvirtually, so a
			// base call from an override does not loop back into that override.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.(I)V", this, __a);
		}

		static Delegate? cb_mn_ILjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetMn_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_mn_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_mn_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_Mn_ILjava_lang_String_Ljava_lang_String_);
			return cb_mn_ILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java strings arrive as raw references and are turned into managed strings before Write
		/// is called. A Java null becomes a C# null.
		/// </summary>
		static void n_Mn_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int priority, IntPtr native_tag, IntPtr native_message)
		{
			global::Galvorio.Hianalytics.Bridge2.LogAdapter? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bridge2.LogAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer: the string references belong to the Java caller's frame and must not
			// be deleted here.
			string? tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			string? message = global::Android.Runtime.JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			// Hands priority, tag and message on unchanged. Any filtering is up to the override or
			// the Java implementation.
			__this.Write (priority, tag, message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='no']/method[@name='mn' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mn", "(ILjava/lang/String;Ljava/lang/String;)V", "GetMn_ILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Write (int priority, string? tag, string? message)
		{
			// Apart from the leading int priority, this mirrors the two-string Logger calls. The
			// priority needs no local reference, so only the two strings are released.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [3];
				__a [0] = new global::Java.Interop.JniArgumentValue (priority);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [2] = new global::Java.Interop.JniArgumentValue (native_message);
				// Java name mn again, with an (int, String, String) signature. It does not clash
				// with SetLevel's mn(I) because the signatures differ.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.(ILjava/lang/String;Ljava/lang/String;)V", this, __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

		/// <summary>
		/// Cache for the IsLoggable connector. It follows the same create-on-first-use rule as
		/// cb_mn_I.
		/// </summary>
		static Delegate? cb_no_I;
#pragma warning disable 0169
		static Delegate GetInvokeNo_IHandler ()
		{
			// The _JniMarshal_PPI_Z delegate type returns a boolean. That shape must match
			// n_InvokeNo_I, or the cast fails.
			if (cb_no_I == null)
				cb_no_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_InvokeNo_I);
			return cb_no_I;
		}

		/// <summary>
		/// The managed bool is returned to Java as the JNI boolean result of no(int).
		/// </summary>
		static bool n_InvokeNo_I (IntPtr jnienv, IntPtr native__this, int priority)
		{
			global::Galvorio.Hianalytics.Bridge2.LogAdapter? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bridge2.LogAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsLoggable (priority);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='no']/method[@name='no' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("no", "(I)Z", "GetInvokeNo_IHandler")]
		public virtual unsafe bool IsLoggable (int priority)
		{
			// Calls Java no(int) and returns its boolean result. A managed override of IsLoggable
			// replaces this answer for callbacks arriving through n_InvokeNo_I.
			var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
			__a [0] = new global::Java.Interop.JniArgumentValue (priority);
			return _members.InstanceMethods.InvokeVirtualBooleanMethod ("no.(I)Z", this, __a);
		}

		/// <summary>
		/// Print's connector delegate is created from _JniMarshal_PPILL_V, the same shape used for
		/// Write, because both take (int, String, String) and return void.
		/// </summary>
		static Delegate? cb_no_ILjava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInvokeNo_ILjava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_no_ILjava_lang_String_Ljava_lang_String_ == null)
				cb_no_ILjava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPILL_V) n_InvokeNo_ILjava_lang_String_Ljava_lang_String_);
			return cb_no_ILjava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the strings the same way as the Write callback, then dispatches to Print.
		/// </summary>
		static void n_InvokeNo_ILjava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, int priority, IntPtr native_tag, IntPtr native_message)
		{
			global::Galvorio.Hianalytics.Bridge2.LogAdapter? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bridge2.LogAdapter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tag = global::Android.Runtime.JNIEnv.GetString (native_tag, JniHandleOwnership.DoNotTransfer);
			string? message = global::Android.Runtime.JNIEnv.GetString (native_message, JniHandleOwnership.DoNotTransfer);
			__this.Print (priority, tag, message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.qr']/class[@name='no']/method[@name='no' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("no", "(ILjava/lang/String;Ljava/lang/String;)V", "GetInvokeNo_ILjava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Print (int priority, string? tag, string? message)
		{
			// Same marshalling as Write, but aimed at the Java method no(int, String, String).
			// Only the method name separates Print from Write.
			IntPtr native_tag = global::Android.Runtime.JNIEnv.NewString (tag);
			IntPtr native_message = global::Android.Runtime.JNIEnv.NewString (message);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [3];
				__a [0] = new global::Java.Interop.JniArgumentValue (priority);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_tag);
				__a [2] = new global::Java.Interop.JniArgumentValue (native_message);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("no.(ILjava/lang/String;Ljava/lang/String;)V", this, __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_tag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_message);
			}
		}

	}
}

namespace Galvorio.Hianalytics.Protocol {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/pq/mn", DoNotGenerateAcw=true)]
	public partial class ReportContext : global::Java.Lang.Object {
		/// <summary>
		/// The JNI class handle of the Java class mn in package pq. It is separate from the Logger
		/// class that has the same short name in package qr.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets GetInstance and the n_ callbacks wrap a Java ReportContext that already exists,
		/// without creating a new one.
		/// </summary>
		protected ReportContext (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cache for the Java class com/galvorio/hianalytics/mn/no/pq/mn.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/mn/no/pq/mn", typeof (ReportContext));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='mn']/constructor[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ReportContext () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the LogAdapter constructor: a handle that is already bound stops a
			// duplicate Java object.
			if (Handle != IntPtr.Zero)
				return;

			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='mn']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()Lcom/galvorio/hianalytics/mn/no/pq/mn;", "")]
		public static unsafe global::Galvorio.Hianalytics.Protocol.ReportContext? GetInstance ()
		{
			// The static Java call returns a local reference. TransferLocalRef gives it to
			// GetObject, which reuses an existing wrapper for that Java object or makes a new one,
			// and returns null when Java returned null.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Protocol.ReportContext> (_members.StaticMethods.InvokeObjectMethod ("mn.()Lcom/galvorio/hianalytics/mn/no/pq/mn;", null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cache for the SetValue connector, filled on first request.
		/// </summary>
		static Delegate? cb_mn_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInvokeMn_Ljava_lang_String_Handler ()
		{
			if (cb_mn_Ljava_lang_String_ == null)
				cb_mn_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvokeMn_Ljava_lang_String_);
			return cb_mn_Ljava_lang_String_;
		}

		/// <summary>
		/// Java's mn(String) lands here when the instance's class is a managed subclass. The value
		/// is converted to a C# string and passed to the virtual SetValue.
		/// </summary>
		static void n_InvokeMn_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_value)
		{
			global::Galvorio.Hianalytics.Protocol.ReportContext? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Protocol.ReportContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? value = global::Android.Runtime.JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.SetValue (value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='mn']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;)V", "GetInvokeMn_Ljava_lang_String_Handler")]
		public virtual unsafe void SetValue (string? value)
		{
			// A null value is passed on as a Java null. Whether Java accepts it is not checked
			// here.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [1];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.(Ljava/lang/String;)V", this, __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Cache for the GetValue connector. It uses the _JniMarshal_PP_L shape because the method
		/// takes no arguments and returns an object reference.
		/// </summary>
		static Delegate? cb_no;
#pragma warning disable 0169
		static Delegate GetNoHandler ()
		{
			if (cb_no == null)
				cb_no = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_No);
			return cb_no;
		}

		/// <summary>
		/// Returns a raw reference to Java. The new local reference made on the next line is handed
		/// to the Java caller, which takes over its lifetime.
		/// </summary>
		static IntPtr n_No (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Protocol.ReportContext? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Protocol.ReportContext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null from the managed override is sent to Java as a null reference.
			return global::Android.Runtime.JNIEnv.NewString (__this.GetValue ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='mn']/method[@name='no' and count(parameter)=0]"
		[global::Android.Runtime.Register ("no", "()Ljava/lang/String;", "GetNoHandler")]
		public virtual unsafe string? GetValue ()
		{
			// TransferLocalRef makes GetString release the returned Java string once it has been
			// converted. A Java null yields a C# null.
			return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("no.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='no']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/pq/no", DoNotGenerateAcw=true)]
	public partial class ReportTask : global::Java.Lang.Object {
		/// <summary>
		/// The JNI class handle of the Java class no in package pq.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor. ReportTask has no parameterless public constructor, so the
		/// runtime uses this one to wrap Java-created instances.
		/// </summary>
		protected ReportTask (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cache for the Java class com/galvorio/hianalytics/mn/no/pq/no.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/mn/no/pq/no", typeof (ReportTask));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='no']/constructor[@name='no' and (count(parameter)=4 and parameter[1][@type='java.util.List&lt;com.galvorio.hianalytics.mn.no.op.no.pq&gt;'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'])]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe ReportTask (global::System.Collections.Generic.IList<global::Galvorio.Hianalytics.Callbacks.ReportChannel?>? channels, string? serviceTag, string? eventType, string? data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the handle is already bound, none of the four arguments is converted, and nothing
			// needs releasing.
			if (Handle != IntPtr.Zero)
				return;

			// Builds a Java List local reference from the managed list. It must be released in the
			// finally block like the strings.
			IntPtr native_channels = global::Android.Runtime.JavaList<global::Galvorio.Hianalytics.Callbacks.ReportChannel?>.ToLocalJniHandle (channels);
			IntPtr native_serviceTag = global::Android.Runtime.JNIEnv.NewString (serviceTag);
			IntPtr native_eventType = global::Android.Runtime.JNIEnv.NewString (eventType);
			IntPtr native_data = global::Android.Runtime.JNIEnv.NewString (data);
			try {
				// The order is channels, serviceTag, eventType, data, which matches the Java
				// signature. StoreTask takes similar values in a different order, so the two
				// cannot be swapped.
				var __a = stackalloc global::Java.Interop.JniArgumentValue [4];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_channels);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_serviceTag);
				__a [2] = new global::Java.Interop.JniArgumentValue (native_eventType);
				__a [3] = new global::Java.Interop.JniArgumentValue (native_data);
				// The argument array is passed to both steps of creation, so that the Java
				// constructor receives the four values.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __a);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __a);
			} finally {
				// All four local references are released after construction. The Java object keeps
				// whatever it stored from them.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channels);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serviceTag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_eventType);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				// Keeps the managed channels list and its elements alive until the Java
				// constructor has returned.
				GC.KeepAlive (channels);
			}
		}

		/// <summary>
		/// Cache for the Run connector of ReportTask.
		/// </summary>
		static Delegate? cb_mn;
#pragma warning disable 0169
		static Delegate GetMnHandler ()
		{
			if (cb_mn == null)
				cb_mn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Mn);
			return cb_mn;
		}

		/// <summary>
		/// Java's mn() lands here for managed subclasses and runs their Run override.
		/// </summary>
		static void n_Mn (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Protocol.ReportTask? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Protocol.ReportTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Run ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='no']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()V", "GetMnHandler")]
		public virtual unsafe void Run ()
		{
			// No arguments, so null is passed instead of an argument array. Whatever Run does
			// happens entirely on the Java side unless a subclass overrides it.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.()V", this, null);
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='op']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/pq/op", DoNotGenerateAcw=true)]
	public partial class StoreTask : global::Java.Lang.Object {
		/// <summary>
		/// The JNI class handle of the Java class op in package pq.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor used when a Java StoreTask already exists.
		/// </summary>
		protected StoreTask (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cache for the Java class com/galvorio/hianalytics/mn/no/pq/op.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/hianalytics/mn/no/pq/op", typeof (StoreTask));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='op']/constructor[@name='op' and (count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.util.List&lt;com.galvorio.hianalytics.mn.no.op.no.pq&gt;'] and parameter[5][@type='java.lang.String'])]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", "")]
		public unsafe StoreTask (string? serviceTag, string? eventType, string? eventId, global::System.Collections.Generic.IList<global::Galvorio.Hianalytics.Callbacks.ReportChannel?>? channels, string? data) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Here the order is serviceTag, eventType, eventId, channels, data. The list comes
			// fourth, unlike in ReportTask.
			IntPtr native_serviceTag = global::Android.Runtime.JNIEnv.NewString (serviceTag);
			IntPtr native_eventType = global::Android.Runtime.JNIEnv.NewString (eventType);
			IntPtr native_eventId = global::Android.Runtime.JNIEnv.NewString (eventId);
			// The channels list is converted in the middle of the string conversions. If a later
			// conversion throws before the try is entered, the references made earlier are not
			// released by the finally block.
			IntPtr native_channels = global::Android.Runtime.JavaList<global::Galvorio.Hianalytics.Callbacks.ReportChannel?>.ToLocalJniHandle (channels);
			IntPtr native_data = global::Android.Runtime.JNIEnv.NewString (data);
			try {
				var __a = stackalloc global::Java.Interop.JniArgumentValue [5];
				__a [0] = new global::Java.Interop.JniArgumentValue (native_serviceTag);
				__a [1] = new global::Java.Interop.JniArgumentValue (native_eventType);
				__a [2] = new global::Java.Interop.JniArgumentValue (native_eventId);
				__a [3] = new global::Java.Interop.JniArgumentValue (native_channels);
				__a [4] = new global::Java.Interop.JniArgumentValue (native_data);
				// The signature string must list the five parameters in the same order as the
				// argument slots filled above.
				var __o = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", ((object) this).GetType (), __a);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/lang/String;)V", this, __a);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_serviceTag);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_eventType);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_eventId);
				// The list reference is released along with the four strings, whatever the Java
				// constructor did.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channels);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_data);
				// Keeps channels reachable until construction has finished, as in ReportTask.
				GC.KeepAlive (channels);
			}
		}

		/// <summary>
		/// Same lazily cached delegate pattern as ReportTask, but kept separately for this class.
		/// </summary>
		static Delegate? cb_mn;
#pragma warning disable 0169
		static Delegate GetMnHandler ()
		{
			if (cb_mn == null)
				cb_mn = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Mn);
			return cb_mn;
		}

		/// <summary>
		/// Routes Java's mn() on a managed subclass of StoreTask to its Run override.
		/// </summary>
		static void n_Mn (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Protocol.StoreTask? __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Protocol.StoreTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Run ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.pq']/class[@name='op']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()V", "GetMnHandler")]
		public virtual unsafe void Run ()
		{
			// Calls the Java mn() of StoreTask. Like ReportTask.Run, it dispatches nonvirtually
			// when the instance is a managed subclass.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("mn.()V", this, null);
		}

	}
}
