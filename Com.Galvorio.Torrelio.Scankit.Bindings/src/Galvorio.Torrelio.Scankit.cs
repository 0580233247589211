/*
 * Wraps two Java classes so .NET code can use them through JNI peers. Each wrapper keeps one
 * static JniPeerMembers for its Java class, and that class serves as the threshold class for
 * member dispatch. Both classes can wrap an existing Java reference. ScanKitInstance can also
 * create a new Java object through the no-argument constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Galvorio.Torrelio.Scankit.Bindings
{
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/M", DoNotGenerateAcw=true)]
	public class ScanKitObjectBase : global::Java.Lang.Object {

		/// <summary>
		/// Reads the JNI class handle from _members and hides the inherited member of the same
		/// name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The threshold class and type let the base class tell this binding apart from managed
		/// subclasses when it dispatches members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanKitObjectBase); }
		}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/torrelio/scankit/p/M", typeof (ScanKitObjectBase));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The transfer argument decides who owns javaReference once it is wrapped.
		/// </summary>
		protected ScanKitObjectBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

}

namespace Com.Galvorio.Torrelio.Scankit.Bindings
{

	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Na", DoNotGenerateAcw=true)]
	public sealed class ScanKitInstance : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScanKitInstance); }
		}

		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/galvorio/torrelio/scankit/p/Na", typeof (ScanKitInstance));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		internal ScanKitInstance (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe ScanKitInstance ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already bound, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// The handle must be set before FinishCreateInstance so that the call can find this
			// peer. TransferLocalRef hands the local reference over to this object.
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}

}
