/*
 * Binds the Java class MLAnalyzer, its nested MLTransactor interface and its nested Result class
 * so that managed code can call them and managed subclasses can override them. Each outbound call
 * names a JNI method by a name-and-signature string, which is resolved through a per-type
 * JniPeerMembers table. Arguments are marshalled as JNI handles, with a managed null sent as a
 * Java null, and any returned reference is wrapped in a managed peer. Each overridable member also
 * has a cached callback delegate and a static n_ entry point; Java reaches these when it calls
 * into a managed subclass, and they map the raw handles back to peers before calling the virtual
 * member. AnalyseFrame is abstract, so a concrete analyzer must supply the analysis that turns a
 * frame into a SparseArray. Result packages such an array with a frame property and an
 * availability flag.
 */
using System;
using System.Runtime;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Mlsdk.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string[] {"T"})]
	public abstract class MLAnalyzer : global::Java.Lang.Object {

		// Per-type lookup table for the Java class. Every instance call, constructor and threshold
		// property below resolves through it, so the JNI class name here must match the Register
		// attribute on the class.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer", typeof (MLAnalyzer));

		// Handle of the Java class object for MLAnalyzer, read from the shared table. The `new`
		// modifier hides the base-class member with the same name.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		// Returns the static table so that base-class invocation helpers resolve method IDs
		// against MLAnalyzer rather than Java.Lang.Object.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
		// binding stands for. The runtime uses them to choose between virtual and non-virtual
		// calls when a managed subclass calls base members.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		// This pairs with ThresholdClass, and both are read from the same table. They therefore
		// describe MLAnalyzer itself, never a managed subclass.
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Wraps a Java object that already exists instead of creating one. The transfer argument
		// says whether this peer takes over the given reference or leaves it with the caller.
		protected MLAnalyzer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/constructor[@name='MLAnalyzer' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MLAnalyzer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor that takes no arguments.
			const string __id = "()V";

			// A handle is already set when Java created the object first and is now activating
			// this managed peer for it. Creating a second Java instance at that point would leave
			// the first one without a peer, so construction stops here.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Starts creating the Java object. Passing the runtime type lets a managed subclass be
			// created through its own Java wrapper class instead of MLAnalyzer.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Takes ownership of the local reference returned by the first step, so the peer holds
			// a lasting reference and the local one is not left behind.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Finishes construction with the same signature only after SetHandle. If the Java
			// constructor calls back into an overridden member, this peer can already be found.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Cached delegate for the Java-to-managed callback of hasMonitorRegistered. It stays null
		// until the connector first runs.
		static Delegate cb_hasMonitorRegistered;

#pragma warning disable 0169
		// Connector named in the Register attribute of HasMonitorRegistered. The runtime calls it
		// while registering native methods for a managed subclass.
		static Delegate GetHasMonitorRegisteredHandler ()
		{
			// Creation is not locked, so racing threads may each build a delegate. Each one wraps
			// the same static method, so whichever is stored works.
			if (cb_hasMonitorRegistered == null)
				cb_hasMonitorRegistered = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasMonitorRegistered);
			return cb_hasMonitorRegistered;
		}

		// Java calls this on a managed subclass. It finds the peer for the Java object and returns
		// the overridden property value as a JNI boolean.
		static bool n_HasMonitorRegistered (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the calling JNI frame; the
			// peer lookup must not delete it.
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasMonitorRegistered;
		}
#pragma warning restore 0169

		// Reads Java hasMonitorRegistered(). Overriding this property in a subclass routes Java's
		// calls through n_HasMonitorRegistered.
		public virtual unsafe bool HasMonitorRegistered {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='hasMonitorRegistered' and count(parameter)=0]"
			[Register ("hasMonitorRegistered", "()Z", "GetHasMonitorRegisteredHandler")]
			get {
				const string __id = "hasMonitorRegistered.()Z";
				// The virtual invoke makes a virtual call for MLAnalyzer's own peer type and a
				// non-virtual call for a managed subclass. This way an override that calls base
				// reaches the Java code instead of looping back through the n_ entry point.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Callback cache for isAvailable(); it follows the same lazy pattern as
		// hasMonitorRegistered.
		static Delegate cb_isAvailable;

#pragma warning disable 0169
		// Connector that the Register attribute on IsAvailable names.
		static Delegate GetIsAvailableHandler ()
		{
			if (cb_isAvailable == null)
				cb_isAvailable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAvailable);
			return cb_isAvailable;
		}

		// Java-to-managed path for isAvailable() on a managed subclass. The Java reference is
		// borrowed, not taken.
		static bool n_IsAvailable (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsAvailable;
		}
#pragma warning restore 0169

		// Reads Java isAvailable(). This is a separate method from hasMonitorRegistered, even
		// though both are boolean getters.
		public virtual unsafe bool IsAvailable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='isAvailable' and count(parameter)=0]"
			[Register ("isAvailable", "()Z", "GetIsAvailableHandler")]
			get {
				const string __id = "isAvailable.()Z";
				// Dispatch works as described for HasMonitorRegistered; no arguments are passed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Callback cache for analyseFrame. Its connector is named in the Register attribute on the
		// abstract AnalyseFrame near the end of the class.
		static Delegate cb_analyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_;
#pragma warning disable 0169
		// The delegate type takes two pointers plus one object reference and returns an object
		// reference, matching the analyseFrame signature.
		static Delegate GetAnalyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Handler ()
		{
			if (cb_analyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ == null)
				cb_analyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AnalyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_);
			return cb_analyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_;
		}

		// AnalyseFrame has no managed body, so every Java call to analyseFrame on a managed
		// subclass reaches that subclass's override through this method.
		static IntPtr n_AnalyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed analyzer for the Java receiver. The receiver stays owned by Java.
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The frame is looked up without the jnienv argument, unlike the receiver. Either way
			// the reference stays owned by Java.
			var p0 = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLFrame> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Util.SparseArray __ret = __this.AnalyseFrame (p0);
			// Gives Java a fresh local reference that it can own. A null SparseArray becomes a
			// Java null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Callback cache for destroy() on managed subclasses.
		static Delegate cb_destroy;

