/*
 * Lets .NET code read a Java exposure-data object's current value, minimum, maximum and
 * compensation step through JNI. Each property getter calls the matching Java getter by name and
 * signature through the shared `_members` table. Each getter also has a cached delegate that Java
 * can call back into. That callback finds the managed instance from its native handle and reads
 * the property, so a managed subclass's override answers Java callers. The constructor creates the
 * Java object and binds its handle before construction finishes.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Ml.Camera {
	/// <summary>
	///  Result object for ML Camera Exposure Data.<p> It contains information about the current value and step of supported exposures in the video stream, and the maximum and minimum values are specified.</p>
	/// </summary>
	[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/camera/CameraExposureData", DoNotGenerateAcw=true)]
	public class CameraExposureData : global::Java.Lang.Object {
		/// <summary>
		/// Every property, `class_ref` and both Threshold members read from this table, so the
		/// class path string must match the Java class exactly or lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/ml/camera/CameraExposureData", typeof (CameraExposureData));


		static global::System.Delegate? cb_getCompensationStep;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and caches it, so repeated requests return one
		/// instance; the Register attribute on `CompensationStep` names this method as its handler.
		/// </summary>
		static global::System.Delegate? GetGetCompensationStepHandler ()
		{
			if (cb_getCompensationStep == null)
				cb_getCompensationStep = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetCompensationStep);
			return cb_getCompensationStep;
		}

		/// <summary>
		/// Java calls this with its own JNI reference; `DoNotTransfer` leaves that reference with
		/// the caller, and reading the property lets a managed override supply the value.
		/// </summary>
		static float n_GetCompensationStep (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraExposureData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CompensationStep;
		}
#pragma warning restore 0169

		/// <summary>
		/// JNI class handle taken from the peer table.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming to match Java.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming to match Java.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override nint ThresholdClass {
			// Paired with `ThresholdType` below: both report this class's Java type and managed
			// type to the base class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming to match Java.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; `transfer` says whether this wrapper takes over the
		/// passed reference.
		/// </summary>
		protected CameraExposureData (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraExposureData']/constructor[@name='CameraExposureData' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='float']]"
		[global::Android.Runtime.Register (".ctor", "(IIIF)V", "")]
		public unsafe CameraExposureData (int p0, int p1, int p2, float p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java object exists before this runs, so a second
			// one must not be created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "(IIIF)V";
			// Argument order must match the `(IIIF)V` signature: three ints, then one float.
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			__args [2] = new JniArgumentValue (p2);
			__args [3] = new JniArgumentValue (p3);
			// Passing the runtime type lets a managed subclass get its own Java instance rather
			// than a plain `CameraExposureData`.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
			// Binds the new local reference to this wrapper, which takes ownership of it, before
			// `FinishCreateInstance` runs with the same id and arguments.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}


		static global::System.Delegate? cb_getCurrentValue;
#pragma warning disable 0169
		static global::System.Delegate? GetGetCurrentValueHandler ()
		{
			if (cb_getCurrentValue == null)
				cb_getCurrentValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrentValue);
			return cb_getCurrentValue;
		}

		static int n_GetCurrentValue (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraExposureData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Virtual read, so an override of `CurrentValue` supplies what Java receives.
			return __this.CurrentValue;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraExposureData']/method[@name='getCompensationStep' and count(parameter)=0]"
		public virtual unsafe float CompensationStep {
			[global::Android.Runtime.Register ("getCompensationStep", "()F", "GetGetCompensationStepHandler")]
			get {
				const string __id = "getCompensationStep.()F";
				// "Single" is the JNI float call; virtual dispatch means a Java subclass's getter
				// answers, and null means no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraExposureData']/method[@name='getCurrentValue' and count(parameter)=0]"
		public virtual unsafe int CurrentValue {
			[global::Android.Runtime.Register ("getCurrentValue", "()I", "GetGetCurrentValueHandler")]
			get {
				const string __id = "getCurrentValue.()I";
				// JNI int call; the id pairs the method name with its `()I` signature.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}


		static global::System.Delegate? cb_getMaxValue;
#pragma warning disable 0169
		static global::System.Delegate? GetGetMaxValueHandler ()
		{
			if (cb_getMaxValue == null)
				cb_getMaxValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMaxValue);
			return cb_getMaxValue;
		}

		static int n_GetMaxValue (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraExposureData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same callback shape as `n_GetCompensationStep`, returning the int from `MaxValue`.
			return __this.MaxValue;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraExposureData']/method[@name='getMaxValue' and count(parameter)=0]"
		public virtual unsafe int MaxValue {
			[global::Android.Runtime.Register ("getMaxValue", "()I", "GetGetMaxValueHandler")]
			get {
				const string __id = "getMaxValue.()I";
				// Calls the Java `getMaxValue` through JNI on every read; nothing is cached on the
				// managed side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}


		static global::System.Delegate? cb_getMinValue;
#pragma warning disable 0169
		static global::System.Delegate? GetGetMinValueHandler ()
		{
			if (cb_getMinValue == null)
				cb_getMinValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMinValue);
			return cb_getMinValue;
		}

		static int n_GetMinValue (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Ml.Camera.CameraExposureData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Callback used when Java calls `getMinValue` on an instance whose managed type
			// overrides `MinValue`.
			return __this.MinValue;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.ml.camera']/class[@name='CameraExposureData']/method[@name='getMinValue' and count(parameter)=0]"
		public virtual unsafe int MinValue {
			[global::Android.Runtime.Register ("getMinValue", "()I", "GetGetMinValueHandler")]
			get {
				const string __id = "getMinValue.()I";
				// Like `MaxValue`, this makes a JNI call on every read and caches nothing.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}

	}
}
