/*
 * Exposes a Java device-restriction object to .NET as a managed peer. Each bool property and
 * method forwards through JNI to the Java method named in its Register attribute, and every
 * instance shares the static _members table to resolve those methods. Calls made from Java come in
 * through the static n_ callbacks. Each callback finds the managed peer for the incoming handle
 * and runs the same virtual member, so a managed override answers from both sides. The callback
 * delegates are built on first request by the Get…Handler methods and cached in static fields.
 * IsInstallSourceEnabled only has a getter; install permission is written through
 * SetInstallPackageEnable.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Pelrodex.Hdms.Device {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']"
	[global::Android.Runtime.Register ("com/pelrodex/hdms/device/DeviceRestrictionManager", DoNotGenerateAcw=true)]
	public class DeviceRestrictionManager : global::Com.Pelrodex.Hdms.Base.DeviceBaseManager {
		/// <summary>
		/// Member table tied to the Java class name. It holds the class reference and looks up each
		/// method ID from its "name.signature" string, reusing the ID on later calls. Being static,
		/// it is shared by every instance and by every property below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/pelrodex/hdms/device/DeviceRestrictionManager", typeof (DeviceRestrictionManager));

		/// <summary>
		/// Raw JNI handle of the Java class. It is read through _members, so the class lookup is
		/// shared with the rest of this type.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base class this type's member table, so inherited invocation code resolves
		/// methods against this Java class rather than the base manager's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle that the runtime compares against when it decides whether a call on this
		/// instance must be made non-virtually.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass. An instance whose runtime type differs from
		/// this one is treated as a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. transfer tells the
		/// wrapper whether it takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected DeviceRestrictionManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/constructor[@name='DeviceRestrictionManager' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DeviceRestrictionManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java no-argument constructor, used as the lookup key for both
			// creation calls below.
			const string __id = "()V";

			// A non-zero handle means the object was already bound to a Java instance, for example
			// when Java created it first. Creating another Java object here would orphan that
			// binding.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing the runtime type lets a managed subclass create its own Java counterpart
			// instead of the base Java class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle is attached before the constructor finishes, so any callback raised
			// during Java construction can find this wrapper. TransferLocalRef lets the wrapper
			// take over the local reference returned by the start call.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction of the Java object created by StartCreateInstance; the pair
			// must run in this order.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached callback for Java calls to isAdbEnabled. It stays null until the handler is first
		/// requested.
		/// </summary>
		static Delegate cb_isAdbEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute and used when native methods are registered for
		/// a Java subclass. Keeping the delegate in a static field stops it from being collected
		/// while Java still holds its function pointer.
		/// </summary>
		static Delegate GetIsAdbEnabledHandler ()
		{
			// The check is not locked, so two threads arriving first may each build a delegate;
			// the later assignment is the one kept.
			if (cb_isAdbEnabled == null)
				cb_isAdbEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsAdbEnabled);
			return cb_isAdbEnabled;
		}

		/// <summary>
		/// Entry point for Java. DoNotTransfer leaves native__this with the JNI caller, because it
		/// is a reference this method does not own.
		/// </summary>
		static bool n_IsAdbEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Goes through the virtual AdbEnabled property, so an override in a managed subclass
			// produces the value Java receives.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AdbEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setAdbEnabled. Like the getter's delegate, it is created only once
		/// it is first asked for.
		/// </summary>
		static Delegate cb_setAdbEnabled_Z;
#pragma warning disable 0169
		/// <summary>
		/// Referenced by name from the setter's Register attribute, which ties Java's setAdbEnabled
		/// to n_SetAdbEnabled_Z.
		/// </summary>
		static Delegate GetSetAdbEnabled_ZHandler ()
		{
			if (cb_setAdbEnabled_Z == null)
				cb_setAdbEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetAdbEnabled_Z);
			return cb_setAdbEnabled_Z;
		}

		/// <summary>
		/// enabled arrives already converted from the JNI boolean.
		/// </summary>
		static void n_SetAdbEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			// Assigns through the virtual setter, so a managed override sees the value Java
			// passed.
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AdbEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isAdbEnabled' and count(parameter)=0]"
		public virtual unsafe bool AdbEnabled {
			// "()Z" is the JNI signature of a method with no parameters that returns boolean.
			[Register ("isAdbEnabled", "()Z", "GetIsAdbEnabledHandler")]
			get {
				// The "name.signature" key that _members uses to find and cache the Java method
				// ID.
				const string __id = "isAdbEnabled.()Z";

				// null arguments because isAdbEnabled takes none. For a managed subclass the Java
				// base method is invoked non-virtually, so calling base.AdbEnabled from an
				// override does not loop back into it.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// "(Z)V" takes one boolean and returns nothing, matching the single argument packed
			// below.
			[Register ("setAdbEnabled", "(Z)V", "GetSetAdbEnabled_ZHandler")]
			set {
				const string __id = "setAdbEnabled.(Z)V";
				// One argument slot on the stack. It lives only for this call, so nothing is
				// allocated on the heap per write.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Wraps the bool as a JNI boolean in slot 0, the position of the Java method's
				// only parameter.
				__args [0] = new JniArgumentValue (value);
				// The Java return value is void, so the write has no result to check here.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isBackButtonEnabled. It follows the same lazy pattern as the ADB
		/// pair.
		/// </summary>
		static Delegate cb_isBackButtonEnabled;
#pragma warning disable 0169
		static Delegate GetIsBackButtonEnabledHandler ()
		{
			if (cb_isBackButtonEnabled == null)
				cb_isBackButtonEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBackButtonEnabled);
			return cb_isBackButtonEnabled;
		}

		/// <summary>
		/// Resolves or creates the managed peer for the Java object and reads its virtual
		/// BackButtonEnabled.
		/// </summary>
		static bool n_IsBackButtonEnabled (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BackButtonEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter callback cache for setBackButtonEnabled, filled on first request.
		/// </summary>
		static Delegate cb_setBackButtonEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetBackButtonEnabled_ZHandler ()
		{
			if (cb_setBackButtonEnabled_Z == null)
				cb_setBackButtonEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBackButtonEnabled_Z);
			return cb_setBackButtonEnabled_Z;
		}

		/// <summary>
		/// Forwards a Java write into the managed setter, where an override can intercept it.
		/// </summary>
		static void n_SetBackButtonEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BackButtonEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isBackButtonEnabled' and count(parameter)=0]"
		public virtual unsafe bool BackButtonEnabled {
			[Register ("isBackButtonEnabled", "()Z", "GetIsBackButtonEnabledHandler")]
			get {
				// Lookup key for the Java getter; its text must match the Register attribute's
				// name and signature.
				const string __id = "isBackButtonEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setBackButtonEnabled", "(Z)V", "GetSetBackButtonEnabled_ZHandler")]
			set {
				const string __id = "setBackButtonEnabled.(Z)V";
				// Same single-slot argument layout as every other boolean setter in this type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isBluetoothEnabled.
		/// </summary>
		static Delegate cb_isBluetoothEnabled;
#pragma warning disable 0169
		static Delegate GetIsBluetoothEnabledHandler ()
		{
			if (cb_isBluetoothEnabled == null)
				cb_isBluetoothEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsBluetoothEnabled);
			return cb_isBluetoothEnabled;
		}

		/// <summary>
		/// DoNotTransfer again, because the caller owns native__this.
		/// </summary>
		static bool n_IsBluetoothEnabled (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setBluetoothEnabled.
		/// </summary>
		static Delegate cb_setBluetoothEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetBluetoothEnabled_ZHandler ()
		{
			if (cb_setBluetoothEnabled_Z == null)
				cb_setBluetoothEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetBluetoothEnabled_Z);
			return cb_setBluetoothEnabled_Z;
		}

		static void n_SetBluetoothEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).BluetoothEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isBluetoothEnabled' and count(parameter)=0]"
		public virtual unsafe bool BluetoothEnabled {
			[Register ("isBluetoothEnabled", "()Z", "GetIsBluetoothEnabledHandler")]
			get {
				// Reads the Java Bluetooth flag through the shared member table.
				const string __id = "isBluetoothEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setBluetoothEnabled", "(Z)V", "GetSetBluetoothEnabled_ZHandler")]
			set {
				const string __id = "setBluetoothEnabled.(Z)V";
				// Stack slot for the single boolean argument.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isDataConnectivityEnabled.
		/// </summary>
		static Delegate cb_isDataConnectivityEnabled;
#pragma warning disable 0169
		static Delegate GetIsDataConnectivityEnabledHandler ()
		{
			if (cb_isDataConnectivityEnabled == null)
				cb_isDataConnectivityEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDataConnectivityEnabled);
			return cb_isDataConnectivityEnabled;
		}

		static bool n_IsDataConnectivityEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Returns whatever the managed peer's DataConnectivityEnabled yields, which is the
			// Java value unless a subclass overrides it.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DataConnectivityEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setDataConnectivityEnabled.
		/// </summary>
		static Delegate cb_setDataConnectivityEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDataConnectivityEnabled_ZHandler ()
		{
			if (cb_setDataConnectivityEnabled_Z == null)
				cb_setDataConnectivityEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDataConnectivityEnabled_Z);
			return cb_setDataConnectivityEnabled_Z;
		}

		static void n_SetDataConnectivityEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DataConnectivityEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isDataConnectivityEnabled' and count(parameter)=0]"
		public virtual unsafe bool DataConnectivityEnabled {
			[Register ("isDataConnectivityEnabled", "()Z", "GetIsDataConnectivityEnabledHandler")]
			get {
				const string __id = "isDataConnectivityEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setDataConnectivityEnabled", "(Z)V", "GetSetDataConnectivityEnabled_ZHandler")]
			set {
				const string __id = "setDataConnectivityEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the new data-connectivity value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isDevelopModeEnabled.
		/// </summary>
		static Delegate cb_isDevelopModeEnabled;
#pragma warning disable 0169
		static Delegate GetIsDevelopModeEnabledHandler ()
		{
			if (cb_isDevelopModeEnabled == null)
				cb_isDevelopModeEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDevelopModeEnabled);
			return cb_isDevelopModeEnabled;
		}

		static bool n_IsDevelopModeEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual DevelopModeEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DevelopModeEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setDevelopModeEnabled.
		/// </summary>
		static Delegate cb_setDevelopModeEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetDevelopModeEnabled_ZHandler ()
		{
			if (cb_setDevelopModeEnabled_Z == null)
				cb_setDevelopModeEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDevelopModeEnabled_Z);
			return cb_setDevelopModeEnabled_Z;
		}

		static void n_SetDevelopModeEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).DevelopModeEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isDevelopModeEnabled' and count(parameter)=0]"
		public virtual unsafe bool DevelopModeEnabled {
			[Register ("isDevelopModeEnabled", "()Z", "GetIsDevelopModeEnabledHandler")]
			get {
				const string __id = "isDevelopModeEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setDevelopModeEnabled", "(Z)V", "GetSetDevelopModeEnabled_ZHandler")]
			set {
				const string __id = "setDevelopModeEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the developer-mode value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isGPSEnabled.
		/// </summary>
		static Delegate cb_isGPSEnabled;
#pragma warning disable 0169
		static Delegate GetIsGPSEnabledHandler ()
		{
			if (cb_isGPSEnabled == null)
				cb_isGPSEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsGPSEnabled);
			return cb_isGPSEnabled;
		}

		static bool n_IsGPSEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Reads GPSEnabled on the managed peer; the spelling follows the Java method name
			// isGPSEnabled.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GPSEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setGPSEnabled.
		/// </summary>
		static Delegate cb_setGPSEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetGPSEnabled_ZHandler ()
		{
			if (cb_setGPSEnabled_Z == null)
				cb_setGPSEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetGPSEnabled_Z);
			return cb_setGPSEnabled_Z;
		}

		static void n_SetGPSEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).GPSEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isGPSEnabled' and count(parameter)=0]"
		public virtual unsafe bool GPSEnabled {
			[Register ("isGPSEnabled", "()Z", "GetIsGPSEnabledHandler")]
			get {
				const string __id = "isGPSEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setGPSEnabled", "(Z)V", "GetSetGPSEnabled_ZHandler")]
			set {
				const string __id = "setGPSEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the GPS value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isHomeButtonEnabled.
		/// </summary>
		static Delegate cb_isHomeButtonEnabled;
#pragma warning disable 0169
		static Delegate GetIsHomeButtonEnabledHandler ()
		{
			if (cb_isHomeButtonEnabled == null)
				cb_isHomeButtonEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsHomeButtonEnabled);
			return cb_isHomeButtonEnabled;
		}

		static bool n_IsHomeButtonEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual HomeButtonEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).HomeButtonEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setHomeButtonEnabled.
		/// </summary>
		static Delegate cb_setHomeButtonEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetHomeButtonEnabled_ZHandler ()
		{
			if (cb_setHomeButtonEnabled_Z == null)
				cb_setHomeButtonEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetHomeButtonEnabled_Z);
			return cb_setHomeButtonEnabled_Z;
		}

		static void n_SetHomeButtonEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).HomeButtonEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isHomeButtonEnabled' and count(parameter)=0]"
		public virtual unsafe bool HomeButtonEnabled {
			[Register ("isHomeButtonEnabled", "()Z", "GetIsHomeButtonEnabledHandler")]
			get {
				const string __id = "isHomeButtonEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setHomeButtonEnabled", "(Z)V", "GetSetHomeButtonEnabled_ZHandler")]
			set {
				const string __id = "setHomeButtonEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the home-button value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isInstallSourceEnabled. It has no setter counterpart, because the
		/// Java side only exposes a getter here.
		/// </summary>
		static Delegate cb_isInstallSourceEnabled;
#pragma warning disable 0169
		static Delegate GetIsInstallSourceEnabledHandler ()
		{
			if (cb_isInstallSourceEnabled == null)
				cb_isInstallSourceEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInstallSourceEnabled);
			return cb_isInstallSourceEnabled;
		}

		static bool n_IsInstallSourceEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Maps to IsInstallSourceEnabled. The property keeps the Is prefix because it has no
			// matching setter to pair it with.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).IsInstallSourceEnabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isInstallSourceEnabled' and count(parameter)=0]"
		public virtual unsafe bool IsInstallSourceEnabled {
			[Register ("isInstallSourceEnabled", "()Z", "GetIsInstallSourceEnabledHandler")]
			get {
				const string __id = "isInstallSourceEnabled.()Z";

				// Same virtual-call path as the other getters, with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cached callback for isNfcEnabled.
		/// </summary>
		static Delegate cb_isNfcEnabled;
#pragma warning disable 0169
		static Delegate GetIsNfcEnabledHandler ()
		{
			if (cb_isNfcEnabled == null)
				cb_isNfcEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsNfcEnabled);
			return cb_isNfcEnabled;
		}

		static bool n_IsNfcEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual NfcEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NfcEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setNfcEnabled.
		/// </summary>
		static Delegate cb_setNfcEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetNfcEnabled_ZHandler ()
		{
			if (cb_setNfcEnabled_Z == null)
				cb_setNfcEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetNfcEnabled_Z);
			return cb_setNfcEnabled_Z;
		}

		static void n_SetNfcEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).NfcEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isNfcEnabled' and count(parameter)=0]"
		public virtual unsafe bool NfcEnabled {
			[Register ("isNfcEnabled", "()Z", "GetIsNfcEnabledHandler")]
			get {
				const string __id = "isNfcEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setNfcEnabled", "(Z)V", "GetSetNfcEnabled_ZHandler")]
			set {
				const string __id = "setNfcEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the NFC value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isStatusBarEnabled.
		/// </summary>
		static Delegate cb_isStatusBarEnabled;
#pragma warning disable 0169
		static Delegate GetIsStatusBarEnabledHandler ()
		{
			if (cb_isStatusBarEnabled == null)
				cb_isStatusBarEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsStatusBarEnabled);
			return cb_isStatusBarEnabled;
		}

		static bool n_IsStatusBarEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual StatusBarEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StatusBarEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setStatusBarEnabled.
		/// </summary>
		static Delegate cb_setStatusBarEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetStatusBarEnabled_ZHandler ()
		{
			if (cb_setStatusBarEnabled_Z == null)
				cb_setStatusBarEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetStatusBarEnabled_Z);
			return cb_setStatusBarEnabled_Z;
		}

		static void n_SetStatusBarEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StatusBarEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isStatusBarEnabled' and count(parameter)=0]"
		public virtual unsafe bool StatusBarEnabled {
			[Register ("isStatusBarEnabled", "()Z", "GetIsStatusBarEnabledHandler")]
			get {
				const string __id = "isStatusBarEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setStatusBarEnabled", "(Z)V", "GetSetStatusBarEnabled_ZHandler")]
			set {
				const string __id = "setStatusBarEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the status-bar value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isTaskButtonEnabled.
		/// </summary>
		static Delegate cb_isTaskButtonEnabled;
#pragma warning disable 0169
		static Delegate GetIsTaskButtonEnabledHandler ()
		{
			if (cb_isTaskButtonEnabled == null)
				cb_isTaskButtonEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTaskButtonEnabled);
			return cb_isTaskButtonEnabled;
		}

		static bool n_IsTaskButtonEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual TaskButtonEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TaskButtonEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setTaskButtonEnabled.
		/// </summary>
		static Delegate cb_setTaskButtonEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetTaskButtonEnabled_ZHandler ()
		{
			if (cb_setTaskButtonEnabled_Z == null)
				cb_setTaskButtonEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTaskButtonEnabled_Z);
			return cb_setTaskButtonEnabled_Z;
		}

		static void n_SetTaskButtonEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).TaskButtonEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isTaskButtonEnabled' and count(parameter)=0]"
		public virtual unsafe bool TaskButtonEnabled {
			[Register ("isTaskButtonEnabled", "()Z", "GetIsTaskButtonEnabledHandler")]
			get {
				const string __id = "isTaskButtonEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setTaskButtonEnabled", "(Z)V", "GetSetTaskButtonEnabled_ZHandler")]
			set {
				const string __id = "setTaskButtonEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the task-button value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isUsbEnabled.
		/// </summary>
		static Delegate cb_isUsbEnabled;
#pragma warning disable 0169
		static Delegate GetIsUsbEnabledHandler ()
		{
			if (cb_isUsbEnabled == null)
				cb_isUsbEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUsbEnabled);
			return cb_isUsbEnabled;
		}

		static bool n_IsUsbEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual UsbEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).UsbEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setUsbEnabled.
		/// </summary>
		static Delegate cb_setUsbEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetUsbEnabled_ZHandler ()
		{
			if (cb_setUsbEnabled_Z == null)
				cb_setUsbEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetUsbEnabled_Z);
			return cb_setUsbEnabled_Z;
		}

		static void n_SetUsbEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).UsbEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isUsbEnabled' and count(parameter)=0]"
		public virtual unsafe bool UsbEnabled {
			[Register ("isUsbEnabled", "()Z", "GetIsUsbEnabledHandler")]
			get {
				const string __id = "isUsbEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setUsbEnabled", "(Z)V", "GetSetUsbEnabled_ZHandler")]
			set {
				const string __id = "setUsbEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the USB value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isWifiApEnabled. It is a separate flag from WifiEnabled below, with
		/// its own Java method pair.
		/// </summary>
		static Delegate cb_isWifiApEnabled;
#pragma warning disable 0169
		static Delegate GetIsWifiApEnabledHandler ()
		{
			if (cb_isWifiApEnabled == null)
				cb_isWifiApEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWifiApEnabled);
			return cb_isWifiApEnabled;
		}

		static bool n_IsWifiApEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual WifiApEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).WifiApEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setWifiApEnabled.
		/// </summary>
		static Delegate cb_setWifiApEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetWifiApEnabled_ZHandler ()
		{
			if (cb_setWifiApEnabled_Z == null)
				cb_setWifiApEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetWifiApEnabled_Z);
			return cb_setWifiApEnabled_Z;
		}

		static void n_SetWifiApEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).WifiApEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isWifiApEnabled' and count(parameter)=0]"
		public virtual unsafe bool WifiApEnabled {
			[Register ("isWifiApEnabled", "()Z", "GetIsWifiApEnabledHandler")]
			get {
				const string __id = "isWifiApEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setWifiApEnabled", "(Z)V", "GetSetWifiApEnabled_ZHandler")]
			set {
				const string __id = "setWifiApEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the WifiAp value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for isWifiEnabled.
		/// </summary>
		static Delegate cb_isWifiEnabled;
#pragma warning disable 0169
		static Delegate GetIsWifiEnabledHandler ()
		{
			if (cb_isWifiEnabled == null)
				cb_isWifiEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWifiEnabled);
			return cb_isWifiEnabled;
		}

		static bool n_IsWifiEnabled (IntPtr jnienv, IntPtr native__this)
		{
			// Peer lookup followed by the virtual WifiEnabled read.
			return global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).WifiEnabled;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback for setWifiEnabled.
		/// </summary>
		static Delegate cb_setWifiEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetWifiEnabled_ZHandler ()
		{
			if (cb_setWifiEnabled_Z == null)
				cb_setWifiEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetWifiEnabled_Z);
			return cb_setWifiEnabled_Z;
		}

		static void n_SetWifiEnabled_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).WifiEnabled = enabled;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='isWifiEnabled' and count(parameter)=0]"
		public virtual unsafe bool WifiEnabled {
			[Register ("isWifiEnabled", "()Z", "GetIsWifiEnabledHandler")]
			get {
				const string __id = "isWifiEnabled.()Z";

				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setWifiEnabled", "(Z)V", "GetSetWifiEnabled_ZHandler")]
			set {
				const string __id = "setWifiEnabled.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Forwards the Wi-Fi value to the Java setter.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cached callback for release. It is typed Action&lt;IntPtr, IntPtr&gt; because the Java
		/// method takes no arguments.
		/// </summary>
		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Release);
			return cb_release;
		}

		/// <summary>
		/// Lets Java's release reach the managed Release, so an override runs when Java invokes it.
		/// </summary>
		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Release ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='release' and count(parameter)=0]"
		[Register ("release", "()V", "GetReleaseHandler")]
		public virtual unsafe void Release ()
		{
			// "()V" means no parameters and no return value.
			const string __id = "release.()V";

			// null arguments, since release takes none.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached callback for setInstallPackageEnable. It is a plain method rather than a property
		/// setter, because the Java API has no matching getter.
		/// </summary>
		static Delegate cb_setInstallPackageEnable_Z;
#pragma warning disable 0169
		static Delegate GetSetInstallPackageEnable_ZHandler ()
		{
			if (cb_setInstallPackageEnable_Z == null)
				cb_setInstallPackageEnable_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetInstallPackageEnable_Z);
			return cb_setInstallPackageEnable_Z;
		}

		/// <summary>
		/// Forwards Java calls to the virtual SetInstallPackageEnable with the converted boolean.
		/// </summary>
		static void n_SetInstallPackageEnable_Z (IntPtr jnienv, IntPtr native__this, bool enabled)
		{
			global::Java.Lang.Object.GetObject<Com.Pelrodex.Hdms.Device.DeviceRestrictionManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).SetInstallPackageEnable (enabled);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.pelrodex.hdms.device']/class[@name='DeviceRestrictionManager']/method[@name='setInstallPackageEnable' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setInstallPackageEnable", "(Z)V", "GetSetInstallPackageEnable_ZHandler")]
		public virtual unsafe void SetInstallPackageEnable (bool enabled)
		{
			// Lookup key that pairs the Java name with its one-boolean, void-returning signature.
			const string __id = "setInstallPackageEnable.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Packs enabled into the single argument slot, in the same layout as the property
			// setters.
			__args [0] = new JniArgumentValue (enabled);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