#pragma warning disable 0169
		// Connector named in the Register attribute on Destroy.
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy == null)
				cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
			return cb_destroy;
		}

		// Forwards Java's destroy() call to the managed override. The receiver is borrowed.
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Destroy ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "GetDestroyHandler")]
		public virtual unsafe void Destroy ()
		{
			// Signature of the Java method destroy(), which takes no arguments and returns
			// nothing.
			const string __id = "destroy.()V";
			// Only forwards to Java destroy(); it does not dispose this managed peer or release
			// its handle.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Callback cache for getFramePropertyExt. Java can reach it even though the managed member
		// is protected.
		static Delegate cb_getFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_;
#pragma warning disable 0169
		// Connector named in the Register attribute on GetFramePropertyExt.
		static Delegate GetGetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Handler ()
		{
			if (cb_getFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ == null)
				cb_getFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_);
			return cb_getFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_;
		}

		// Java-to-managed path that lets a subclass supply the extended property for a frame.
		static IntPtr n_GetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_frame)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var frame = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLFrame> (native_frame, JniHandleOwnership.DoNotTransfer);
			// Calls the protected virtual member, which a subclass may override.
			global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext __ret = __this.GetFramePropertyExt (frame);
			// Returns a new local reference to the Ext object, or a Java null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='getFramePropertyExt' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLFrame']]"
		[Register ("getFramePropertyExt", "(Lcom/galvorio/torrelio/mlsdk/common/MLFrame;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;", "GetGetFramePropertyExt_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Handler")]
		protected virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext GetFramePropertyExt (global::Galvorio.Torrelio.Mlsdk.Common.MLFrame frame)
		{
			// The signature names the nested type with '$' separators, MLFrame$Property$Ext, as
			// the Java binary name requires.
			const string __id = "getFramePropertyExt.(Lcom/galvorio/torrelio/mlsdk/common/MLFrame;)Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext;";
			try {
				// One-slot argument buffer on the stack, freed on return.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null frame is passed as a Java null; the Java method decides what that means.
				__args [0] = new JniArgumentValue (frame == null ? IntPtr.Zero : ((global::Java.Lang.Object) frame).Handle);
				// The virtual object invoke returns a local reference to the result.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the peer lookup, which
				// releases it. A null Java result yields null.
				return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property.Ext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the frame reachable until the JNI call has returned, so its handle cannot
				// be released while Java still reads it.
				GC.KeepAlive (frame);
			}
		}

		// Callback cache for obtainPicture.
		static Delegate cb_obtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_;
