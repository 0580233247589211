/*
 * Exposes a Java image-frame class, its nested Property, Property.Ext and three builder classes to
 * C# through JNI. Each wrapper keeps a static JniPeerMembers table for its Java class; members
 * look up Java methods by "name.signature" keys, pack arguments into stack-allocated
 * JniArgumentValue slots, invoke, and wrap any returned local reference in a managed peer that
 * takes ownership of it. Virtual members also carry a connector: a lazily cached delegate around a
 * static n_ callback, so a call made on the Java side can reach a C# override. Frames come from
 * the static From* factories or from MLFrame.Creator, and Property and Ext are assembled through
 * their own Creator classes, whose setters return the builder so calls can be chained before
 * Create or Build. Managed object arguments are held with GC.KeepAlive until each JNI call
 * returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Mlsdk.Common;

// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']"
[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLFrame", DoNotGenerateAcw=true)]
public partial class MLFrame : global::Java.Lang.Object {
	// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/field[@name='SCREEN_FIRST_QUADRANT']"
	[Register ("SCREEN_FIRST_QUADRANT")]
	public const int ScreenFirstQuadrant = (int)0;
	// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/field[@name='SCREEN_FOURTH_QUADRANT']"
	[Register ("SCREEN_FOURTH_QUADRANT")]
	public const int ScreenFourthQuadrant = (int)3;
	// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/field[@name='SCREEN_SECOND_QUADRANT']"
	[Register ("SCREEN_SECOND_QUADRANT")]
	public const int ScreenSecondQuadrant = (int)1;
	// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/field[@name='SCREEN_THIRD_QUADRANT']"
	[Register ("SCREEN_THIRD_QUADRANT")]
	public const int ScreenThirdQuadrant = (int)2;
	/// <summary>
	/// JNI class handle for the Java MLFrame class, read from the shared _members table, so code
	/// elsewhere in the assembly can name the class without a separate lookup.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			// The class reference is resolved and cached by _members, so repeated reads reuse the
			// same lookup.
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the runtime the same static member table that every call in this class uses, so method
	/// IDs are resolved and cached once per Java class, not per instance.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Class handle the runtime treats as this binding's boundary; with ThresholdType it lets the
	/// runtime tell a managed subclass apart from this binding when it dispatches calls.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		// Same handle as class_ref; both read the one cached peer type in _members.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Managed type recorded in _members for this binding, which is MLFrame itself, not the runtime
	/// type of a subclass instance.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when the runtime wraps a Java object that already exists; transfer says whether the new
	/// wrapper takes over the passed reference or only borrows it.
	/// </summary>
	protected MLFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// Static table tying the Java class name to MLFrame; every __id string in this class is
	/// resolved against it, so the name here must match the class name in the Register attribute on
	/// MLFrame.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLFrame", typeof (MLFrame));
	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/constructor[@name='MLFrame' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe MLFrame () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A handle is already attached when the peer is being set up from an existing Java object;
		// returning here stops a second Java instance from being made.
		if (Handle != IntPtr.Zero)
			return;

		// Passing GetType() instead of typeof(MLFrame) means a managed subclass gets its own Java
		// class instantiated, not the plain MLFrame class.
		JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
		// The handle must be set before FinishCreateInstance: the Java constructor may call
		// overridden methods back into C#, and those callbacks find this peer through the handle.
		// TransferLocalRef makes the wrapper the owner of the new local reference.
		SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
		// Runs the Java no-argument constructor on the object allocated above; the "()V" signature
		// must match the one given to StartCreateInstance.
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Cached connector delegate for the getByteBuffer override path; it stays null until the
	/// runtime first asks for it and is then reused.
	/// </summary>
	static Delegate? cb_getByteBuffer;
#pragma warning disable 0169
	/// <summary>
	/// Named as the connector in the Register attribute on ByteBuffer's getter; the runtime calls
	/// it when a managed subclass overrides ByteBuffer and registers the returned delegate for the
	/// Java method.
	/// </summary>
	static Delegate GetGetByteBufferHandler ()
	{
		// Creates the delegate only on the first request; later requests return the same instance.
		if (cb_getByteBuffer is null)
			cb_getByteBuffer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetByteBuffer);
		return cb_getByteBuffer;
	}

	/// <summary>
	/// Entry point for Java calling getByteBuffer on a managed subclass instance: it finds the
	/// managed peer, reads the virtual ByteBuffer so the override runs, and hands the result back
	/// as a JNI handle.
	/// </summary>
	static IntPtr n_GetByteBuffer (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because native__this belongs to the JNI call frame; the wrapper must not
		// release it. The null-forgiving mark assumes Java only calls this on an object that has a
		// managed peer.
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// ToLocalJniHandle gives Java a fresh local reference, leaving the managed wrapper's own
		// reference untouched.
		return JNIEnv.ToLocalJniHandle (__this.ByteBuffer);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='getByteBuffer' and count(parameter)=0]"
	public virtual unsafe global::Java.Nio.ByteBuffer? ByteBuffer {
		// Binds the getter to Java getByteBuffer with signature "()Ljava/nio/ByteBuffer;" and
		// names GetGetByteBufferHandler as its connector.
		[Register ("getByteBuffer", "()Ljava/nio/ByteBuffer;", "GetGetByteBufferHandler")]
		get {
			// The "name.signature" key _members uses to find and cache the Java method ID; it must
			// match the Register attribute exactly.
			const string __id = "getByteBuffer.()Ljava/nio/ByteBuffer;";
			// Virtual invocation, so that for a managed subclass the call is dispatched through
			// Java and reaches whichever implementation applies.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// TransferLocalRef makes the returned wrapper responsible for the local reference from
			// the call; a Java null result comes back as a C# null, hence the nullable type.
			return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Connector cache for PreviewBitmap; each overridable member keeps its own field so its
	/// delegate is made and reused independently.
	/// </summary>
	static Delegate? cb_getPreviewBitmap;
#pragma warning disable 0169
	/// <summary>
	/// Returns the delegate the runtime registers for getPreviewBitmap when a subclass overrides
	/// PreviewBitmap; built once, then returned as is.
	/// </summary>
	static Delegate GetGetPreviewBitmapHandler ()
	{
		if (cb_getPreviewBitmap is null)
			cb_getPreviewBitmap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPreviewBitmap);
		return cb_getPreviewBitmap;
	}

	/// <summary>
	/// Java-to-C# path for getPreviewBitmap: resolves the peer without taking its reference, reads
	/// the virtual property, and returns a new local reference to the Bitmap, or a zero handle for
	/// null.
	/// </summary>
	static IntPtr n_GetPreviewBitmap (IntPtr jnienv, IntPtr native__this)
	{
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.PreviewBitmap);
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='getPreviewBitmap' and count(parameter)=0]"
	public virtual unsafe global::Android.Graphics.Bitmap? PreviewBitmap {
		// Getter-only registration: getPreviewBitmap has no setter counterpart, so PreviewBitmap
		// is read-only on the C# side.
		[Register ("getPreviewBitmap", "()Landroid/graphics/Bitmap;", "GetGetPreviewBitmapHandler")]
		get {
			const string __id = "getPreviewBitmap.()Landroid/graphics/Bitmap;";
			// Same virtual object-call pattern as ByteBuffer; only the method key and the wrapper
			// type of the result differ.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The result is wrapped as an Android Bitmap peer that now owns the local reference
			// returned by Java.
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Connector cache for the getter half of RecMode; the setter has its own field,
	/// cb_setRecMode_I.
	/// </summary>
	static Delegate? cb_getRecMode;
#pragma warning disable 0169
	/// <summary>
	/// The runtime calls this when a subclass overrides the RecMode getter; the returned delegate
	/// wraps n_GetRecMode.
	/// </summary>
	static Delegate GetGetRecModeHandler ()
	{
		if (cb_getRecMode is null)
			cb_getRecMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetRecMode);
		return cb_getRecMode;
	}

	/// <summary>
	/// Returns the int straight through: primitives need no reference conversion, unlike the object
	/// callbacks above.
	/// </summary>
	static int n_GetRecMode (IntPtr jnienv, IntPtr native__this)
	{
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.RecMode;
	}
#pragma warning restore 0169

	/// <summary>
	/// Setter connectors are cached apart from getter ones because Java sees getRecMode and
	/// setRecMode as separate methods.
	/// </summary>
	static Delegate? cb_setRecMode_I;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate for setRecMode; it wraps n_SetRecMode_I, which takes the extra int
	/// argument.
	/// </summary>
	static Delegate GetSetRecMode_IHandler ()
	{
		if (cb_setRecMode_I is null)
			cb_setRecMode_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetRecMode_I);
		return cb_setRecMode_I;
	}

	/// <summary>
	/// Java-to-C# path for setRecMode: the int from Java is assigned to the virtual property, so an
	/// overriding setter sees writes made from Java code.
	/// </summary>
	static void n_SetRecMode_I (IntPtr jnienv, IntPtr native__this, int recMode)
	{
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.RecMode = recMode;
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='getRecMode' and count(parameter)=0]"
	public virtual unsafe int RecMode {
		// Getter maps to getRecMode, signature "()I", one int return and no arguments.
		[Register ("getRecMode", "()I", "GetGetRecModeHandler")]
		get {
			const string __id = "getRecMode.()I";
			// InvokeVirtualInt32Method returns the Java int as a C# int directly; no wrapper and
			// no reference to release.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}
		// Setter maps to setRecMode, signature "(I)V", with its own connector name.
		[Register ("setRecMode", "(I)V", "GetSetRecMode_IHandler")]
		set {
			const string __id = "setRecMode.(I)V";
			// One stack slot for the single int argument; it is valid only for this call, which is
			// all JNI needs.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			// Void virtual call; any Java exception thrown by setRecMode surfaces from this line.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
	}

	/// <summary>
	/// Connector cache for acquireGrayByteBuffer, which is bound as a method, not a property.
	/// </summary>
	static Delegate? cb_acquireGrayByteBuffer;
#pragma warning disable 0169
	/// <summary>
	/// Hands the runtime the delegate used when a subclass overrides AcquireGrayByteBuffer.
	/// </summary>
	static Delegate GetAcquireGrayByteBufferHandler ()
	{
		if (cb_acquireGrayByteBuffer is null)
			cb_acquireGrayByteBuffer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AcquireGrayByteBuffer);
		return cb_acquireGrayByteBuffer;
	}

	/// <summary>
	/// Java-to-C# callback: calls the virtual AcquireGrayByteBuffer on the peer and returns a new
	/// local reference to whatever buffer it yields.
	/// </summary>
	static IntPtr n_AcquireGrayByteBuffer (IntPtr jnienv, IntPtr native__this)
	{
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.AcquireGrayByteBuffer ());
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='acquireGrayByteBuffer' and count(parameter)=0]"
	[Register ("acquireGrayByteBuffer", "()Ljava/nio/ByteBuffer;", "GetAcquireGrayByteBufferHandler")]
	public virtual unsafe global::Java.Nio.ByteBuffer? AcquireGrayByteBuffer ()
	{
		// Method key matching the Register attribute: name acquireGrayByteBuffer, no arguments,
		// ByteBuffer result.
		const string __id = "acquireGrayByteBuffer.()Ljava/nio/ByteBuffer;";
		// Each call goes to Java again; the C# side keeps no copy of the buffer between calls.
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// The result is a ByteBuffer peer owning the returned reference, or null if Java returned
		// null.
		return global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Connector cache for acquireProperty.
	/// </summary>
	static Delegate? cb_acquireProperty;
#pragma warning disable 0169
	/// <summary>
	/// Supplies the delegate that lets an override of AcquireProperty answer Java calls.
	/// </summary>
	static Delegate GetAcquirePropertyHandler ()
	{
		if (cb_acquireProperty is null)
			cb_acquireProperty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AcquireProperty);
		return cb_acquireProperty;
	}

	/// <summary>
	/// Java-to-C# callback for acquireProperty; the Property result is turned into a fresh local
	/// reference for Java.
	/// </summary>
	static IntPtr n_AcquireProperty (IntPtr jnienv, IntPtr native__this)
	{
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.AcquireProperty ());
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='acquireProperty' and count(parameter)=0]"
	[Register ("acquireProperty", "()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;", "GetAcquirePropertyHandler")]
	public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property? AcquireProperty ()
	{
		// The JNI signature names the nested Java class with '$' ("MLFrame$Property"), which is
		// how JNI spells nested classes.
		const string __id = "acquireProperty.()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;";
		// Virtual call with no arguments, so a null argument pointer is passed.
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// Wrapped as the Property binding, whose own Register attribute carries the same
		// "MLFrame$Property" name.
		return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='create' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
	[Register ("create", "(II)Landroid/util/Pair;", "")]
	public unsafe global::Android.Util.Pair? Create (int width, int height)
	{
		// Non-virtual member: its Register attribute has an empty connector, so Java calls to
		// create never route into C#.
		const string __id = "create.(II)Landroid/util/Pair;";
		// Two slots, in the Java parameter order width then height, matching "(II)".
		JniArgumentValue* __args = stackalloc JniArgumentValue [2];
		__args [0] = new JniArgumentValue (width);
		__args [1] = new JniArgumentValue (height);
		// InvokeNonvirtualObjectMethod calls the Java method declared on MLFrame directly,
		// skipping virtual dispatch; this suits a C# member that cannot be overridden.
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
		// Returns an android.util.Pair wrapper; the signature carries no element types, so callers
		// have to know what the pair holds from the Java API.
		return global::Java.Lang.Object.GetObject<global::Android.Util.Pair> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='fromBitmap' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
	[Register ("fromBitmap", "(Landroid/graphics/Bitmap;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "")]
	public static unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? FromBitmap (global::Android.Graphics.Bitmap? bitmap)
	{
		// Static factory; the key is resolved in the StaticMethods part of _members, not
		// InstanceMethods.
		const string __id = "fromBitmap.(Landroid/graphics/Bitmap;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
		// The try wraps the whole call so GC.KeepAlive in finally runs even if Java throws.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null bitmap is sent as a zero handle, the JNI form of Java null; the cast reaches
			// the Handle of Java.Lang.Object.
			__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
			// Static call with no receiver object; only the argument slots are passed.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The new frame is wrapped as MLFrame and owns the local reference Java returned.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the Bitmap wrapper reachable until the call has returned, so its finalizer
			// cannot release the Java reference while Java is still using it.
			GC.KeepAlive (bitmap);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='fromByteArray' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property']]"
	[Register ("fromByteArray", "([BLcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "")]
	public static unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? FromByteArray (byte[]? bytes, global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property? property)
	{
		// Static factory taking raw bytes plus a Property; the signature's "[B" is a Java byte
		// array.
		const string __id = "fromByteArray.([BLcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
		// NewArray copies the managed bytes into a new Java byte array before the call; for
		// example, a 4-byte array {1,2,3,4} becomes a Java byte[4] holding the same values. It
		// runs before the try, so the finally only sees an array that was actually made.
		IntPtr native_bytes = JNIEnv.NewArray (bytes);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_bytes);
			// Property derives directly from Java.Lang.Object, so its Handle is read without a
			// cast; null again becomes Java null.
			__args [1] = new JniArgumentValue ((property == null) ? IntPtr.Zero : property.Handle);
			// Static call; both arguments are in the slots above.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Copy-back and release only run for a non-null input.
			if (bytes != null) {
				// Copies any changes Java made to its array back into the caller's array: if Java
				// set the first byte of the {1,2,3,4} example to 9, the caller's array reads
				// {9,2,3,4} afterwards.
				JNIEnv.CopyArray (native_bytes, bytes);
				// Frees the temporary Java array; it must come after CopyArray, which still reads
				// from it.
				JNIEnv.DeleteLocalRef (native_bytes);
			}
			// Keeps the managed array reachable until the copy-back has finished.
			GC.KeepAlive (bytes);
			// Keeps the Property wrapper, and through it its Java reference, alive for the whole
			// call.
			GC.KeepAlive (property);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='fromByteBuffer' and count(parameter)=2 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property']]"
	[Register ("fromByteBuffer", "(Ljava/nio/ByteBuffer;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "")]
	public static unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? FromByteBuffer (global::Java.Nio.ByteBuffer? byteBuffer, global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property? property)
	{
		// Static factory from a Java ByteBuffer plus a Property.
		const string __id = "fromByteBuffer.(Ljava/nio/ByteBuffer;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The buffer's own Java reference is passed, so Java works on the caller's buffer;
			// unlike FromByteArray, nothing is copied on the managed side and nothing is copied
			// back.
			__args [0] = new JniArgumentValue ((byteBuffer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) byteBuffer).Handle);
			__args [1] = new JniArgumentValue ((property == null) ? IntPtr.Zero : property.Handle);
			// Static invocation; the result is a new MLFrame reference, or null.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Both wrappers stay reachable until after the call, so neither Java reference can be
			// dropped mid-call.
			GC.KeepAlive (byteBuffer);
			GC.KeepAlive (property);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='fromFilePath' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.net.Uri']]"
	[Register ("fromFilePath", "(Landroid/content/Context;Landroid/net/Uri;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "")]
	public static unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? FromFilePath (global::Android.Content.Context? context, global::Android.Net.Uri? uri)
	{
		// Static factory from an Android Context and Uri; either may be null, and both are
		// forwarded as they are.
		const string __id = "fromFilePath.(Landroid/content/Context;Landroid/net/Uri;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Context and Uri are sent as their existing Java handles; no data is read on the
			// managed side.
			__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
			__args [1] = new JniArgumentValue ((uri == null) ? IntPtr.Zero : ((global::Java.Lang.Object) uri).Handle);
			// Any file access happens inside the Java call; exceptions raised there propagate from
			// this line.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Context and Uri are kept alive until the call has returned.
			GC.KeepAlive (context);
			GC.KeepAlive (uri);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='fromMediaImage' and count(parameter)=2 and parameter[1][@type='android.media.Image'] and parameter[2][@type='int']]"
	[Register ("fromMediaImage", "(Landroid/media/Image;I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "")]
	public static unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? FromMediaImage (global::Android.Media.Image? image, int quadrant)
	{
		// Static factory from an android.media.Image and a quadrant int.
		const string __id = "fromMediaImage.(Landroid/media/Image;I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((image == null) ? IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
			// The quadrant goes to Java as a raw int. The ScreenFirstQuadrant to
			// ScreenFourthQuadrant constants are the named values 0, 1, 2 and 3, and nothing here
			// rejects other values.
			__args [1] = new JniArgumentValue (quadrant);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// The result wraps the reference Java returned, which may be null.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the Image wrapper reachable during the call.
			GC.KeepAlive (image);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='getFrame' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
	[Register ("getFrame", "(ZZ)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "")]
	public unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? GetFrame (bool bitmapOnly, bool nv21BufferOnly)
	{
		// Instance method with two boolean flags, signature "(ZZ)", returning another MLFrame.
		const string __id = "getFrame.(ZZ)Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
		JniArgumentValue* __args = stackalloc JniArgumentValue [2];
		// Each bool is marshalled as a JNI boolean, first bitmapOnly then nv21BufferOnly, matching
		// the Java parameter order.
		__args [0] = new JniArgumentValue (bitmapOnly);
		__args [1] = new JniArgumentValue (nv21BufferOnly);
		// Non-virtual call on this instance; the returned frame is a separate wrapper, not
		// necessarily this one.
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
		return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='initialize' and count(parameter)=0]"
	[Register ("initialize", "()V", "")]
	public unsafe void Initialize ()
	{
		// No-argument, no-result Java call on this frame.
		const string __id = "initialize.()V";
		// Non-virtual: a C# subclass cannot change what Initialize does, and Java calls to
		// initialize stay in Java.
		_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
	}

	/// <summary>
	/// Connector cache for readBitmap.
	/// </summary>
	static Delegate? cb_readBitmap;
#pragma warning disable 0169
	/// <summary>
	/// Delegate factory the runtime uses when a subclass overrides ReadBitmap.
	/// </summary>
	static Delegate GetReadBitmapHandler ()
	{
		if (cb_readBitmap is null)
			cb_readBitmap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadBitmap);
		return cb_readBitmap;
	}

	/// <summary>
	/// Java-to-C# callback: runs the virtual ReadBitmap on the peer and returns its Bitmap as a new
	/// local reference.
	/// </summary>
	static IntPtr n_ReadBitmap (IntPtr jnienv, IntPtr native__this)
	{
		global::Galvorio.Torrelio.Mlsdk.Common.MLFrame __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.ReadBitmap ());
	}
#pragma warning restore 0169

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='readBitmap' and count(parameter)=0]"
	[Register ("readBitmap", "()Landroid/graphics/Bitmap;", "GetReadBitmapHandler")]
	public virtual unsafe global::Android.Graphics.Bitmap? ReadBitmap ()
	{
		// Key for readBitmap with no arguments and a Bitmap result.
		const string __id = "readBitmap.()Landroid/graphics/Bitmap;";
		// Virtual dispatch, so overrides of ReadBitmap are honoured when called from C#.
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// The Bitmap wrapper owns the returned local reference.
		return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='rotate' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
	[Register ("rotate", "(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;", "")]
	public static unsafe global::Android.Graphics.Bitmap? Rotate (global::Android.Graphics.Bitmap? bitmap, int quadrant)
	{
		// Static helper taking a Bitmap and a quadrant and returning a Bitmap; whether that is the
		// same Java object is decided in Java.
		const string __id = "rotate.(Landroid/graphics/Bitmap;I)Landroid/graphics/Bitmap;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null bitmap is passed as Java null; the call is still made.
			__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
			// Quadrant is forwarded unchecked, like in FromMediaImage.
			__args [1] = new JniArgumentValue (quadrant);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the source Bitmap alive until Java returns.
			GC.KeepAlive (bitmap);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame']/method[@name='wrapJpeg' and count(parameter)=1 and parameter[1][@type='boolean']]"
	[Register ("wrapJpeg", "(Z)[B", "")]
	public unsafe byte[]? WrapJpeg (bool bitmapOnly)
	{
		// Returns a Java byte array, "[B", depending on one boolean flag.
		const string __id = "wrapJpeg.(Z)[B";
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		// The single flag is marshalled as a JNI boolean.
		__args [0] = new JniArgumentValue (bitmapOnly);
		// Non-virtual call on this frame.
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
		// GetArray copies the Java byte array into a new managed byte[] of the same length, and
		// TransferLocalRef releases the Java reference afterwards; the cast is needed because
		// GetArray returns a general Array.
		return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLFrame$Creator", DoNotGenerateAcw=true)]
	public partial class Creator : global::Java.Lang.Object {

		/// <summary>
		/// Class handle for the nested Java class "MLFrame$Creator", resolved through this nested
		/// class's own table, not MLFrame's.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the builder's member table to the runtime, giving one method-ID cache for all
		/// builder calls.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Boundary handle the runtime uses to tell a managed subclass of this builder from the
		/// binding itself.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type stored in the builder's table, which is this Creator class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java builder; transfer controls ownership of the passed reference.
		/// </summary>
		protected Creator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Declares a separate _members in this nested class; it hides the outer MLFrame._members,
		/// so every key below is looked up on "MLFrame$Creator".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLFrame$Creator", typeof (Creator));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/constructor[@name='MLFrame.Creator' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Creator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when a handle is already attached, as in the outer
			// constructor.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java builder, using the runtime type so a managed subclass gets its
			// own Java class.
			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Attaches the handle before the Java constructor runs, so callbacks made during
			// construction reach this peer.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the "()V" constructor selected above.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Connector cache for the builder's create method; this field belongs to Creator and is
		/// separate from the outer class's fields.
		/// </summary>
		static Delegate? cb_create;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate the runtime registers when a subclass overrides Create.
		/// </summary>
		static Delegate GetCreateHandler ()
		{
			if (cb_create is null)
				cb_create = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Create);
			return cb_create;
		}

		/// <summary>
		/// Java-to-C# callback for create: runs the virtual Create on the builder peer and returns
		/// the new frame as a local reference.
		/// </summary>
		static IntPtr n_Create (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Create ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='create' and count(parameter)=0]"
		[Register ("create", "()Lcom/galvorio/torrelio/mlsdk/common/MLFrame;", "GetCreateHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame? Create ()
		{
			// Finishes the builder: takes whatever was set through the setters below and asks Java
			// for an MLFrame.
			const string __id = "create.()Lcom/galvorio/torrelio/mlsdk/common/MLFrame;";
			// Virtual call, so an override of Create can replace how the frame is produced.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Returns the frame wrapper, which owns the reference Java gave back.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector cache for setBitmap; the field name repeats the JNI parameter type so
		/// overloads would not clash.
		/// </summary>
		static Delegate? cb_setBitmap_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the delegate for overrides of SetBitmap, wrapping the callback that takes one
		/// reference argument.
		/// </summary>
		static Delegate GetSetBitmap_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setBitmap_Landroid_graphics_Bitmap_ is null)
				cb_setBitmap_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetBitmap_Landroid_graphics_Bitmap_);
			return cb_setBitmap_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Java-to-C# callback for setBitmap; Java passes the builder and the Bitmap as raw
		/// handles.
		/// </summary>
		static IntPtr n_SetBitmap_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_bitmap)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Bitmap argument is wrapped with DoNotTransfer because its reference belongs to
			// the JNI call frame; it may be null.
			global::Android.Graphics.Bitmap? bitmap = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_bitmap, JniHandleOwnership.DoNotTransfer);
			// Returns the builder from the override as a new local reference, keeping the
			// chained-setter style on the Java side as well.
			return JNIEnv.ToLocalJniHandle (__this.SetBitmap (bitmap));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='setBitmap' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("setBitmap", "(Landroid/graphics/Bitmap;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;", "GetSetBitmap_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator? SetBitmap (global::Android.Graphics.Bitmap? bitmap)
		{
			// Key for setBitmap taking a Bitmap and returning the builder type.
			const string __id = "setBitmap.(Landroid/graphics/Bitmap;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null becomes Java null; otherwise the Bitmap's existing handle is passed.
				__args [0] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
				// Virtual call, so a subclass override of SetBitmap is used.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns a wrapper for the builder Java returns, which lets the next setter be
				// chained onto it.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Bitmap wrapper reachable until Java has the value.
				GC.KeepAlive (bitmap);
			}
		}

		/// <summary>
		/// Connector cache for setFramePropertyExt.
		/// </summary>
		static Delegate? cb_setFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of SetFramePropertyExt.
		/// </summary>
		static Delegate GetSetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_Handler ()
		{
			if (cb_setFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_ is null)
				cb_setFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_);
			return cb_setFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_;
		}

		/// <summary>
		/// Java-to-C# callback; the Ext argument is wrapped without taking ownership of its
		/// reference.
		/// </summary>
		static IntPtr n_SetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ext)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext? ext = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (native_ext, JniHandleOwnership.DoNotTransfer);
			// Passes the override's returned builder back to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetFramePropertyExt (ext));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='setFramePropertyExt' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property.Ext']]"
		[Register ("setFramePropertyExt", "(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;", "GetSetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_Handler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator? SetFramePropertyExt (global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext? ext)
		{
			// Key for setFramePropertyExt, whose parameter is the doubly nested Java class
			// "MLFrame$Property$Ext".
			const string __id = "setFramePropertyExt.(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Ext derives directly from Java.Lang.Object, so its Handle needs no cast; null
				// becomes Java null.
				__args [0] = new JniArgumentValue ((ext == null) ? IntPtr.Zero : ext.Handle);
				// Virtual call with the single Ext argument.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the Ext wrapper alive across the call.
				GC.KeepAlive (ext);
			}
		}

		/// <summary>
		/// Connector cache for the builder's setItemIdentity.
		/// </summary>
		static Delegate? cb_setItemIdentity_I;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory used when a subclass overrides SetItemIdentity.
		/// </summary>
		static Delegate GetSetItemIdentity_IHandler ()
		{
			if (cb_setItemIdentity_I is null)
				cb_setItemIdentity_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetItemIdentity_I);
			return cb_setItemIdentity_I;
		}

		/// <summary>
		/// Java-to-C# callback: forwards the int to the virtual SetItemIdentity and returns its
		/// builder as a handle.
		/// </summary>
		static IntPtr n_SetItemIdentity_I (IntPtr jnienv, IntPtr native__this, int itemIdentity)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetItemIdentity (itemIdentity));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='setItemIdentity' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setItemIdentity", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;", "GetSetItemIdentity_IHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator? SetItemIdentity (int itemIdentity)
		{
			// Key for setItemIdentity taking one int.
			const string __id = "setItemIdentity.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The identity value is forwarded to Java as is; this wrapper sets no range on it.
			__args [0] = new JniArgumentValue (itemIdentity);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Returns the builder for chaining.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector cache for setQuadrant.
		/// </summary>
		static Delegate? cb_setQuadrant_I;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of SetQuadrant.
		/// </summary>
		static Delegate GetSetQuadrant_IHandler ()
		{
			if (cb_setQuadrant_I is null)
				cb_setQuadrant_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetQuadrant_I);
			return cb_setQuadrant_I;
		}

		/// <summary>
		/// Java-to-C# callback for setQuadrant; the int arrives as quad and is passed on unchanged.
		/// </summary>
		static IntPtr n_SetQuadrant_I (IntPtr jnienv, IntPtr native__this, int quad)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetQuadrant (quad));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='setQuadrant' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setQuadrant", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;", "GetSetQuadrant_IHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator? SetQuadrant (int quad)
		{
			// Key for setQuadrant taking one int.
			const string __id = "setQuadrant.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Expected values are the quadrant constants 0 to 3; any int is still passed through.
			__args [0] = new JniArgumentValue (quad);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Returns the builder wrapper.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector cache for setTimestamp on the frame builder, which takes a 64-bit value.
		/// </summary>
		static Delegate? cb_setTimestamp_J;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory whose callback has a long parameter, unlike the int-based setters
		/// above.
		/// </summary>
		static Delegate GetSetTimestamp_JHandler ()
		{
			if (cb_setTimestamp_J is null)
				cb_setTimestamp_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_SetTimestamp_J);
			return cb_setTimestamp_J;
		}

		/// <summary>
		/// Java-to-C# callback; timestamp arrives as a Java long, the same width as C# long.
		/// </summary>
		static IntPtr n_SetTimestamp_J (IntPtr jnienv, IntPtr native__this, long timestamp)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SetTimestamp (timestamp));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='setTimestamp' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setTimestamp", "(J)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;", "GetSetTimestamp_JHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator? SetTimestamp (long timestamp)
		{
			// Signature "(J)" marks a Java long argument.
			const string __id = "setTimestamp.(J)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The long is stored as a 64-bit JNI value, so large timestamps keep every bit.
			__args [0] = new JniArgumentValue (timestamp);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Returns the builder for chaining.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector cache for writeByteBufferData, the only builder setter here with four
		/// parameters.
		/// </summary>
		static Delegate? cb_writeByteBufferData_Ljava_nio_ByteBuffer_III;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory whose callback takes one reference and three ints after the environment
		/// and this pointers.
		/// </summary>
		static Delegate GetWriteByteBufferData_Ljava_nio_ByteBuffer_IIIHandler ()
		{
			if (cb_writeByteBufferData_Ljava_nio_ByteBuffer_III is null)
				cb_writeByteBufferData_Ljava_nio_ByteBuffer_III = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIII_L) n_WriteByteBufferData_Ljava_nio_ByteBuffer_III);
			return cb_writeByteBufferData_Ljava_nio_ByteBuffer_III;
		}

		/// <summary>
		/// Java-to-C# callback: Java's four arguments arrive in Java order; the buffer is wrapped
		/// and the three ints are forwarded to the virtual method.
		/// </summary>
		static IntPtr n_WriteByteBufferData_Ljava_nio_ByteBuffer_III (IntPtr jnienv, IntPtr native__this, IntPtr native_data, int width, int height, int formatType)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The ByteBuffer argument is only borrowed from the call frame, so it is wrapped with
			// DoNotTransfer; it may be null.
			global::Java.Nio.ByteBuffer? data = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_data, JniHandleOwnership.DoNotTransfer);
			// Returns the builder from the override as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.WriteByteBufferData (data, width, height, formatType));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Creator']/method[@name='writeByteBufferData' and count(parameter)=4 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("writeByteBufferData", "(Ljava/nio/ByteBuffer;III)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;", "GetWriteByteBufferData_Ljava_nio_ByteBuffer_IIIHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator? WriteByteBufferData (global::Java.Nio.ByteBuffer? data, int width, int height, int formatType)
		{
			// Signature "(Ljava/nio/ByteBuffer;III)" fixes the order buffer, width, height,
			// formatType.
			const string __id = "writeByteBufferData.(Ljava/nio/ByteBuffer;III)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Creator;";
			try {
				// Four stack slots, filled in that same order; reordering them would pass values
				// to the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// A null buffer is sent as Java null; otherwise the buffer's own Java handle is
				// passed, so no bytes are copied on the managed side.
				__args [0] = new JniArgumentValue ((data == null) ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
				__args [1] = new JniArgumentValue (width);
				__args [2] = new JniArgumentValue (height);
				// formatType is sent as a plain int; nothing here checks it against the format
				// constants declared in Property.
				__args [3] = new JniArgumentValue (formatType);
				// Virtual call, so a subclass override of WriteByteBufferData is reached.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the ByteBuffer wrapper alive until Java has returned.
				GC.KeepAlive (data);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property", DoNotGenerateAcw=true)]
	public partial class Property : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/field[@name='IMAGE_FORMAT_NV21']"
		[Register ("IMAGE_FORMAT_NV21")]
		public const int ImageFormatNv21 = (int)17;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/field[@name='IMAGE_FORMAT_YV12']"
		[Register ("IMAGE_FORMAT_YV12")]
		public const int ImageFormatYv12 = (int)842094169;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/field[@name='SCREEN_FIRST_QUADRANT']"
		[Register ("SCREEN_FIRST_QUADRANT")]
		public const int ScreenFirstQuadrant = (int)0;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/field[@name='SCREEN_FOURTH_QUADRANT']"
		[Register ("SCREEN_FOURTH_QUADRANT")]
		public const int ScreenFourthQuadrant = (int)3;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/field[@name='SCREEN_SECOND_QUADRANT']"
		[Register ("SCREEN_SECOND_QUADRANT")]
		public const int ScreenSecondQuadrant = (int)1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/field[@name='SCREEN_THIRD_QUADRANT']"
		[Register ("SCREEN_THIRD_QUADRANT")]
		public const int ScreenThirdQuadrant = (int)2;
		/// <summary>
		/// Class handle for the nested Java class "MLFrame$Property", read from Property's own
		/// table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the runtime Property's member table, separate from MLFrame's.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Boundary class handle for Property, used with ThresholdType to tell a managed
			// subclass apart.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type recorded for Property in its table.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java Property, for example one returned by AcquireProperty or
		/// Property.Creator.Create.
		/// </summary>
		protected Property (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Property's own table; it hides MLFrame._members, so keys below resolve on
		/// "MLFrame$Property".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property", typeof (Property));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/constructor[@name='MLFrame.Property' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Property () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			// Allocates the Java Property with the no-argument constructor, using the runtime type
			// for subclasses.
			JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// Sets the handle before construction finishes so callbacks during the Java
			// constructor find this peer.
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes construction with the same "()V" signature used to allocate.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/constructor[@name='MLFrame.Property' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property']]"
		[Register (".ctor", "(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)V", "")]
		public unsafe Property (global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property? property) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Second constructor, taking another Property; it too skips construction when a handle
			// is already present.
			if (Handle != IntPtr.Zero)
				return;

			// The whole construction sits in the try, so the argument's wrapper stays alive until
			// FinishCreateInstance has run.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is passed as Java null; what the Java constructor does with it
				// is decided in Java.
				__args [0] = new JniArgumentValue ((property == null) ? IntPtr.Zero : property.Handle);
				// Allocates using the one-argument constructor signature; the same string must be
				// given to FinishCreateInstance so both steps pick the same Java constructor.
				JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)V", GetType (), __args);
				// Attaches the new reference to this wrapper before the Java constructor body
				// runs.
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the selected Java constructor with the same argument slots.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;)V", this, __args);
			} finally {
				// Keeps the source Property reachable until construction is complete.
				GC.KeepAlive (property);
			}
		}

		/// <summary>
		/// Connector cache for getFormatType.
		/// </summary>
		static Delegate? cb_getFormatType;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of FormatType.
		/// </summary>
		static Delegate GetGetFormatTypeHandler ()
		{
			if (cb_getFormatType is null)
				cb_getFormatType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetFormatType);
			return cb_getFormatType;
		}

		/// <summary>
		/// Java-to-C# callback that returns the overriding FormatType value as a plain int.
		/// </summary>
		static int n_GetFormatType (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FormatType;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getFormatType' and count(parameter)=0]"
		public virtual unsafe int FormatType {
			// Read-only on the C# side: only getFormatType is bound, with signature "()I".
			[Register ("getFormatType", "()I", "GetGetFormatTypeHandler")]
			get {
				const string __id = "getFormatType.()I";
				// Read from Java on every access; Property keeps no C# copy of its fields.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for getHeight.
		/// </summary>
		static Delegate? cb_getHeight;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of Height.
		/// </summary>
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight is null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHeight);
			return cb_getHeight;
		}

		/// <summary>
		/// Java-to-C# callback returning the virtual Height.
		/// </summary>
		static int n_GetHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Height;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getHeight' and count(parameter)=0]"
		public virtual unsafe int Height {
			// Binds Height to getHeight; the value can be changed only through ResetWidthAndHeight
			// or a builder.
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				const string __id = "getHeight.()I";
				// Each read is a separate virtual Java call.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for getItemIdentity.
		/// </summary>
		static Delegate? cb_getItemIdentity;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of ItemIdentity.
		/// </summary>
		static Delegate GetGetItemIdentityHandler ()
		{
			if (cb_getItemIdentity is null)
				cb_getItemIdentity = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetItemIdentity);
			return cb_getItemIdentity;
		}

		/// <summary>
		/// Java-to-C# callback returning the virtual ItemIdentity.
		/// </summary>
		static int n_GetItemIdentity (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ItemIdentity;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getItemIdentity' and count(parameter)=0]"
		public virtual unsafe int ItemIdentity {
			// Binds ItemIdentity to getItemIdentity, read-only.
			[Register ("getItemIdentity", "()I", "GetGetItemIdentityHandler")]
			get {
				const string __id = "getItemIdentity.()I";
				// Virtual int call, no arguments.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for getQuadrant.
		/// </summary>
		static Delegate? cb_getQuadrant;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of Quadrant.
		/// </summary>
		static Delegate GetGetQuadrantHandler ()
		{
			if (cb_getQuadrant is null)
				cb_getQuadrant = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetQuadrant);
			return cb_getQuadrant;
		}

		/// <summary>
		/// Java-to-C# callback returning the virtual Quadrant.
		/// </summary>
		static int n_GetQuadrant (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Quadrant;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getQuadrant' and count(parameter)=0]"
		public virtual unsafe int Quadrant {
			// Binds Quadrant to getQuadrant; the values line up with the ScreenFirstQuadrant to
			// ScreenFourthQuadrant constants in this class.
			[Register ("getQuadrant", "()I", "GetGetQuadrantHandler")]
			get {
				const string __id = "getQuadrant.()I";
				// Virtual int call with no arguments.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for getTimestamp, which returns a Java long.
		/// </summary>
		static Delegate? cb_getTimestamp;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory; its callback returns a long rather than an int.
		/// </summary>
		static Delegate GetGetTimestampHandler ()
		{
			if (cb_getTimestamp is null)
				cb_getTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetTimestamp);
			return cb_getTimestamp;
		}

		/// <summary>
		/// Java-to-C# callback returning the 64-bit Timestamp.
		/// </summary>
		static long n_GetTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Timestamp;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getTimestamp' and count(parameter)=0]"
		public virtual unsafe long Timestamp {
			// Signature "()J": Timestamp is 64-bit here, while Property.Creator.SetTimestamp takes
			// an int, so a long read from one has to be cast to int before being passed to the
			// other.
			[Register ("getTimestamp", "()J", "GetGetTimestampHandler")]
			get {
				const string __id = "getTimestamp.()J";
				// InvokeVirtualInt64Method returns the full 64-bit Java value.
				return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for getWidth.
		/// </summary>
		static Delegate? cb_getWidth;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of Width.
		/// </summary>
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth is null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetWidth);
			return cb_getWidth;
		}

		/// <summary>
		/// Java-to-C# callback returning the virtual Width.
		/// </summary>
		static int n_GetWidth (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Width;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getWidth' and count(parameter)=0]"
		public virtual unsafe int Width {
			// Binds Width to getWidth, read-only.
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				const string __id = "getWidth.()I";
				// Virtual int call with no arguments.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Connector cache for getExt.
		/// </summary>
		static Delegate? cb_getExt;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of GetExt.
		/// </summary>
		static Delegate GetGetExtHandler ()
		{
			if (cb_getExt is null)
				cb_getExt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExt);
			return cb_getExt;
		}

		/// <summary>
		/// Java-to-C# callback that returns the overriding GetExt result as a new local reference.
		/// </summary>
		static IntPtr n_GetExt (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetExt ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='getExt' and count(parameter)=0]"
		[Register ("getExt", "()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;", "GetGetExtHandler")]
		public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext? GetExt ()
		{
			// Bound as a method named GetExt, not a property, with a result of type
			// "MLFrame$Property$Ext".
			const string __id = "getExt.()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;";
			// Virtual object call with no arguments.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The Ext wrapper takes ownership of the returned reference; null when Java has none.
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Connector cache for resetWidthAndHeight.
		/// </summary>
		static Delegate? cb_resetWidthAndHeight;
#pragma warning disable 0169
		/// <summary>
		/// Delegate factory for overrides of ResetWidthAndHeight; its callback returns nothing.
		/// </summary>
		static Delegate GetResetWidthAndHeightHandler ()
		{
			if (cb_resetWidthAndHeight is null)
				cb_resetWidthAndHeight = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetWidthAndHeight);
			return cb_resetWidthAndHeight;
		}

		/// <summary>
		/// Java-to-C# callback with no result: calls the virtual ResetWidthAndHeight and returns.
		/// </summary>
		static void n_ResetWidthAndHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ResetWidthAndHeight ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property']/method[@name='resetWidthAndHeight' and count(parameter)=0]"
		[Register ("resetWidthAndHeight", "()V", "GetResetWidthAndHeightHandler")]
		public virtual unsafe void ResetWidthAndHeight ()
		{
			// Key for the void, no-argument resetWidthAndHeight.
			const string __id = "resetWidthAndHeight.()V";
			// Virtual void call; any change to Width and Height happens in Java and shows on their
			// next read.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']"
		[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator", DoNotGenerateAcw=true)]
		public partial class Creator : global::Java.Lang.Object {

			/// <summary>
			/// Class handle for "MLFrame$Property$Creator", the builder for Property.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Builder's member table, distinct from Property's and from MLFrame.Creator's.
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Boundary class handle for this builder.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type recorded for this builder.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Property builder.
			/// </summary>
			protected Creator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// This Creator's table hides both Property._members and the outer tables; keys resolve
			/// on "MLFrame$Property$Creator".
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator", typeof (Creator));
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/constructor[@name='MLFrame.Property.Creator' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Creator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// No new Java object when a handle is already set.
				if (Handle != IntPtr.Zero)
					return;

				// Allocates the Java builder through its no-argument constructor.
				JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Handle set before the Java constructor runs, as in the other constructors.
				SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the matching "()V" signature.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Connector cache for this builder's create; separate from MLFrame.Creator.cb_create
			/// despite the same name.
			/// </summary>
			static Delegate? cb_create;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of Create on the Property builder.
			/// </summary>
			static Delegate GetCreateHandler ()
			{
				if (cb_create is null)
					cb_create = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Create);
				return cb_create;
			}

			/// <summary>
			/// Java-to-C# callback: runs the virtual Create and returns the resulting Property as a
			/// local reference.
			/// </summary>
			static IntPtr n_Create (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Create ());
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='create' and count(parameter)=0]"
			[Register ("create", "()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;", "GetCreateHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property? Create ()
			{
				// Finishes the builder and returns a Property; the key differs from
				// MLFrame.Creator's create only in the result type.
				const string __id = "create.()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;";
				// Virtual call, so a subclass can supply its own Create.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The Property wrapper owns the returned reference.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector cache for setExt.
			/// </summary>
			static Delegate? cb_setExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of SetExt.
			/// </summary>
			static Delegate GetSetExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_Handler ()
			{
				if (cb_setExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_ is null)
					cb_setExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_);
				return cb_setExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_;
			}

			/// <summary>
			/// Java-to-C# callback; the Ext argument is borrowed from the call frame and may be
			/// null.
			/// </summary>
			static IntPtr n_SetExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_ (IntPtr jnienv, IntPtr native__this, IntPtr native_ext)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext? ext = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (native_ext, JniHandleOwnership.DoNotTransfer);
				// Returns the builder from the override to Java.
				return JNIEnv.ToLocalJniHandle (__this.SetExt (ext));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setExt' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property.Ext']]"
			[Register ("setExt", "(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Property_Ext_Handler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetExt (global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext? ext)
			{
				// Key for setExt taking an Ext and returning this builder type.
				const string __id = "setExt.(Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null Ext becomes Java null; otherwise its handle is passed directly.
					__args [0] = new JniArgumentValue ((ext == null) ? IntPtr.Zero : ext.Handle);
					// Virtual call with the single Ext argument.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the Ext wrapper reachable until Java returns.
					GC.KeepAlive (ext);
				}
			}

			/// <summary>
			/// Connector cache for setFormatType.
			/// </summary>
			static Delegate? cb_setFormatType_I;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of SetFormatType.
			/// </summary>
			static Delegate GetSetFormatType_IHandler ()
			{
				if (cb_setFormatType_I is null)
					cb_setFormatType_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetFormatType_I);
				return cb_setFormatType_I;
			}

			/// <summary>
			/// Java-to-C# callback forwarding the format int to the virtual SetFormatType.
			/// </summary>
			static IntPtr n_SetFormatType_I (IntPtr jnienv, IntPtr native__this, int formatType)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetFormatType (formatType));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setFormatType' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFormatType", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetFormatType_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetFormatType (int formatType)
			{
				// Key for setFormatType taking one int.
				const string __id = "setFormatType.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passed unchecked; ImageFormatNv21 and ImageFormatYv12 in Property are named int
				// values of this parameter type.
				__args [0] = new JniArgumentValue (formatType);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the builder for chaining.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector cache for setHeight.
			/// </summary>
			static Delegate? cb_setHeight_I;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of SetHeight.
			/// </summary>
			static Delegate GetSetHeight_IHandler ()
			{
				if (cb_setHeight_I is null)
					cb_setHeight_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetHeight_I);
				return cb_setHeight_I;
			}

			/// <summary>
			/// Java-to-C# callback forwarding height.
			/// </summary>
			static IntPtr n_SetHeight_I (IntPtr jnienv, IntPtr native__this, int height)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetHeight (height));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setHeight' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setHeight", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetHeight_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetHeight (int height)
			{
				// Key for setHeight taking one int.
				const string __id = "setHeight.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Height goes to Java as is; zero or negative values are not rejected here.
				__args [0] = new JniArgumentValue (height);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the builder for chaining.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector cache for this builder's setItemIdentity, distinct from the field of the
			/// same name in MLFrame.Creator.
			/// </summary>
			static Delegate? cb_setItemIdentity_I;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of SetItemIdentity.
			/// </summary>
			static Delegate GetSetItemIdentity_IHandler ()
			{
				if (cb_setItemIdentity_I is null)
					cb_setItemIdentity_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetItemIdentity_I);
				return cb_setItemIdentity_I;
			}

			/// <summary>
			/// Java-to-C# callback forwarding itemIdentity.
			/// </summary>
			static IntPtr n_SetItemIdentity_I (IntPtr jnienv, IntPtr native__this, int itemIdentity)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetItemIdentity (itemIdentity));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setItemIdentity' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setItemIdentity", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetItemIdentity_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetItemIdentity (int itemIdentity)
			{
				// Key for setItemIdentity on the Property builder.
				const string __id = "setItemIdentity.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Value forwarded unchanged.
				__args [0] = new JniArgumentValue (itemIdentity);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the builder for chaining.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector cache for setQuadrant on the Property builder.
			/// </summary>
			static Delegate? cb_setQuadrant_I;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of SetQuadrant.
			/// </summary>
			static Delegate GetSetQuadrant_IHandler ()
			{
				if (cb_setQuadrant_I is null)
					cb_setQuadrant_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetQuadrant_I);
				return cb_setQuadrant_I;
			}

			/// <summary>
			/// Java-to-C# callback forwarding quadrant.
			/// </summary>
			static IntPtr n_SetQuadrant_I (IntPtr jnienv, IntPtr native__this, int quadrant)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetQuadrant (quadrant));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setQuadrant' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setQuadrant", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetQuadrant_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetQuadrant (int quadrant)
			{
				// Key for setQuadrant on the Property builder.
				const string __id = "setQuadrant.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Expected values are the quadrant constants 0 to 3; nothing here enforces that.
				__args [0] = new JniArgumentValue (quadrant);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the builder for chaining.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector cache for setTimestamp; here the Java parameter is an int, unlike the long
			/// in MLFrame.Creator.
			/// </summary>
			static Delegate? cb_setTimestamp_I;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory whose callback takes a 32-bit timestamp.
			/// </summary>
			static Delegate GetSetTimestamp_IHandler ()
			{
				if (cb_setTimestamp_I is null)
					cb_setTimestamp_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetTimestamp_I);
				return cb_setTimestamp_I;
			}

			/// <summary>
			/// Java-to-C# callback; timestamp arrives as a Java int.
			/// </summary>
			static IntPtr n_SetTimestamp_I (IntPtr jnienv, IntPtr native__this, int timestamp)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetTimestamp (timestamp));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setTimestamp' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTimestamp", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetTimestamp_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetTimestamp (int timestamp)
			{
				// Signature "(I)": a 32-bit timestamp, so values outside the int range have to be
				// cast down by the caller before this call.
				const string __id = "setTimestamp.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Stored as a 32-bit JNI int.
				__args [0] = new JniArgumentValue (timestamp);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the builder for chaining.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Connector cache for setWidth.
			/// </summary>
			static Delegate? cb_setWidth_I;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of SetWidth.
			/// </summary>
			static Delegate GetSetWidth_IHandler ()
			{
				if (cb_setWidth_I is null)
					cb_setWidth_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetWidth_I);
				return cb_setWidth_I;
			}

			/// <summary>
			/// Java-to-C# callback forwarding width.
			/// </summary>
			static IntPtr n_SetWidth_I (IntPtr jnienv, IntPtr native__this, int width)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.SetWidth (width));
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Creator']/method[@name='setWidth' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setWidth", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;", "GetSetWidth_IHandler")]
			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator? SetWidth (int width)
			{
				// Key for setWidth taking one int.
				const string __id = "setWidth.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Width goes to Java unchecked.
				__args [0] = new JniArgumentValue (width);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Returns the builder, ready for another setter or Create.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext']"
		[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext", DoNotGenerateAcw=true)]
		public partial class Ext : global::Java.Lang.Object {

			/// <summary>
			/// Class handle for "MLFrame$Property$Ext".
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Ext's member table, used by its four read-only members.
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Boundary class handle for Ext.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type recorded for Ext.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The only constructor, and it wraps an existing Java object: Ext has no public
			/// constructor, so instances come from Java, for example through Ext.Creator.Build or
			/// Property.GetExt.
			/// </summary>
			protected Ext (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Connector cache for getLensId.
			/// </summary>
			static Delegate? cb_getLensId;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of LensId.
			/// </summary>
			static Delegate GetGetLensIdHandler ()
			{
				if (cb_getLensId is null)
					cb_getLensId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetLensId);
				return cb_getLensId;
			}

			/// <summary>
			/// Java-to-C# callback returning the virtual LensId.
			/// </summary>
			static int n_GetLensId (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.LensId;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext']/method[@name='getLensId' and count(parameter)=0]"
			public virtual unsafe int LensId {
				// Binds LensId to getLensId, read-only.
				[Register ("getLensId", "()I", "GetGetLensIdHandler")]
				get {
					const string __id = "getLensId.()I";
					// Virtual int call; the value is read from Java on each access.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}

			/// <summary>
			/// Connector cache for getMaxZoom.
			/// </summary>
			static Delegate? cb_getMaxZoom;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of MaxZoom.
			/// </summary>
			static Delegate GetGetMaxZoomHandler ()
			{
				if (cb_getMaxZoom is null)
					cb_getMaxZoom = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMaxZoom);
				return cb_getMaxZoom;
			}

			/// <summary>
			/// Java-to-C# callback returning the virtual MaxZoom.
			/// </summary>
			static int n_GetMaxZoom (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.MaxZoom;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext']/method[@name='getMaxZoom' and count(parameter)=0]"
			public virtual unsafe int MaxZoom {
				// Binds MaxZoom to getMaxZoom, read-only.
				[Register ("getMaxZoom", "()I", "GetGetMaxZoomHandler")]
				get {
					const string __id = "getMaxZoom.()I";
					// Virtual int call with no arguments.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}

			/// <summary>
			/// Connector cache for getRect.
			/// </summary>
			static Delegate? cb_getRect;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of Rect.
			/// </summary>
			static Delegate GetGetRectHandler ()
			{
				if (cb_getRect is null)
					cb_getRect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRect);
				return cb_getRect;
			}

			/// <summary>
			/// Java-to-C# callback returning the Rect as a new local reference.
			/// </summary>
			static IntPtr n_GetRect (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Rect);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext']/method[@name='getRect' and count(parameter)=0]"
			public virtual unsafe global::Android.Graphics.Rect? Rect {
				// Binds Rect to getRect; the result is an Android Rect peer.
				[Register ("getRect", "()Landroid/graphics/Rect;", "GetGetRectHandler")]
				get {
					const string __id = "getRect.()Landroid/graphics/Rect;";
					// Virtual object call with no arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The Rect wrapper owns the returned reference; null if Java returns null.
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Connector cache for getZoom.
			/// </summary>
			static Delegate? cb_getZoom;
#pragma warning disable 0169
			/// <summary>
			/// Delegate factory for overrides of Zoom.
			/// </summary>
			static Delegate GetGetZoomHandler ()
			{
				if (cb_getZoom is null)
					cb_getZoom = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetZoom);
				return cb_getZoom;
			}

			/// <summary>
			/// Java-to-C# callback returning the virtual Zoom.
			/// </summary>
			static int n_GetZoom (IntPtr jnienv, IntPtr native__this)
			{
				global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.Zoom;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext']/method[@name='getZoom' and count(parameter)=0]"
			public virtual unsafe int Zoom {
				// Binds Zoom to getZoom, read-only.
				[Register ("getZoom", "()I", "GetGetZoomHandler")]
				get {
					const string __id = "getZoom.()I";
					// Virtual int call with no arguments.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}

			/// <summary>
			/// Declared after the members that use it; static field initializers run before any of
			/// them can execute, so the position does not matter.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext", typeof (Ext));
			// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']"
			[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator", DoNotGenerateAcw=true)]
			public partial class Creator : global::Java.Lang.Object {

				/// <summary>
				/// Class handle for "MLFrame$Property$Ext$Creator", the third builder named Creator
				/// in this hierarchy.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					// This builder's member table.
					get { return _members; }
				}

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					// Boundary class handle for the Ext builder.
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "These members are registered via Android.Runtime.Register")]
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2090:'this' argument does not satisfy", Justification = "These members are registered via Android.Runtime.Register")]
				[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "These members are registered via Android.Runtime.Register")]
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					// Managed type recorded for the Ext builder.
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Wraps an existing Java Ext builder.
				/// </summary>
				protected Creator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Hides Ext._members and every outer table, so keys below resolve on the Ext
				/// builder class.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator", typeof (Creator));
				// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']/constructor[@name='MLFrame.Property.Ext.Creator' and count(parameter)=0]"
				[Register (".ctor", "()V", "")]
				public unsafe Creator () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// Skips Java construction if already attached.
					if (Handle != IntPtr.Zero)
						return;

					// Allocates the Java Ext builder with its no-argument constructor.
					JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
					// Handle attached before the Java constructor runs.
					SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
					// Completes construction with "()V".
					_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
				}

				/// <summary>
				/// Connector cache for build; this builder ends with Build where the other two use
				/// Create.
				/// </summary>
				static Delegate? cb_build;
#pragma warning disable 0169
				/// <summary>
				/// Delegate factory for overrides of Build.
				/// </summary>
				static Delegate GetBuildHandler ()
				{
					if (cb_build is null)
						cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
					return cb_build;
				}

				/// <summary>
				/// Java-to-C# callback: runs the virtual Build and returns the Ext as a local
				/// reference.
				/// </summary>
				static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
				{
					global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
					return JNIEnv.ToLocalJniHandle (__this.Build ());
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']/method[@name='build' and count(parameter)=0]"
				[Register ("build", "()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;", "GetBuildHandler")]
				public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext? Build ()
				{
					// Key for build returning "MLFrame$Property$Ext".
					const string __id = "build.()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;";
					// Virtual call, so a subclass can supply its own Build.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The Ext wrapper owns the returned reference.
					return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}

				/// <summary>
				/// Connector cache for setLensId.
				/// </summary>
				static Delegate? cb_setLensId_I;
#pragma warning disable 0169
				/// <summary>
				/// Delegate factory for overrides of SetLensId.
				/// </summary>
				static Delegate GetSetLensId_IHandler ()
				{
					if (cb_setLensId_I is null)
						cb_setLensId_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetLensId_I);
					return cb_setLensId_I;
				}

				/// <summary>
				/// Java-to-C# callback forwarding lensId.
				/// </summary>
				static IntPtr n_SetLensId_I (IntPtr jnienv, IntPtr native__this, int lensId)
				{
					global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
					return JNIEnv.ToLocalJniHandle (__this.SetLensId (lensId));
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']/method[@name='setLensId' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setLensId", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;", "GetSetLensId_IHandler")]
				public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator? SetLensId (int lensId)
				{
					// Key for setLensId taking one int.
					const string __id = "setLensId.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Value passed to Java unchanged.
					__args [0] = new JniArgumentValue (lensId);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returns the builder for chaining.
					return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}

				/// <summary>
				/// Connector cache for setMaxZoom.
				/// </summary>
				static Delegate? cb_setMaxZoom_I;
#pragma warning disable 0169
				/// <summary>
				/// Delegate factory for overrides of SetMaxZoom.
				/// </summary>
				static Delegate GetSetMaxZoom_IHandler ()
				{
					if (cb_setMaxZoom_I is null)
						cb_setMaxZoom_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetMaxZoom_I);
					return cb_setMaxZoom_I;
				}

				/// <summary>
				/// Java-to-C# callback forwarding maxZoom.
				/// </summary>
				static IntPtr n_SetMaxZoom_I (IntPtr jnienv, IntPtr native__this, int maxZoom)
				{
					global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
					return JNIEnv.ToLocalJniHandle (__this.SetMaxZoom (maxZoom));
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']/method[@name='setMaxZoom' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setMaxZoom", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;", "GetSetMaxZoom_IHandler")]
				public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator? SetMaxZoom (int maxZoom)
				{
					// Key for setMaxZoom taking one int.
					const string __id = "setMaxZoom.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// No check against the value given to SetZoom is made here; any such rule
					// lives in Java.
					__args [0] = new JniArgumentValue (maxZoom);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returns the builder for chaining.
					return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}

				/// <summary>
				/// Connector cache for setRect.
				/// </summary>
				static Delegate? cb_setRect_Landroid_graphics_Rect_;
#pragma warning disable 0169
				/// <summary>
				/// Delegate factory for overrides of SetRect.
				/// </summary>
				static Delegate GetSetRect_Landroid_graphics_Rect_Handler ()
				{
					if (cb_setRect_Landroid_graphics_Rect_ is null)
						cb_setRect_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetRect_Landroid_graphics_Rect_);
					return cb_setRect_Landroid_graphics_Rect_;
				}

				/// <summary>
				/// Java-to-C# callback; the Rect argument is borrowed from the call frame and may
				/// be null.
				/// </summary>
				static IntPtr n_SetRect_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rect)
				{
					global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
					// Wraps the incoming Rect without taking ownership of its reference.
					global::Android.Graphics.Rect? rect = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_rect, JniHandleOwnership.DoNotTransfer);
					// Returns the builder from the override to Java.
					return JNIEnv.ToLocalJniHandle (__this.SetRect (rect));
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']/method[@name='setRect' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
				[Register ("setRect", "(Landroid/graphics/Rect;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;", "GetSetRect_Landroid_graphics_Rect_Handler")]
				public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator? SetRect (global::Android.Graphics.Rect? rect)
				{
					// Key for setRect taking an android.graphics.Rect.
					const string __id = "setRect.(Landroid/graphics/Rect;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;";
					try {
						JniArgumentValue* __args = stackalloc JniArgumentValue [1];
						// Null becomes Java null; otherwise the Rect's own handle is passed, so
						// Java receives the caller's object, not a copy.
						__args [0] = new JniArgumentValue ((rect == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rect).Handle);
						// Virtual call with the single Rect argument.
						var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
						return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
						// Keeps the Rect wrapper reachable until Java returns.
						GC.KeepAlive (rect);
					}
				}

				/// <summary>
				/// Connector cache for setZoom.
				/// </summary>
				static Delegate? cb_setZoom_I;
#pragma warning disable 0169
				/// <summary>
				/// Delegate factory for overrides of SetZoom.
				/// </summary>
				static Delegate GetSetZoom_IHandler ()
				{
					if (cb_setZoom_I is null)
						cb_setZoom_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_SetZoom_I);
					return cb_setZoom_I;
				}

				/// <summary>
				/// Java-to-C# callback forwarding zoom.
				/// </summary>
				static IntPtr n_SetZoom_I (IntPtr jnienv, IntPtr native__this, int zoom)
				{
					global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
					return JNIEnv.ToLocalJniHandle (__this.SetZoom (zoom));
				}
#pragma warning restore 0169

				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLFrame.Property.Ext.Creator']/method[@name='setZoom' and count(parameter)=1 and parameter[1][@type='int']]"
				[Register ("setZoom", "(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;", "GetSetZoom_IHandler")]
				public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator? SetZoom (int zoom)
				{
					// Key for setZoom taking one int.
					const string __id = "setZoom.(I)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Zoom is forwarded unchanged.
					__args [0] = new JniArgumentValue (zoom);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// Returns the builder, ready for another setter or Build.
					return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext.Creator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}

			}
		}
	}
}
