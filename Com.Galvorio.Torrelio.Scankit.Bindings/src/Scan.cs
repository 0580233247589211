/*
 * Wraps four Java classes of a scanning library so managed code can create them, call their
 * methods and read their static fields through JNI. Each wrapper holds a static JniPeerMembers
 * bound to its Java class name, and every call finds its member by a "name.signature" key. The
 * call packs its arguments into a JniArgumentValue buffer, invokes through JNI, and wraps any
 * returned reference with GetObject or JNIEnv.GetArray. Object arguments travel as their Handle,
 * or as IntPtr.Zero for null, and strings become Java local references that are deleted after the
 * call. ScanController takes ScanConfig, ScanMode and other wrappers as inputs, and ScanMode
 * mirrors a Java enum whose constants are read from static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Torrelio.Scankit.Bindings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Ob']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Ob", DoNotGenerateAcw=true)]
	public sealed class BitmapBuilder : global::Java.Lang.Object {

		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name; method and field IDs are found
		/// through it by the keys used below and kept for later calls, so the class name and every
		/// key must match the Java declarations exactly or the lookup fails when that member is
		/// first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/scankit/p/Ob", typeof (BitmapBuilder));

		/// <summary>
		/// Raw JNI class handle for other bindings that need this class; `new` hides the base
		/// Java.Lang.Object member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's own members lets inherited Java.Lang.Object code resolve members
		/// against the Java class above rather than java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, reports this binding's Java class and managed type to the
		/// Java.Lang.Object base, which uses them to tell this wrapper's own type apart from types
		/// derived from it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass, taken from the same members object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object, for example when GetObject turns a
		/// returned reference into a BitmapBuilder; transfer says whether this wrapper takes over
		/// that reference or leaves it with the caller.
		/// </summary>
		internal BitmapBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Ob']/constructor[@name='Ob' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BitmapBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// A non-zero handle means the base constructor already bound this wrapper to a Java
			// object, as when the Java side created it, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object through its no-argument constructor, matched by the JNI
				// signature "()V", and yields a local reference to it.
				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				// The wrapper takes over the local reference and keeps its own lasting reference,
				// so the Java object stays reachable after this constructor returns.
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature once the handle is set, so the
				// wrapper is already bound when that step runs.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Ob']/method[@name='a' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='com.galvorio.torrelio.ml.scan.TorrelioBuildBitmapOption']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;IIILcom/galvorio/torrelio/ml/scan/TorrelioBuildBitmapOption;)Landroid/graphics/Bitmap;", "")]
		public unsafe global::Android.Graphics.Bitmap? BuildBitmap (string? p0, int p1, int p2, int p3, global::Galvorio.Torrelio.Ml.Scan.TorrelioBuildBitmapOption? p4)
		{
			// A Java string local reference for p0; a null p0 gives IntPtr.Zero, which the Java
			// method sees as null.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			// The finally block frees that reference whether the call returns or throws, since
			// local references are a limited JNI resource.
			try {
				// The stackalloc buffer lives only for this call. Its slots must follow the JNI
				// signature in order: String, int, int, int, TorrelioBuildBitmapOption.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// The string goes in as its JNI handle, not as managed text.
				__args [0] = new JniArgumentValue (native_p0);
				// p1 to p3 pass through as Java ints unchanged; no range checks are made here, so
				// any limits on them are enforced, if at all, by the Java method.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				// Passes the option object's handle, or IntPtr.Zero for null, which reaches Java
				// as a null argument.
				__args [4] = new JniArgumentValue ((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
				// Found by name plus full signature; the abstract form calls the method virtually
				// on this Java object and returns a local reference to the result.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("a.(Ljava/lang/String;IIILcom/galvorio/torrelio/ml/scan/TorrelioBuildBitmapOption;)Landroid/graphics/Bitmap;", this, __args);
				// Wraps the returned reference as a Bitmap and takes it over; a null result from
				// Java comes back as null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p4's wrapper alive until the Java call has finished, so its handle cannot
				// be released by collection while Java still uses it.
				GC.KeepAlive (p4);
			}
		}
	}
}
namespace Com.Galvorio.Torrelio.Scankit.Bindings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Oc", DoNotGenerateAcw=true)]
	public sealed class ScanController : global::Java.Lang.Object {

		/// <summary>
		/// Same role as in BitmapBuilder, bound to the Java class Oc.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/scankit/p/Oc", typeof (ScanController));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// As in BitmapBuilder, lets the runtime wrap an existing Java object of this class.
		/// </summary>
		internal ScanController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/constructor[@name='Oc' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ScanController () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
			// Same guard and three-step creation as BitmapBuilder's constructor.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='a' and count(parameter)=0]"
		[global::Android.Runtime.Register ("a", "()Lcom/galvorio/torrelio/scankit/p/Ic;", "")]
		public unsafe global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanConfig? GetConfig ()
		{
			// The signature says a takes no arguments and returns an object of the Java class Ic,
			// which is wrapped as ScanConfig.
			const string __id = "a.()Lcom/galvorio/torrelio/scankit/p/Ic;";
			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Null when the Java method returns null; otherwise the new wrapper owns the
				// returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.scankit.p.Ic']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(Lcom/galvorio/torrelio/scankit/p/Ic;)V", "")]
		public unsafe void Process (global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanConfig? p0)
		{
			// The four Process overloads share the Java name a and differ only in parameter type,
			// so each key carries its full signature to pick the right Java overload; reusing
			// another overload's key would reach a different method.
			const string __id = "a.(Lcom/galvorio/torrelio/scankit/p/Ic;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null config reaches the Java method as a null argument.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0's wrapper alive for the whole call, as in BuildBitmap.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.scankit.p.Pa']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(Lcom/galvorio/torrelio/scankit/p/Pa;)V", "")]
		public unsafe void Process (global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode? p0)
		{
			// Overload taking ScanMode, the wrapper for the Java enum Pa further down; the
			// constant's handle is passed as is.
			const string __id = "a.(Lcom/galvorio/torrelio/scankit/p/Pa;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.scankit.p.Va']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(Lcom/galvorio/torrelio/scankit/p/Va;)V", "")]
		public unsafe void Process (global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanType? p0)
		{
			// Overload for ScanType, tied to the Java class Va only through this signature.
			const string __id = "a.(Lcom/galvorio/torrelio/scankit/p/Va;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='a' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.scankit.p.Ya']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(Lcom/galvorio/torrelio/scankit/p/Ya;)V", "")]
		public unsafe void Process (global::Com.Galvorio.Torrelio.Scankit.Bindings.FrameSource? p0)
		{
			// Overload for FrameSource, tied to the Java class Ya the same way.
			const string __id = "a.(Lcom/galvorio/torrelio/scankit/p/Ya;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='a' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(I)Z", "")]
		public static unsafe bool IsSupported (int p0)
		{
			// Static method: "(I)Z" takes one int and returns a boolean, so no instance or
			// KeepAlive is involved.
			const string __id = "a.(I)Z";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Static call on the class itself; the JNI boolean comes back directly as a bool, with
			// no reference to free.
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Oc']/method[@name='b' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("b", "(I)V", "")]
		public unsafe void SetMode (int p0)
		{
			// Java name b with "(I)V": one int in, nothing out; the int passes unchanged.
			const string __id = "b.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Only an int is passed, so unlike the Process overloads there is no wrapper to
				// keep alive.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
			}
		}
	}
}
namespace Com.Galvorio.Torrelio.Scankit.Bindings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='P']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/P", DoNotGenerateAcw=true)]
	public sealed class ScanLookup : global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanAlgorithmBase {

		/// <summary>
		/// Bound to the Java class P; unlike the other wrappers here, this one derives from
		/// ScanAlgorithmBase rather than directly from Java.Lang.Object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/scankit/p/P", typeof (ScanLookup));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Wraps an existing Java object of this class, as for the other wrappers.
		/// </summary>
		internal ScanLookup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='P']/constructor[@name='P' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ScanLookup () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard and creation steps as the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			try {
				var __rm = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='P']/field[@name='a']"
		[global::Android.Runtime.Register ("a")]
		public static global::System.Collections.Generic.IList<int[]> Tables {
			// "[[I" is the JNI type of int[][], so field a holds an array of int arrays, whose
			// rows Java allows to differ in length.
			get {
				// Each get reads the static field through JNI again and wraps the result in a new
				// JavaArray list, so code that indexes it in a loop can keep the returned list
				// instead of reading the property each time.
				return global::Android.Runtime.JavaArray<int[]>.FromJniHandle (_members.StaticFields.GetObjectValue ("a.[[I").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
namespace Com.Galvorio.Torrelio.Scankit.Bindings {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Pa']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Pa", DoNotGenerateAcw=true)]
	public sealed class ScanMode : global::Java.Lang.Enum {

		/// <summary>
		/// Reads the enum constant from the Java static field b on each access; Fast and Accurate
		/// below do the same with fields c and d.
		/// </summary>
		[global::Android.Runtime.Register ("b")]
		public static global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode Default {
			get {
				// The field's type in the key, "Lcom/galvorio/torrelio/scankit/p/Pa;", must match
				// the Java declaration for the lookup to succeed.
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode> (_members.StaticFields.GetObjectValue ("b.Lcom/galvorio/torrelio/scankit/p/Pa;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("c")]
		public static global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode Fast {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode> (_members.StaticFields.GetObjectValue ("c.Lcom/galvorio/torrelio/scankit/p/Pa;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("d")]
		public static global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode Accurate {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode> (_members.StaticFields.GetObjectValue ("d.Lcom/galvorio/torrelio/scankit/p/Pa;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Declared after the three properties but set by the type's static initializer before any
		/// of its members can run, so the properties can rely on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/scankit/p/Pa", typeof (ScanMode));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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
		/// Every constant read above comes back as a Java reference that GetObject wraps through
		/// this constructor.
		/// </summary>
		internal ScanMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Pa']/method[@name='a' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "()I", "")]
		public unsafe int GetCode ()
		{
			// "()I": no arguments and an int result, read virtually from this constant.
			const string __id = "a.()I";
			try {
				// An int comes back by value, so there is no reference to release.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Pa']/method[@name='a' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("a", "(I)Lcom/galvorio/torrelio/scankit/p/Pa;", "")]
		public static unsafe global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode? FromCode (int p0)
		{
			// Static method taking an int and returning a Pa constant; if Java returns null, so
			// does this method.
			const string __id = "a.(I)Lcom/galvorio/torrelio/scankit/p/Pa;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Pa']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/galvorio/torrelio/scankit/p/Pa;", "")]
		public static unsafe global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode? ValueOf (string? p0)
		{
			// Java's enum valueOf matches Java constant names, and the static fields read above
			// are named b, c and d rather than Default, Fast or Accurate; a name with no match
			// throws IllegalArgumentException and a null name NullPointerException, which surface
			// in managed code as Java exceptions.
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/galvorio/torrelio/scankit/p/Pa;";
			// A null p0 becomes a null Java string.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Freed in finally so the local reference does not outlive the call, even when
				// valueOf throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Pa']/method[@name='values' and count(parameter)=0]"
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1910:DoNotCompareFunctionPointersDirectly", Justification = "Required to compare Action<T> instances; see https://github.com/xamarin/xamarin-android/issues/8613.")]
		[global::Android.Runtime.Register ("values", "()[Lcom/galvorio/torrelio/scankit/p/Pa;", "")]
		public static unsafe global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode[] Values ()
		{
			// Java's enum values() builds a fresh array of all constants, in declaration order, on
			// each call.
			const string __id = "values.()[Lcom/galvorio/torrelio/scankit/p/Pa;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// JNIEnv.GetArray turns the Java array into a managed array and takes over the
				// returned reference; the cast is needed because GetArray returns a plain Array.
				return (global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Galvorio.Torrelio.Scankit.Bindings.ScanMode));
			} finally {
			}
		}
	}
}