#pragma warning disable 0169
		// Connector named in the Register attribute on ObtainPicture.
		static Delegate GetObtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Handler ()
		{
			if (cb_obtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ == null)
				cb_obtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ObtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_);
			return cb_obtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_;
		}

		// Java-to-managed path for obtainPicture on a managed subclass.
		static void n_ObtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_ (IntPtr jnienv, IntPtr native__this, IntPtr native_frame)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var frame = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLFrame> (native_frame, JniHandleOwnership.DoNotTransfer);
			// Calls the override with the frame peer; nothing is returned to Java.
			__this.ObtainPicture (frame);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='obtainPicture' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLFrame']]"
		[Register ("obtainPicture", "(Lcom/galvorio/torrelio/mlsdk/common/MLFrame;)V", "GetObtainPicture_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Handler")]
		public virtual unsafe void ObtainPicture (global::Galvorio.Torrelio.Mlsdk.Common.MLFrame frame)
		{
			// Signature of the void method obtainPicture, whose only argument is a frame.
			const string __id = "obtainPicture.(Lcom/galvorio/torrelio/mlsdk/common/MLFrame;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null frame is sent as a Java null.
				__args [0] = new JniArgumentValue (frame == null ? IntPtr.Zero : ((global::Java.Lang.Object) frame).Handle);
				// Void call, so no result needs wrapping.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the frame alive until the call has returned.
				GC.KeepAlive (frame);
			}
		}

		// Callback cache for postMonitorEvent.
		static Delegate cb_postMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_;
#pragma warning disable 0169
		// Connector named in the Register attribute on PostMonitorEvent.
		static Delegate GetPostMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_Handler ()
		{
			if (cb_postMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ == null)
				cb_postMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PostMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_);
			return cb_postMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_;
		}

		// Java-to-managed path that delivers a monitor event to a managed override.
		static void n_PostMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_e)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The event is typed as the IMonitorEvent interface. A Java object that has no managed
			// peer is therefore wrapped by that interface's invoker.
			var e = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.IMonitorEvent> (native_e, JniHandleOwnership.DoNotTransfer);
			__this.PostMonitorEvent (e);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='postMonitorEvent' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.internal.client.event.MonitorEvent']]"
		[Register ("postMonitorEvent", "(Lcom/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorEvent;)V", "GetPostMonitorEvent_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_Handler")]
		public virtual unsafe void PostMonitorEvent (global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.IMonitorEvent e)
		{
			// The parameter type sits in the internal.client.event package, so the signature must
			// spell out that full path.
			const string __id = "postMonitorEvent.(Lcom/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorEvent;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The interface value is cast to Java.Lang.Object to read its handle. An
				// implementation that is not a Java.Lang.Object makes this cast throw before any
				// call is made.
				__args [0] = new JniArgumentValue (e == null ? IntPtr.Zero : ((global::Java.Lang.Object) e).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the event alive until Java has returned.
				GC.KeepAlive (e);
			}
		}

		// Callback cache for registerMonitor.
		static Delegate cb_registerMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_;
#pragma warning disable 0169
		// Connector named in the Register attribute on RegisterMonitor.
		static Delegate GetRegisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_Handler ()
		{
			if (cb_registerMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_ == null)
				cb_registerMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RegisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_);
			return cb_registerMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_;
		}

		// Java-to-managed path for registerMonitor on a managed subclass.
		static void n_RegisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_monitor)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The monitor is resolved as IAnalyzerMonitor, borrowing Java's reference.
			var monitor = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor> (native_monitor, JniHandleOwnership.DoNotTransfer);
			__this.RegisterMonitor (monitor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='registerMonitor' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.AnalyzerMonitor']]"
		[Register ("registerMonitor", "(Lcom/galvorio/torrelio/mlsdk/common/AnalyzerMonitor;)V", "GetRegisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_Handler")]
		public virtual unsafe void RegisterMonitor (global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor monitor)
		{
			// Signature of registerMonitor. Its parameter is the Java AnalyzerMonitor type that
			// the managed IAnalyzerMonitor stands for.
			const string __id = "registerMonitor.(Lcom/galvorio/torrelio/mlsdk/common/AnalyzerMonitor;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null monitor is passed to Java as null.
				__args [0] = new JniArgumentValue (monitor == null ? IntPtr.Zero : ((global::Java.Lang.Object) monitor).Handle);
				// Pairs with UnregisterMonitor below, which marshals the monitor the same way.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the monitor reachable until the call has returned.
				GC.KeepAlive (monitor);
			}
		}

		// Callback cache for setTransactor.
		static Delegate cb_setTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_;
