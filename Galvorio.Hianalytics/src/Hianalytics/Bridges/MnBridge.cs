using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Galvorio.Hianalytics.Bridges {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/mn/mn", DoNotGenerateAcw=true)]
	public abstract class MnBridge : global::Java.Lang.Object {
		/// <summary>
		/// Hides the inherited class_ref and returns the JNI class handle that _members resolved
		/// for com/galvorio/hianalytics/mn/mn/mn. Reading it therefore forces _members to be
		/// initialised first.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the binding runtime this type's own member cache, so instance and static lookups
		/// resolve against the mn Java class rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Supplies the Java class handle the runtime uses to decide whether a virtual call can go
		/// straight to the Java implementation. It is the same handle class_ref returns.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered with _members, here typeof(MnBridge). The runtime compares
		/// it with the runtime type of an instance to pick how a call is dispatched.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only reachable from subclasses such as MnBridgeInvoker. It wraps an existing Java
		/// object, and transfer tells the base class whether to take over, copy or leave the given
		/// reference.
		/// </summary>
		protected MnBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by every static wrapper below. The Java class name here must match the Register
		/// attribute, or method lookups fail when the class is resolved.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/mn/mn", typeof (MnBridge));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='a' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe static bool Verify (string? p0, string? p1)
		{
			// Each managed string becomes a new JNI local reference that this method owns until
			// the finally block. The conversion happens before the try, so a failure here leaves
			// nothing to release for that argument.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// The array lives on this method's stack frame and only needs to last for the
				// synchronous JNI call, so no heap allocation or pinning is involved. The order of
				// the slots must follow the Java parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The key is the Java method name a followed by its JNI signature, two
				// java.lang.String parameters returning Z (boolean). _members resolves and caches
				// the method ID on first use, and the boolean comes back as a primitive with no
				// reference to release.
				return _members.StaticMethods.InvokeBooleanMethod ("a.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
			} finally {
				// Runs even when the Java call throws. This frees both argument references, so
				// repeated calls, for example in a loop on a long-lived thread, do not fill the
				// JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='mn' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string? InvokeMn (string? p0, string? p1)
		{
			// Same marshalling as Verify. The only difference is the result, which here is a Java
			// String object instead of a primitive.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The mn signature returns Ljava/lang/String;, so InvokeObjectMethod is used and
				// the result is a JNI reference to the returned object.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("mn.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				// TransferLocalRef gives the returned local reference to GetString, which converts
				// it into a managed string and takes care of releasing it. That is why the finally
				// block deletes only the two argument references.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='no' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("no", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string? Detach (string? p0, string? p1)
		{
			// Same pattern as InvokeMn, bound to the Java method no with two String parameters and
			// a String result.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The Java name is no, and its String result is converted and released by
				// GetString on the next line. The C# name Detach is only the managed alias chosen
				// by the Register mapping.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("no.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='op' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("op", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string? Process (string? p0, string? p1)
		{
			// Binds the Java method op, which takes two strings and returns a String. The argument
			// references are released in finally whatever the outcome.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("op.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='pq' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("pq", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe static string? Prepare (string? p0, string? p1)
		{
			// Binds the Java method pq, with the same two-String-in, String-out signature as
			// Detach and Process.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("pq.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='qr' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("qr", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe static bool IsReady (string? p0, string? p1)
		{
			// Binds the Java method qr, which takes two strings and returns a boolean. It is
			// marshalled exactly like Verify.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				return _members.StaticMethods.InvokeBooleanMethod ("qr.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='rs' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("rs", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe static bool IsRunning (string? p0, string? p1)
		{
			// Binds the Java method rs, with a (String, String) to boolean signature. The result
			// is read as a primitive, so only the two argument references need releasing.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				return _members.StaticMethods.InvokeBooleanMethod ("rs.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='st' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("st", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe static bool IsStarted (string? p0, string? p1)
		{
			// Binds the Java method st, another two-String boolean call using the same allocate,
			// invoke and delete sequence.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				return _members.StaticMethods.InvokeBooleanMethod ("st.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='tu' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("tu", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe static bool IsEnabled (string? p0, string? p1)
		{
			// Binds the Java method tu, which takes two strings and returns a boolean.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				return _members.StaticMethods.InvokeBooleanMethod ("tu.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']/method[@name='uv' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("uv", "(Ljava/lang/String;Ljava/lang/String;)Z", "")]
		public unsafe static bool IsActive (string? p0, string? p1)
		{
			// Binds the Java method uv, the last of the two-String boolean wrappers on this class.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				return _members.StaticMethods.InvokeBooleanMethod ("uv.(Ljava/lang/String;Ljava/lang/String;)Z", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/mn/mn", DoNotGenerateAcw=true)]
	internal class MnBridgeInvoker : MnBridge {

		/// <summary>
		/// Gives the runtime a concrete type to construct when it has a Java reference to the
		/// abstract mn class and needs a managed peer. The handle and ownership pass straight to
		/// MnBridge.
		/// </summary>
		public MnBridgeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returns the invoker's own member cache, so calls through an invoker instance are looked
		/// up against the same Java class but registered under MnBridgeInvoker.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Returns typeof(MnBridgeInvoker). Because it matches the instance's runtime type,
			// calls made through an invoker are treated as going to the Java implementation.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// A separate cache from MnBridge._members that names the same Java class. The two differ
		/// only in the managed type they record.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/mn/mn", typeof (MnBridgeInvoker));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/mn/no", DoNotGenerateAcw=true)]
	public abstract class StatusBridge : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle for com/galvorio/hianalytics/mn/mn/no, resolved through
		/// this class's own _members.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Routes the runtime's member lookups for StatusBridge to the no Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// The handle of the no class, used by the runtime to decide how virtual calls are
			// dispatched.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// typeof(StatusBridge), as recorded in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Reached only through StatusBridgeInvoker or another subclass, to wrap an existing Java
		/// reference under the given ownership rule.
		/// </summary>
		protected StatusBridge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Used by every static method of StatusBridge. Overloads that share a Java name, such as
		/// mn and no, are told apart only by the signature part of the key passed to it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/mn/no", typeof (StatusBridge));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()Landroid/content/Context;", "")]
		public unsafe static global::Android.Content.Context? GetContext ()
		{
			// A parameterless static call, so IntPtr.Zero is passed instead of an argument array.
			// The signature returns an android.content.Context reference.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("a.()Landroid/content/Context;", IntPtr.Zero);
			// GetObject either finds the existing managed peer for the returned Java object or
			// creates a new wrapper of type Context. TransferLocalRef hands it the local reference
			// to manage.
			return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()Ljava/util/Set;", "")]
		public unsafe static global::System.Collections.Generic.ICollection<string>? GetKeys ()
		{
			// The Java name mn is overloaded on this class. The key mn.()Ljava/util/Set; selects
			// the parameterless version returning a Set, not the one StoreKey calls.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("mn.()Ljava/util/Set;", IntPtr.Zero);
			// Wraps the returned java.util.Set handle as an ICollection<string> and takes
			// ownership of its local reference.
			return global::Android.Runtime.JavaSet<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='mn' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mn", "(Ljava/lang/String;)V", "")]
		public unsafe static void StoreKey (string? p0)
		{
			// The other overload of mn, taking one String and returning void. Only one argument
			// reference is created and released here.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// There is no return value, so nothing is converted. The only cleanup is deleting
				// the argument reference in finally.
				_members.StaticMethods.InvokeVoidMethod ("mn.(Ljava/lang/String;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='no' and count(parameter)=0]"
		[global::Android.Runtime.Register ("no", "()Ljava/lang/String;", "")]
		public unsafe static string? InvokeNo ()
		{
			// The parameterless no overload, returning a String. GetString converts the result and
			// takes over the returned local reference.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("no.()Ljava/lang/String;", IntPtr.Zero);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='no' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("no", "(Ljava/lang/String;)V", "")]
		public unsafe static void InvokeNo (string? p0)
		{
			// The C# name is overloaded just like the Java one. This version takes a string and
			// returns void, which is the setter-style counterpart of the parameterless InvokeNo.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The signature (Ljava/lang/String;)V picks the one-argument no overload, so the
				// key string has to match exactly for the right method to be chosen.
				_members.StaticMethods.InvokeVoidMethod ("no.(Ljava/lang/String;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='op' and count(parameter)=0]"
		[global::Android.Runtime.Register ("op", "()Ljava/lang/String;", "")]
		public unsafe static string? ReadLabel ()
		{
			// Calls the parameterless op, which returns a String. WriteLabel binds the one-String
			// void overload of the same Java name.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("op.()Ljava/lang/String;", IntPtr.Zero);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='op' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("op", "(Ljava/lang/String;)V", "")]
		public unsafe static void WriteLabel (string? p0)
		{
			// Calls op(String) with void return. The single argument reference is released in
			// finally even if the Java method throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("op.(Ljava/lang/String;)V", __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='pq' and count(parameter)=0]"
		[global::Android.Runtime.Register ("pq", "()Ljava/lang/String;", "")]
		public unsafe static string? ReadCode ()
		{
			// Calls the parameterless static pq and converts the returned String reference.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("pq.()Ljava/lang/String;", IntPtr.Zero);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='qr' and count(parameter)=0]"
		[global::Android.Runtime.Register ("qr", "()Ljava/lang/String;", "")]
		public unsafe static string? ReadName ()
		{
			// Calls the parameterless static qr. A Java String result is converted and its
			// reference handed off in the same way as ReadCode.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("qr.()Ljava/lang/String;", IntPtr.Zero);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='rs' and count(parameter)=0]"
		[global::Android.Runtime.Register ("rs", "()Ljava/lang/String;", "")]
		public unsafe static string? ReadToken ()
		{
			// Calls the parameterless static rs and returns its String result as a managed string.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("rs.()Ljava/lang/String;", IntPtr.Zero);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='st' and count(parameter)=0]"
		[global::Android.Runtime.Register ("st", "()Ljava/lang/String;", "")]
		public unsafe static string? ReadState ()
		{
			// Calls the parameterless static st, using the same no-argument String pattern as the
			// readers above.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("st.()Ljava/lang/String;", IntPtr.Zero);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='tu' and count(parameter)=0]"
		[global::Android.Runtime.Register ("tu", "()I", "")]
		public unsafe static int CountItems ()
		{
			return _members.StaticMethods.InvokeInt32Method ("tu.()I", IntPtr.Zero);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']/method[@name='uv' and count(parameter)=0]"
		[global::Android.Runtime.Register ("uv", "()I", "")]
		public unsafe static int CountErrors ()
		{
			// Calls the parameterless static uv, which returns int. Like CountItems, it needs no
			// argument array and no cleanup.
			return _members.StaticMethods.InvokeInt32Method ("uv.()I", IntPtr.Zero);
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.mn']/class[@name='no']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/mn/no", DoNotGenerateAcw=true)]
	internal class StatusBridgeInvoker : StatusBridge {

		/// <summary>
		/// The concrete peer the runtime constructs to wrap a Java no object exposed as the
		/// abstract StatusBridge.
		/// </summary>
		public StatusBridgeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives invoker instances their own member cache for the no class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Returns typeof(StatusBridgeInvoker), matching the instance type, so calls are
			// treated as going to the Java implementation.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Names the same Java class as StatusBridge._members but records StatusBridgeInvoker as
		/// the managed peer type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/mn/no", typeof (StatusBridgeInvoker));
	}
}
