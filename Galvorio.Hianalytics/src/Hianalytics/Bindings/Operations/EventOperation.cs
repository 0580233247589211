/*
 * Exposes a Java class to .NET through JNI: each public virtual method forwards to one Java method
 * picked by name and JNI signature, and each has a static n_ counterpart that Java calls back into
 * when a managed subclass overrides that method. All calls share the static _members table, which
 * resolves the Java class and caches method IDs by their id strings. Strings and maps become local
 * references before a call and are released in finally blocks, while returned references are taken
 * over with TransferLocalRef. An instance must hold a Java handle before any method runs, through
 * a public constructor or the protected handle constructor. Several Java names are overloaded, so
 * the signature in each id string selects the target; "mn" alone has six overloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Bindings.Operations {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/mn/op", DoNotGenerateAcw=true)]
	public partial class EventOperation : global::Java.Lang.Object
	{
		/// <summary>
		/// The one member table for this type, shared by all instances: it binds the JNI class name
		/// to EventOperation and serves every constructor and Invoke call below, which look up
		/// methods by their "name.signature" id strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/mn/op", typeof (EventOperation));

		/// <summary>
		/// Raw JNI class handle of the Java type, for code in this assembly that needs the jclass
		/// itself; reading it resolves the class through _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overriding this makes the base Java.Lang.Object use this type's member table, so
		/// base-class calls resolve against this Java class rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base machinery this binding's Java class as the dispatch boundary, taken from
		/// the same table as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Taken from _members rather than GetType(), so a managed subclass still reports
			// EventOperation as the boundary type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example when
		/// GetObject meets an instance with no managed peer yet; transfer says whether the wrapper
		/// takes over the passed reference.
		/// </summary>
		protected EventOperation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Builds a new Java object through the class's no-argument constructor and binds it to
		/// this managed instance.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe EventOperation ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object was created first and the runtime is now
			// building its managed peer; returning here keeps the peer bound to that object
			// instead of creating a second one.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			const string __id = "()V";
			// Passing the runtime type rather than typeof(EventOperation) lets a managed subclass
			// be created as its own Java class, so Java calls reach its overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The new object arrives as a local reference; TransferLocalRef lets SetHandle take it
			// over as this instance's handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Start and Finish are split so that, for a subclass, the object is allocated and
			// bound before its constructor runs, so any callback made during construction already
			// finds this peer.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Calls the Java constructor that takes another instance of the same Java class; p0 may be
		/// null.
		/// </summary>
		[Register (".ctor", "(Lcom/galvorio/hianalytics/mn/no/op/mn/op;)V", "")]
		public unsafe EventOperation (global::Galvorio.Hianalytics.Bindings.Operations.EventOperation? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			const string __id = "(Lcom/galvorio/hianalytics/mn/no/op/mn/op;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as IntPtr.Zero, which JNI delivers as Java null; otherwise
				// p0's existing handle is passed without taking a new reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the constructor call ends, so its handle stays valid
				// while __args still holds it.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for n_FetchLabel, created on first request and then reused; every
		/// overridable method below has one such cache field.
		/// </summary>
		static Delegate? cb_fetchLabel;
#pragma warning disable 0169
		/// <summary>
		/// Found by the name given as the third argument of Register on FetchLabel; the runtime
		/// calls it when it registers Java native methods for a managed subclass, so that Java can
		/// reach the override.
		/// </summary>
		static Delegate GetFetchLabelHandler ()
		{
			if (cb_fetchLabel == null)
				cb_fetchLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchLabel);
			return cb_fetchLabel;
		}

		/// <summary>
		/// Entry point Java reaches when a managed subclass overrides FetchLabel: it finds the
		/// managed peer of the Java this and calls the virtual method on it.
		/// </summary>
		static IntPtr n_FetchLabel (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the JNI caller; GetObject only finds
			// or builds the peer, and the ! asserts that a live this has one.
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed result becomes a new Java string local reference, which is handed to the
			// Java caller as the return value.
			return JNIEnv.NewString (__this.FetchLabel ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='a' and count(parameter)=0]"
		[Register ("a", "()Ljava/lang/String;", "GetFetchLabelHandler")]
		public virtual unsafe string FetchLabel ()
		{
			// The id joins the Java method name "a" with its signature; _members resolves and
			// caches the method ID by this string, so both parts must match the Java class
			// exactly.
			const string __id = "a.()Ljava/lang/String;";
			try {
				// For a plain EventOperation this is an ordinary virtual Java call; when the
				// instance is a managed subclass the helper calls this class's Java implementation
				// directly, so an override that calls base does not land back in itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the Java string into a .NET string and, through TransferLocalRef,
				// releases the local reference the call returned.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "b", filled on first use by GetFetchTagHandler.
		/// </summary>
		static Delegate? cb_fetchTag;
#pragma warning disable 0169
		static Delegate GetFetchTagHandler ()
		{
			if (cb_fetchTag == null)
				cb_fetchTag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchTag);
			return cb_fetchTag;
		}

		static IntPtr n_FetchTag (IntPtr jnienv, IntPtr native__this)
		{
			// The same peer lookup as in n_FetchLabel; only the method called on __this differs.
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.FetchTag ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='b' and count(parameter)=0]"
		[Register ("b", "()Ljava/lang/String;", "GetFetchTagHandler")]
		public virtual unsafe string FetchTag ()
		{
			// "b" takes no parameters, so no argument buffer is built and null is passed as the
			// arguments below.
			const string __id = "b.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "c", filled by GetFetchSourceHandler.
		/// </summary>
		static Delegate? cb_fetchSource;
#pragma warning disable 0169
		static Delegate GetFetchSourceHandler ()
		{
			if (cb_fetchSource == null)
				cb_fetchSource = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchSource);
			return cb_fetchSource;
		}

		static IntPtr n_FetchSource (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The returned string is converted for Java here, after the managed override has run.
			return JNIEnv.NewString (__this.FetchSource ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='c' and count(parameter)=0]"
		[Register ("c", "()Ljava/lang/String;", "GetFetchSourceHandler")]
		public virtual unsafe string FetchSource ()
		{
			// Same signature as "a" and "b"; only the Java name in the id separates these three
			// string getters.
			const string __id = "c.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "d".
		/// </summary>
		static Delegate? cb_isEnabled;
#pragma warning disable 0169
		static Delegate GetIsEnabledHandler ()
		{
			if (cb_isEnabled == null)
				cb_isEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEnabled);
			return cb_isEnabled;
		}

		static bool n_IsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The bool goes back to Java as is; unlike the string getters nothing is allocated on
			// return.
			return __this.IsEnabled ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='d' and count(parameter)=0]"
		[Register ("d", "()Z", "GetIsEnabledHandler")]
		public virtual unsafe bool IsEnabled ()
		{
			const string __id = "d.()Z";
			try {
				// The Boolean helper already yields a bool, so there is no local reference to
				// release here.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "e".
		/// </summary>
		static Delegate? cb_isRunning;
#pragma warning disable 0169
		static Delegate GetIsRunningHandler ()
		{
			if (cb_isRunning == null)
				cb_isRunning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsRunning);
			return cb_isRunning;
		}

		static bool n_IsRunning (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsRunning ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='e' and count(parameter)=0]"
		[Register ("e", "()Z", "GetIsRunningHandler")]
		public virtual unsafe bool IsRunning ()
		{
			// Same ()Z shape as IsEnabled; only the Java name "e" differs.
			const string __id = "e.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "f".
		/// </summary>
		static Delegate? cb_isPaused;
#pragma warning disable 0169
		static Delegate GetIsPausedHandler ()
		{
			if (cb_isPaused == null)
				cb_isPaused = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsPaused);
			return cb_isPaused;
		}

		static bool n_IsPaused (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsPaused ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='f' and count(parameter)=0]"
		[Register ("f", "()Z", "GetIsPausedHandler")]
		public virtual unsafe bool IsPaused ()
		{
			// Third boolean getter, bound to Java method "f".
			const string __id = "f.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "g".
		/// </summary>
		static Delegate? cb_fetchRegion;
#pragma warning disable 0169
		static Delegate GetFetchRegionHandler ()
		{
			if (cb_fetchRegion == null)
				cb_fetchRegion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchRegion);
			return cb_fetchRegion;
		}

		static IntPtr n_FetchRegion (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed override's string into a Java local reference for the caller.
			return JNIEnv.NewString (__this.FetchRegion ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='g' and count(parameter)=0]"
		[Register ("g", "()Ljava/lang/String;", "GetFetchRegionHandler")]
		public virtual unsafe string FetchRegion ()
		{
			// String getter bound to Java method "g"; the id must change if that method's
			// signature changes.
			const string __id = "g.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "h".
		/// </summary>
		static Delegate? cb_fetchTimestamp;
#pragma warning disable 0169
		static Delegate GetFetchTimestampHandler ()
		{
			if (cb_fetchTimestamp == null)
				cb_fetchTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_FetchTimestamp);
			return cb_fetchTimestamp;
		}

		static long n_FetchTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FetchTimestamp ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='h' and count(parameter)=0]"
		[Register ("h", "()J", "GetFetchTimestampHandler")]
		public virtual unsafe long FetchTimestamp ()
		{
			const string __id = "h.()J";
			try {
				// The Int64 helper returns the Java long unchanged; no unit or conversion is
				// applied on this side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the no-argument "mn" overload.
		/// </summary>
		static Delegate? cb_fetchProperties;
#pragma warning disable 0169
		static Delegate GetFetchPropertiesHandler ()
		{
			if (cb_fetchProperties == null)
				cb_fetchProperties = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchProperties);
			return cb_fetchProperties;
		}

		static IntPtr n_FetchProperties (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle turns the dictionary returned by the override into a local
			// java.util.Map reference for the Java caller.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.FetchProperties ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='mn' and count(parameter)=0]"
		[Register ("mn", "()Ljava/util/Map;", "GetFetchPropertiesHandler")]
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> FetchProperties ()
		{
			// The no-argument member of the six Java overloads named "mn"; only the signature
			// after the dot separates them.
			const string __id = "mn.()Ljava/util/Map;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// FromJniHandle wraps the returned Java map as IDictionary<string, string> and
				// takes over its local reference through TransferLocalRef.
				return JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the boolean "mn" overload.
		/// </summary>
		static Delegate? cb_applyPropertiesFlag;
#pragma warning disable 0169
		static Delegate GetApplyPropertiesFlagHandler ()
		{
			if (cb_applyPropertiesFlag == null)
				cb_applyPropertiesFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ApplyPropertiesFlag);
			return cb_applyPropertiesFlag;
		}

		static void n_ApplyPropertiesFlag (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Arguments for primitive parameters need no conversion before the override is called.
			__this.ApplyPropertiesFlag (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("mn", "(Z)V", "GetApplyPropertiesFlagHandler")]
		public virtual unsafe void ApplyPropertiesFlag (bool p0)
		{
			// "(Z)V" picks the boolean overload; with "(I)V" the same name would reach the Java
			// method behind ApplyPropertiesLevel instead.
			const string __id = "mn.(Z)V";
			try {
				// One JniArgumentValue slot on the stack per Java parameter; stackalloc is why the
				// method is unsafe, and the buffer lasts only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the int "mn" overload.
		/// </summary>
		static Delegate? cb_applyPropertiesLevel;
#pragma warning disable 0169
		static Delegate GetApplyPropertiesLevelHandler ()
		{
			if (cb_applyPropertiesLevel == null)
				cb_applyPropertiesLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_ApplyPropertiesLevel);
			return cb_applyPropertiesLevel;
		}

		static void n_ApplyPropertiesLevel (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ApplyPropertiesLevel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("mn", "(I)V", "GetApplyPropertiesLevelHandler")]
		public virtual unsafe void ApplyPropertiesLevel (int p0)
		{
			// The int overload of "mn".
			const string __id = "mn.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A C# int is the same 32-bit size as a Java int, so the value crosses unchanged.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "mn" overload.
		/// </summary>
		static Delegate? cb_applyPropertiesLabel;
#pragma warning disable 0169
		static Delegate GetApplyPropertiesLabelHandler ()
		{
			if (cb_applyPropertiesLabel == null)
				cb_applyPropertiesLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyPropertiesLabel);
			return cb_applyPropertiesLabel;
		}

		static void n_ApplyPropertiesLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a .NET string; DoNotTransfer leaves the caller's
			// reference alone, since JNI releases argument references when the native call
			// returns.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyPropertiesLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("mn", "(Ljava/lang/String;)V", "GetApplyPropertiesLabelHandler")]
		public virtual unsafe void ApplyPropertiesLabel (string? p0)
		{
			// The String overload of "mn".
			const string __id = "mn.(Ljava/lang/String;)V";
			// The Java string is created before the try block, so the finally block always has a
			// reference to release.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the local reference even if the Java call throws; otherwise each call
				// would keep a slot in the thread's local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the Map "mn" overload.
		/// </summary>
		static Delegate? cb_applyPropertiesMap;
#pragma warning disable 0169
		static Delegate GetApplyPropertiesMapHandler ()
		{
			if (cb_applyPropertiesMap == null)
				cb_applyPropertiesMap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyPropertiesMap);
			return cb_applyPropertiesMap;
		}

		static void n_ApplyPropertiesMap (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Java map as a dictionary for the override without taking over the
			// caller's reference.
			global::System.Collections.Generic.IDictionary<string, string>? p0 = JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyPropertiesMap (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='java.util.Map']]"
		[Register ("mn", "(Ljava/util/Map;)V", "GetApplyPropertiesMapHandler")]
		public virtual unsafe void ApplyPropertiesMap (global::System.Collections.Generic.IDictionary<string, string>? p0)
		{
			// The java.util.Map overload of "mn"; both map and string parameters share the L
			// marker, so only the full signature tells them apart.
			const string __id = "mn.(Ljava/util/Map;)V";
			// Turns the dictionary into a local java.util.Map reference before the call.
			IntPtr native_p0 = JavaDictionary<string, string>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released in finally so a failing call does not leak the map reference.
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p0 alive until after the call, in case native_p0 refers to a Java object
				// that p0 itself holds.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Delegate cache for the long "mn" overload.
		/// </summary>
		static Delegate? cb_applyPropertiesTimestamp;
#pragma warning disable 0169
		static Delegate GetApplyPropertiesTimestampHandler ()
		{
			if (cb_applyPropertiesTimestamp == null)
				cb_applyPropertiesTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_ApplyPropertiesTimestamp);
			return cb_applyPropertiesTimestamp;
		}

		static void n_ApplyPropertiesTimestamp (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ApplyPropertiesTimestamp (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("mn", "(J)V", "GetApplyPropertiesTimestampHandler")]
		public virtual unsafe void ApplyPropertiesTimestamp (long p0)
		{
			// Sixth and last of the "mn" overloads, the one taking a long.
			const string __id = "mn.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the no-argument "no" overload.
		/// </summary>
		static Delegate? cb_fetchConfig;
#pragma warning disable 0169
		static Delegate GetFetchConfigHandler ()
		{
			if (cb_fetchConfig == null)
				cb_fetchConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchConfig);
			return cb_fetchConfig;
		}

		static IntPtr n_FetchConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the Java object behind the EventConfig the override
			// gave back.
			return JNIEnv.ToLocalJniHandle (__this.FetchConfig ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='no' and count(parameter)=0]"
		[Register ("no", "()Lcom/galvorio/hianalytics/mn/no/op/mn/no;", "GetFetchConfigHandler")]
		public virtual unsafe global::Galvorio.Hianalytics.Bindings.Operations.EventConfig? FetchConfig ()
		{
			// The result type is the Java class "no" in the same package, bound here as
			// EventConfig; the same Java name is also used for three setter overloads below.
			const string __id = "no.()Lcom/galvorio/hianalytics/mn/no/op/mn/no;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject finds the existing managed peer for the returned object or wraps it,
				// taking over the local reference; the result may be null.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the boolean "no" overload.
		/// </summary>
		static Delegate? cb_applyConfigFlag;
#pragma warning disable 0169
		static Delegate GetApplyConfigFlagHandler ()
		{
			if (cb_applyConfigFlag == null)
				cb_applyConfigFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ApplyConfigFlag);
			return cb_applyConfigFlag;
		}

		static void n_ApplyConfigFlag (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the Java boolean straight to the managed override.
			__this.ApplyConfigFlag (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='no' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("no", "(Z)V", "GetApplyConfigFlagHandler")]
		public virtual unsafe void ApplyConfigFlag (bool p0)
		{
			// The boolean overload of "no", separate from the "mn" boolean overload despite the
			// equal signature.
			const string __id = "no.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the int "no" overload.
		/// </summary>
		static Delegate? cb_applyConfigLevel;
#pragma warning disable 0169
		static Delegate GetApplyConfigLevelHandler ()
		{
			if (cb_applyConfigLevel == null)
				cb_applyConfigLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_ApplyConfigLevel);
			return cb_applyConfigLevel;
		}

		static void n_ApplyConfigLevel (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ApplyConfigLevel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='no' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("no", "(I)V", "GetApplyConfigLevelHandler")]
		public virtual unsafe void ApplyConfigLevel (int p0)
		{
			// The int overload of "no".
			const string __id = "no.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "no" overload.
		/// </summary>
		static Delegate? cb_applyConfigLabel;
#pragma warning disable 0169
		static Delegate GetApplyConfigLabelHandler ()
		{
			if (cb_applyConfigLabel == null)
				cb_applyConfigLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyConfigLabel);
			return cb_applyConfigLabel;
		}

		static void n_ApplyConfigLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copied into a .NET string without taking over the caller's reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyConfigLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='no' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("no", "(Ljava/lang/String;)V", "GetApplyConfigLabelHandler")]
		public virtual unsafe void ApplyConfigLabel (string? p0)
		{
			const string __id = "no.(Ljava/lang/String;)V";
			// Created before the try so the finally below can always release it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the Java string whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the int getter named "op".
		/// </summary>
		static Delegate? cb_fetchOperationCode;
#pragma warning disable 0169
		static Delegate GetFetchOperationCodeHandler ()
		{
			if (cb_fetchOperationCode == null)
				cb_fetchOperationCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_FetchOperationCode);
			return cb_fetchOperationCode;
		}

		static int n_FetchOperationCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FetchOperationCode ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='op' and count(parameter)=0]"
		[Register ("op", "()I", "GetFetchOperationCodeHandler")]
		public virtual unsafe int FetchOperationCode ()
		{
			// "op" here is only the method name, although the Java class carries the same name;
			// the id never includes the class.
			const string __id = "op.()I";
			try {
				// The Int32 helper returns the Java int directly, with no reference to release.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the boolean "op" overload.
		/// </summary>
		static Delegate? cb_applyOperationFlag;
#pragma warning disable 0169
		static Delegate GetApplyOperationFlagHandler ()
		{
			if (cb_applyOperationFlag == null)
				cb_applyOperationFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ApplyOperationFlag);
			return cb_applyOperationFlag;
		}

		static void n_ApplyOperationFlag (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ApplyOperationFlag (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='op' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("op", "(Z)V", "GetApplyOperationFlagHandler")]
		public virtual unsafe void ApplyOperationFlag (bool p0)
		{
			// Boolean overload of "op"; unlike "mn" and "no", this name has no int setter.
			const string __id = "op.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "op" overload.
		/// </summary>
		static Delegate? cb_applyOperationLabel;
#pragma warning disable 0169
		static Delegate GetApplyOperationLabelHandler ()
		{
			if (cb_applyOperationLabel == null)
				cb_applyOperationLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyOperationLabel);
			return cb_applyOperationLabel;
		}

		static void n_ApplyOperationLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyOperationLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='op' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("op", "(Ljava/lang/String;)V", "GetApplyOperationLabelHandler")]
		public virtual unsafe void ApplyOperationLabel (string? p0)
		{
			// String overload of "op".
			const string __id = "op.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Releases the string reference made before the try.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the int getter "pq".
		/// </summary>
		static Delegate? cb_fetchQueueSize;
#pragma warning disable 0169
		static Delegate GetFetchQueueSizeHandler ()
		{
			if (cb_fetchQueueSize == null)
				cb_fetchQueueSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_FetchQueueSize);
			return cb_fetchQueueSize;
		}

		static int n_FetchQueueSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FetchQueueSize ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='pq' and count(parameter)=0]"
		[Register ("pq", "()I", "GetFetchQueueSizeHandler")]
		public virtual unsafe int FetchQueueSize ()
		{
			// Int getter bound to Java method "pq".
			const string __id = "pq.()I";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the boolean "pq" overload.
		/// </summary>
		static Delegate? cb_applyQueueFlag;
#pragma warning disable 0169
		static Delegate GetApplyQueueFlagHandler ()
		{
			if (cb_applyQueueFlag == null)
				cb_applyQueueFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ApplyQueueFlag);
			return cb_applyQueueFlag;
		}

		static void n_ApplyQueueFlag (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ApplyQueueFlag (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='pq' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("pq", "(Z)V", "GetApplyQueueFlagHandler")]
		public virtual unsafe void ApplyQueueFlag (bool p0)
		{
			// Boolean overload of "pq".
			const string __id = "pq.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "pq" overload.
		/// </summary>
		static Delegate? cb_applyQueueLabel;
#pragma warning disable 0169
		static Delegate GetApplyQueueLabelHandler ()
		{
			if (cb_applyQueueLabel == null)
				cb_applyQueueLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyQueueLabel);
			return cb_applyQueueLabel;
		}

		static void n_ApplyQueueLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyQueueLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='pq' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("pq", "(Ljava/lang/String;)V", "GetApplyQueueLabelHandler")]
		public virtual unsafe void ApplyQueueLabel (string? p0)
		{
			const string __id = "pq.(Ljava/lang/String;)V";
			// Made before the try so the finally block can release it even when the call fails.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the boolean getter "qr".
		/// </summary>
		static Delegate? cb_isQueued;
#pragma warning disable 0169
		static Delegate GetIsQueuedHandler ()
		{
			if (cb_isQueued == null)
				cb_isQueued = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsQueued);
			return cb_isQueued;
		}

		static bool n_IsQueued (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsQueued ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='qr' and count(parameter)=0]"
		[Register ("qr", "()Z", "GetIsQueuedHandler")]
		public virtual unsafe bool IsQueued ()
		{
			// Boolean getter bound to Java method "qr".
			const string __id = "qr.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the boolean "qr" overload.
		/// </summary>
		static Delegate? cb_applyQueuedFlag;
#pragma warning disable 0169
		static Delegate GetApplyQueuedFlagHandler ()
		{
			if (cb_applyQueuedFlag == null)
				cb_applyQueuedFlag = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_ApplyQueuedFlag);
			return cb_applyQueuedFlag;
		}

		static void n_ApplyQueuedFlag (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ApplyQueuedFlag (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='qr' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("qr", "(Z)V", "GetApplyQueuedFlagHandler")]
		public virtual unsafe void ApplyQueuedFlag (bool p0)
		{
			// Boolean overload of "qr", paired with the getter above.
			const string __id = "qr.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "qr" overload.
		/// </summary>
		static Delegate? cb_applyQueuedLabel;
#pragma warning disable 0169
		static Delegate GetApplyQueuedLabelHandler ()
		{
			if (cb_applyQueuedLabel == null)
				cb_applyQueuedLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyQueuedLabel);
			return cb_applyQueuedLabel;
		}

		static void n_ApplyQueuedLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyQueuedLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='qr' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("qr", "(Ljava/lang/String;)V", "GetApplyQueuedLabelHandler")]
		public virtual unsafe void ApplyQueuedLabel (string? p0)
		{
			const string __id = "qr.(Ljava/lang/String;)V";
			// Local string reference for the String overload of "qr", freed in finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the boolean getter "rs".
		/// </summary>
		static Delegate? cb_isReset;
#pragma warning disable 0169
		static Delegate GetIsResetHandler ()
		{
			if (cb_isReset == null)
				cb_isReset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsReset);
			return cb_isReset;
		}

		static bool n_IsReset (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsReset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='rs' and count(parameter)=0]"
		[Register ("rs", "()Z", "GetIsResetHandler")]
		public virtual unsafe bool IsReset ()
		{
			// Boolean getter bound to "rs"; this name has only this getter and one String
			// overload.
			const string __id = "rs.()Z";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "rs" overload.
		/// </summary>
		static Delegate? cb_applyResetLabel;
#pragma warning disable 0169
		static Delegate GetApplyResetLabelHandler ()
		{
			if (cb_applyResetLabel == null)
				cb_applyResetLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyResetLabel);
			return cb_applyResetLabel;
		}

		static void n_ApplyResetLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyResetLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='rs' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("rs", "(Ljava/lang/String;)V", "GetApplyResetLabelHandler")]
		public virtual unsafe void ApplyResetLabel (string? p0)
		{
			// String overload of "rs".
			const string __id = "rs.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the Java string whether or not the call succeeded.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the String getter "st".
		/// </summary>
		static Delegate? cb_fetchState;
#pragma warning disable 0169
		static Delegate GetFetchStateHandler ()
		{
			if (cb_fetchState == null)
				cb_fetchState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchState);
			return cb_fetchState;
		}

		static IntPtr n_FetchState (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's result is turned into a Java local reference for the caller.
			return JNIEnv.NewString (__this.FetchState ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='st' and count(parameter)=0]"
		[Register ("st", "()Ljava/lang/String;", "GetFetchStateHandler")]
		public virtual unsafe string FetchState ()
		{
			// String getter bound to "st", paired with the String overload below.
			const string __id = "st.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the String "st" overload.
		/// </summary>
		static Delegate? cb_applyStateLabel;
#pragma warning disable 0169
		static Delegate GetApplyStateLabelHandler ()
		{
			if (cb_applyStateLabel == null)
				cb_applyStateLabel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ApplyStateLabel);
			return cb_applyStateLabel;
		}

		static void n_ApplyStateLabel (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ApplyStateLabel (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='st' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("st", "(Ljava/lang/String;)V", "GetApplyStateLabelHandler")]
		public virtual unsafe void ApplyStateLabel (string? p0)
		{
			const string __id = "st.(Ljava/lang/String;)V";
			// Local reference for the argument, released in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for Java method "tu".
		/// </summary>
		static Delegate? cb_fetchToken;
#pragma warning disable 0169
		static Delegate GetFetchTokenHandler ()
		{
			if (cb_fetchToken == null)
				cb_fetchToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchToken);
			return cb_fetchToken;
		}

		static IntPtr n_FetchToken (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.FetchToken ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='tu' and count(parameter)=0]"
		[Register ("tu", "()Ljava/lang/String;", "GetFetchTokenHandler")]
		public virtual unsafe string FetchToken ()
		{
			// String getter bound to Java method "tu", which has no overloads in this binding.
			const string __id = "tu.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for Java method "uv".
		/// </summary>
		static Delegate? cb_fetchVersion;
#pragma warning disable 0169
		static Delegate GetFetchVersionHandler ()
		{
			if (cb_fetchVersion == null)
				cb_fetchVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_FetchVersion);
			return cb_fetchVersion;
		}

		static IntPtr n_FetchVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Hianalytics.Bindings.Operations.EventOperation __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Bindings.Operations.EventOperation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.FetchVersion ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.mn']/class[@name='op']/method[@name='uv' and count(parameter)=0]"
		[Register ("uv", "()Ljava/lang/String;", "GetFetchVersionHandler")]
		public virtual unsafe string FetchVersion ()
		{
			// String getter bound to Java method "uv".
			const string __id = "uv.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Copies the result and frees the returned local reference, as the other string
				// getters do.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
	}
}