#pragma warning disable 0169
		// Connector named in the Register attribute on SetTransactor.
		static Delegate GetSetTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_Handler ()
		{
			if (cb_setTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_ == null)
				cb_setTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_);
			return cb_setTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_;
		}

		// Java-to-managed path for setTransactor on a managed subclass.
		static void n_SetTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_transactor)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java transactor that has no managed peer is wrapped by IMLTransactorInvoker, the
			// invoker that the interface's Register attribute names.
			var transactor = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.IMLTransactor> (native_transactor, JniHandleOwnership.DoNotTransfer);
			__this.SetTransactor (transactor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='setTransactor' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLAnalyzer.MLTransactor&lt;T&gt;']]"
		[Register ("setTransactor", "(Lcom/galvorio/torrelio/mlsdk/common/MLAnalyzer$MLTransactor;)V", "GetSetTransactor_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_MLTransactor_Handler")]
		public virtual unsafe void SetTransactor (global::Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.IMLTransactor transactor)
		{
			// The signature uses the raw interface type MLAnalyzer$MLTransactor; the type
			// parameter T does not appear at the JNI level.
			const string __id = "setTransactor.(Lcom/galvorio/torrelio/mlsdk/common/MLAnalyzer$MLTransactor;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null transactor is passed as a Java null.
				__args [0] = new JniArgumentValue (transactor == null ? IntPtr.Zero : ((global::Java.Lang.Object) transactor).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the transactor alive until Java has returned.
				GC.KeepAlive (transactor);
			}
		}

		// Callback cache for traceItem.
		static Delegate cb_traceItem_I;
#pragma warning disable 0169
		// The delegate type takes two pointers plus an int and returns a boolean, matching (I)Z.
		static Delegate GetTraceItem_IHandler ()
		{
			if (cb_traceItem_I == null)
				cb_traceItem_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_Z) n_TraceItem_I);
			return cb_traceItem_I;
		}

		// The int arrives as a plain value, so only the receiver needs a peer lookup.
		static bool n_TraceItem_I (IntPtr jnienv, IntPtr native__this, int itemId)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's boolean result to Java.
			return __this.TraceItem (itemId);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='traceItem' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("traceItem", "(I)Z", "GetTraceItem_IHandler")]
		public virtual unsafe bool TraceItem (int itemId)
		{
			// Signature of traceItem: an int argument and a boolean result.
			const string __id = "traceItem.(I)Z";
			// An int is passed by value, so unlike the methods that take objects there is no
			// try/finally with GC.KeepAlive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (itemId);
			// Dispatch works as described for HasMonitorRegistered, with itemId as the only
			// argument.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
		}

		// Callback cache for unregisterMonitor.
		static Delegate cb_unregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_;
