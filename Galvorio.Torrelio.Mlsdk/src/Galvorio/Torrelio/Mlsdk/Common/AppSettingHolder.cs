/*
 * Wraps the Java class AppSettingHolder, which is generic over T in Java but is seen from C#
 * without it, so the setting travels as a Java.Lang.Object. The static Create turns a key string
 * and a setting into JNI local references, calls the Java static create and wraps the reference it
 * returns. Equals, GetHashCode and ToString forward to the Java methods of the same name, so their
 * results come from Java rather than from managed state. Every call goes through the shared
 * _members table, and managed arguments stay reachable until the Java call returns.
 */
using System;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Torrelio.Mlsdk.Common {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='AppSettingHolder']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/AppSettingHolder", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public sealed class AppSettingHolder : global::Java.Lang.Object {
		// Shared by every instance; it resolves the Java class once by this JNI name and serves
		// all later method lookups.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/torrelio/mlsdk/common/AppSettingHolder", typeof (AppSettingHolder));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used when wrapping a reference that Java returns, as Create does; transfer says whether
		// this peer owns the reference.
		internal AppSettingHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='AppSettingHolder']/method[@name='create' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T']]"
		[global::Android.Runtime.Register ("create", "(Ljava/lang/String;Ljava/lang/Object;)Lcom/galvorio/torrelio/mlsdk/common/AppSettingHolder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe global::Galvorio.Torrelio.Mlsdk.Common.AppSettingHolder Create (string persistenceKey, global::Java.Lang.Object setting)
		{
			// NewString builds a Java string local reference from the key, and the finally block
			// deletes it whether or not the call throws.
			IntPtr native_persistenceKey = JNIEnv.NewString (persistenceKey);
			// Gives a separate local reference for the setting, also deleted in finally once the
			// Java call is done.
			IntPtr native_setting = JNIEnv.ToLocalJniHandle (setting);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_persistenceKey);
				__args [1] = new JniArgumentValue (native_setting);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("create.(Ljava/lang/String;Ljava/lang/Object;)Lcom/galvorio/torrelio/mlsdk/common/AppSettingHolder;", __args);
				// TransferLocalRef makes the returned wrapper own the result's local reference, so
				// that reference is not deleted here.
				return global::Java.Lang.Object.GetObject<global::Galvorio.Torrelio.Mlsdk.Common.AppSettingHolder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_persistenceKey);
				JNIEnv.DeleteLocalRef (native_setting);
				// Keeps the managed setting reachable until after the Java call, so its Java
				// object stays valid during the call.
				GC.KeepAlive (setting);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='AppSettingHolder']/method[@name='equals' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("equals", "(Ljava/lang/Object;)Z", "")]
		public sealed override unsafe bool Equals (global::Java.Lang.Object @object)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent to Java as a Java null (IntPtr.Zero) instead of failing
				// in C#.
				__args [0] = new JniArgumentValue (((object) @object) == null ? IntPtr.Zero : ((global::Java.Lang.Object) @object).Handle);
				// Calls AppSettingHolder's own equals nonvirtually on this Java object, so
				// equality is decided entirely by Java.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("equals.(Ljava/lang/Object;)Z", this, __args);
			} finally {
				GC.KeepAlive (@object);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='AppSettingHolder']/method[@name='hashCode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hashCode", "()I", "")]
		public sealed override unsafe int GetHashCode ()
		{
			// The hash comes from Java's hashCode, which keeps it consistent with the Java-side
			// equals used by Equals.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("hashCode.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/class[@name='AppSettingHolder']/method[@name='toString' and count(parameter)=0]"
		[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
		public sealed override unsafe string ToString ()
		{
			// GetString copies the returned Java string into a managed string and, with
			// TransferLocalRef, releases the local reference afterwards.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("toString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
