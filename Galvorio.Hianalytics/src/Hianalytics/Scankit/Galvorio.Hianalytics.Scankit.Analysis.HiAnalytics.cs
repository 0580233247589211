/*
 * Exposes the static methods of a Java class to C# through JNI. Each wrapper turns managed strings
 * into JNI local string references and packs its arguments, in signature order, into a
 * stack-allocated JniArgumentValue array. It then invokes the Java method by its "name.signature"
 * key through the shared _members peer table, passing reference-typed arguments as their Java
 * handle, or IntPtr.Zero for null. Finally blocks delete the local string references and keep
 * managed peers reachable until the Java call has returned. HiAnalyticsInvoker is a concrete
 * subclass so the runtime has something to instantiate when it must wrap a Java object of this
 * abstract type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Scankit {
	/// <summary>
	/// Maps this type to the Java class name; DoNotGenerateAcw=true tells the build not to produce
	/// a Java callable wrapper, so the Java class must already exist in the app.
	/// </summary>
	[Android.Runtime.Register ("com/galvorio/hianalytics/scankit/HiAnalytics", DoNotGenerateAcw=true)]
	public abstract class HiAnalytics : global::Java.Lang.Object {
		/// <summary>
		/// Shared JNI peer table that looks up the Java class and resolves method IDs from
		/// "name.signature" keys. Every static wrapper below calls through it, so the class name
		/// here must match the registered Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/scankit/HiAnalytics", typeof (HiAnalytics));

		internal static IntPtr class_ref {
			get {
				// Same JNI class handle that ThresholdClass returns, exposed for other code in the
				// assembly.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Tells the Java.Lang.Object base which peer table to use for member lookups on this
			// instance.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class this binding belongs to, taken from the same peer table as
			// class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered with the peer table, typeof(HiAnalytics) here
			// and HiAnalyticsInvoker in the subclass.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of the handle or leaves it with the caller.
		/// </summary>
		protected HiAnalytics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/constructor[@name='HiAnalytics' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HiAnalytics () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this managed instance, so
			// returning here keeps it to one Java object per wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than typeof(HiAnalytics) lets a derived managed type create
			// the Java class registered for that derived type.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The wrapper takes over the local reference returned by StartCreateInstance, so
			// nothing else may delete it.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java "()V" constructor only after the handle is bound, so the managed peer
			// is already attached if the constructor calls back into it.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='getInitFlag' and count(parameter)=0]"
		public unsafe static bool InitFlag {
			[Register ("getInitFlag", "()Z", "")]
			get {
				// Calls into Java on every read; the value is not cached on the managed side.
				return _members.StaticMethods.InvokeBooleanMethod ("getInitFlag.()Z", null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='clearCachedData' and count(parameter)=0]"
		[Register ("clearCachedData", "()V", "")]
		public unsafe static void ClearCachedData ()
		{
			// A null argument pointer matches the empty "()V" signature.
			_members.StaticMethods.InvokeVoidMethod ("clearCachedData.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onEvent' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("onEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe static void OnEvent (global::Android.Content.Context p0, string p1, string p2)
		{
			// Each NewString creates a JNI local reference that the finally block must delete,
			// because local references are not freed until the thread returns to Java.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// Stack memory valid only for this call; its three slots must match the three
				// parameters of the signature, in the same order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null Context becomes a JNI null; otherwise the Java handle is read through the
				// Java.Lang.Object cast.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				// The key must match the Java method's name and JNI signature exactly, or lookup
				// of the method fails.
				_members.StaticMethods.InvokeVoidMethod ("onEvent.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				// Deleted even if the call throws, so repeated calls in a loop do not fill the
				// thread's local reference table.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				// Only the raw handle of p0 was passed, so this keeps the managed wrapper from
				// being collected while Java still uses that handle.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onEvent' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.LinkedHashMap']]"
		[Register ("onEvent", "(ILjava/lang/String;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnEvent (int p0, string p1, global::Java.Util.LinkedHashMap p2)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The int goes by value, so it needs no cleanup.
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onEvent.(ILjava/lang/String;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Only p2 needs KeepAlive; p1 was copied into a local string reference that is
				// released on the line above.
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.LinkedHashMap']]"
		[Register ("onEvent", "(Ljava/lang/String;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnEvent (string p0, global::Java.Util.LinkedHashMap p1)
		{
			// Same pattern as the three-argument overloads, with the string first and the map
			// second.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onEvent.(Ljava/lang/String;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps the map's wrapper reachable until the Java call is done with its handle.
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onPause' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("onPause", "(Landroid/content/Context;)V", "")]
		public unsafe static void OnPause (global::Android.Content.Context p0)
		{
			// No string conversion happens here, so the try block exists only to run GC.KeepAlive
			// even when the call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onPause.(Landroid/content/Context;)V", __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onPause' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.LinkedHashMap']]"
		[Register ("onPause", "(Landroid/content/Context;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnPause (global::Android.Content.Context p0, global::Java.Util.LinkedHashMap p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Either argument may be null, and each becomes a JNI null independently.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onPause.(Landroid/content/Context;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				// Both peers are held, because only their raw handles went into the argument
				// array.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onPause' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.LinkedHashMap']]"
		[Register ("onPause", "(Ljava/lang/String;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnPause (string p0, global::Java.Util.LinkedHashMap p1)
		{
			// Unlike the Context overloads, this one has a local string reference to free as well
			// as a map to keep alive.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onPause.(Ljava/lang/String;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onReport' and count(parameter)=0]"
		[Register ("onReport", "()V", "")]
		public unsafe static void OnReport ()
		{
			// Parameterless overload; it carries no Context, unlike the one below.
			_members.StaticMethods.InvokeVoidMethod ("onReport.()V", null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onReport' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("onReport", "(Landroid/content/Context;)V", "")]
		public unsafe static void OnReport (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Same Context handling as OnPause and OnResume: a null Context becomes
				// IntPtr.Zero.
				_members.StaticMethods.InvokeVoidMethod ("onReport.(Landroid/content/Context;)V", __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onResume' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("onResume", "(Landroid/content/Context;)V", "")]
		public unsafe static void OnResume (global::Android.Content.Context p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The Context's handle is passed as is; GC.KeepAlive in the finally block holds
				// the wrapper until Java returns.
				_members.StaticMethods.InvokeVoidMethod ("onResume.(Landroid/content/Context;)V", __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onResume' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.util.LinkedHashMap']]"
		[Register ("onResume", "(Landroid/content/Context;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnResume (global::Android.Content.Context p0, global::Java.Util.LinkedHashMap p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Signature key must keep Context before LinkedHashMap to match the argument order
				// in __args.
				_members.StaticMethods.InvokeVoidMethod ("onResume.(Landroid/content/Context;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onResume' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.LinkedHashMap']]"
		[Register ("onResume", "(Ljava/lang/String;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnResume (string p0, global::Java.Util.LinkedHashMap p1)
		{
			// The string becomes a local reference here and is deleted in the finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onResume.(Ljava/lang/String;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='onStreamEvent' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.LinkedHashMap']]"
		[Register ("onStreamEvent", "(ILjava/lang/String;Ljava/util/LinkedHashMap;)V", "")]
		public unsafe static void OnStreamEvent (int p0, string p1, global::Java.Util.LinkedHashMap p2)
		{
			// Same argument shape as OnEvent(int, string, LinkedHashMap), but it resolves a
			// different Java method through its own key.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				_members.StaticMethods.InvokeVoidMethod ("onStreamEvent.(ILjava/lang/String;Ljava/util/LinkedHashMap;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='setIsOaidTracking' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setIsOaidTracking", "(Z)V", "")]
		public unsafe static void SetIsOaidTracking (bool p0)
		{
			// No try/finally here, because a bool goes by value and leaves nothing to release or
			// keep alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.StaticMethods.InvokeVoidMethod ("setIsOaidTracking.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='setOAID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOAID", "(Ljava/lang/String;)V", "")]
		public unsafe static void SetOAID (string p0)
		{
			// The only cleanup is deleting this local string reference; no managed peer is passed,
			// so no KeepAlive is needed.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("setOAID.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.scankit']/class[@name='HiAnalytics']/method[@name='setUPID' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setUPID", "(Ljava/lang/String;)V", "")]
		public unsafe static void SetUPID (string p0)
		{
			// Same single-string pattern as SetOAID, but it targets the setUPID method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("setUPID.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

	/// <summary>
	/// Registered under the same Java class name as HiAnalytics, so the runtime can wrap a Java
	/// object of the abstract type in this concrete class.
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/scankit/HiAnalytics", DoNotGenerateAcw=true)]
	internal class HiAnalyticsInvoker : HiAnalytics {

		/// <summary>
		/// Separate peer table whose ManagedPeerType is HiAnalyticsInvoker, so type checks on
		/// wrapped objects report the invoker rather than the abstract base.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/scankit/HiAnalytics", typeof (HiAnalyticsInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps an existing handle; unlike the base class's parameterless constructor, it
		/// never creates a new Java object.
		/// </summary>
		public HiAnalyticsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
