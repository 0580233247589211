/*
 * Wraps a Java result object so managed code can create it and read or write its eight instance
 * fields. Every property goes through the shared _members table. That table looks each field up by
 * its Java name plus JNI type signature and reads or writes the Java object directly, so no value
 * is cached on the managed side. The string properties convert between Java and .NET strings and
 * release the temporary JNI local references they create. The listener callback path wraps
 * existing Java objects through the protected constructor, and the public constructor builds a new
 * Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Alvovik.Decoderapi {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java class is produced for this type, because it binds to the
	/// Java class already named here. Field and constructor lookups depend on that name matching
	/// the Java class.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/alvovik/decoderapi/DecoderHelperResult", DoNotGenerateAcw=true)]
	public class DecoderHelperResult : global::Java.Lang.Object {
		/// <summary>
		/// One lookup table per type for the Java class. Every field accessor and the public
		/// constructor resolve their Java members through it by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/alvovik/decoderapi/DecoderHelperResult", typeof (global::Com.Alvovik.Decoderapi.DecoderHelperResult));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType report the bound Java class and this managed type
			// to the runtime infrastructure.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. transfer says whether this wrapper takes over
		/// the JNI reference, as in the DoNotTransfer wrapping done by the listener's
		/// onDecodeTwoResultCallback path.
		/// </summary>
		protected DecoderHelperResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='aimId']"
		[global::Android.Runtime.Register ("aimId")]
		public sbyte AimId {
			get {
				// The id string is the field name followed by its JNI type code. B is a Java byte,
				// which is signed like sbyte, so values run from -128 to 127, and a byte with all
				// bits set reads back as -1.
				return _members.InstanceFields.GetSByteValue ("aimId.B", this);
			}
			set {
				// Writes straight into the Java field. Nothing is kept on the managed side, so the
				// next read returns whatever the Java object holds at that moment.
				_members.InstanceFields.SetValue ("aimId.B", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='aimModifier']"
		[global::Android.Runtime.Register ("aimModifier")]
		public sbyte AimModifier {
			get {
				// Uses the same signed byte encoding as AimId.
				return _members.InstanceFields.GetSByteValue ("aimModifier.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("aimModifier.B", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='barcodeData']"
		[global::Android.Runtime.Register ("barcodeData")]
		public unsafe string BarcodeData {
			get {
				const string __id = "barcodeData.Ljava/lang/String;";
				// GetObjectValue returns a new JNI local reference to the Java string.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef makes GetString delete that local reference after copying the
				// text, so repeated reads do not pile up local references.
				return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString makes a Java copy of value as a local reference. The Java field then
				// holds its own reference to the string, so the local one can be deleted.
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				const string __id = "barcodeData.Ljava/lang/String;";
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Runs even when SetValue throws, so the local reference is released on every
					// path.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='barcodeString']"
		[global::Android.Runtime.Register ("barcodeString")]
		public unsafe string BarcodeString {
			get {
				const string __id = "barcodeString.Ljava/lang/String;";
				// Same reference handling as BarcodeData, but on the separate barcodeString field.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				return global::Android.Runtime.JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var native_value = global::Android.Runtime.JNIEnv.NewString (value);
				const string __id = "barcodeString.Ljava/lang/String;";
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='codeId']"
		[global::Android.Runtime.Register ("codeId")]
		public sbyte CodeId {
			get {
				// Uses the same signed byte encoding as AimId.
				return _members.InstanceFields.GetSByteValue ("codeId.B", this);
			}
			set {
				_members.InstanceFields.SetValue ("codeId.B", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='decodeTime']"
		[global::Android.Runtime.Register ("decodeTime")]
		public long DecodeTime {
			get {
				// J is the JNI code for a 64-bit Java long.
				return _members.InstanceFields.GetInt64Value ("decodeTime.J", this);
			}
			set {
				_members.InstanceFields.SetValue ("decodeTime.J", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='isDecodeSuccess']"
		[global::Android.Runtime.Register ("isDecodeSuccess")]
		public bool IsDecodeSuccess {
			get {
				// Z is the JNI code for a Java boolean.
				return _members.InstanceFields.GetBooleanValue ("isDecodeSuccess.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isDecodeSuccess.Z", this, value);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/field[@name='length']"
		[global::Android.Runtime.Register ("length")]
		public int Length {
			get {
				return _members.InstanceFields.GetInt32Value ("length.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("length.I", this, value);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.alvovik.decoderapi']/class[@name='DecoderHelperResult']/constructor[@name='DecoderHelperResult' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='byte'] and parameter[3][@type='byte'] and parameter[4][@type='int'] and parameter[5][@type='byte'] and parameter[6][@type='long']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;BBIBJ)V", "")]
		public unsafe DecoderHelperResult (string barcodeString, sbyte aimId, sbyte codeId, int length, sbyte aimModifier, long decodeTime) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached before this body runs, the Java object already
			// exists, so creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Local reference for the string argument. The finally block releases it once the Java
			// constructor has used it.
			var native_barcodeString = global::Android.Runtime.JNIEnv.NewString (barcodeString);
			try {
				// The six slots must follow the descriptor order String, byte, byte, int, byte,
				// long. aimModifier comes after length, so reordering parameters without changing
				// the descriptor would pass the wrong values.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_barcodeString);
				__args [1] = new JniArgumentValue (aimId);
				__args [2] = new JniArgumentValue (codeId);
				__args [3] = new JniArgumentValue (length);
				__args [4] = new JniArgumentValue (aimModifier);
				__args [5] = new JniArgumentValue (decodeTime);
				// Passing the runtime type lets a managed subclass get an instance of its own Java
				// class instead of this base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;BBIBJ)V", ((global::System.Object) this).GetType (), __args);
				// The handle is attached before the Java constructor runs, so any call back into
				// this object during construction can find its managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same argument array.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;BBIBJ)V", this, __args);
			} finally {
				// Releases the string's local reference whether construction succeeded or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_barcodeString);
			}
		}

	}
}