#pragma warning disable 0169
		// Connector named in the Register attribute on UnregisterMonitor.
		static Delegate GetUnregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_Handler ()
		{
			if (cb_unregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_ == null)
				cb_unregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_);
			return cb_unregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_;
		}

		// Java-to-managed path for unregisterMonitor on a managed subclass.
		static void n_UnregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_monitor)
		{
			var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrows the monitor reference from Java.
			var monitor = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor> (native_monitor, JniHandleOwnership.DoNotTransfer);
			__this.UnregisterMonitor (monitor);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='unregisterMonitor' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.AnalyzerMonitor']]"
		[Register ("unregisterMonitor", "(Lcom/galvorio/torrelio/mlsdk/common/AnalyzerMonitor;)V", "GetUnregisterMonitor_Lcom_galvorio_torrelio_mlsdk_common_AnalyzerMonitor_Handler")]
		public virtual unsafe void UnregisterMonitor (global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor monitor)
		{
			// Same parameter type as registerMonitor, with a different method name.
			const string __id = "unregisterMonitor.(Lcom/galvorio/torrelio/mlsdk/common/AnalyzerMonitor;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null monitor is sent as a Java null.
				__args [0] = new JniArgumentValue (monitor == null ? IntPtr.Zero : ((global::Java.Lang.Object) monitor).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the monitor alive until the call has returned.
				GC.KeepAlive (monitor);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer']/method[@name='analyseFrame' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLFrame']]"
		[Register ("analyseFrame", "(Lcom/galvorio/torrelio/mlsdk/common/MLFrame;)Landroid/util/SparseArray;", "GetAnalyseFrame_Lcom_galvorio_torrelio_mlsdk_common_MLFrame_Handler")]
		public abstract global::Android.Util.SparseArray? AnalyseFrame (global::Galvorio.Torrelio.Mlsdk.Common.MLFrame p0);


		// Metadata.xml XPath interface reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/interface[@name='MLAnalyzer.MLTransactor']"
		[Register ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer$MLTransactor", "", "Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer/IMLTransactorInvoker")]
		[global::Java.Interop.JavaTypeParameters (new string[] {"T"})]
		public interface IMLTransactor : IJavaObject, IJavaPeerable {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/interface[@name='MLAnalyzer.MLTransactor']/method[@name='destroy' and count(parameter)=0]"
			[Register ("destroy", "()V", "GetDestroyHandler:Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer/IMLTransactorInvoker, Galvorio.Torrelio.MlComputerSdkbaseInner")]
			void Destroy ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/interface[@name='MLAnalyzer.MLTransactor']/method[@name='transactResult' and count(parameter)=1 and parameter[1][@type='com.galvorio.torrelio.mlsdk.common.MLAnalyzer.Result&lt;T&gt;']]"
			[Register ("transactResult", "(Lcom/galvorio/torrelio/mlsdk/common/MLAnalyzer$Result;)V", "GetTransactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_Handler:Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer/IMLTransactorInvoker, Galvorio.Torrelio.MlComputerSdkbaseInner")]
			void TransactResult (global::Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.Result? p0);

		}

		// Wraps a Java MLTransactor that has no managed implementation, so that managed code can
		// call it through IMLTransactor. Unlike the outer class, it calls through JNIEnv using
		// method IDs looked up on the object's own class.
		[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer$MLTransactor", DoNotGenerateAcw=true)]
		internal class IMLTransactorInvoker : global::Java.Lang.Object, global::Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.IMLTransactor {
			/// <summary>
			/// Global reference to the runtime class of the wrapped object. It is made in the
			/// constructor, used for GetMethodID, and deleted in Dispose.
			/// </summary>
			IntPtr class_ref;
			/// <summary>
			/// Class of the MLTransactor interface itself. It is used only for the instance-of
			/// check in Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Exposes the interface's table, which is declared at the bottom of the invoker.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns the concrete class held by this instance rather than the interface
				// class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type registered in the invoker's own table.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing managed peer for the handle, or creates a wrapper. The transfer
			/// argument decides who owns the handle.
			/// </summary>
			public static IMLTransactor GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.IMLTransactor> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument to the base constructor, so it executes before any peer state
			/// is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// A handle whose object does not implement MLTransactor causes an
				// InvalidCastException that names its actual Java class.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.torrelio.mlsdk.common.MLAnalyzer.MLTransactor"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// Deletes the class global reference only if it is still set. Zeroing it
				// afterwards makes a repeated Dispose skip the delete.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// The base class runs last, so it releases the object handle after the class
				// reference is gone.
				base.Dispose (disposing);
			}

			public IMLTransactorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is only valid in the current JNI
				// frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// Promotes the class reference to a global one so it outlives this frame and can
				// be used by later calls.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// Drops the local reference now that the global one holds the class.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Callback cache used when Java calls destroy on a managed MLTransactor
			/// implementation.
			/// </summary>
			static Delegate cb_destroy;
#pragma warning disable 0169
			/// <summary>
			/// Connector named, together with the assembly-qualified invoker type, in the
			/// interface's Register attribute for Destroy.
			/// </summary>
			static Delegate GetDestroyHandler ()
			{
				if (cb_destroy == null)
					cb_destroy = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Destroy);
				return cb_destroy;
			}

			/// <summary>
			/// Resolves the receiver as IMLTransactor and calls its Destroy. The reference stays
			/// owned by Java.
			/// </summary>
			static void n_Destroy (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.IMLTransactor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.Destroy ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for destroy, looked up once per instance. It stays valid while class_ref
			/// keeps the class loaded.
			/// </summary>
			IntPtr id_destroy;
			public unsafe void Destroy ()
			{
				// The lookup happens lazily against the object's concrete class.
				if (id_destroy == IntPtr.Zero)
					id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
				// CallVoidMethod dispatches virtually, so the Java object's own destroy runs.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_destroy);
			}

			/// <summary>
			/// Callback cache used when Java calls transactResult on a managed implementation.
			/// </summary>
			static Delegate cb_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in the interface's Register attribute for TransactResult.
			/// </summary>
			static Delegate GetTransactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_Handler ()
			{
				if (cb_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_ == null)
					cb_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_TransactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_);
				return cb_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_;
			}

			/// <summary>
			/// Java-to-managed path that delivers a Result to a managed transactor.
			/// </summary>
			static void n_TransactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.IMLTransactor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The Result is wrapped as the nested Result class; a null reference yields null.
				var p0 = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.Result> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.TransactResult (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache for the transactResult method ID.
			/// </summary>
			IntPtr id_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_;
			public unsafe void TransactResult (global::Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.Result? p0)
			{
				// The lookup runs on first use; the signature must match the interface method
				// exactly.
				if (id_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_ == IntPtr.Zero)
					id_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_ = JNIEnv.GetMethodID (class_ref, "transactResult", "(Lcom/galvorio/torrelio/mlsdk/common/MLAnalyzer$Result;)V");
				// One-slot JValue buffer on the stack, the JNIEnv-style counterpart of
				// JniArgumentValue.
				JValue* __args = stackalloc JValue [1];
				// A null result is passed to Java as null.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Virtual JNI call on the wrapped object, passing the argument buffer.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_transactResult_Lcom_galvorio_torrelio_mlsdk_common_MLAnalyzer_Result_, __args);
			}

			/// <summary>
			/// Static table for the MLTransactor interface. Both java_class_ref and the
			/// JniPeerMembers override read it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer$MLTransactor", typeof (IMLTransactorInvoker));
		}


		// Wraps Java MLAnalyzer$Result. A Result holds one analysis output: the SparseArray of
		// findings, the frame property, and whether the analyzer was available.
		[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer$Result", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string[] {"T"})]
		public class Result : global::Java.Lang.Object {

			// Per-type table for Result, used by its constructor and its three getters.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/MLAnalyzer$Result", typeof (Result));

			// Handle of the Java class object for Result; it hides the base member of the same
			// name.
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns this nested class's own table rather than the outer one.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Threshold class for Result itself; it is used to choose virtual or non-virtual
				// dispatch for subclasses.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type paired with ThresholdClass.
				get { return _members.ManagedPeerType; }
			}

			// Wraps an existing Java Result without creating a new one.
			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer.Result']/constructor[@name='MLAnalyzer.Result' and count(parameter)=3 and parameter[1][@type='android.util.SparseArray&lt;T&gt;'] and parameter[2][@type='com.galvorio.torrelio.mlsdk.common.MLFrame.Property'] and parameter[3][@type='boolean']]"
			[Register (".ctor", "(Landroid/util/SparseArray;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;Z)V", "")]
			public unsafe Result (global::Android.Util.SparseArray? analyseList, global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property frameProperty, bool isAnalyzerAvailable) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The handle is already set when Java is activating this peer, so no second Java
				// object is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Three argument slots, in the same order as the constructor signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					// A null analyseList is passed as a Java null.
					__args [0] = new JniArgumentValue (analyseList == null ? IntPtr.Zero : ((global::Java.Lang.Object) analyseList).Handle);
					// A null frameProperty is also passed as a Java null.
					__args [1] = new JniArgumentValue (frameProperty == null ? IntPtr.Zero : ((global::Java.Lang.Object) frameProperty).Handle);
					// The bool is sent as a JNI boolean and needs no handle.
					__args [2] = new JniArgumentValue (isAnalyzerAvailable);
					// The signature string is repeated literally in both creation steps and must
					// match the Java constructor exactly.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/util/SparseArray;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;Z)V", ((object) this).GetType (), __args);
					// Takes ownership of the new local reference before the Java constructor runs.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the same three arguments, now that the peer
					// is registered.
					_members.InstanceMethods.FinishCreateInstance ("(Landroid/util/SparseArray;Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;Z)V", this, __args);
				} finally {
					// Keeps both object arguments alive through both creation steps; the bool
					// needs no such call.
					GC.KeepAlive (analyseList);
					GC.KeepAlive (frameProperty);
				}
			}

			// Callback cache for getAnalyseList on a managed subclass.
			static Delegate cb_getAnalyseList;

#pragma warning disable 0169
			// Connector named in the Register attribute on AnalyseList.
			static Delegate GetGetAnalyseListHandler ()
			{
				if (cb_getAnalyseList == null)
					cb_getAnalyseList = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAnalyseList);
				return cb_getAnalyseList;
			}

			// Java-to-managed path for getAnalyseList.
			static IntPtr n_GetAnalyseList (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.Result> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a new local reference to the subclass's SparseArray, or a Java null.
				return JNIEnv.ToLocalJniHandle (__this.AnalyseList);
			}
