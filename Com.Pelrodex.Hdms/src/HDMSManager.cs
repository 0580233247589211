/*
 * Exposes the Java class com/pelrodex/hdms/HDMSManager and its nested MODULE_TYPE enum to .NET
 * through JNI, with every managed member forwarding to the matching Java member. A caller gets a
 * manager from Instance or the constructor, chooses a MODULE_TYPE value, passes it to
 * GetModuleManager to receive a DeviceBaseManager, and later calls Release with or without a
 * module. Each type keeps one static _members table that looks up JNI classes, fields and methods
 * by the name-and-signature strings in its __id constants. The n_ methods and their Get...Handler
 * connectors carry calls from the Java side back into the managed virtual methods, so overrides in
 * managed subclasses are reached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pelrodex.Hdms
{
	/// <summary>
	/// <para>Common class to get module controlling handlers</para>
	/// </summary>
	/// <java-name>
	/// com/pelrodex/hdms/HDMSManager
	/// </java-name>
	[global::Android.Runtime.Register ("com/pelrodex/hdms/HDMSManager", DoNotGenerateAcw=true)]
	public class HDMSManager : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI class handle taken from the shared _members table, for code in this assembly
		/// that needs the Java class directly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The overrides below make the runtime use this type's own member table, class handle and
		/// managed type, not those of Java.Lang.Object.
		/// </summary>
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

		/// <summary>
		/// The runtime uses this constructor to wrap a Java object that already exists. transfer
		/// says whether this wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected HDMSManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Shared by all members of this class. It is created once per type and resolves the Java
		/// class and its members from their JNI names and signatures.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pelrodex/hdms/HDMSManager", typeof (HDMSManager));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager']/constructor[@name='HDMSManager' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe HDMSManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle may already be set when a Java-side construction is creating this managed
			// peer. In that case no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Creating the instance is split into start, SetHandle and finish. The handle has to
			// be attached to this wrapper before the Java constructor runs, so that any callbacks
			// during construction find this managed object.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef hands the new local reference to the wrapper. The wrapper then
			// takes care of it, and the code does not free it separately.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager']/method[@name='getInstance' and count(parameter)=0]"
		public static unsafe global::Com.Pelrodex.Hdms.HDMSManager Instance {
			// Calls the static Java getInstance each time the property is read and wraps the
			// returned object. Any caching or single-instance behaviour belongs to the Java side,
			// not to this getter.
			[global::Android.Runtime.Register ("getInstance", "()Lcom/pelrodex/hdms/HDMSManager;", "")]
			get {
				const string __id = "getInstance.()Lcom/pelrodex/hdms/HDMSManager;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// If Java returns null, the handle is zero and the property returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily created delegate that the runtime binds as the native implementation of
		/// getModuleManager when a Java call has to reach a managed override.
		/// </summary>
		static Delegate cb_getModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_;
#pragma warning disable 0169
		/// <summary>
		/// The connector named in the Register attribute on GetModuleManager. It builds the
		/// delegate on first use and reuses it after that.
		/// </summary>
		static Delegate GetGetModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_Handler ()
		{
			if (cb_getModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_ == null)
				cb_getModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_);
			return cb_getModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_;
		}

		/// <summary>
		/// Java-to-managed trampoline. It wraps the Java this and the argument without taking over
		/// their references, runs the managed virtual method, and returns the result as a new local
		/// JNI reference for Java to own.
		/// </summary>
		static IntPtr n_GetModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_ (IntPtr jnienv, IntPtr native__this, IntPtr native_module)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var module = global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (native_module, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.GetModuleManager (module));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager']/method[@name='getModuleManager' and count(parameter)=1 and parameter[1][@type='com.pelrodex.hdms.HDMSManager.MODULE_TYPE']]"
		[global::Android.Runtime.Register ("getModuleManager", "(Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;)Lcom/pelrodex/hdms/base/DeviceBaseManager;", "GetGetModuleManager_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_Handler")]
		public virtual unsafe global::Com.Pelrodex.Hdms.Base.DeviceBaseManager GetModuleManager (global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE module)
		{
			// The signature string must match the Java method exactly, or the method lookup by
			// _members fails.
			const string __id = "getModuleManager.(Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;)Lcom/pelrodex/hdms/base/DeviceBaseManager;";
			try {
				// One JNI argument slot on the stack, so no heap allocation is needed for the
				// call.
				var __args = stackalloc JniArgumentValue [1];
				// A null module is passed to Java as a null reference. What Java does with it is
				// decided in Java.
				__args [0] = new JniArgumentValue ((module == null) ? IntPtr.Zero : ((global::Java.Lang.Object) module).Handle);
				// Virtual dispatch here lets a Java subclass override getModuleManager. The result
				// is wrapped as the base DeviceBaseManager type and is null when Java returns
				// null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.Base.DeviceBaseManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the module wrapper alive until the JNI call has finished, so its handle
				// cannot be collected while Java is still using it.
				GC.KeepAlive (module);
			}
		}

		/// <summary>
		/// Cached delegate for the connector of the no-argument release, built in the same way as
		/// the one for getModuleManager.
		/// </summary>
		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		/// <summary>
		/// Trampoline that calls the managed Release on the wrapped Java object. A managed override
		/// is reached this way when Java calls release.
		/// </summary>
		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Release ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager']/method[@name='release' and count(parameter)=0]"
		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			// Calls the Java release that takes no arguments. Which modules it affects is decided
			// by the Java implementation.
			const string __id = "release.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Delegate for the release overload that takes a module, kept separate because its JNI
		/// signature differs from the no-argument release.
		/// </summary>
		static Delegate cb_release_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_;
#pragma warning disable 0169
		static Delegate GetRelease_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_Handler ()
		{
			if (cb_release_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_ == null)
				cb_release_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Release_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_);
			return cb_release_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_;
		}

		/// <summary>
		/// Wraps both JNI arguments without taking over their references and sends the call to the
		/// managed Release(MODULE_TYPE).
		/// </summary>
		static void n_Release_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_ (IntPtr jnienv, IntPtr native__this, IntPtr native_module)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var module = global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (native_module, JniHandleOwnership.DoNotTransfer);
			__this.Release (module);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager']/method[@name='release' and count(parameter)=1 and parameter[1][@type='com.pelrodex.hdms.HDMSManager.MODULE_TYPE']]"
		[global::Android.Runtime.Register ("release", "(Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;)V", "GetRelease_Lcom_pelrodex_hdms_HDMSManager_MODULE_TYPE_Handler")]
		public virtual unsafe void Release (global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE module)
		{
			const string __id = "release.(Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null module becomes a null Java argument, the same as in GetModuleManager.
				__args [0] = new JniArgumentValue ((module == null) ? IntPtr.Zero : ((global::Java.Lang.Object) module).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the module wrapper reachable until after the native call returns.
				GC.KeepAlive (module);
			}
		}

		/// <summary>
		/// <para>Modules list</para>
		/// </summary>
		[global::Android.Runtime.Register ("com/pelrodex/hdms/HDMSManager$MODULE_TYPE", DoNotGenerateAcw=true)]
		public sealed class MODULE_TYPE : global::Java.Lang.Enum {

			/// <summary>
			/// Class handle of the nested Java enum. It is read from a member table that is
			/// separate from the outer class's table.
			/// </summary>
			internal static new IntPtr class_ref {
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

			/// <summary>
			/// Internal, so managed code cannot create new enum values. Instances only come from
			/// Java through the properties and methods below.
			/// </summary>
			internal MODULE_TYPE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Uses the JNI name with $, the binary name of a nested Java class, not the dotted
			/// source name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/pelrodex/hdms/HDMSManager$MODULE_TYPE", typeof (MODULE_TYPE));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/field[@name='APPLICATION']"
			[Register ("APPLICATION")]
			public static global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE Application {
				// Reads the Java static enum field on every access. The value is not cached on the
				// managed side.
				get {
					const string __id = "APPLICATION.Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/field[@name='COMMUNICATION']"
			[Register ("COMMUNICATION")]
			public static global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE Communication {
				// Same pattern as Application, reading the COMMUNICATION field.
				get {
					const string __id = "COMMUNICATION.Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/field[@name='DEVICE_CONTROL']"
			[Register ("DEVICE_CONTROL")]
			public static global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE DeviceControl {
				// Same pattern, reading the DEVICE_CONTROL field.
				get {
					const string __id = "DEVICE_CONTROL.Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/field[@name='RESTRICTION']"
			[Register ("RESTRICTION")]
			public static global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE Restriction {
				// Same pattern, reading the RESTRICTION field.
				get {
					const string __id = "RESTRICTION.Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/field[@name='SCANNER']"
			[Register ("SCANNER")]
			public static global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE Scanner {
				// Same pattern, reading the SCANNER field.
				get {
					const string __id = "SCANNER.Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;", "")]
			public static unsafe global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
				// Turns the .NET string into a new Java string local reference. This reference
				// belongs to this method, not to the callee.
				var native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls Java Enum.valueOf, which matches the name exactly as the Java constant
					// is spelled, for example "SCANNER". A name with no match leads to the Java
					// exception that valueOf throws.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary string reference on every path, including when valueOf
					// throws, so local references do not build up.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms']/class[@name='HDMSManager.MODULE_TYPE']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;", "")]
			public static unsafe global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE[] Values ()
			{
				const string __id = "values.()[Lcom/pelrodex/hdms/HDMSManager$MODULE_TYPE;";
				// Java values() returns a new array of the constants in declaration order.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the Java array into a managed MODULE_TYPE array, taking over the local
				// reference for the array.
				return (global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Pelrodex.Hdms.HDMSManager.MODULE_TYPE));
			}
		}

	}
}
