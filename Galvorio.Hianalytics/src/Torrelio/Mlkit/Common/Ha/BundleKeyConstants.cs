/*
 * Binds a Java class and its nested AppInfo class to .NET so that managed code can use them
 * through Java.Interop peers. Each class keeps one static JniPeerMembers built from its JNI type
 * name and its managed type. The class handle, threshold and peer-member overrides all read from
 * that object. The outer class is only wrapped from an existing Java reference. AppInfo also has a
 * public no-argument constructor that creates the Java object, and it carries string constants
 * that are compiled directly into callers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Mlkit.Common.Ha {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants", DoNotGenerateAcw=true)]
	public sealed class BundleKeyConstants : global::Java.Lang.Object {
		/// <summary>
		/// Gives other code in the assembly the JNI handle of the bound Java class. It is resolved
		/// through the static peer members, so it works without an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared static peer members, so every instance uses the same JNI type
			// lookup.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Returns the same class handle as class_ref, taken from the same peer members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Returns the managed type that the peer members were registered with, which is
			// BundleKeyConstants here.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer argument tells the wrapper whether it takes
		/// over the JNI reference it is given or leaves that reference with the caller.
		/// </summary>
		internal BundleKeyConstants (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
		/// <summary>
		/// Created during type initialization and hides the base class's member table. The JNI name
		/// must match the Register attribute, or the class lookups fail.
		/// </summary>
		static new readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants", typeof (BundleKeyConstants));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']"
		[global::Android.Runtime.Register ("com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants$AppInfo", DoNotGenerateAcw=true)]
		public sealed class AppInfo : global::Java.Lang.Object {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/field[@name='appName']"
			[Register ("appName")]
			public const string AppName = (string) "appName";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/field[@name='appid']"
			[Register ("appid")]
			public const string Appid = (string) "appid";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/field[@name='countryCode']"
			[Register ("countryCode")]
			public const string CountryCode = (string) "countryCode";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/field[@name='mlSdkVersion']"
			[Register ("mlSdkVersion")]
			public const string MlSdkVersion = (string) "com.galvorio.torrelio.client.service.name:ml-computer-vision";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/field[@name='openHa']"
			[Register ("openHa")]
			public const string OpenHa = (string) "openHa";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/field[@name='packageName']"
			[Register ("packageName")]
			public const string PackageName = (string) "packageName";

			internal static IntPtr class_ref {
				// Handle of the nested Java class, resolved from this class's own peer members
				// rather than the outer class's.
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
			/// Used when the runtime wraps a Java AppInfo object that already exists, instead of
			/// creating a new one.
			/// </summary>
			internal AppInfo (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Uses the binary name with "$AppInfo", which is how JNI names a nested class.
			/// </summary>
			static new readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants$AppInfo", typeof (AppInfo));
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.galvorio.torrelio.mlkit.common.ha']/class[@name='BundleKeyConstants.AppInfo']/constructor[@name='BundleKeyConstants.AppInfo' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe AppInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// JNI signature of the Java constructor that takes no arguments and returns void.
				const string __id = "()V";

				// Returns early if the wrapper already has a Java handle, so a second Java object
				// is not created for it.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// Creation is split into start and finish so that the handle can be attached to
				// this wrapper in between. FinishCreateInstance is given this with its handle
				// already set.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The local reference returned by creation is handed to this wrapper, which takes
				// over ownership of it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}
		}
	}
}