#pragma warning restore 0169

			public virtual unsafe global::Android.Util.SparseArray AnalyseList {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer.Result']/method[@name='getAnalyseList' and count(parameter)=0"
				[Register ("getAnalyseList", "()Landroid/util/SparseArray;", "GetGetAnalyseListHandler")]
				get {
					// Signature of the getter: no arguments, returning android.util.SparseArray.
					const string __id = "getAnalyseList.()Landroid/util/SparseArray;";
					// The virtual object invoke returns a local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The local reference is handed to the lookup, which releases it; a null
					// result yields null.
					return global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Callback cache for getFrameProperty.
			static Delegate cb_getFrameProperty;

#pragma warning disable 0169
			// Connector named in the Register attribute on FrameProperty.
			static Delegate GetGetFramePropertyHandler ()
			{
				if (cb_getFrameProperty == null)
					cb_getFrameProperty = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFrameProperty);
				return cb_getFrameProperty;
			}

			// Java-to-managed path for getFrameProperty.
			static IntPtr n_GetFrameProperty (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.Result> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns a new local reference to the property object.
				return JNIEnv.ToLocalJniHandle (__this.FrameProperty);
			}
#pragma warning restore 0169

			public virtual unsafe global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property FrameProperty {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer.Result']/method[@name='getFrameProperty' and count(parameter)=0"
				[Register ("getFrameProperty", "()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;", "GetGetFramePropertyHandler")]
				get {
					// The return type is the nested Java class MLFrame$Property.
					const string __id = "getFrameProperty.()Lcom/galvorio/torrelio/mlsdk/common/MLFrame$Property;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Wraps the returned reference and takes its ownership.
					return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.MLFrame.Property> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Callback cache for isAnalyzerAvaliable, whose name matches the Java method exactly.
			static Delegate cb_isAnalyzerAvaliable;

#pragma warning disable 0169
			// Connector named in the Register attribute on IsAnalyzerAvaliable.
			static Delegate GetIsAnalyzerAvaliableHandler ()
			{
				if (cb_isAnalyzerAvaliable == null)
					cb_isAnalyzerAvaliable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAnalyzerAvaliable);
				return cb_isAnalyzerAvaliable;
			}

			// Java-to-managed path for the availability flag.
			static bool n_IsAnalyzerAvaliable (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer.Result> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Returns the override's value to Java as a JNI boolean.
				return __this.IsAnalyzerAvaliable;
			}
#pragma warning restore 0169

			// Reads the flag from Java rather than from any managed field; Result keeps no managed
			// state of its own.
			public virtual unsafe bool IsAnalyzerAvaliable {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='MLAnalyzer.Result']/method[@name='isAnalyzerAvaliable' and count(parameter)=0"
				[Register ("isAnalyzerAvaliable", "()Z", "GetIsAnalyzerAvaliableHandler")]
				get {
					// This string must keep the Java method's exact spelling, or the method lookup
					// fails.
					const string __id = "isAnalyzerAvaliable.()Z";
					// Dispatch works as in the outer class's boolean getters; no arguments are
					// passed.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				}
			}

		}
	}
}
