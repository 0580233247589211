/*
 * Lets C# call a Java object that implements the AnalyzerMonitor interface, and lets Java call
 * back into a managed IAnalyzerMonitor. The constructor checks that the handle implements the
 * interface, then keeps a global reference to the object's own runtime class. Receive looks up the
 * Java receive method on that class once, caches the method ID and calls it with the event. Going
 * the other way, the native callback resolves the managed target and the event from their handles,
 * calls Receive and hands the result back as a local reference. Dispose releases the class
 * reference.
 */
using System;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Mlsdk.Common {
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/AnalyzerMonitor", DoNotGenerateAcw=true)]
	internal class IAnalyzerMonitorInvoker : global::Java.Lang.Object, global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/AnalyzerMonitor", typeof (IAnalyzerMonitorInvoker));

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, not to the interface;
		/// used for method lookup and as ThresholdClass, and zeroed on Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose Java object does not implement AnalyzerMonitor before the
			// base constructor takes it, naming both types in the InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.galvorio.torrelio.mlsdk.common.AnalyzerMonitor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global class reference and clears the field, so a repeated Dispose finds
			// zero and deletes nothing.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAnalyzerMonitorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to a global one so it
			// outlives this JNI frame; the local copy is freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (base.Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshalling delegate on first use and keeps it in the static field, so later
		/// callbacks reuse the same delegate.
		/// </summary>
		static Delegate GetReceive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_Handler ()
		{
			if (cb_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ == null)
				cb_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_);
			return cb_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_;
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050", Justification = "<Pending>")]
		static IntPtr n_Receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Maps the Java this to its managed IAnalyzerMonitor without taking ownership of the
			// handle Java still holds.
			global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.IMonitorEvent? p0 = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.IMonitorEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Turns the managed result into a new local reference for Java; a null result reaches
			// Java as null.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Receive (p0));
			return __ret;
		}
#pragma warning restore 0169

		IntPtr id_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_;
		public unsafe global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.MonitorResult? Receive (global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.IMonitorEvent? p0)
		{
			// The method ID is looked up on class_ref once per instance and reused on every later
			// call.
			if (id_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ == IntPtr.Zero)
				id_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_ = JNIEnv.GetMethodID (class_ref, "receive", "(Lcom/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorEvent;)Lcom/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorResult;");
			JValue* __args = stackalloc JValue [1];
			// Wraps p0's handle, or a Java null when p0 is null; the returned object is wrapped as
			// owning its local reference.
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.MonitorResult> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_receive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
