/*
 * Makes a Java barcode-scanner class usable from C# by forwarding each call over JNI. Barcode is
 * built from an Android Context and passes scan start, dispose, scanner enable and the open, close
 * and set-all settings calls on to its Java object. The nested Symbology class does the same for
 * per-symbology get and set calls. Each nested per-symbology class pairs a fixed code with a
 * static nValue field that is read or written over JNI on every access. Overridable methods also
 * have cached delegates and static n_ callbacks, so calls that start in Java reach a managed
 * override.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

using Android.Runtime;
using Java.Interop;

namespace Com.M3.Scannerlib {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']"
	[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode", DoNotGenerateAcw=true)]
	public class Barcode : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_CANCEL']"
		[Register ("SCN_CUST_ACTION_CANCEL")]
		public const string ScnCustActionCancel = (string) ("android.intent.action.M3SCANNER_BUTTON_UP");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_ICON_STATE']"
		[Register ("SCN_CUST_ACTION_ICON_STATE")]
		public const string ScnCustActionIconState = (string) ("android.intent.action.ACTION_SCANNER_ENABLE");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_PARAM']"
		[Register ("SCN_CUST_ACTION_PARAM")]
		public const string ScnCustActionParam = (string) ("android.intent.action.SCANNER_PARAMETER");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_SCODE']"
		[Register ("SCN_CUST_ACTION_SCODE")]
		public const string ScnCustActionScode = (string) ("com.android.server.scannerservice.broadcast");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_SETTING_CHANGE']"
		[Register ("SCN_CUST_ACTION_SETTING_CHANGE")]
		public const string ScnCustActionSettingChange = (string) ("com.android.server.scannerservice.settingchange");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_START']"
		[Register ("SCN_CUST_ACTION_START")]
		public const string ScnCustActionStart = (string) ("android.intent.action.M3SCANNER_BUTTON_DOWN");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_ACTION_SWITCH']"
		[Register ("SCN_CUST_ACTION_SWITCH")]
		public const string ScnCustActionSwitch = (string) ("com.android.server.scannerservice.m3onoff");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_EX_SCODE']"
		[Register ("SCN_CUST_EX_SCODE")]
		public const string ScnCustExScode = (string) ("m3scannerdata");
		// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/field[@name='SCN_CUST_EX_SWITCH']"
		[Register ("SCN_CUST_EX_SWITCH")]
		public const string ScnCustExSwitch = (string) ("scanneronoff");

		// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology']"
		[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology", DoNotGenerateAcw=true)]
		public class Symbology : global::Java.Lang.Object {
			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Chinese_2of5']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$Chinese_2of5", DoNotGenerateAcw=true)]
			public class Chinese_2of5 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Chinese_2of5']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 408;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Chinese_2of5']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// Reads the Java static int field nValue again on every access. Nothing is
					// cached on the managed side, so a value changed from Java code shows up on
					// the next read.
					get {
						const string __id = "nValue.I";

						// Looks up the field through this class's _members table and reads it as a
						// 32-bit int. No instance is involved, because the field is static on the
						// Java class.
						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					// Writes the Java static field directly, so the new value is process-wide.
					// Every Java and managed reader of this class's nValue sees it, and no
					// Chinese_2of5 instance is needed.
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				/// <summary>
				/// Raw JNI class reference for Barcode$Symbology$Chinese_2of5, taken from _members.
				/// The new modifier hides the inherited member of the same name, so code in this
				/// type gets this Java class and not a base class.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				/// <summary>
				/// Gives the base Java.Lang.Object this type's member table. Inherited JNI helpers
				/// then resolve fields and methods against the Chinese_2of5 Java class instead of a
				/// superclass.
				/// </summary>
				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				/// <summary>
				/// ThresholdClass and ThresholdType mark where this wrapper's own Java class sits.
				/// The runtime compares them with an instance's actual type when it decides whether
				/// a Java call on a managed subclass goes virtually or non-virtually.
				/// </summary>
				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				/// <summary>
				/// Pairs with ThresholdClass. It returns the managed type registered with _members,
				/// which is Chinese_2of5 itself, not the runtime type of a subclass.
				/// </summary>
				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Used by the runtime to wrap a Java object that already exists, for example one
				/// returned from a Java call. The transfer value decides whether this wrapper takes
				/// over the passed reference or leaves it with the caller.
				/// </summary>
				protected Chinese_2of5 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// Creates a new Java Chinese_2of5 with its no-argument ()V constructor and binds
				/// it to this wrapper. The base call starts with a zero handle and no ownership, so
				/// the real handle can be set further down.
				/// </summary>
				[Register (".ctor", "()V", "")]
				public unsafe Chinese_2of5 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					// A non-zero handle here means a Java object already exists and is only
					// getting its managed peer, as happens when Java constructs a managed
					// subclass. Returning early keeps a second Java object from being created.
					if (Handle != IntPtr.Zero)
						return;

					// Passing GetType() instead of a fixed type lets a managed subclass get a Java
					// counterpart of its own type. The result is a local JNI reference.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					// SetHandle has to run between the start and finish steps. It takes over the
					// local reference and binds this wrapper as the peer, so any call back into
					// managed code during the Java constructor finds this object.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Finishes construction with the ()V constructor. The argument buffer is null
					// because the constructor takes no arguments.
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				/// <summary>
				/// Per-type table of JNI lookups, keyed by the Java class name and this managed
				/// type. Every member above goes through it, so the name must match the Java class
				/// exactly, including the $ separators used for nested classes.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$Chinese_2of5", typeof (Chinese_2of5));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODABAR']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$CODABAR", DoNotGenerateAcw=true)]
			public class CODABAR : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODABAR']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 7;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODABAR']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// Same live read as in the other symbology classes, but against CODABAR's own
					// Java class, because this class's _members is bound to
					// Barcode$Symbology$CODABAR. Each nested class owns a separate nValue field.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					// A write here changes only CODABAR's static field. Setting it leaves NCode,
					// which stays 7, and the nValue of every other symbology class untouched.
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected CODABAR (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe CODABAR ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				/// <summary>
				/// If this class is copied to add another symbology, both the class-name string and
				/// the typeof argument must change. Otherwise NValue would read and write some
				/// other class's field.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$CODABAR", typeof (CODABAR));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_11']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$CODE_11", DoNotGenerateAcw=true)]
			public class CODE_11 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_11']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 10;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_11']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// Unlike NCode, which is the constant 10 and is built into every caller at
					// compile time, NValue is fetched across JNI each time. Reading it in a tight
					// loop therefore costs one JNI field access per iteration.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					// The setter does no range check. Any int, including negative values, is
					// passed straight to the Java field.
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected CODE_11 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe CODE_11 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					// The early return keeps one Java object per wrapper. Without it, a peer
					// created from the Java side would get a second, unrelated Java object and
					// lose its link to the first.
					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$CODE_11", typeof (CODE_11));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_128']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$CODE_128", DoNotGenerateAcw=true)]
			public class CODE_128 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_128']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 8;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_128']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// Reads CODE_128's own static field. NCode for this class is 8, and that
					// constant does not change when nValue is written.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					// For example, CODE_128.NValue = 1 stores 1 in the Java static field, and a
					// later read returns 1 unless Java code changes it in the meantime.
					// CODE_39.NValue is not affected, because it lives on a different Java class.
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected CODE_128 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe CODE_128 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$CODE_128", typeof (CODE_128));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_39']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$CODE_39", DoNotGenerateAcw=true)]
			public class CODE_39 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_39']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 0;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_39']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// This class's NCode is 0, the lowest code in the file. Codes 0 through 12 are
					// each used once, but the GS1 DataBar entries use 338, 339 and 340 and
					// Chinese_2of5 uses 408. An array indexed by code would need 409 slots, so a
					// map keyed by NCode fits better.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected CODE_39 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe CODE_39 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					// The JNI ids used in this constructor and in NValue resolve against the class
					// named in _members at the bottom of this class, not against Barcode or
					// Symbology.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$CODE_39", typeof (CODE_39));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_93']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$CODE_93", DoNotGenerateAcw=true)]
			public class CODE_93 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_93']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 9;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.CODE_93']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected CODE_93 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe CODE_93 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					// A constant id string avoids building a new string for every construction.
					// The same "()V" key is used again in the finish step, so both steps resolve
					// the same constructor.
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					// Start can hand back a new local reference. If the wrapper were left without
					// a handle, later member calls would have no Java object to use.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$CODE_93", typeof (CODE_93));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Discrete_2of5']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$Discrete_2of5", DoNotGenerateAcw=true)]
			public class Discrete_2of5 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Discrete_2of5']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 5;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Discrete_2of5']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// NCode here is 5. The live value comes from this class's static nValue on
					// every read.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Ownership matters here. With a transfer value that hands over the reference, the
				/// wrapper releases it when disposed; with DoNotTransfer, the caller keeps the
				/// reference and must keep it valid.
				/// </summary>
				protected Discrete_2of5 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe Discrete_2of5 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$Discrete_2of5", typeof (Discrete_2of5));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.EAN_13']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$EAN_13", DoNotGenerateAcw=true)]
			public class EAN_13 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.EAN_13']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 3;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.EAN_13']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// EAN_13's NCode is 3. Its nValue is read from the Java class
					// Barcode$Symbology$EAN_13 on each access.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				/// <summary>
				/// The handle comes from the shared _members peer type, so every read returns the
				/// same class reference for EAN_13 rather than a new lookup result per instance.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected EAN_13 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe EAN_13 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					// Same guard as in the other symbology constructors. A wrapper built by the
					// runtime for an existing Java object skips creation.
					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$EAN_13", typeof (EAN_13));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.EAN_8']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$EAN_8", DoNotGenerateAcw=true)]
			public class EAN_8 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.EAN_8']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 4;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.EAN_8']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// EAN_8's NCode is 4, one above EAN_13's 3. A caller mapping codes to names
					// must not assume the order of the codes follows the order of the classes in
					// this file.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected EAN_8 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe EAN_8 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$EAN_8", typeof (EAN_8));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_14']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$GS1_DATABAR_14", DoNotGenerateAcw=true)]
			public class GS1_DATABAR_14 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_14']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 338;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_14']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// NCode for this class is 338, outside the 0 to 12 block used by most
					// symbologies. nValue is still a plain int field read over JNI.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected GS1_DATABAR_14 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe GS1_DATABAR_14 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				/// <summary>
				/// The class name GS1_DATABAR_EXPANED is used as it stands, both in this string and
				/// in the managed type. JNI lookup only succeeds if it matches the Java class name
				/// character for character.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$GS1_DATABAR_14", typeof (GS1_DATABAR_14));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_EXPANED']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$GS1_DATABAR_EXPANED", DoNotGenerateAcw=true)]
			public class GS1_DATABAR_EXPANED : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_EXPANED']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 340;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_EXPANED']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// NCode is 340. Reads still go to this class's own static nValue field and not
					// to the other DataBar classes.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected GS1_DATABAR_EXPANED (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe GS1_DATABAR_EXPANED ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$GS1_DATABAR_EXPANED", typeof (GS1_DATABAR_EXPANED));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_LIMITED']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$GS1_DATABAR_LIMITED", DoNotGenerateAcw=true)]
			public class GS1_DATABAR_LIMITED : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_LIMITED']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 339;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.GS1_DATABAR_LIMITED']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// NCode is 339, between GS1_DATABAR_14's 338 and GS1_DATABAR_EXPANED's 340. As
					// with the others, nValue is read over JNI each time.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					// Writing sets this class's Java static field for the whole process. Code that
					// depends on the old value must read it before writing.
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected GS1_DATABAR_LIMITED (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe GS1_DATABAR_LIMITED ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$GS1_DATABAR_LIMITED", typeof (GS1_DATABAR_LIMITED));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Interleaved_2of5']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$Interleaved_2of5", DoNotGenerateAcw=true)]
			public class Interleaved_2of5 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Interleaved_2of5']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 6;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.Interleaved_2of5']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected Interleaved_2of5 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe Interleaved_2of5 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					// Creation goes through the Interleaved_2of5 Java class. The (GetType(), null)
					// pair means a managed subclass is created as its own Java type and the
					// constructor takes no arguments.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$Interleaved_2of5", typeof (Interleaved_2of5));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.MSI']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$MSI", DoNotGenerateAcw=true)]
			public class MSI : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.MSI']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 11;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.MSI']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// MSI's NCode is 11. NValue reads the Java static field, so its value can
					// differ from any value a caller cached earlier.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected MSI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe MSI ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$MSI", typeof (MSI));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_A']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$UPC_A", DoNotGenerateAcw=true)]
			public class UPC_A : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_A']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 1;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_A']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected UPC_A (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe UPC_A ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					// Follows the same start, bind and finish order as the other symbology
					// constructors. A Java-side exception in either step surfaces as a managed
					// exception, and the wrapper may be left without a usable handle.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$UPC_A", typeof (UPC_A));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_E']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$UPC_E", DoNotGenerateAcw=true)]
			public class UPC_E : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_E']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 2;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_E']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// UPC_E's NCode is 2 and UPC_A's is 1. Reads of NValue go to each class's own
					// field.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected UPC_E (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe UPC_E ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$UPC_E", typeof (UPC_E));
			}

			// Metadata.xml XPath class reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_E1']"
			[global::Android.Runtime.Register ("com/m3/scannerlib/Barcode$Symbology$UPC_E1", DoNotGenerateAcw=true)]
			public class UPC_E1 : global::Java.Lang.Object {
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_E1']/field[@name='nCode']"
				[Register ("nCode")]
				public const int NCode = (int) 12;
				// Metadata.xml XPath field reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology.UPC_E1']/field[@name='nValue']"
				[Register ("nValue")]
				public static int NValue {
					// UPC_E1's NCode is 12, the highest code in the 0 to 12 block.
					get {
						const string __id = "nValue.I";

						var __v = _members.StaticFields.GetInt32Value (__id);
						return __v;
					}
					set {
						const string __id = "nValue.I";

						_members.StaticFields.SetValue (__id, value);
					}
				}

				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[DebuggerBrowsable (DebuggerBrowsableState.Never)]
				[EditorBrowsable (EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				protected UPC_E1 (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				[Register (".ctor", "()V", "")]
				public unsafe UPC_E1 ()
					: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
				{
					const string __id = "()V";

					if (Handle != IntPtr.Zero)
						return;

					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
				}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology$UPC_E1", typeof (UPC_E1));
			}

			/// <summary>
			/// JNI class reference for Barcode$Symbology, distinct from the references of the
			/// nested per-symbology classes and of Barcode.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java Symbology object, such as the one Barcode.SymbologyInstance
			/// returns.
			/// </summary>
			protected Symbology (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology']/constructor[@name='Barcode.Symbology' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
			[Register (".ctor", "(Landroid/content/Context;)V", "")]
			protected unsafe Symbology (global::Android.Content.Context context)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when the Java side already built the object. This constructor is
				// protected, so only subclasses reach it.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// One slot for the single Context argument. The buffer lives on the stack only
					// for this call, which is why the constructor is marked unsafe.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null context becomes a zero handle, which Java receives as null. A
					// non-null one is cast to Java.Lang.Object to read its JNI handle.
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					// Passes the constructor signature with the Context argument, so Java selects
					// its one-argument Context constructor.
					var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
				} finally {
					// Keeps the managed Context wrapper reachable until the Java call ends.
					// Otherwise it could be collected and its handle released while Java still
					// uses it.
					GC.KeepAlive (context);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology']/method[@name='getCodeType' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getCodeType", "(I)I", "")]
			protected unsafe static int GetCodeType (int Symbology)
			{
				// Static call: no Symbology instance is needed, and the id selects Java's static
				// getCodeType taking and returning int.
				const string __id = "getCodeType.(I)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (Symbology);
					// The int argument is passed through unchanged, and Java's int result is
					// returned as is. Any meaning given to the codes belongs to the Java side.
					var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the getSymbology callback. It stays null until the runtime first
			/// asks for it.
			/// </summary>
			static Delegate cb_getSymbology_I;
			#pragma warning disable 0169
			/// <summary>
			/// Named as the third argument of GetSymbology's Register attribute. The runtime calls
			/// it when registering native methods for a managed subclass that overrides
			/// GetSymbology, and the delegate is built only once and then reused.
			/// </summary>
			static Delegate GetGetSymbology_IHandler ()
			{
				if (cb_getSymbology_I == null)
					cb_getSymbology_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_GetSymbology_I);
				return cb_getSymbology_I;
			}

			/// <summary>
			/// Entry point when Java calls getSymbology on an object with a managed peer.
			/// DoNotTransfer is used because the this reference belongs to the JNI call frame and
			/// must not be released here.
			/// </summary>
			static int n_GetSymbology_I (IntPtr jnienv, IntPtr native__this, int symbology)
			{
				global::Com.M3.Scannerlib.Barcode.Symbology __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode.Symbology> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Calls through the virtual method, so a managed override runs instead of the
				// wrapper's Java forwarding.
				return __this.GetSymbology (symbology);
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology']/method[@name='getSymbology' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("getSymbology", "(I)I", "GetGetSymbology_IHandler")]
			public virtual unsafe int GetSymbology (int symbology)
			{
				// The id matches Java getSymbology with an int parameter and an int result.
				const string __id = "getSymbology.(I)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (symbology);
					// The virtual invoke takes this wrapper's actual type into account. When an
					// override calls base.GetSymbology, the call reaches the Java implementation
					// instead of looping back into the override.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
					return __rm;
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology']/method[@name='setCodeType' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("setCodeType", "(II)Ljava/lang/Boolean;", "")]
			protected unsafe static global::Java.Lang.Boolean SetCodeType (int Symbology, int value)
			{
				// The result type here is a Java Boolean object, not a primitive. That is why the
				// return goes through an object invoke and wrapping rather than a boolean invoke.
				const string __id = "setCodeType.(II)Ljava/lang/Boolean;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (Symbology);
					__args [1] = new JniArgumentValue (value);
					// Two int arguments are passed in order: first the symbology, then the value.
					// Swapping them would still match the (II) signature, so the mistake would not
					// be caught.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// Wraps the returned local reference and takes ownership of it. A null Java
					// result gives a null managed reference, so callers must check before
					// unboxing.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Cached delegate for the setSymbology callback. It is filled lazily by
			/// GetSetSymbology_IIHandler.
			/// </summary>
			static Delegate cb_setSymbology_II;
			#pragma warning disable 0169
			/// <summary>
			/// Runtime hook named in SetSymbology's Register attribute. It builds the marshaling
			/// delegate on first use and returns the same one afterwards.
			/// </summary>
			static Delegate GetSetSymbology_IIHandler ()
			{
				if (cb_setSymbology_II == null)
					cb_setSymbology_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_Z) n_SetSymbology_II);
				return cb_setSymbology_II;
			}

			/// <summary>
			/// Java-to-managed entry for setSymbology. It finds the managed peer without taking the
			/// reference and forwards both ints to the virtual method.
			/// </summary>
			static bool n_SetSymbology_II (IntPtr jnienv, IntPtr native__this, int symbology, int paramVal)
			{
				global::Com.M3.Scannerlib.Barcode.Symbology __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode.Symbology> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.SetSymbology (symbology, paramVal);
			}
			#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode.Symbology']/method[@name='setSymbology' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register ("setSymbology", "(II)Z", "GetSetSymbology_IIHandler")]
			public virtual unsafe bool SetSymbology (int symbology, int paramVal)
			{
				// Unlike SetCodeType, this returns a primitive boolean, signature Z, so it uses a
				// boolean invoke and needs no null check.
				const string __id = "setSymbology.(II)Z";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (symbology);
					__args [1] = new JniArgumentValue (paramVal);
					// Both arguments go to the instance method in declared order. The result is
					// whatever the Java implementation or a managed override returns.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
					return __rm;
				} finally {
				}
			}

			/// <summary>
			/// Member table for Barcode$Symbology. It is used by the constructor, both static calls
			/// and both instance calls in this class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode$Symbology", typeof (Symbology));
		}

		/// <summary>
		/// One cached delegate per overridable Barcode method. Each stays null until its
		/// Get...Handler is first called by the runtime, then holds the delegate that routes calls
		/// from Java to managed code.
		/// </summary>
		static Delegate cb_getSymbologyInstance;
		static Delegate cb_scanDispose;
		static Delegate cb_scanStart;
		static Delegate cb_setBarcodeAll_arrayB;
		static Delegate cb_setBarcodeCloseAll;
		static Delegate cb_setBarcodeOpenAll;
		static Delegate cb_setScanner_Z;
		/// <summary>
		/// JNI class reference for the outer Barcode class, resolved through this class's _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java Barcode object, for example when one is handed back from Java.
		/// </summary>
		protected Barcode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/constructor[@name='Barcode' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe Barcode (global::Android.Content.Context mContext)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creates a Java Barcode from an Android Context. It uses the same start, bind and
			// finish order as the nested classes.
			const string __id = "(Landroid/content/Context;)V";

			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Context is sent as a zero handle, and Java receives null. Whether Java
				// accepts that is up to the Java constructor.
				__args [0] = new JniArgumentValue ((mContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) mContext).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the Context wrapper alive until the Java constructor has returned, so its
				// handle stays valid during the call.
				GC.KeepAlive (mContext);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of SymbologyInstance. It creates and caches the delegate for
		/// n_GetSymbologyInstance.
		/// </summary>
		static Delegate GetGetSymbologyInstanceHandler ()
		{
			if (cb_getSymbologyInstance == null)
				cb_getSymbologyInstance = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSymbologyInstance);
			return cb_getSymbologyInstance;
		}

		static IntPtr n_GetSymbologyInstance (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed result into a new local JNI reference, which is what Java
			// expects back from a native method. A null result becomes a zero handle, which Java
			// sees as null.
			return JNIEnv.ToLocalJniHandle (__this.SymbologyInstance);
		}
		#pragma warning restore 0169

		/// <summary>
		/// Each read calls Java getSymbologyInstance again. Callers that need the object several
		/// times can keep the returned wrapper instead of rereading the property.
		/// </summary>
		public virtual unsafe global::Com.M3.Scannerlib.Barcode.Symbology SymbologyInstance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='getSymbologyInstance' and count(parameter)=0]"
			[Register ("getSymbologyInstance", "()Lcom/m3/scannerlib/Barcode$Symbology;", "GetGetSymbologyInstanceHandler")]
			get {
				const string __id = "getSymbologyInstance.()Lcom/m3/scannerlib/Barcode$Symbology;";
				try {
					// No arguments, so the buffer is null. The result is a local reference to a
					// Java Barcode$Symbology or null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Takes over the local reference and returns a managed Symbology wrapper for
					// it, so the caller does not release the reference itself.
					return global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode.Symbology> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of ScanDispose. The delegate is created once and reused.
		/// </summary>
		static Delegate GetScanDisposeHandler ()
		{
			if (cb_scanDispose == null)
				cb_scanDispose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ScanDispose);
			return cb_scanDispose;
		}

		/// <summary>
		/// Called from Java. It resolves the managed peer without owning the reference, then runs
		/// ScanDispose, which may be a managed override.
		/// </summary>
		static void n_ScanDispose (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ScanDispose ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='scanDispose' and count(parameter)=0]"
		[Register ("scanDispose", "()V", "GetScanDisposeHandler")]
		public virtual unsafe void ScanDispose ()
		{
			// The id selects Java scanDispose with no arguments and a void result.
			const string __id = "scanDispose.()V";
			try {
				// Void virtual call with no arguments. Any Java exception thrown is raised on the
				// managed side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of ScanStart. It lazily creates the delegate for n_ScanStart.
		/// </summary>
		static Delegate GetScanStartHandler ()
		{
			if (cb_scanStart == null)
				cb_scanStart = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ScanStart);
			return cb_scanStart;
		}

		/// <summary>
		/// Java-to-managed entry for scanStart. The peer is looked up without taking the reference,
		/// because the JNI frame owns it.
		/// </summary>
		static void n_ScanStart (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ScanStart ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='scanStart' and count(parameter)=0]"
		[Register ("scanStart", "()V", "GetScanStartHandler")]
		public virtual unsafe void ScanStart ()
		{
			// Calls Java scanStart with no arguments. Nothing is returned, so any result of the
			// scan must reach the caller by another route.
			const string __id = "scanStart.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of SetBarcodeAll, which take a byte array.
		/// </summary>
		static Delegate GetSetBarcodeAll_arrayBHandler ()
		{
			if (cb_setBarcodeAll_arrayB == null)
				cb_setBarcodeAll_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetBarcodeAll_arrayB);
			return cb_setBarcodeAll_arrayB;
		}

		/// <summary>
		/// Handles a call from Java with a byte array. Changes an override makes to the array are
		/// written back so Java sees them.
		/// </summary>
		static void n_SetBarcodeAll_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native__params)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java array into a new managed byte array. A null Java array gives a null
			// managed array.
			byte[] __params = (byte[]) JNIEnv.GetArray (native__params, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetBarcodeAll (__params);
			// Writes the managed contents back into the Java array after the override runs. A null
			// array is skipped, since there is nothing to copy.
			if (__params != null)
				JNIEnv.CopyArray (__params, native__params);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='setBarcodeAll' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setBarcodeAll", "([B)V", "GetSetBarcodeAll_arrayBHandler")]
		protected virtual unsafe void SetBarcodeAll (byte[] @params)
		{
			// The id selects Java setBarcodeAll taking a byte array ([B) and returning void.
			const string __id = "setBarcodeAll.([B)V";
			// Copies the managed bytes into a new Java array, held as a local reference. The Java
			// method works on this copy, not on the managed array directly.
			IntPtr native__params = JNIEnv.NewArray (@params);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native__params);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Cleanup runs only for a non-null array, because a null argument created no Java
				// array to copy from or delete.
				if (@params != null) {
					// Copies the Java array back into the caller's byte array, so changes Java
					// made during the call are visible afterwards.
					JNIEnv.CopyArray (native__params, @params);
					// Frees the local reference after the copy-back. Local references are limited
					// per JNI frame, so leaving them behind in repeated calls can use them up.
					JNIEnv.DeleteLocalRef (native__params);
				}
				// Keeps the managed array reachable until the copy-back has finished.
				GC.KeepAlive (@params);
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of SetBarcodeCloseAll.
		/// </summary>
		static Delegate GetSetBarcodeCloseAllHandler ()
		{
			if (cb_setBarcodeCloseAll == null)
				cb_setBarcodeCloseAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetBarcodeCloseAll);
			return cb_setBarcodeCloseAll;
		}

		/// <summary>
		/// Java-to-managed entry. It finds the managed peer and runs the possibly overridden
		/// SetBarcodeCloseAll.
		/// </summary>
		static void n_SetBarcodeCloseAll (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBarcodeCloseAll ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='setBarcodeCloseAll' and count(parameter)=0]"
		[Register ("setBarcodeCloseAll", "()V", "GetSetBarcodeCloseAllHandler")]
		protected virtual unsafe void SetBarcodeCloseAll ()
		{
			// The id selects Java setBarcodeCloseAll, which takes no arguments and returns void.
			const string __id = "setBarcodeCloseAll.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of SetBarcodeOpenAll. The delegate is built on first request.
		/// </summary>
		static Delegate GetSetBarcodeOpenAllHandler ()
		{
			if (cb_setBarcodeOpenAll == null)
				cb_setBarcodeOpenAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetBarcodeOpenAll);
			return cb_setBarcodeOpenAll;
		}

		/// <summary>
		/// Java-to-managed entry for setBarcodeOpenAll. It resolves the peer without ownership,
		/// then calls the virtual method.
		/// </summary>
		static void n_SetBarcodeOpenAll (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBarcodeOpenAll ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='setBarcodeOpenAll' and count(parameter)=0]"
		[Register ("setBarcodeOpenAll", "()V", "GetSetBarcodeOpenAllHandler")]
		protected virtual unsafe void SetBarcodeOpenAll ()
		{
			// The id selects Java setBarcodeOpenAll with no arguments. The method is protected, so
			// only subclasses call it from C#.
			const string __id = "setBarcodeOpenAll.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		#pragma warning disable 0169
		/// <summary>
		/// Runtime hook for overrides of SetScanner. The delegate takes a bool in addition to the
		/// environment and this pointers.
		/// </summary>
		static Delegate GetSetScanner_ZHandler ()
		{
			if (cb_setScanner_Z == null)
				cb_setScanner_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetScanner_Z);
			return cb_setScanner_Z;
		}

		/// <summary>
		/// Java-to-managed entry for setScanner. The JNI boolean arrives already converted to a
		/// managed bool and is forwarded unchanged.
		/// </summary>
		static void n_SetScanner_Z (IntPtr jnienv, IntPtr native__this, bool enable)
		{
			global::Com.M3.Scannerlib.Barcode __this = global::Java.Lang.Object.GetObject<global::Com.M3.Scannerlib.Barcode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetScanner (enable);
		}
		#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.m3.scannerlib']/class[@name='Barcode']/method[@name='setScanner' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanner", "(Z)V", "GetSetScanner_ZHandler")]
		public virtual unsafe void SetScanner (bool enable)
		{
			// The id selects Java setScanner taking a boolean (Z) and returning void.
			const string __id = "setScanner.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool goes into a single stack argument slot as a JNI boolean.
				__args [0] = new JniArgumentValue (enable);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Member table for the outer Barcode Java class. It is separate from the tables of
		/// Symbology and the per-symbology classes, so each class resolves its members against its
		/// own Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/m3/scannerlib/Barcode", typeof (Barcode));
	}
}
