/*
 * Gives .NET code access to a Java class through JNI. The Flag property reads the class's static
 * Boolean field "mn", and GetValue calls its static no-argument method "mn", which returns a
 * String. Both lookups go through the shared _members table, which binds the Java class name to
 * this managed type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Metrics {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.st']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/st/mn", DoNotGenerateAcw=true)]
	public class Tracker : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.galvorio.hianalytics.mn.st']/class[@name='mn']/field[@name='mn']"
		[Register ("mn")]
		public static global::Java.Lang.Boolean Flag {
			get {
				const string __id = "mn.Ljava/lang/Boolean;";
				// The id joins the field name with its JNI type signature. A null Java field comes
				// back as a zero handle, and GetObject turns that into null.
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle. The transfer value says whether this wrapper takes
		/// over that JNI reference or leaves it with the caller.
		/// </summary>
		protected Tracker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.hianalytics.mn.st']/class[@name='mn']/method[@name='mn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("mn", "()Ljava/lang/String;", "")]
		public static unsafe string GetValue ()
		{
			const string __id = "mn.()Ljava/lang/String;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetString copies the Java string into a .NET string. Because of
				// TransferLocalRef, it also deletes the local reference returned by the call, so
				// repeated calls do not pile up local references.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/st/mn", typeof (Tracker));
	}
}
