/*
 * Wraps a Java class for managed code through JNI. Each public method packs its arguments into a
 * JNI argument array and calls the Java method with the matching name and signature on the wrapped
 * Java object. Each static n_ method goes the other way: it turns raw JNI handles from a Java call
 * back into managed objects and calls the managed virtual method. All class and method lookups go
 * through the shared static _members table, keyed by the name-and-signature __id strings. The cb_
 * fields and their getters supply the n_ callbacks lazily. The Register attributes link each
 * managed member to its Java name, its signature and its handler getter.
 */
using System;

#pragma warning disable 1591

namespace Galvorio.Hianalytics.Reporting.Bridge {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/a/mn/mn", DoNotGenerateAcw=true)]
	public class EventBridge : global::Java.Lang.Object {
		/// <summary>
		/// This is the one lookup table shared by every member. It resolves the Java class by its
		/// JNI name and caches method IDs, so each __id string is resolved once and reused. The
		/// managed type given here is what ThresholdType later reports.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/galvorio/hianalytics/mn/no/a/mn/mn", typeof (EventBridge));

		/// <summary>
		/// Hides the base member of the same name, so code in this type gets this Java class rather
		/// than the base object class.
		/// </summary>
		internal static new global::System.IntPtr class_ref {
			get {
				// The handle belongs to the class reference cached inside _members, so callers
				// read it without releasing it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning this type's table makes the base object machinery resolve members against this
		/// Java class instead of the root Java object class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark where this binding sits in the hierarchy. When the
		/// runtime type is a managed subclass, instance calls use them to reach this class's Java
		/// implementation non-virtually. An override that calls the base method then does not loop
		/// back into itself through Java.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps an existing Java object handle, such as the local reference that GetInstance
		/// receives. The transfer argument decides whether the wrapper takes over that reference or
		/// leaves it with the caller.
		/// </summary>
		protected EventBridge (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/constructor[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe EventBridge () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes no handle, so Handle is non-zero here only when the Java side
			// already created the object and is attaching this managed peer. Creating a Java
			// object anyway would pair one managed object with two Java instances.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			const string __id = "()V";
			// Allocates the Java object for the object's actual runtime type, which may be a
			// managed subclass, using the no-argument constructor signature.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle must be attached before FinishCreateInstance runs the Java constructor,
			// so that a callback from that constructor into an overridden method can find this
			// managed peer. TransferLocalRef gives the local reference to this wrapper, which owns
			// it from then on.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()Lcom/galvorio/hianalytics/mn/no/a/mn/mn;", "")]
		public static unsafe global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge GetInstance ()
		{
			// The key joins the Java method name to a signature that takes no arguments and
			// returns an instance of this Java class, which tells this static call apart from the
			// instance overloads that share the name.
			const string __id = "mn.()Lcom/galvorio/hianalytics/mn/no/a/mn/mn;";
			try {
				global::Java.Interop.JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef lets the result take over the returned local reference.
				// GetObject hands back the peer already bound to that Java object if one exists,
				// otherwise a new wrapper; a Java null gives null.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Caches the callback for Java-to-managed calls of Init. It stays null until the runtime
		/// asks for it through the getter that the Register attribute on Init names.
		/// </summary>
		static Delegate cb_init_Landroid_content_Context_;
		static Delegate GetInit_Landroid_content_Context_Handler ()
		{
			// Holding the delegate in a static field keeps it rooted, so the native entry point
			// handed to Java stays valid. CreateDelegate wraps the n_ method so that a managed
			// exception becomes a Java exception instead of crossing JNI unhandled.
			if (cb_init_Landroid_content_Context_ == null)
				cb_init_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Init_Landroid_content_Context_));
			return cb_init_Landroid_content_Context_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Init. It maps the raw this and Context
		/// handles to managed objects and dispatches to the override. DoNotTransfer is used because
		/// these references belong to the JNI call frame, not to the wrappers.
		/// </summary>
		static void n_Init_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Init (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("mn", "(Landroid/content/Context;)V", "GetInit_Landroid_content_Context_Handler")]
		public virtual unsafe void Init (global::Android.Content.Context p0)
		{
			const string __id = "mn.(Landroid/content/Context;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null Context is sent as a zero handle, which Java receives as null; the
				// wrapper's existing handle is passed, not a new reference.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// For an object whose type is exactly this binding, the call dispatches virtually.
				// For a managed subclass, the threshold members steer it to this class's Java
				// implementation.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the Context wrapper reachable until the Java call returns. Otherwise a
				// finalizer could release the Java reference while the handle copied into __args
				// is still in use.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This pattern of one cached delegate, one getter and one n_ method repeats for every
		/// overload below, one set per JNI signature.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_I;
		static Delegate GetTrack_Ljava_lang_String_IHandler ()
		{
			if (cb_track_Ljava_lang_String_I == null)
				cb_track_Ljava_lang_String_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLI_V (n_Track_Ljava_lang_String_I));
			return cb_track_Ljava_lang_String_I;
		}

		/// <summary>
		/// GetString copies the Java string into a managed string, and a zero handle yields null. A
		/// null argument from Java therefore reaches the override as a null p0.
		/// </summary>
		static void n_Track_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;I)V", "GetTrack_Ljava_lang_String_IHandler")]
		public virtual unsafe void Track (string p0, int p1)
		{
			// All Track overloads target the same Java method name and differ only in the
			// signature part of __id. That signature must match the Java parameter list exactly,
			// or the lookup fails when the method is first called.
			const string __id = "mn.(Ljava/lang/String;I)V";
			// NewString makes a JNI local reference for the string, and a null string gives a zero
			// handle. Local references are a limited per-frame resource, which is why the finally
			// block releases it even if the call throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// The argument array lives on the stack and has one slot per parameter in the
				// signature. The JNI call reads the slots by position, so they must be filled in
				// signature order.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				// The int is passed straight through as a 32-bit Java int; no conversion or range
				// check happens here.
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleting the reference right after the call matters when managed code calls
				// these methods many times without returning to Java. Each call would otherwise
				// leave one more local reference behind.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Serves the overload taking two strings, an int and a JSONObject. The delegate's
		/// parameter list must line up one-to-one with the n_ method's parameters.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_;
		static Delegate GetTrack_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_ == null)
				cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLILL_V (n_Track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_));
			return cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_;
		}

		static void n_Track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The JSONObject handle maps to its existing managed wrapper, or to a new wrapper that
			// does not own the reference, so ownership stays with the JNI frame.
			global::Org.Json.JSONObject p3 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;ILjava/lang/String;Lorg/json/JSONObject;)V", "GetTrack_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void Track (string p0, int p1, string p2, global::Org.Json.JSONObject p3)
		{
			const string __id = "mn.(Ljava/lang/String;ILjava/lang/String;Lorg/json/JSONObject;)V";
			// Each string argument gets its own local reference, and each is deleted in the
			// finally block. The JSONObject is passed through its wrapper's existing handle
			// instead.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				// The JSONObject handle is borrowed from its wrapper and no new reference is made.
				// That is why cleanup uses KeepAlive for p3 rather than DeleteLocalRef.
				__args [3] = new global::Java.Interop.JniArgumentValue ((p3 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// Serves the five-argument overload, which adds a trailing long to the previous four.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_J;
		static Delegate GetTrack_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_JHandler ()
		{
			if (cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_J == null)
				cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_J = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLILLJ_V (n_Track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_J));
			return cb_track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_J;
		}

		/// <summary>
		/// The int and long arrive as plain values and need no mapping. Only the reference
		/// arguments are turned into managed objects before dispatch.
		/// </summary>
		static void n_Track_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2, IntPtr native_p3, long p4)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p3 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1, p2, p3, p4);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='org.json.JSONObject'] and parameter[5][@type='long']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;ILjava/lang/String;Lorg/json/JSONObject;J)V", "GetTrack_Ljava_lang_String_ILjava_lang_String_Lorg_json_JSONObject_JHandler")]
		public virtual unsafe void Track (string p0, int p1, string p2, global::Org.Json.JSONObject p3, long p4)
		{
			// The signature ends in J, the JNI code for long, so p4 must stay a 64-bit value.
			// Changing its C# type would break either the lookup or the argument layout.
			const string __id = "mn.(Ljava/lang/String;ILjava/lang/String;Lorg/json/JSONObject;J)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				__args [3] = new global::Java.Interop.JniArgumentValue ((p3 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				// p4 fills the fifth slot as a 64-bit Java long, matching the J at the end of the
				// signature.
				__args [4] = new global::Java.Interop.JniArgumentValue (p4);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// Serves the overload taking two strings and no primitive.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetTrack_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_track_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_track_Ljava_lang_String_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_Track_Ljava_lang_String_Ljava_lang_String_));
			return cb_track_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_Track_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Either string may arrive as null, and it is passed on to the override unchanged.
			__this.Track (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;)V", "GetTrack_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Track (string p0, string p1)
		{
			// This overload has the same parameter count as the string-and-int overload and
			// differs only in the second parameter's kind. The signature alone decides which Java
			// overload runs.
			const string __id = "mn.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Serves the overload taking three strings.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		static Delegate GetTrack_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_Track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_));
			return cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_Track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetTrack_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Track (string p0, string p1, string p2)
		{
			// Three separate local references are created here, and the finally block releases all
			// three, whether the Java call returns normally or throws.
			const string __id = "mn.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// This delegate shape, four references and no return value, is also used by the Report
		/// overload with the same parameter list, though each keeps its own cached field.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		static Delegate GetTrack_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLL_V (n_Track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_));
			return cb_track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// The callback sees only raw handles. This method decides that the first three are strings
		/// and the fourth is a JSONObject, matching the Register signature.
		/// </summary>
		static void n_Track_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p3 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V", "GetTrack_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void Track (string p0, string p1, string p2, global::Org.Json.JSONObject p3)
		{
			// The three strings become local references released after the call. The JSONObject is
			// borrowed and only kept alive.
			const string __id = "mn.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				__args [3] = new global::Java.Interop.JniArgumentValue ((p3 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// Uses the same delegate shape as the three-string overload, because the callback receives
		/// three raw handles in both cases. Only the n_ method treats the third one as a
		/// JSONObject.
		/// </summary>
		static Delegate cb_track_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		static Delegate GetTrack_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_track_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_track_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_Track_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_));
			return cb_track_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// The third handle is mapped as a JSONObject, not read as a string, so these two
		/// three-argument callbacks must not be swapped.
		/// </summary>
		static void n_Track_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Track (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V", "GetTrack_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void Track (string p0, string p1, global::Org.Json.JSONObject p2)
		{
			// Two strings become local references and the JSONObject is borrowed. A null
			// JSONObject is sent as Java null.
			const string __id = "mn.(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Report binds to a different Java method name from Track, so its __id keys differ in the
		/// name as well as the signature.
		/// </summary>
		static Delegate cb_report_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		static Delegate GetReport_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_report_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_report_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLLL_V (n_Report_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_));
			return cb_report_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Same handle layout as the four-reference Track callback, but it dispatches to Report,
		/// matching the handler named in Report's Register attribute.
		/// </summary>
		static void n_Report_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p3 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Report (p0, p1, p2, p3);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='no' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("no", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V", "GetReport_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void Report (string p0, string p1, string p2, global::Org.Json.JSONObject p3)
		{
			// The argument layout is identical to the four-reference Track overload; only the Java
			// method name in __id differs, so the two calls resolve to different Java methods.
			const string __id = "no.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
				__args [3] = new global::Java.Interop.JniArgumentValue ((p3 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::System.GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// Serves the three-argument Report overload, which has two strings and a JSONObject.
		/// </summary>
		static Delegate cb_report_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		static Delegate GetReport_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_report_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_report_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_Report_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_));
			return cb_report_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		static void n_Report_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge __this = global::Java.Lang.Object.GetObject<global::Galvorio.Hianalytics.Reporting.Bridge.EventBridge> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p2 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The override receives the mapped strings and JSONObject, with the JSONObject wrapper
			// not owning the frame's reference.
			__this.Report (p0, p1, p2);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.a.mn']/class[@name='mn']/method[@name='no' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("no", "(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V", "GetReport_Ljava_lang_String_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe void Report (string p0, string p1, global::Org.Json.JSONObject p2)
		{
			// Fills three slots: two strings converted to local references and a borrowed
			// JSONObject handle, which is null-checked so that a null p2 is sent as Java null.
			const string __id = "no.(Ljava/lang/String;Ljava/lang/String;Lorg/json/JSONObject;)V";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
				__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				// Keeps p2's wrapper reachable until after the call, so its Java reference cannot
				// be released while the Java method is still using it.
				global::System.GC.KeepAlive (p2);
			}
		}

	}
}
