/*
 * Wraps a Java DecoderHelper object so managed code can call its connect, scan and configuration
 * methods through JNI, and so Java can call back into managed overrides of them. Every call goes
 * through the shared static _members table, which resolves a Java method from its "name.signature"
 * id and invokes it on this peer. Each overridable Java method has a cached delegate field, a
 * Get...Handler that builds that delegate on first use, and an n_ method that finds the managed
 * peer and runs the virtual member. All the events share one listener implementor. It is
 * registered through SetDecoderHelperListeners when a handler is added and no live implementor
 * exists, and cleared when removal leaves it empty. Instances come from GetInstance or from the
 * runtime wrapping an existing Java reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Alvovik.Decoderapi {

	/// <summary>
	/// Binds this type to the existing Java class named in the attribute; DoNotGenerateAcw=true
	/// tells the build not to emit an Android callable wrapper for it, because that Java class
	/// already exists in the library.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/alvovik/decoderapi/DecoderHelper", DoNotGenerateAcw=true)]
	public class DecoderHelper : global::Java.Lang.Object {

		/// <summary>
		/// Caches the Java class reference and method IDs for this type; every member below looks
		/// up its Java method through it, so the class name here must match the one in the Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvovik/decoderapi/DecoderHelper", typeof (DecoderHelper));

		/// <summary>
		/// Raw JNI handle of the Java class, for code elsewhere in the assembly that needs the
		/// jclass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared _members makes the base Java.Lang.Object machinery resolve members
		/// against this class rather than against a base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Both threshold properties report this binding's own Java class and managed type. The
		/// runtime compares them with the instance's actual type when it chooses between a virtual
		/// and a non-virtual Java call.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the JNI reference or leaves it with the caller. With no public constructor,
		/// managed code gets instances through GetInstance.
		/// </summary>
		protected DecoderHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of isDisconnect. It is built once by
		/// GetIsDisconnectHandler, the connector named in the property's Register attribute, which
		/// the runtime uses when a managed subclass overrides the property.
		/// </summary>
		static Delegate cb_isDisconnect;
		static Delegate GetIsDisconnectHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_IsDisconnect in the runtime's exception
			// handling for calls that arrive from Java.
			if (cb_isDisconnect == null)
				cb_isDisconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsDisconnect);
			return cb_isDisconnect;
		}

		/// <summary>
		/// Runs when Java calls isDisconnect on an object with a managed peer. native__this is a
		/// borrowed reference, so it is resolved with DoNotTransfer, and the virtual property then
		/// lets a subclass override supply the answer.
		/// </summary>
		static bool      n_IsDisconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDisconnect;
		}

		/// <summary>
		/// Maps to the Java field named version. As a C# const, the value 11 is copied into callers
		/// at build time, so reading it never touches the Java field at run time.
		/// </summary>
		[Register ("version")]
		public const int Version = (int) 11;

		/// <summary>
		/// Each read makes a new call to Java isDisconnect(); nothing is cached on the managed
		/// side.
		/// </summary>
		public virtual unsafe bool IsDisconnect {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='isDisconnect' and count(parameter)=0]"
			[Register ("isDisconnect", "()Z", "GetIsDisconnectHandler")]
			get {
				// The id is the Java method name plus its JNI signature; ()Z means no arguments
				// and a boolean result. _members uses the id to look up and cache the method ID.
				const string __id = "isDisconnect.()Z";
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Same connector pattern as IsDisconnect, here for Java isScaning().
		/// </summary>
		static Delegate cb_isScaning;
		static Delegate GetIsScaningHandler ()
		{
			if (cb_isScaning == null)
				cb_isScaning = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsScaning);
			return cb_isScaning;
		}

		static bool      n_IsScaning (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches through the virtual property, so a managed override is what Java sees.
			return __this.IsScaning;
		}

		public virtual unsafe bool IsScaning {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='isScaning' and count(parameter)=0]"
			[Register ("isScaning", "()Z", "GetIsScaningHandler")]
			get {
				// Each read calls Java isScaning() again; the value is not stored here.
				const string __id = "isScaning.()Z";
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls of connect(), created lazily by GetConnectHandler below.
		/// </summary>
		static Delegate cb_connect;
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Connect);
			return cb_connect;
		}

		static bool      n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The boolean returned by the managed Connect, possibly an override, goes straight
			// back to the Java caller.
			return __this.Connect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()Z", "GetConnectHandler")]
		public virtual unsafe bool Connect ()
		{
			// Returns whatever boolean Java connect() returns; a Java exception thrown there
			// surfaces as a managed exception from this call.
			const string __id = "connect.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		static Delegate cb_disableConnAndDisconn_Z;
		static Delegate GetDisableConnAndDisconn_ZHandler ()
		{
			if (cb_disableConnAndDisconn_Z == null)
				cb_disableConnAndDisconn_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_DisableConnAndDisconn_Z);
			return cb_disableConnAndDisconn_Z;
		}

		/// <summary>
		/// Java's boolean argument is passed unchanged to the managed virtual method.
		/// </summary>
		static void      n_DisableConnAndDisconn_Z (IntPtr jnienv, IntPtr native__this, bool value)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableConnAndDisconn (value);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='disableConnAndDisconn' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("disableConnAndDisconn", "(Z)V", "GetDisableConnAndDisconn_ZHandler")]
		public virtual unsafe void DisableConnAndDisconn (bool value)
		{
			const string __id = "disableConnAndDisconn.(Z)V";
			// A one-slot argument array on the stack carries the boolean. It lives only until this
			// method returns, which covers the JNI call that reads it.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_disconnect;
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Runs the managed Disconnect for a Java call on an object that has a managed peer.
		/// </summary>
		static void      n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disconnect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			// ()V is a call with no arguments and no result, so null is passed for the argument
			// array.
			const string __id = "disconnect.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInstance", "(Landroid/content/Context;)Lcom/alvovik/decoderapi/DecoderHelper;", "")]
		public static unsafe global::Com.Alvovik.Decoderapi.DecoderHelper GetInstance (global::Android.Content.Context mContext)
		{
			// The empty connector in the Register attribute means this static call has no
			// Java-to-managed entry point; it only calls into Java.
			const string __id = "getInstance.(Landroid/content/Context;)Lcom/alvovik/decoderapi/DecoderHelper;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null mContext becomes a null JNI reference instead of throwing here.
				__args [0] = new JniArgumentValue ((mContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mContext).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the local reference returned by Java to the wrapper,
				// which releases it. A null result yields null, and an existing peer for the same
				// Java object is reused.
				return global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps mContext reachable until the JNI call has finished, so it cannot be
				// finalized while Java is still using the handle passed in __args.
				global::System.GC.KeepAlive (mContext);
			}
		}

		static Delegate cb_resetDefaultConfig;
		static Delegate GetResetDefaultConfigHandler ()
		{
			if (cb_resetDefaultConfig == null)
				cb_resetDefaultConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetDefaultConfig);
			return cb_resetDefaultConfig;
		}

		/// <summary>
		/// Runs the managed ResetDefaultConfig, possibly an override, when Java calls
		/// resetDefaultConfig on a peer.
		/// </summary>
		static void      n_ResetDefaultConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetDefaultConfig ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='resetDefaultConfig' and count(parameter)=0]"
		[Register ("resetDefaultConfig", "()V", "GetResetDefaultConfigHandler")]
		public virtual unsafe void ResetDefaultConfig ()
		{
			// Takes no arguments, so every setting it touches is chosen by the Java method.
			const string __id = "resetDefaultConfig.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_sendBroadcastByuser_Landroid_content_Intent_;
		static Delegate GetSendBroadcastByuser_Landroid_content_Intent_Handler ()
		{
			if (cb_sendBroadcastByuser_Landroid_content_Intent_ == null)
				cb_sendBroadcastByuser_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SendBroadcastByuser_Landroid_content_Intent_);
			return cb_sendBroadcastByuser_Landroid_content_Intent_;
		}

		static void      n_SendBroadcastByuser_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_intent)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The intent reference belongs to the Java caller, so it is wrapped without taking
			// ownership; a null reference gives a null intent.
			global::Android.Content.Intent intent = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_intent, JniHandleOwnership.DoNotTransfer);
			__this.SendBroadcastByuser (intent);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='sendBroadcastByuser' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[Register ("sendBroadcastByuser", "(Landroid/content/Intent;)V", "GetSendBroadcastByuser_Landroid_content_Intent_Handler")]
		public virtual unsafe void SendBroadcastByuser (global::Android.Content.Intent intent)
		{
			const string __id = "sendBroadcastByuser.(Landroid/content/Intent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null intent is sent to Java as a null reference; otherwise its JNI handle is
				// passed.
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the intent wrapper alive until Java has returned, for the same reason as
				// in GetInstance.
				global::System.GC.KeepAlive (intent);
			}
		}

		static Delegate cb_setDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_;
		static Delegate GetSetDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_Handler ()
		{
			if (cb_setDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_ == null)
				cb_setDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_);
			return cb_setDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_;
		}

		static void      n_SetDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_observer)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The observer reference is borrowed from Java, as with the intent above.
			global::Com.Alvovik.Decoderapi.IDecoderHelperListener observer = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.IDecoderHelperListener> (native_observer, JniHandleOwnership.DoNotTransfer);
			__this.SetDecoderHelperListeners (observer);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='setDecoderHelperListeners' and count(parameter)=1 and parameter[1][@type='com.alvovik.decoderapi.DecoderHelperListener']]"
		[Register ("setDecoderHelperListeners", "(Lcom/alvovik/decoderapi/DecoderHelperListener;)V", "GetSetDecoderHelperListeners_Lcom_alvovik_decoderapi_DecoderHelperListener_Handler")]
		public virtual unsafe void SetDecoderHelperListeners (global::Com.Alvovik.Decoderapi.IDecoderHelperListener observer)
		{
			// Calling this directly does not change weak_implementor_SetDecoderHelperListeners,
			// which only the event accessors below manage.
			const string __id = "setDecoderHelperListeners.(Lcom/alvovik/decoderapi/DecoderHelperListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast to Java.Lang.Object means observer must be a Java-bound object, such as
				// the implementor the events create; a plain managed class implementing the
				// interface fails this cast with InvalidCastException.
				__args [0] = new JniArgumentValue ((observer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) observer).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (observer);
			}
		}

		static Delegate cb_setScanInterval_I;
		static Delegate GetSetScanInterval_IHandler ()
		{
			if (cb_setScanInterval_I == null)
				cb_setScanInterval_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetScanInterval_I);
			return cb_setScanInterval_I;
		}

		static void      n_SetScanInterval_I (IntPtr jnienv, IntPtr native__this, int interval)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScanInterval (interval);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='setScanInterval' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setScanInterval", "(I)V", "GetSetScanInterval_IHandler")]
		public virtual unsafe void SetScanInterval (int interval)
		{
			const string __id = "setScanInterval.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// No range check is made here; zero or negative values reach Java as given.
			__args [0] = new JniArgumentValue (interval);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_startScan;
		static Delegate GetStartScanHandler ()
		{
			if (cb_startScan == null)
				cb_startScan = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartScan);
			return cb_startScan;
		}

		static void      n_StartScan (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed StartScan when Java calls startScan on a peer.
			__this.StartScan ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='startScan' and count(parameter)=0]"
		[Register ("startScan", "()V", "GetStartScanHandler")]
		public virtual unsafe void StartScan ()
		{
			const string __id = "startScan.()V";
				// A void call; whether a scan actually starts is reported only through the
				// listener events, not through a return value.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_startScanOneTimes;
		static Delegate GetStartScanOneTimesHandler ()
		{
			if (cb_startScanOneTimes == null)
				cb_startScanOneTimes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartScanOneTimes);
			return cb_startScanOneTimes;
		}

		static void      n_StartScanOneTimes (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed StartScanOneTimes when Java calls startScanOneTimes on a peer.
			__this.StartScanOneTimes ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='startScanOneTimes' and count(parameter)=0]"
		[Register ("startScanOneTimes", "()V", "GetStartScanOneTimesHandler")]
		public virtual unsafe void StartScanOneTimes ()
		{
			const string __id = "startScanOneTimes.()V";
				// Like StartScan, this returns nothing, so its outcome is seen only through the
				// events.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_stopScan;
		static Delegate GetStopScanHandler ()
		{
			if (cb_stopScan == null)
				cb_stopScan = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopScan);
			return cb_stopScan;
		}

		static void      n_StopScan (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed StopScan when Java calls stopScan on a peer.
			__this.StopScan ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='stopScan' and count(parameter)=0]"
		[Register ("stopScan", "()V", "GetStopScanHandler")]
		public virtual unsafe void StopScan ()
		{
			const string __id = "stopScan.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		static Delegate cb_stopScanService;
		static Delegate GetStopScanServiceHandler ()
		{
			if (cb_stopScanService == null)
				cb_stopScanService = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopScanService);
			return cb_stopScanService;
		}

		static void      n_StopScanService (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Alvovik.Decoderapi.DecoderHelper __this = global::Java.Lang.Object.GetObject<global::Com.Alvovik.Decoderapi.DecoderHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed StopScanService when Java calls stopScanService on a peer.
			__this.StopScanService ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelper']/method[@name='stopScanService' and count(parameter)=0]"
		[Register ("stopScanService", "()V", "GetStopScanServiceHandler")]
		public virtual unsafe void StopScanService ()
		{
			const string __id = "stopScanService.()V";
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Shared by all seven events. It holds the single listener implementor weakly, so this
		/// wrapper does not keep it alive by itself; the Java side holds it while it is registered.
		/// </summary>
		WeakReference weak_implementor_SetDecoderHelperListeners;

		/// <summary>
		/// If the weak reference holds no live implementor,
		/// __CreateIDecoderHelperListenerImplementor makes one and SetDecoderHelperListeners
		/// registers it with Java; the handler is then attached to
		/// OnDecodeMultiResultCallbackHandler.
		/// </summary>
		public event EventHandler DecodeMultiResultCallback {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnDecodeMultiResultCallbackHandler += value);
			}
			// Detaches the handler. When __IsEmpty then reports true for the implementor,
			// SetDecoderHelperListeners(null) unregisters it from Java.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnDecodeMultiResultCallbackHandler -= value);
			}
		}

		/// <summary>
		/// Uses the same implementor as the other events, so subscribing here after
		/// DecoderConnected does not register a second listener with Java while the first is still
		/// alive.
		/// </summary>
		public event EventHandler<DecodeTwoResultCallbackEventArgs> DecodeTwoResultCallback {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnDecodeTwoResultCallbackHandler += value);
			}
			// Removing this handler unregisters the listener only if __IsEmpty says no handlers
			// remain.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnDecodeTwoResultCallbackHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to OnDecoderConnectedHandler on the shared implementor, which is created and
		/// registered first if needed.
		/// </summary>
		public event EventHandler DecoderConnected {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnDecoderConnectedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnDecoderConnectedHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to OnDecoderDisconnectedHandler on the same shared implementor.
		/// </summary>
		public event EventHandler DecoderDisconnected {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnDecoderDisconnectedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnDecoderDisconnectedHandler -= value);
			}
		}

		/// <summary>
		/// Handlers receive DecoderFailedEventArgs through OnDecoderFailedHandler on the shared
		/// implementor.
		/// </summary>
		public event EventHandler<DecoderFailedEventArgs> DecoderFailed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnDecoderFailedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnDecoderFailedHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to OnStartDecoderConnectHandler; the add and remove rules are the same as for
		/// the other events.
		/// </summary>
		public event EventHandler StartDecoderConnect {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnStartDecoderConnectHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnStartDecoderConnectHandler -= value);
			}
		}

		/// <summary>
		/// Attaches to OnStartDecoderDisconnectHandler; removing the last remaining handler from
		/// any event clears the Java listener.
		/// </summary>
		public event EventHandler StartDecoderDisconnect {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						__CreateIDecoderHelperListenerImplementor,
						SetDecoderHelperListeners,
						(__h) => __h.OnStartDecoderDisconnectHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Alvovik.Decoderapi.IDecoderHelperListener, global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor>(
						ref weak_implementor_SetDecoderHelperListeners,
						global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor.__IsEmpty,
						(__v) => SetDecoderHelperListeners (null),
						(__h) => __h.OnStartDecoderDisconnectHandler -= value);
			}
		}

		/// <summary>
		/// Passes this so the new implementor is tied to this DecoderHelper. Only the event add
		/// accessors call it.
		/// </summary>
		global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor __CreateIDecoderHelperListenerImplementor ()
		{
			return new global::Com.Alvovik.Decoderapi.IDecoderHelperListenerImplementor (this);
		}
	}
}
