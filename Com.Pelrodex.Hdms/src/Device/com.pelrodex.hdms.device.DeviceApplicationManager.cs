/*
 * Exposes a Java device-management object to .NET. Managed code can read and edit several
 * package-name lists: apps blocked from running, packages blocked from uninstall, install black
 * and white lists, persistent apps and self-running apps. It can also install, uninstall, clear,
 * kill or release apps. Each Java method has a public virtual wrapper that turns its arguments
 * into JNI local references, calls Java through the static _members table using a
 * name-plus-signature key, and frees those references in a finally block. Each wrapper also has a
 * cached delegate field, a lazy handler getter and a static n_ callback, named by its Register
 * attribute, so that Java calls can reach managed overrides. Every handle and method lookup in the
 * class goes through _members.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Pelrodex.Hdms.Device {

	/// <java-name>
	/// com/pelrodex/hdms/device/DeviceApplicationManager
	/// </java-name>
	[global::Android.Runtime.Register ("com/pelrodex/hdms/device/DeviceApplicationManager", DoNotGenerateAcw=true)]
	public class DeviceApplicationManager : global::Com.Pelrodex.Hdms.Base.DeviceBaseManager {
		/// <summary>
		/// Gives the raw JNI handle of the Java class held in _members. The new modifier hides the
		/// base class's class_ref, so code in this class sees its own Java class rather than the
		/// base's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's member table, so base-class code that resolves Java members through
		/// JniPeerMembers finds them on this Java class. The attributes hide the property from the
		/// debugger and from editor completion.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Overrides the base threshold class with the same Java class handle that class_ref
		/// returns. Both read _members, so the two cannot drift apart.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type tied to _members, matching ThresholdClass above; it is
		/// typeof(DeviceApplicationManager), as given where _members is built.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The transfer value
		/// tells the base class whether this wrapper takes over the given JNI reference or leaves
		/// it with the caller.
		/// </summary>
		protected DeviceApplicationManager (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a fresh Java instance through its no-argument constructor "()V" and binds it to
		/// this wrapper. The base is given IntPtr.Zero so that no handle is set before the checks
		/// below.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe DeviceApplicationManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle can already be present when this object is being built as the peer of a
			// Java object that exists. In that case a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance allocates the Java object for GetType(), so a managed subclass
			// is created as its own Java type rather than this one. The handle has to be stored
			// before FinishCreateInstance runs the Java constructor, which needs this peer to be
			// complete.
			global::Java.Interop.JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef lets the wrapper take the local reference from StartCreateInstance
			// and manage its release, so no separate DeleteLocalRef follows.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Delegate for Java calls to getDisallowedRunningApp. It stays null until the handler
		/// getter first runs and is then reused for every later request.
		/// </summary>
		static Delegate cb_getDisallowedRunningApp;
#pragma warning disable 0169
		/// <summary>
		/// Found by name, because the Register attribute on DisallowedRunningApp lists it as the
		/// connector. On first use it wraps n_GetDisallowedRunningApp in a JNI-ready delegate of
		/// matching shape: env, this, and a returned object handle.
		/// </summary>
		static Delegate GetGetDisallowedRunningAppHandler ()
		{
			if (cb_getDisallowedRunningApp == null)
				cb_getDisallowedRunningApp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDisallowedRunningApp);
			return cb_getDisallowedRunningApp;
		}

		/// <summary>
		/// Entry point when Java calls getDisallowedRunningApp. It finds the managed wrapper for
		/// native__this without taking the caller's reference, reads the property (possibly
		/// overridden), and turns the managed list into a new local Java list reference that is
		/// handed back to Java.
		/// </summary>
		static IntPtr n_GetDisallowedRunningApp (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisallowedRunningApp);
		}
#pragma warning restore 0169

		/// <summary>
		/// Package names that Java's getDisallowedRunningApp reports. Nothing is cached here, so
		/// each read makes a new Java call and builds a new wrapper.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> DisallowedRunningApp {
			[global::Android.Runtime.Register ("getDisallowedRunningApp", "()Ljava/util/List;", "GetGetDisallowedRunningAppHandler")]
			get {
				// Lookup key made of the method name plus its JNI signature. "()Ljava/util/List;"
				// means no arguments and a java.util.List result; the key must match the Java
				// method exactly for the lookup to find it.
				const string __id = "getDisallowedRunningApp.()Ljava/util/List;";
				// Null argument pointer because the signature takes no arguments. The returned
				// reference is a local one that this getter now owns.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef passes ownership of that local reference to the JavaList
				// wrapper, which is why the getter has no finally block to delete it.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getDisallowedUninstallPackageList. It follows the same lazy,
		/// create-once rule as the other cb_ fields.
		/// </summary>
		static Delegate cb_getDisallowedUninstallPackageList;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute of DisallowedUninstallPackageList. It builds
		/// the delegate only when the field is still null.
		/// </summary>
		static Delegate GetGetDisallowedUninstallPackageListHandler ()
		{
			if (cb_getDisallowedUninstallPackageList == null)
				cb_getDisallowedUninstallPackageList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDisallowedUninstallPackageList);
			return cb_getDisallowedUninstallPackageList;
		}

		/// <summary>
		/// Java-to-managed bridge for getDisallowedUninstallPackageList. this is borrowed with
		/// DoNotTransfer, and the result goes back to Java as a fresh local list reference.
		/// </summary>
		static IntPtr n_GetDisallowedUninstallPackageList (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DisallowedUninstallPackageList);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads Java's list of packages that uninstall is blocked for. Like the other list getters
		/// it calls Java on every access.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> DisallowedUninstallPackageList {
			[global::Android.Runtime.Register ("getDisallowedUninstallPackageList", "()Ljava/util/List;", "GetGetDisallowedUninstallPackageListHandler")]
			get {
				const string __id = "getDisallowedUninstallPackageList.()Ljava/util/List;";
				// The call goes through InvokeVirtualObjectMethod, so a Java override of
				// getDisallowedUninstallPackageList is what answers.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The local reference moves into the wrapper list here; it must not be deleted
				// separately as well.
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to getInstallPackageBlackList.
		/// </summary>
		static Delegate cb_getInstallPackageBlackList;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate the Register attribute on InstallPackageBlackList refers to
		/// by this method's name.
		/// </summary>
		static Delegate GetGetInstallPackageBlackListHandler ()
		{
			if (cb_getInstallPackageBlackList == null)
				cb_getInstallPackageBlackList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInstallPackageBlackList);
			return cb_getInstallPackageBlackList;
		}

		/// <summary>
		/// Callback for getInstallPackageBlackList. It returns the managed property's list to Java
		/// as a new local reference built from its strings.
		/// </summary>
		static IntPtr n_GetInstallPackageBlackList (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InstallPackageBlackList);
		}
#pragma warning restore 0169

		/// <summary>
		/// Install black list as reported by Java. The same key-then-transfer steps are used here
		/// as in the other list getters.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> InstallPackageBlackList {
			[global::Android.Runtime.Register ("getInstallPackageBlackList", "()Ljava/util/List;", "GetGetInstallPackageBlackListHandler")]
			get {
				const string __id = "getInstallPackageBlackList.()Ljava/util/List;";
				// The key string holds both name and signature, so an overload with a different
				// signature would need its own key.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getInstallPackageWhiteList. It is set once and kept for the life of
		/// the type.
		/// </summary>
		static Delegate cb_getInstallPackageWhiteList;
#pragma warning disable 0169
		/// <summary>
		/// Connector for InstallPackageWhiteList; it creates the delegate only on the first
		/// request.
		/// </summary>
		static Delegate GetGetInstallPackageWhiteListHandler ()
		{
			if (cb_getInstallPackageWhiteList == null)
				cb_getInstallPackageWhiteList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInstallPackageWhiteList);
			return cb_getInstallPackageWhiteList;
		}

		/// <summary>
		/// Bridge for Java calls to getInstallPackageWhiteList. The JNI environment pointer is
		/// passed into GetObject to find the managed peer of native__this.
		/// </summary>
		static IntPtr n_GetInstallPackageWhiteList (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).InstallPackageWhiteList);
		}
#pragma warning restore 0169

		/// <summary>
		/// Install white list from Java, read fresh on each access. It is the counterpart to
		/// InstallPackageBlackList.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> InstallPackageWhiteList {
			[global::Android.Runtime.Register ("getInstallPackageWhiteList", "()Ljava/util/List;", "GetGetInstallPackageWhiteListHandler")]
			get {
				const string __id = "getInstallPackageWhiteList.()Ljava/util/List;";
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getPersistentApp.
		/// </summary>
		static Delegate cb_getPersistentApp;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the getPersistentApp delegate on first call.
		/// </summary>
		static Delegate GetGetPersistentAppHandler ()
		{
			if (cb_getPersistentApp == null)
				cb_getPersistentApp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPersistentApp);
			return cb_getPersistentApp;
		}

		/// <summary>
		/// Java-facing callback for getPersistentApp. The returned handle is a local reference that
		/// JNI passes back to the Java caller.
		/// </summary>
		static IntPtr n_GetPersistentApp (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).PersistentApp);
		}
#pragma warning restore 0169

		/// <summary>
		/// List of persistent apps from Java's getPersistentApp. An empty Java list gives an empty
		/// wrapper, not a default value chosen here.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> PersistentApp {
			[global::Android.Runtime.Register ("getPersistentApp", "()Ljava/util/List;", "GetGetPersistentAppHandler")]
			get {
				const string __id = "getPersistentApp.()Ljava/util/List;";
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getSelfRunningApp.
		/// </summary>
		static Delegate cb_getSelfRunningApp;
#pragma warning disable 0169
		/// <summary>
		/// Connector used by the Register attribute on SelfRunningApp.
		/// </summary>
		static Delegate GetGetSelfRunningAppHandler ()
		{
			if (cb_getSelfRunningApp == null)
				cb_getSelfRunningApp = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSelfRunningApp);
			return cb_getSelfRunningApp;
		}

		/// <summary>
		/// Callback for getSelfRunningApp. It has the same shape as the other list callbacks: a
		/// borrowed this and a new local list returned.
		/// </summary>
		static IntPtr n_GetSelfRunningApp (IntPtr jnienv, IntPtr native__this)
		{
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SelfRunningApp);
		}
#pragma warning restore 0169

		/// <summary>
		/// Self-running app entries as Java returns them from getSelfRunningApp. SetSelfRunningApp
		/// and DeleteSelfRunningApp below change the same kind of entry using a package name and a
		/// class name.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> SelfRunningApp {
			[global::Android.Runtime.Register ("getSelfRunningApp", "()Ljava/util/List;", "GetGetSelfRunningAppHandler")]
			get {
				const string __id = "getSelfRunningApp.()Ljava/util/List;";
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java calls to addDisallowedRunningApp. Its type takes a third handle
		/// for the list argument.
		/// </summary>
		static Delegate cb_addDisallowedRunningApp_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// The Func shape is env, this, list handle, bool result, which matches
		/// "(Ljava/util/List;)Z".
		/// </summary>
		static Delegate GetAddDisallowedRunningApp_Ljava_util_List_Handler ()
		{
			if (cb_addDisallowedRunningApp_Ljava_util_List_ == null)
				cb_addDisallowedRunningApp_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddDisallowedRunningApp_Ljava_util_List_);
			return cb_addDisallowedRunningApp_Ljava_util_List_;
		}

		/// <summary>
		/// Java-side call into addDisallowedRunningApp. The incoming list reference is borrowed
		/// (DoNotTransfer), so the wrapper reads it without deleting it. The bool from the managed
		/// method becomes Java's return value.
		/// </summary>
		static bool n_AddDisallowedRunningApp_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddDisallowedRunningApp (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends packageNames to Java's addDisallowedRunningApp and returns its bool unchanged.
		/// What true or false means is decided entirely by the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("addDisallowedRunningApp", "(Ljava/util/List;)Z", "GetAddDisallowedRunningApp_Ljava_util_List_Handler")]
		public unsafe virtual bool AddDisallowedRunningApp (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "addDisallowedRunningApp.(Ljava/util/List;)Z";
			// Builds a Java list holding the managed strings as a local reference. It is made
			// before the try, so the finally block only deletes a reference that exists.
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				// One slot, because the signature has one argument. The stack array lasts only for
				// this call and needs no heap memory or pinning.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Frees the local reference at once instead of waiting for the JNI frame to end.
				// Because this is in finally, it also happens when the Java call throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				// Keeps packageNames reachable until the Java call has returned, so the managed
				// list is not collected while the call that uses its handle is still running.
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for addDisallowedUninstallPackages.
		/// </summary>
		static Delegate cb_addDisallowedUninstallPackages_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the delegate named in the Register attribute of
		/// AddDisallowedUninstallPackages.
		/// </summary>
		static Delegate GetAddDisallowedUninstallPackages_Ljava_util_List_Handler ()
		{
			if (cb_addDisallowedUninstallPackages_Ljava_util_List_ == null)
				cb_addDisallowedUninstallPackages_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddDisallowedUninstallPackages_Ljava_util_List_);
			return cb_addDisallowedUninstallPackages_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for addDisallowedUninstallPackages. It wraps the borrowed Java list as an IList
		/// and forwards it to the virtual method, so an override sees managed strings.
		/// </summary>
		static bool n_AddDisallowedUninstallPackages_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddDisallowedUninstallPackages (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Adds package names to the uninstall-blocked list on the Java side. It follows the same
		/// create, call, delete and KeepAlive order as AddDisallowedRunningApp.
		/// </summary>
		[global::Android.Runtime.Register ("addDisallowedUninstallPackages", "(Ljava/util/List;)Z", "GetAddDisallowedUninstallPackages_Ljava_util_List_Handler")]
		public unsafe virtual bool AddDisallowedUninstallPackages (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "addDisallowedUninstallPackages.(Ljava/util/List;)Z";
			// ToLocalJniHandle makes a new Java list for the call, so the managed list passed in
			// is not handed to Java directly.
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				// A virtual call, so a Java subclass overriding addDisallowedUninstallPackages
				// decides the result.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for addInstallPackageBlackList.
		/// </summary>
		static Delegate cb_addInstallPackageBlackList_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate the first time Java needs it and keeps it afterwards.
		/// </summary>
		static Delegate GetAddInstallPackageBlackList_Ljava_util_List_Handler ()
		{
			if (cb_addInstallPackageBlackList_Ljava_util_List_ == null)
				cb_addInstallPackageBlackList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddInstallPackageBlackList_Ljava_util_List_);
			return cb_addInstallPackageBlackList_Ljava_util_List_;
		}

		/// <summary>
		/// Java-to-managed path for addInstallPackageBlackList. The wrapper list is built with
		/// DoNotTransfer because the JNI frame owns the reference.
		/// </summary>
		static bool n_AddInstallPackageBlackList_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddInstallPackageBlackList (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Adds names to the install black list on the Java side and returns Java's bool.
		/// </summary>
		[global::Android.Runtime.Register ("addInstallPackageBlackList", "(Ljava/util/List;)Z", "GetAddInstallPackageBlackList_Ljava_util_List_Handler")]
		public unsafe virtual bool AddInstallPackageBlackList (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "addInstallPackageBlackList.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deleting this local reference does not affect the Java list Java may have kept;
				// only this reference is released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for addInstallPackageWhiteList.
		/// </summary>
		static Delegate cb_addInstallPackageWhiteList_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on AddInstallPackageWhiteList.
		/// </summary>
		static Delegate GetAddInstallPackageWhiteList_Ljava_util_List_Handler ()
		{
			if (cb_addInstallPackageWhiteList_Ljava_util_List_ == null)
				cb_addInstallPackageWhiteList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddInstallPackageWhiteList_Ljava_util_List_);
			return cb_addInstallPackageWhiteList_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for addInstallPackageWhiteList. The managed override's bool is what Java
		/// receives.
		/// </summary>
		static bool n_AddInstallPackageWhiteList_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddInstallPackageWhiteList (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// White-list counterpart of AddInstallPackageBlackList, with identical marshalling and
		/// cleanup.
		/// </summary>
		[global::Android.Runtime.Register ("addInstallPackageWhiteList", "(Ljava/util/List;)Z", "GetAddInstallPackageWhiteList_Ljava_util_List_Handler")]
		public unsafe virtual bool AddInstallPackageWhiteList (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "addInstallPackageWhiteList.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for addPersistentApp.
		/// </summary>
		static Delegate cb_addPersistentApp_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the delegate for the addPersistentApp callback.
		/// </summary>
		static Delegate GetAddPersistentApp_Ljava_util_List_Handler ()
		{
			if (cb_addPersistentApp_Ljava_util_List_ == null)
				cb_addPersistentApp_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddPersistentApp_Ljava_util_List_);
			return cb_addPersistentApp_Ljava_util_List_;
		}

		/// <summary>
		/// Bridge for Java calls to addPersistentApp. It reads the borrowed list into an IList
		/// before calling the virtual method.
		/// </summary>
		static bool n_AddPersistentApp_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddPersistentApp (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Adds package names to Java's persistent-app set. PersistentApp reads that set back and
		/// RemovePersistentApp edits it.
		/// </summary>
		[global::Android.Runtime.Register ("addPersistentApp", "(Ljava/util/List;)Z", "GetAddPersistentApp_Ljava_util_List_Handler")]
		public unsafe virtual bool AddPersistentApp (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "addPersistentApp.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for addSingleApp. Its argument is a single string handle, not a list.
		/// </summary>
		static Delegate cb_addSingleApp_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape env, this, string handle, bool result matches
		/// "(Ljava/lang/String;)Z".
		/// </summary>
		static Delegate GetAddSingleApp_Ljava_lang_String_Handler ()
		{
			if (cb_addSingleApp_Ljava_lang_String_ == null)
				cb_addSingleApp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_AddSingleApp_Ljava_lang_String_);
			return cb_addSingleApp_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for addSingleApp. It converts the Java string into a managed string before
		/// calling the virtual method.
		/// </summary>
		static bool n_AddSingleApp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString reads the Java string without taking its reference, since that reference
			// belongs to the calling Java frame.
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.AddSingleApp (packageName);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a single package name to Java's addSingleApp and returns its bool. ClearSingleApp
		/// below is the matching call that takes a name.
		/// </summary>
		[global::Android.Runtime.Register ("addSingleApp", "(Ljava/lang/String;)Z", "GetAddSingleApp_Ljava_lang_String_Handler")]
		public unsafe virtual bool AddSingleApp (string packageName)
		{
			const string __id = "addSingleApp.(Ljava/lang/String;)Z";
			// NewString creates a Java string from the managed characters as a local reference
			// that this method must free.
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageName);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Unlike the list methods, no GC.KeepAlive follows here: the Java string was built
				// from the characters and does not wrap the managed string.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
			}
		}

		/// <summary>
		/// Cached delegate for clearPackageData. It uses an Action because the Java method returns
		/// void.
		/// </summary>
		static Delegate cb_clearPackageData_Ljava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape env, this, string handle, int matches "(Ljava/lang/String;I)V", with
		/// no return value.
		/// </summary>
		static Delegate GetClearPackageData_Ljava_lang_String_IHandler ()
		{
			if (cb_clearPackageData_Ljava_lang_String_I == null)
				cb_clearPackageData_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_ClearPackageData_Ljava_lang_String_I);
			return cb_clearPackageData_Ljava_lang_String_I;
		}

		/// <summary>
		/// Callback for clearPackageData. clearMode arrives as a plain JNI int and is passed on
		/// without conversion.
		/// </summary>
		static void n_ClearPackageData_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName, int clearMode)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			__this.ClearPackageData (packageName, clearMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks Java to clear data for packageName. clearMode is passed through unchanged; this
		/// wrapper gives its values no meaning and checks no range.
		/// </summary>
		[global::Android.Runtime.Register ("clearPackageData", "(Ljava/lang/String;I)V", "GetClearPackageData_Ljava_lang_String_IHandler")]
		public unsafe virtual void ClearPackageData (string packageName, int clearMode)
		{
			const string __id = "clearPackageData.(Ljava/lang/String;I)V";
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			try {
				// Two slots in signature order, string first and int second. Swapping them would
				// hand Java the wrong argument types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_packageName);
				__args [1] = new JniArgumentValue (clearMode);
				// A void call with no result to return. If it throws, the finally block still
				// frees the string.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
			}
		}

		/// <summary>
		/// Cached delegate for clearSingleApp.
		/// </summary>
		static Delegate cb_clearSingleApp_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Register attribute on ClearSingleApp.
		/// </summary>
		static Delegate GetClearSingleApp_Ljava_lang_String_Handler ()
		{
			if (cb_clearSingleApp_Ljava_lang_String_ == null)
				cb_clearSingleApp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_ClearSingleApp_Ljava_lang_String_);
			return cb_clearSingleApp_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for clearSingleApp. It has the same steps as the addSingleApp callback: a
		/// borrowed this, a string read, and the bool returned.
		/// </summary>
		static bool n_ClearSingleApp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ClearSingleApp (packageName);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a package name to Java's clearSingleApp and returns its bool.
		/// </summary>
		[global::Android.Runtime.Register ("clearSingleApp", "(Ljava/lang/String;)Z", "GetClearSingleApp_Ljava_lang_String_Handler")]
		public unsafe virtual bool ClearSingleApp (string packageName)
		{
			const string __id = "clearSingleApp.(Ljava/lang/String;)Z";
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageName);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
			}
		}

		/// <summary>
		/// Cached delegate for deleteSelfRunningApp, which takes two string arguments.
		/// </summary>
		static Delegate cb_deleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate shape env, this, two string handles, bool result matches
		/// "(Ljava/lang/String;Ljava/lang/String;)Z".
		/// </summary>
		static Delegate GetDeleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_deleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_deleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_DeleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_);
			return cb_deleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for deleteSelfRunningApp. It reads both Java strings without owning them, in
		/// the same order as the signature.
		/// </summary>
		static bool n_DeleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName, IntPtr native_className)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			string className = global::Android.Runtime.JNIEnv.GetString (native_className, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.DeleteSelfRunningApp (packageName, className);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes a self-running entry identified by package name and class name together, and
		/// returns Java's bool.
		/// </summary>
		[global::Android.Runtime.Register ("deleteSelfRunningApp", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetDeleteSelfRunningApp_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual bool DeleteSelfRunningApp (string packageName, string className)
		{
			const string __id = "deleteSelfRunningApp.(Ljava/lang/String;Ljava/lang/String;)Z";
			// Both Java strings are made before the try, so each delete in finally has a reference
			// to free.
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			IntPtr native_className = global::Android.Runtime.JNIEnv.NewString (className);
			try {
				// Two slots, package name first and class name second, in signature order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_packageName);
				__args [1] = new JniArgumentValue (native_className);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_className);
			}
		}

		/// <summary>
		/// Cached delegate for disableInstallSource.
		/// </summary>
		static Delegate cb_disableInstallSource_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the disableInstallSource delegate.
		/// </summary>
		static Delegate GetDisableInstallSource_Ljava_util_List_Handler ()
		{
			if (cb_disableInstallSource_Ljava_util_List_ == null)
				cb_disableInstallSource_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_DisableInstallSource_Ljava_util_List_);
			return cb_disableInstallSource_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for disableInstallSource. Its list parameter is named whitelist but is
		/// marshalled exactly like packageNames elsewhere.
		/// </summary>
		static bool n_DisableInstallSource_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_whitelist)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> whitelist = global::Android.Runtime.JavaList<string>.FromJniHandle (native_whitelist, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.DisableInstallSource (whitelist);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes a list named whitelist to Java's disableInstallSource and returns its bool. What
		/// the list means to that call is decided in Java.
		/// </summary>
		[global::Android.Runtime.Register ("disableInstallSource", "(Ljava/util/List;)Z", "GetDisableInstallSource_Ljava_util_List_Handler")]
		public unsafe virtual bool DisableInstallSource (global::System.Collections.Generic.IList<string> whitelist)
		{
			const string __id = "disableInstallSource.(Ljava/util/List;)Z";
			IntPtr native_whitelist = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (whitelist);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_whitelist);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_whitelist);
				// Keeps whitelist alive until the Java call has returned, as the packageNames
				// methods do.
				GC.KeepAlive (whitelist);
			}
		}

		/// <summary>
		/// Cached delegate for enableInstallSource.
		/// </summary>
		static Delegate cb_enableInstallSource_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Register attribute on EnableInstallSource.
		/// </summary>
		static Delegate GetEnableInstallSource_Ljava_util_List_Handler ()
		{
			if (cb_enableInstallSource_Ljava_util_List_ == null)
				cb_enableInstallSource_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_EnableInstallSource_Ljava_util_List_);
			return cb_enableInstallSource_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for enableInstallSource. It forwards the borrowed list, wrapped as an IList, to
		/// the virtual method.
		/// </summary>
		static bool n_EnableInstallSource_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_whitelist)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> whitelist = global::Android.Runtime.JavaList<string>.FromJniHandle (native_whitelist, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.EnableInstallSource (whitelist);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Counterpart of DisableInstallSource, with the same argument marshalling and the same
		/// bool result from Java.
		/// </summary>
		[global::Android.Runtime.Register ("enableInstallSource", "(Ljava/util/List;)Z", "GetEnableInstallSource_Ljava_util_List_Handler")]
		public unsafe virtual bool EnableInstallSource (global::System.Collections.Generic.IList<string> whitelist)
		{
			const string __id = "enableInstallSource.(Ljava/util/List;)Z";
			IntPtr native_whitelist = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (whitelist);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_whitelist);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_whitelist);
				GC.KeepAlive (whitelist);
			}
		}

		/// <summary>
		/// Cached delegate for installPackage. It is an Action because the Java method returns
		/// void.
		/// </summary>
		static Delegate cb_installPackage_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily creates the installPackage delegate.
		/// </summary>
		static Delegate GetInstallPackage_Ljava_lang_String_Handler ()
		{
			if (cb_installPackage_Ljava_lang_String_ == null)
				cb_installPackage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InstallPackage_Ljava_lang_String_);
			return cb_installPackage_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for installPackage. packagePath is read from a borrowed Java string.
		/// </summary>
		static void n_InstallPackage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packagePath)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packagePath = global::Android.Runtime.JNIEnv.GetString (native_packagePath, JniHandleOwnership.DoNotTransfer);
			__this.InstallPackage (packagePath);
		}
#pragma warning restore 0169

		/// <summary>
		/// Hands packagePath to Java's installPackage. Since the call returns void, success cannot
		/// be seen from here except through an exception.
		/// </summary>
		[global::Android.Runtime.Register ("installPackage", "(Ljava/lang/String;)V", "GetInstallPackage_Ljava_lang_String_Handler")]
		public unsafe virtual void InstallPackage (string packagePath)
		{
			const string __id = "installPackage.(Ljava/lang/String;)V";
			IntPtr native_packagePath = global::Android.Runtime.JNIEnv.NewString (packagePath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packagePath);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packagePath);
			}
		}

		/// <summary>
		/// Cached delegate for killApplicationProcess.
		/// </summary>
		static Delegate cb_killApplicationProcess_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on KillApplicationProcess.
		/// </summary>
		static Delegate GetKillApplicationProcess_Ljava_lang_String_Handler ()
		{
			if (cb_killApplicationProcess_Ljava_lang_String_ == null)
				cb_killApplicationProcess_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_KillApplicationProcess_Ljava_lang_String_);
			return cb_killApplicationProcess_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for killApplicationProcess. It converts the name and forwards it to the virtual
		/// method.
		/// </summary>
		static void n_KillApplicationProcess_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			__this.KillApplicationProcess (packageName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes packageName to Java's killApplicationProcess. There is no return value, so
		/// whether a process was found is not reported here.
		/// </summary>
		[global::Android.Runtime.Register ("killApplicationProcess", "(Ljava/lang/String;)V", "GetKillApplicationProcess_Ljava_lang_String_Handler")]
		public unsafe virtual void KillApplicationProcess (string packageName)
		{
			const string __id = "killApplicationProcess.(Ljava/lang/String;)V";
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageName);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
			}
		}

		/// <summary>
		/// Cached delegate for release, whose signature takes nothing and returns nothing.
		/// </summary>
		static Delegate cb_release;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate of shape env, this for "()V".
		/// </summary>
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
			return cb_release;
		}

		/// <summary>
		/// Callback for release. It only finds the peer and calls the virtual Release.
		/// </summary>
		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Release ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's release on this object. The wrapper's own handle is not disposed here, so
		/// this object can still be used, and what later calls do is up to the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler")]
		public unsafe virtual void Release ()
		{
			const string __id = "release.()V";
			// Null argument pointer because "()V" takes no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for removeDisallowedRunningApp.
		/// </summary>
		static Delegate cb_removeDisallowedRunningApp_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the removeDisallowedRunningApp delegate.
		/// </summary>
		static Delegate GetRemoveDisallowedRunningApp_Ljava_util_List_Handler ()
		{
			if (cb_removeDisallowedRunningApp_Ljava_util_List_ == null)
				cb_removeDisallowedRunningApp_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveDisallowedRunningApp_Ljava_util_List_);
			return cb_removeDisallowedRunningApp_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for removeDisallowedRunningApp, the reverse of the addDisallowedRunningApp
		/// callback.
		/// </summary>
		static bool n_RemoveDisallowedRunningApp_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemoveDisallowedRunningApp (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes package names from the run-blocked list on the Java side and returns Java's
		/// bool. DisallowedRunningApp reads the list back.
		/// </summary>
		[global::Android.Runtime.Register ("removeDisallowedRunningApp", "(Ljava/util/List;)Z", "GetRemoveDisallowedRunningApp_Ljava_util_List_Handler")]
		public unsafe virtual bool RemoveDisallowedRunningApp (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "removeDisallowedRunningApp.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for removeDisallowedUninstallPackages.
		/// </summary>
		static Delegate cb_removeDisallowedUninstallPackages_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Register attribute on RemoveDisallowedUninstallPackages.
		/// </summary>
		static Delegate GetRemoveDisallowedUninstallPackages_Ljava_util_List_Handler ()
		{
			if (cb_removeDisallowedUninstallPackages_Ljava_util_List_ == null)
				cb_removeDisallowedUninstallPackages_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveDisallowedUninstallPackages_Ljava_util_List_);
			return cb_removeDisallowedUninstallPackages_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for removeDisallowedUninstallPackages. It wraps the borrowed list and forwards
		/// it.
		/// </summary>
		static bool n_RemoveDisallowedUninstallPackages_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemoveDisallowedUninstallPackages (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes package names from the uninstall-blocked list, matching
		/// AddDisallowedUninstallPackages.
		/// </summary>
		[global::Android.Runtime.Register ("removeDisallowedUninstallPackages", "(Ljava/util/List;)Z", "GetRemoveDisallowedUninstallPackages_Ljava_util_List_Handler")]
		public unsafe virtual bool RemoveDisallowedUninstallPackages (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "removeDisallowedUninstallPackages.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for removeInstallPackageBlackList.
		/// </summary>
		static Delegate cb_removeInstallPackageBlackList_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the removeInstallPackageBlackList delegate.
		/// </summary>
		static Delegate GetRemoveInstallPackageBlackList_Ljava_util_List_Handler ()
		{
			if (cb_removeInstallPackageBlackList_Ljava_util_List_ == null)
				cb_removeInstallPackageBlackList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveInstallPackageBlackList_Ljava_util_List_);
			return cb_removeInstallPackageBlackList_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for removeInstallPackageBlackList.
		/// </summary>
		static bool n_RemoveInstallPackageBlackList_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemoveInstallPackageBlackList (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes names from the install black list and returns Java's bool.
		/// </summary>
		[global::Android.Runtime.Register ("removeInstallPackageBlackList", "(Ljava/util/List;)Z", "GetRemoveInstallPackageBlackList_Ljava_util_List_Handler")]
		public unsafe virtual bool RemoveInstallPackageBlackList (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "removeInstallPackageBlackList.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for removeInstallPackageWhiteList.
		/// </summary>
		static Delegate cb_removeInstallPackageWhiteList_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for the Register attribute on RemoveInstallPackageWhiteList.
		/// </summary>
		static Delegate GetRemoveInstallPackageWhiteList_Ljava_util_List_Handler ()
		{
			if (cb_removeInstallPackageWhiteList_Ljava_util_List_ == null)
				cb_removeInstallPackageWhiteList_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveInstallPackageWhiteList_Ljava_util_List_);
			return cb_removeInstallPackageWhiteList_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for removeInstallPackageWhiteList. It follows the same borrow, wrap and forward
		/// steps.
		/// </summary>
		static bool n_RemoveInstallPackageWhiteList_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemoveInstallPackageWhiteList (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes names from the install white list and returns Java's bool.
		/// </summary>
		[global::Android.Runtime.Register ("removeInstallPackageWhiteList", "(Ljava/util/List;)Z", "GetRemoveInstallPackageWhiteList_Ljava_util_List_Handler")]
		public unsafe virtual bool RemoveInstallPackageWhiteList (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "removeInstallPackageWhiteList.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for removePersistentApp.
		/// </summary>
		static Delegate cb_removePersistentApp_Ljava_util_List_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the removePersistentApp delegate.
		/// </summary>
		static Delegate GetRemovePersistentApp_Ljava_util_List_Handler ()
		{
			if (cb_removePersistentApp_Ljava_util_List_ == null)
				cb_removePersistentApp_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemovePersistentApp_Ljava_util_List_);
			return cb_removePersistentApp_Ljava_util_List_;
		}

		/// <summary>
		/// Callback for removePersistentApp.
		/// </summary>
		static bool n_RemovePersistentApp_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageNames)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<string> packageNames = global::Android.Runtime.JavaList<string>.FromJniHandle (native_packageNames, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RemovePersistentApp (packageNames);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes package names from the persistent-app set read by PersistentApp.
		/// </summary>
		[global::Android.Runtime.Register ("removePersistentApp", "(Ljava/util/List;)Z", "GetRemovePersistentApp_Ljava_util_List_Handler")]
		public unsafe virtual bool RemovePersistentApp (global::System.Collections.Generic.IList<string> packageNames)
		{
			const string __id = "removePersistentApp.(Ljava/util/List;)Z";
			IntPtr native_packageNames = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (packageNames);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageNames);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageNames);
				GC.KeepAlive (packageNames);
			}
		}

		/// <summary>
		/// Cached delegate for setSelfRunningApp, which takes two string arguments.
		/// </summary>
		static Delegate cb_setSelfRunningApp_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on SetSelfRunningApp.
		/// </summary>
		static Delegate GetSetSelfRunningApp_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setSelfRunningApp_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setSelfRunningApp_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SetSelfRunningApp_Ljava_lang_String_Ljava_lang_String_);
			return cb_setSelfRunningApp_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for setSelfRunningApp. It reads the package name and the class name in
		/// signature order.
		/// </summary>
		static bool n_SetSelfRunningApp_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName, IntPtr native_className)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			string className = global::Android.Runtime.JNIEnv.GetString (native_className, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SetSelfRunningApp (packageName, className);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Sets a self-running entry from a package name and a class name, and returns Java's bool.
		/// DeleteSelfRunningApp takes the same pair to remove one.
		/// </summary>
		[global::Android.Runtime.Register ("setSelfRunningApp", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetSetSelfRunningApp_Ljava_lang_String_Ljava_lang_String_Handler")]
		public unsafe virtual bool SetSelfRunningApp (string packageName, string className)
		{
			const string __id = "setSelfRunningApp.(Ljava/lang/String;Ljava/lang/String;)Z";
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			IntPtr native_className = global::Android.Runtime.JNIEnv.NewString (className);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_packageName);
				__args [1] = new JniArgumentValue (native_className);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Both local references are deleted, in the order they were made.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_className);
			}
		}

		/// <summary>
		/// Cached delegate for uninstallPackage.
		/// </summary>
		static Delegate cb_uninstallPackage_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the uninstallPackage delegate.
		/// </summary>
		static Delegate GetUninstallPackage_Ljava_lang_String_Handler ()
		{
			if (cb_uninstallPackage_Ljava_lang_String_ == null)
				cb_uninstallPackage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UninstallPackage_Ljava_lang_String_);
			return cb_uninstallPackage_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for uninstallPackage. It reads a borrowed Java string and forwards it.
		/// </summary>
		static void n_UninstallPackage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_packageName)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceApplicationManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string packageName = global::Android.Runtime.JNIEnv.GetString (native_packageName, JniHandleOwnership.DoNotTransfer);
			__this.UninstallPackage (packageName);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes packageName to Java's uninstallPackage. The call returns void, so any failure
		/// shows up only as an exception.
		/// </summary>
		[global::Android.Runtime.Register ("uninstallPackage", "(Ljava/lang/String;)V", "GetUninstallPackage_Ljava_lang_String_Handler")]
		public unsafe virtual void UninstallPackage (string packageName)
		{
			const string __id = "uninstallPackage.(Ljava/lang/String;)V";
			IntPtr native_packageName = global::Android.Runtime.JNIEnv.NewString (packageName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_packageName);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_packageName);
			}
		}

		/// <summary>
		/// Shared member table behind every call in this class. The Java class name must match the
		/// Register attribute on the class, or method and constructor lookups will not find the
		/// class. As a static initializer, it is set before any instance of the type runs code.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pelrodex/hdms/device/DeviceApplicationManager", typeof (DeviceApplicationManager));
	}
}
