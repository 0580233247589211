/*
 * Bridges the Java decoder listener interface and .NET in both directions. IDecoderHelperListener
 * declares the seven callbacks. Each Register attribute names the Java method, its JNI signature
 * and a static Get...Handler connector on the invoker, which supplies a native delegate when Java
 * calls a managed implementation. That delegate's n_ method finds the managed object behind the
 * Java this reference and forwards the call. In the other direction, IDecoderHelperListenerInvoker
 * wraps a Java listener so managed code can call it, looking up and caching each Java method ID on
 * first use.
 */
using System;
using System.Text;
using Java.Interop;
using Android.Runtime;


namespace Com.Alvovik.Decoderapi {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']"
	[Register ("com/alvovik/decoderapi/DecoderHelperListener", "", "Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker")]
	public interface IDecoderHelperListener : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The connector string names GetOnDecodeMultiResultCallbackHandler and the invoker type as
		/// text, so renaming either one breaks dispatch from Java to managed code.
		/// </summary>
		[Register ("onDecodeMultiResultCallback", "()V", "GetOnDecodeMultiResultCallbackHandler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnDecodeMultiResultCallback ();

		/// <summary>
		/// The result reaches managed code as a wrapper over the Java object, not as a copy of its
		/// fields.
		/// </summary>
		[Register ("onDecodeTwoResultCallback", "(Lcom/alvovik/decoderapi/DecoderHelperResult;)V", "GetOnDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_Handler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnDecodeTwoResultCallback (global::Com.Alvovik.Decoderapi.DecoderHelperResult p0);

		[Register ("onDecoderConnected", "()V", "GetOnDecoderConnectedHandler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnDecoderConnected ();

		[Register ("onDecoderDisconnected", "()V", "GetOnDecoderDisconnectedHandler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnDecoderDisconnected ();

		/// <summary>
		/// The signature (ILjava/lang/String;)V means an int followed by a String, which arrive as
		/// p0 and p1.
		/// </summary>
		[Register ("onDecoderFailed", "(ILjava/lang/String;)V", "GetOnDecoderFailed_ILjava_lang_String_Handler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnDecoderFailed (int p0, string p1);

		[Register ("onStartDecoderConnect", "()V", "GetOnStartDecoderConnectHandler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnStartDecoderConnect ();

		[Register ("onStartDecoderDisconnect", "()V", "GetOnStartDecoderDisconnectHandler:Com.Alvovik.Decoderapi.IDecoderHelperListenerInvoker, ScannerGartatiaJ9Lib")]
		void OnStartDecoderDisconnect ();

	}

	/// <summary>
	/// Wraps a Java object that implements the listener, so managed callers can invoke it through
	/// the interface. No Java class is produced for this wrapper itself.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/alvovik/decoderapi/DecoderHelperListener", DoNotGenerateAcw=true)]
	internal class IDecoderHelperListenerInvoker : global::Java.Lang.Object, IDecoderHelperListener {
		/// <summary>
		/// Bound to the listener interface itself. java_class_ref uses it for the type check in
		/// Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvovik/decoderapi/DecoderHelperListener", typeof (IDecoderHelperListenerInvoker));

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class. This instance owns it and
		/// frees it in Dispose, and every method ID is looked up on it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// new hides the base static GetObject so that callers get the interface type back.
		/// </summary>
		public static new IDecoderHelperListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDecoderHelperListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs as the base constructor argument. A handle whose object does not implement the
			// listener therefore throws InvalidCastException before any wrapper state is set up.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.alvovik.decoderapi.DecoderHelperListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference once. Zeroing it afterwards makes a repeated
			// Dispose skip the delete instead of freeing the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Base disposal runs last, after class_ref has been cleared.
			base.Dispose (disposing);
		}

		public IDecoderHelperListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference to the object's actual runtime class, not
			// to the interface.
			var c = JNIEnv.GetObjectClass (Handle);
			// Promoted to a global reference, because local references become invalid when the
			// current native frame returns and class_ref must outlive this constructor.
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the concrete class held in class_ref rather than the interface.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Cached JNI method IDs, zero until the matching method is first called. Each invoker
		/// keeps its own set because the IDs are looked up on its own class_ref.
		/// </summary>
		IntPtr id_onDecodeMultiResultCallback;
		IntPtr id_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_;
		IntPtr id_onDecoderConnected;
		IntPtr id_onDecoderDisconnected;
		IntPtr id_onDecoderFailed_ILjava_lang_String_;
		IntPtr id_onStartDecoderConnect;
		IntPtr id_onStartDecoderDisconnect;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onDecodeMultiResultCallback' and count(parameter)=0]"
		public unsafe void OnDecodeMultiResultCallback ()
		{
			// GetMethodID runs only on the first call, and later calls reuse the cached ID.
			if (id_onDecodeMultiResultCallback == IntPtr.Zero)
				id_onDecodeMultiResultCallback = JNIEnv.GetMethodID (class_ref, "onDecodeMultiResultCallback", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onDecodeMultiResultCallback);
		}

		/// <summary>
		/// Static, so the delegate is built once and stays reachable, which keeps it from being
		/// collected while native code may still call it.
		/// </summary>
		static Delegate cb_onDecodeMultiResultCallback;
#pragma warning disable 0169
		/// <summary>
		/// Reached only through the Register connector string, never by a direct call.
		/// </summary>
		static Delegate GetOnDecodeMultiResultCallbackHandler ()
		{
			if (cb_onDecodeMultiResultCallback == null)
				cb_onDecodeMultiResultCallback = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDecodeMultiResultCallback);
			return cb_onDecodeMultiResultCallback;
		}

		/// <summary>
		/// Entry point from Java through the registered delegate. DoNotTransfer leaves the incoming
		/// reference with the calling JNI frame.
		/// </summary>
		static void n_OnDecodeMultiResultCallback (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject finds the managed implementation behind the Java this reference, and the
			// call is forwarded to it.
			global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDecodeMultiResultCallback ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onDecodeTwoResultCallback' and count(parameter)=1 and parameter[1][@type='com.alvovik.decoderapi.DecoderHelperResult']]"
		public unsafe void OnDecodeTwoResultCallback (global::Com.Alvovik.Decoderapi.DecoderHelperResult p0)
		{
			if (id_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_ == IntPtr.Zero)
				id_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_ = JNIEnv.GetMethodID (class_ref, "onDecodeTwoResultCallback", "(Lcom/alvovik/decoderapi/DecoderHelperResult;)V");
			JValue* __args = stackalloc JValue [1];
			// A null p0 is sent to Java as a null reference (IntPtr.Zero). Otherwise the wrapper's
			// existing handle is passed and no new reference is created.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_, __args);
		}

		static Delegate cb_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_;
#pragma warning disable 0169
		/// <summary>
		/// Built once and cached in the static field above, like every other connector here.
		/// </summary>
		static Delegate GetOnDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_Handler ()
		{
			if (cb_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_ == null)
				cb_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_);
			return cb_onDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_;
		}

		static void n_OnDecodeTwoResultCallback_Lcom_alvovik_decoderapi_DecoderHelperResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Alvovik.Decoderapi.IDecoderHelperListener __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java result without taking ownership of its reference. The listener gets a
			// live view whose properties read the Java fields.
			global::Com.Alvovik.Decoderapi.DecoderHelperResult p0 = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelperResult> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDecodeTwoResultCallback (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onDecoderConnected' and count(parameter)=0]"
		public unsafe void OnDecoderConnected ()
		{
			// Same lazy lookup and parameterless call as OnDecodeMultiResultCallback.
			if (id_onDecoderConnected == IntPtr.Zero)
				id_onDecoderConnected = JNIEnv.GetMethodID (class_ref, "onDecoderConnected", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onDecoderConnected);
		}

		static Delegate cb_onDecoderConnected;
#pragma warning disable 0169
		static Delegate GetOnDecoderConnectedHandler ()
		{
			if (cb_onDecoderConnected == null)
				cb_onDecoderConnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDecoderConnected);
			return cb_onDecoderConnected;
		}

		static void n_OnDecoderConnected (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed implementation found for the Java this reference.
			global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDecoderConnected ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onDecoderDisconnected' and count(parameter)=0]"
		public unsafe void OnDecoderDisconnected ()
		{
			// Same lazy lookup and parameterless call as the other no-argument callbacks.
			if (id_onDecoderDisconnected == IntPtr.Zero)
				id_onDecoderDisconnected = JNIEnv.GetMethodID (class_ref, "onDecoderDisconnected", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onDecoderDisconnected);
		}

		static Delegate cb_onDecoderDisconnected;
#pragma warning disable 0169
		static Delegate GetOnDecoderDisconnectedHandler ()
		{
			if (cb_onDecoderDisconnected == null)
				cb_onDecoderDisconnected = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDecoderDisconnected);
			return cb_onDecoderDisconnected;
		}

		static void n_OnDecoderDisconnected (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnDecoderDisconnected ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onDecoderFailed' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		public unsafe void OnDecoderFailed (int p0, string p1)
		{
			if (id_onDecoderFailed_ILjava_lang_String_ == IntPtr.Zero)
				id_onDecoderFailed_ILjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onDecoderFailed", "(ILjava/lang/String;)V");
			// NewString creates a local reference holding a Java copy of p1, which is deleted
			// right after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// Arguments follow descriptor order: the int first, then the string reference.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod  (Handle, id_onDecoderFailed_ILjava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		static Delegate cb_onDecoderFailed_ILjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnDecoderFailed_ILjava_lang_String_Handler ()
		{
			if (cb_onDecoderFailed_ILjava_lang_String_ == null)
				cb_onDecoderFailed_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnDecoderFailed_ILjava_lang_String_);
			return cb_onDecoderFailed_ILjava_lang_String_;
		}

		/// <summary>
		/// p0 arrives as a plain int, so only the string needs converting.
		/// </summary>
		static void n_OnDecoderFailed_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			global::Com.Alvovik.Decoderapi.IDecoderHelperListener __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a .NET string. DoNotTransfer leaves the reference for
			// the JNI frame to release.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnDecoderFailed (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onStartDecoderConnect' and count(parameter)=0]"
		public unsafe void OnStartDecoderConnect ()
		{
			// Same lazy lookup and parameterless call as the other no-argument callbacks.
			if (id_onStartDecoderConnect == IntPtr.Zero)
				id_onStartDecoderConnect = JNIEnv.GetMethodID (class_ref, "onStartDecoderConnect", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onStartDecoderConnect);
		}

		static Delegate cb_onStartDecoderConnect;
#pragma warning disable 0169
		static Delegate GetOnStartDecoderConnectHandler ()
		{
			if (cb_onStartDecoderConnect == null)
				cb_onStartDecoderConnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStartDecoderConnect);
			return cb_onStartDecoderConnect;
		}

		static void n_OnStartDecoderConnect (IntPtr jnienv, IntPtr native__this)
		{
			// Forwards to the managed implementation found for the Java this reference.
			global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStartDecoderConnect ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']/method[@name='onStartDecoderDisconnect' and count(parameter)=0]"
		public unsafe void OnStartDecoderDisconnect ()
		{
			// Last of the seven managed-to-Java calls, with the same cached method ID pattern.
			if (id_onStartDecoderDisconnect == IntPtr.Zero)
				id_onStartDecoderDisconnect = JNIEnv.GetMethodID (class_ref, "onStartDecoderDisconnect", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onStartDecoderDisconnect);
		}

		static Delegate cb_onStartDecoderDisconnect;
#pragma warning disable 0169
		static Delegate GetOnStartDecoderDisconnectHandler ()
		{
			if (cb_onStartDecoderDisconnect == null)
				cb_onStartDecoderDisconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnStartDecoderDisconnect);
			return cb_onStartDecoderDisconnect;
		}

		static void n_OnStartDecoderDisconnect (IntPtr jnienv, IntPtr native__this)
		{
			// Last of the seven Java-to-managed forwarders. Like the other parameterless ones, it
			// relies on GetObject to find the managed implementation.
			global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnStartDecoderDisconnect ();
		}
#pragma warning restore 0169

	}
}
