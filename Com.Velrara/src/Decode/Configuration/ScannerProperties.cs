/*
 * Exposes a Java scanner configuration object to C# by mapping each of its public Java fields to a
 * property whose getter and setter read and write that field through JNI. Every accessor resolves
 * its field ID lazily from class_ref and caches it in a static IntPtr, so only the first access
 * per field pays for the lookup. Getters wrap the local reference they read as a managed peer.
 * Setters turn the managed value into a local reference, store it and release it. Instances come
 * from the no-argument constructor, from the handle-wrapping constructor, or from the static Edit
 * call, which asks the Java class to build one from a property getter.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Velrara.Decode.Configuration
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']"
    [global::Android.Runtime.Register ("com/velrara/decode/configuration/ScannerProperties", DoNotGenerateAcw=true)]
    public class ScannerProperties : global::Com.Velrara.Device.Configuration.PropertyGroup {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='aztec']"
		[Register ("aztec")]
		public global::Com.Velrara.Decode.Configuration.Aztec Aztec {
			// Each read goes to the live Java field, so the result reflects any change made on the
			// Java side since the last read; nothing is cached here except the field ID.
			get {
				// IntPtr.Zero marks an ID not yet resolved. The lookup needs the exact JNI type
				// descriptor; if the name or descriptor does not match the Java class, GetFieldID
				// fails instead of returning an ID. Two threads racing here both resolve the same
				// ID, so the worst case is a repeated lookup.
				if (aztec_jfieldId == IntPtr.Zero)
					aztec_jfieldId = JNIEnv.GetFieldID (class_ref, "aztec", "Lcom/velrara/decode/configuration/Aztec;");
				// GetObjectField hands back a JNI local reference owned by this call, or
				// IntPtr.Zero when the Java field holds null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, aztec_jfieldId);
				// TransferLocalRef passes ownership of that local reference to GetObject, so the
				// getter does not delete it itself. The wrapper refers to the same Java object the
				// field holds, not a copy: changing settings through it changes what this
				// ScannerProperties sees. A null field gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Aztec> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Writes straight into the Java field without running any Java method, so no Java-side
			// validation or notification happens for the new value.
			set {
				if (aztec_jfieldId == IntPtr.Zero)
					aztec_jfieldId = JNIEnv.GetFieldID (class_ref, "aztec", "Lcom/velrara/decode/configuration/Aztec;");
				// The managed value is turned into a fresh local reference before the try, so if
				// that conversion throws there is nothing to release; a null value yields
				// IntPtr.Zero and stores null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java field now holds its own strong reference to the object, so the
					// object stays reachable from this ScannerProperties after the local reference
					// below is dropped.
					JNIEnv.SetField (Handle, aztec_jfieldId, native_value);
				} finally {
					// Deleting the local reference in finally, even when SetField throws, keeps
					// each assignment from leaving an entry in the thread's JNI local reference
					// table, which would otherwise grow with every set until the native frame
					// ends.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		/// <summary>
		/// Shared by every ScannerProperties instance because a field ID belongs to the Java class,
		/// not to one object; it stays zero until the first get or set of Aztec.
		/// </summary>
		static IntPtr aztec_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='codabar']"
		[Register ("codabar")]
		public global::Com.Velrara.Decode.Configuration.Codabar Codabar {
			// Reads field codabar; because this getter and the setter share codabar_jfieldId,
			// whichever runs first resolves the ID and the other reuses it.
			get {
				if (codabar_jfieldId == IntPtr.Zero)
					codabar_jfieldId = JNIEnv.GetFieldID (class_ref, "codabar", "Lcom/velrara/decode/configuration/Codabar;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, codabar_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Codabar> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (codabar_jfieldId == IntPtr.Zero)
					codabar_jfieldId = JNIEnv.GetFieldID (class_ref, "codabar", "Lcom/velrara/decode/configuration/Codabar;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, codabar_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr codabar_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='code128']"
		[Register ("code128")]
		public global::Com.Velrara.Decode.Configuration.Code128 Code128 {
			// The descriptor string must name the field's declared Java type exactly; JNI does not
			// resolve the field through a subclass or superclass descriptor.
			get {
				if (code128_jfieldId == IntPtr.Zero)
					code128_jfieldId = JNIEnv.GetFieldID (class_ref, "code128", "Lcom/velrara/decode/configuration/Code128;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, code128_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Code128> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code128_jfieldId == IntPtr.Zero)
					code128_jfieldId = JNIEnv.GetFieldID (class_ref, "code128", "Lcom/velrara/decode/configuration/Code128;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code128_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr code128_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='code39']"
		[Register ("code39")]
		public global::Com.Velrara.Decode.Configuration.Code39 Code39 {
			// If code39 is reassigned later, a wrapper obtained from an earlier read still refers
			// to the old Java object, not the new one.
			get {
				if (code39_jfieldId == IntPtr.Zero)
					code39_jfieldId = JNIEnv.GetFieldID (class_ref, "code39", "Lcom/velrara/decode/configuration/Code39;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, code39_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Code39> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code39_jfieldId == IntPtr.Zero)
					code39_jfieldId = JNIEnv.GetFieldID (class_ref, "code39", "Lcom/velrara/decode/configuration/Code39;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code39_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr code39_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='code93']"
		[Register ("code93")]
		public global::Com.Velrara.Decode.Configuration.Code93 Code93 {
			// The static field ID says which field to read and the instance Handle says which Java
			// object's copy of it is read; both are needed for the call.
			get {
				if (code93_jfieldId == IntPtr.Zero)
					code93_jfieldId = JNIEnv.GetFieldID (class_ref, "code93", "Lcom/velrara/decode/configuration/Code93;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, code93_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Code93> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code93_jfieldId == IntPtr.Zero)
					code93_jfieldId = JNIEnv.GetFieldID (class_ref, "code93", "Lcom/velrara/decode/configuration/Code93;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code93_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr code93_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='datamatrix']"
		[Register ("datamatrix")]
		public global::Com.Velrara.Decode.Configuration.Datamatrix Datamatrix {
			get {
				if (datamatrix_jfieldId == IntPtr.Zero)
					datamatrix_jfieldId = JNIEnv.GetFieldID (class_ref, "datamatrix", "Lcom/velrara/decode/configuration/Datamatrix;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, datamatrix_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Datamatrix> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (datamatrix_jfieldId == IntPtr.Zero)
					datamatrix_jfieldId = JNIEnv.GetFieldID (class_ref, "datamatrix", "Lcom/velrara/decode/configuration/Datamatrix;");
				// Any Datamatrix wrapper, including one read from another ScannerProperties, can
				// be assigned; both Java objects then point at the same Datamatrix instance and
				// see later edits to it.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, datamatrix_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr datamatrix_jfieldId;

		/// <summary>
		/// The Register attribute records the Java field name that the GetFieldID calls below spell
		/// out again; the string literals do the actual lookup, so changing the attribute alone
		/// does not change which field is read or written.
		/// </summary>
		[Register ("digimarc")]
		public global::Com.Velrara.Decode.Configuration.Digimarc Digimarc {
			get {
				if (digimarc_jfieldId == IntPtr.Zero)
					digimarc_jfieldId = JNIEnv.GetFieldID (class_ref, "digimarc", "Lcom/velrara/decode/configuration/Digimarc;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, digimarc_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Digimarc> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (digimarc_jfieldId == IntPtr.Zero)
					digimarc_jfieldId = JNIEnv.GetFieldID (class_ref, "digimarc", "Lcom/velrara/decode/configuration/Digimarc;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, digimarc_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr digimarc_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='discrete25']"
		[Register ("discrete25")]
		public global::Com.Velrara.Decode.Configuration.Discrete25 Discrete25 {
			// A Java field that was never assigned holds null, so reading Discrete25 on such an
			// object returns null rather than an empty configuration.
			get {
				if (discrete25_jfieldId == IntPtr.Zero)
					discrete25_jfieldId = JNIEnv.GetFieldID (class_ref, "discrete25", "Lcom/velrara/decode/configuration/Discrete25;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, discrete25_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Discrete25> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (discrete25_jfieldId == IntPtr.Zero)
					discrete25_jfieldId = JNIEnv.GetFieldID (class_ref, "discrete25", "Lcom/velrara/decode/configuration/Discrete25;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, discrete25_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr discrete25_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='displayNotification']"
		[Register ("displayNotification")]
		public global::Com.Velrara.Decode.Configuration.DisplayNotification DisplayNotification {
			// Even where the property and type names match, the descriptor must be in JNI form: a
			// leading L, slashes between package parts and a trailing semicolon.
			get {
				if (displayNotification_jfieldId == IntPtr.Zero)
					displayNotification_jfieldId = JNIEnv.GetFieldID (class_ref, "displayNotification", "Lcom/velrara/decode/configuration/DisplayNotification;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, displayNotification_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.DisplayNotification> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (displayNotification_jfieldId == IntPtr.Zero)
					displayNotification_jfieldId = JNIEnv.GetFieldID (class_ref, "displayNotification", "Lcom/velrara/decode/configuration/DisplayNotification;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, displayNotification_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr displayNotification_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='dnotification']"
		[Register ("dnotification")]
		public global::Com.Velrara.Decode.Configuration.DecodingNotification Dnotification {
			// The C# property follows the Java field name dnotification while its value type is
			// DecodingNotification; the descriptor in both getter and setter names the type, and
			// the name argument names the field.
			get {
				if (dnotification_jfieldId == IntPtr.Zero)
					dnotification_jfieldId = JNIEnv.GetFieldID (class_ref, "dnotification", "Lcom/velrara/decode/configuration/DecodingNotification;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, dnotification_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.DecodingNotification> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dnotification_jfieldId == IntPtr.Zero)
					dnotification_jfieldId = JNIEnv.GetFieldID (class_ref, "dnotification", "Lcom/velrara/decode/configuration/DecodingNotification;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, dnotification_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr dnotification_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='ean13']"
		[Register ("ean13")]
		public global::Com.Velrara.Decode.Configuration.Ean13 Ean13 {
			get {
				if (ean13_jfieldId == IntPtr.Zero)
					ean13_jfieldId = JNIEnv.GetFieldID (class_ref, "ean13", "Lcom/velrara/decode/configuration/Ean13;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, ean13_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Ean13> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ean13_jfieldId == IntPtr.Zero)
					ean13_jfieldId = JNIEnv.GetFieldID (class_ref, "ean13", "Lcom/velrara/decode/configuration/Ean13;");
				// Assigning back the wrapper just read from Ean13 only creates a new local
				// reference to the same Java object, stores it and releases it; the field's value
				// does not change.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ean13_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr ean13_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='ean8']"
		[Register ("ean8")]
		public global::Com.Velrara.Decode.Configuration.Ean8 Ean8 {
			// The ID is resolved against class_ref, which itself resolves the class on first use,
			// so the very first access to any property can cost a class lookup followed by a field
			// lookup.
			get {
				if (ean8_jfieldId == IntPtr.Zero)
					ean8_jfieldId = JNIEnv.GetFieldID (class_ref, "ean8", "Lcom/velrara/decode/configuration/Ean8;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, ean8_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Ean8> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ean8_jfieldId == IntPtr.Zero)
					ean8_jfieldId = JNIEnv.GetFieldID (class_ref, "ean8", "Lcom/velrara/decode/configuration/Ean8;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ean8_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr ean8_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='format']"
		[Register ("format")]
		public global::Com.Velrara.Decode.Configuration.Formatting Format {
			// Property Format maps to Java field format of type Formatting; the differing names
			// matter only to callers, since the JNI lookup uses the literal strings.
			get {
				if (format_jfieldId == IntPtr.Zero)
					format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/velrara/decode/configuration/Formatting;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, format_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Formatting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (format_jfieldId == IntPtr.Zero)
					format_jfieldId = JNIEnv.GetFieldID (class_ref, "format", "Lcom/velrara/decode/configuration/Formatting;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, format_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr format_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='goodread']"
		[Register ("goodread")]
		public global::Com.Velrara.Decode.Configuration.GoodRead Goodread {
			// Like every getter here, this one creates no Java object: it reads a reference and
			// wraps it, possibly reusing a managed peer that already exists for that object.
			get {
				if (goodread_jfieldId == IntPtr.Zero)
					goodread_jfieldId = JNIEnv.GetFieldID (class_ref, "goodread", "Lcom/velrara/decode/configuration/GoodRead;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, goodread_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.GoodRead> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (goodread_jfieldId == IntPtr.Zero)
					goodread_jfieldId = JNIEnv.GetFieldID (class_ref, "goodread", "Lcom/velrara/decode/configuration/GoodRead;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, goodread_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr goodread_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='gs1DataBar_14']"
		[Register ("gs1DataBar_14")]
		public global::Com.Velrara.Decode.Configuration.Gs1DataBar_14 Gs1DataBar14 {
			// The managed property drops the underscore of Java field gs1DataBar_14, but the
			// strings passed to GetFieldID keep it; the lookup must use the Java spelling.
			get {
				if (gs1DataBar_14_jfieldId == IntPtr.Zero)
					gs1DataBar_14_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar_14", "Lcom/velrara/decode/configuration/Gs1DataBar_14;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, gs1DataBar_14_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Gs1DataBar_14> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1DataBar_14_jfieldId == IntPtr.Zero)
					gs1DataBar_14_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar_14", "Lcom/velrara/decode/configuration/Gs1DataBar_14;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1DataBar_14_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr gs1DataBar_14_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='gs1DataBar_Expanded']"
		[Register ("gs1DataBar_Expanded")]
		public global::Com.Velrara.Decode.Configuration.Gs1DataBar_Expanded Gs1DataBarExpanded {
			// The field name, the descriptor and the managed type all keep the underscore form;
			// only the property name Gs1DataBarExpanded differs.
			get {
				if (gs1DataBar_Expanded_jfieldId == IntPtr.Zero)
					gs1DataBar_Expanded_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar_Expanded", "Lcom/velrara/decode/configuration/Gs1DataBar_Expanded;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, gs1DataBar_Expanded_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Gs1DataBar_Expanded> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1DataBar_Expanded_jfieldId == IntPtr.Zero)
					gs1DataBar_Expanded_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar_Expanded", "Lcom/velrara/decode/configuration/Gs1DataBar_Expanded;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1DataBar_Expanded_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr gs1DataBar_Expanded_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='gs1DataBar_Limited']"
		[Register ("gs1DataBar_Limited")]
		public global::Com.Velrara.Decode.Configuration.Gs1DataBar_Limited Gs1DataBarLimited {
			get {
				if (gs1DataBar_Limited_jfieldId == IntPtr.Zero)
					gs1DataBar_Limited_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar_Limited", "Lcom/velrara/decode/configuration/Gs1DataBar_Limited;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, gs1DataBar_Limited_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Gs1DataBar_Limited> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1DataBar_Limited_jfieldId == IntPtr.Zero)
					gs1DataBar_Limited_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar_Limited", "Lcom/velrara/decode/configuration/Gs1DataBar_Limited;");
				// A null assignment clears the gs1DataBar_Limited field on the Java side; later
				// reads then return null until a new value is set.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1DataBar_Limited_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr gs1DataBar_Limited_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='intentWedge']"
		[Register ("intentWedge")]
		public global::Com.Velrara.Decode.Configuration.IntentWedge IntentWedge {
			// intentWedge_jfieldId is static and never cleared, so one lookup serves the rest of
			// the process; JNI field IDs stay valid while the class stays loaded.
			get {
				if (intentWedge_jfieldId == IntPtr.Zero)
					intentWedge_jfieldId = JNIEnv.GetFieldID (class_ref, "intentWedge", "Lcom/velrara/decode/configuration/IntentWedge;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, intentWedge_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.IntentWedge> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (intentWedge_jfieldId == IntPtr.Zero)
					intentWedge_jfieldId = JNIEnv.GetFieldID (class_ref, "intentWedge", "Lcom/velrara/decode/configuration/IntentWedge;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, intentWedge_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr intentWedge_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='interleaved25']"
		[Register ("interleaved25")]
		public global::Com.Velrara.Decode.Configuration.Interleaved25 Interleaved25 {
			get {
				if (interleaved25_jfieldId == IntPtr.Zero)
					interleaved25_jfieldId = JNIEnv.GetFieldID (class_ref, "interleaved25", "Lcom/velrara/decode/configuration/Interleaved25;");
				// This local reference is not deleted here; ownership passes to GetObject on the
				// next line, and deleting it here as well would release it twice.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, interleaved25_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Interleaved25> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (interleaved25_jfieldId == IntPtr.Zero)
					interleaved25_jfieldId = JNIEnv.GetFieldID (class_ref, "interleaved25", "Lcom/velrara/decode/configuration/Interleaved25;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, interleaved25_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr interleaved25_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='keyboardWedge']"
		[Register ("keyboardWedge")]
		public global::Com.Velrara.Decode.Configuration.KeyboardWedge KeyboardWedge {
			get {
				if (keyboardWedge_jfieldId == IntPtr.Zero)
					keyboardWedge_jfieldId = JNIEnv.GetFieldID (class_ref, "keyboardWedge", "Lcom/velrara/decode/configuration/KeyboardWedge;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, keyboardWedge_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.KeyboardWedge> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (keyboardWedge_jfieldId == IntPtr.Zero)
					keyboardWedge_jfieldId = JNIEnv.GetFieldID (class_ref, "keyboardWedge", "Lcom/velrara/decode/configuration/KeyboardWedge;");
				// ToLocalJniHandle works from the wrapper's own Java reference; only the Java
				// object it refers to is stored, the KeyboardWedge wrapper itself is not copied
				// into Java.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, keyboardWedge_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr keyboardWedge_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='matrix25']"
		[Register ("matrix25")]
		public global::Com.Velrara.Decode.Configuration.Matrix25 Matrix25 {
			// Writing matrix25 touches only this one Java field; no other setting held by this
			// object is changed by this setter.
			get {
				if (matrix25_jfieldId == IntPtr.Zero)
					matrix25_jfieldId = JNIEnv.GetFieldID (class_ref, "matrix25", "Lcom/velrara/decode/configuration/Matrix25;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, matrix25_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Matrix25> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (matrix25_jfieldId == IntPtr.Zero)
					matrix25_jfieldId = JNIEnv.GetFieldID (class_ref, "matrix25", "Lcom/velrara/decode/configuration/Matrix25;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, matrix25_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr matrix25_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='maxicode']"
		[Register ("maxicode")]
		public global::Com.Velrara.Decode.Configuration.Maxicode Maxicode {
			// The field is declared as Maxicode, so it may hold an instance of a Java subclass;
			// GetObject still returns it typed as Maxicode.
			get {
				if (maxicode_jfieldId == IntPtr.Zero)
					maxicode_jfieldId = JNIEnv.GetFieldID (class_ref, "maxicode", "Lcom/velrara/decode/configuration/Maxicode;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, maxicode_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Maxicode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (maxicode_jfieldId == IntPtr.Zero)
					maxicode_jfieldId = JNIEnv.GetFieldID (class_ref, "maxicode", "Lcom/velrara/decode/configuration/Maxicode;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, maxicode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr maxicode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='microQr']"
		[Register ("microQr")]
		public global::Com.Velrara.Decode.Configuration.MicroQR MicroQr {
			// The Java type is MicroQR while the field is microQr; JNI names are case-sensitive,
			// so each string must keep its exact casing.
			get {
				if (microQr_jfieldId == IntPtr.Zero)
					microQr_jfieldId = JNIEnv.GetFieldID (class_ref, "microQr", "Lcom/velrara/decode/configuration/MicroQR;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, microQr_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.MicroQR> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (microQr_jfieldId == IntPtr.Zero)
					microQr_jfieldId = JNIEnv.GetFieldID (class_ref, "microQr", "Lcom/velrara/decode/configuration/MicroQR;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, microQr_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr microQr_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='micropdf417']"
		[Register ("micropdf417")]
		public global::Com.Velrara.Decode.Configuration.Micropdf417 Micropdf417 {
			// Field micropdf417 and type Micropdf417 differ only in the case of the first letter,
			// which JNI treats as different names.
			get {
				if (micropdf417_jfieldId == IntPtr.Zero)
					micropdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "micropdf417", "Lcom/velrara/decode/configuration/Micropdf417;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, micropdf417_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Micropdf417> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (micropdf417_jfieldId == IntPtr.Zero)
					micropdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "micropdf417", "Lcom/velrara/decode/configuration/Micropdf417;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, micropdf417_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr micropdf417_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='msi']"
		[Register ("msi")]
		public global::Com.Velrara.Decode.Configuration.Msi Msi {
			get {
				if (msi_jfieldId == IntPtr.Zero)
					msi_jfieldId = JNIEnv.GetFieldID (class_ref, "msi", "Lcom/velrara/decode/configuration/Msi;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, msi_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Msi> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (msi_jfieldId == IntPtr.Zero)
					msi_jfieldId = JNIEnv.GetFieldID (class_ref, "msi", "Lcom/velrara/decode/configuration/Msi;");
				// The local reference lives only for the SetField call; the managed Msi wrapper
				// keeps its own reference and stays usable after the assignment.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, msi_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr msi_jfieldId;

		/// <summary>
		/// Field p4State holds a PostalUsps4State object, and the property exposes it as P4State
		/// with no conversion.
		/// </summary>
		[Register ("p4State")]
		public global::Com.Velrara.Decode.Configuration.PostalUsps4State P4State {
			get {
				if (p4State_jfieldId == IntPtr.Zero)
					p4State_jfieldId = JNIEnv.GetFieldID (class_ref, "p4State", "Lcom/velrara/decode/configuration/PostalUsps4State;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, p4State_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalUsps4State> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (p4State_jfieldId == IntPtr.Zero)
					p4State_jfieldId = JNIEnv.GetFieldID (class_ref, "p4State", "Lcom/velrara/decode/configuration/PostalUsps4State;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, p4State_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr p4State_jfieldId;

		/// <summary>
		/// Reads pAus; the returned wrapper shares the Java object with every other holder of that
		/// reference.
		/// </summary>
		[Register ("pAus")]
		public global::Com.Velrara.Decode.Configuration.PostalAustralian PAus {
			get {
				if (pAus_jfieldId == IntPtr.Zero)
					pAus_jfieldId = JNIEnv.GetFieldID (class_ref, "pAus", "Lcom/velrara/decode/configuration/PostalAustralian;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pAus_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalAustralian> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pAus_jfieldId == IntPtr.Zero)
					pAus_jfieldId = JNIEnv.GetFieldID (class_ref, "pAus", "Lcom/velrara/decode/configuration/PostalAustralian;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pAus_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pAus_jfieldId;

		/// <summary>
		/// pJap_jfieldId is filled by whichever of this getter or the setter runs first and is
		/// never reset afterwards.
		/// </summary>
		[Register ("pJap")]
		public global::Com.Velrara.Decode.Configuration.PostalJapan PJap {
			get {
				if (pJap_jfieldId == IntPtr.Zero)
					pJap_jfieldId = JNIEnv.GetFieldID (class_ref, "pJap", "Lcom/velrara/decode/configuration/PostalJapan;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pJap_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalJapan> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pJap_jfieldId == IntPtr.Zero)
					pJap_jfieldId = JNIEnv.GetFieldID (class_ref, "pJap", "Lcom/velrara/decode/configuration/PostalJapan;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pJap_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pJap_jfieldId;

		/// <summary>
		/// Each read makes at most three JNI steps: an optional one-time ID lookup, the field read,
		/// and the wrap into a managed peer.
		/// </summary>
		[Register ("pKix")]
		public global::Com.Velrara.Decode.Configuration.PostalKix PKix {
			get {
				if (pKix_jfieldId == IntPtr.Zero)
					pKix_jfieldId = JNIEnv.GetFieldID (class_ref, "pKix", "Lcom/velrara/decode/configuration/PostalKix;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pKix_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalKix> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pKix_jfieldId == IntPtr.Zero)
					pKix_jfieldId = JNIEnv.GetFieldID (class_ref, "pKix", "Lcom/velrara/decode/configuration/PostalKix;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pKix_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pKix_jfieldId;

		[Register ("pPlanet")]
		public global::Com.Velrara.Decode.Configuration.PostalUsPlanet PPlanet {
			get {
				if (pPlanet_jfieldId == IntPtr.Zero)
					pPlanet_jfieldId = JNIEnv.GetFieldID (class_ref, "pPlanet", "Lcom/velrara/decode/configuration/PostalUsPlanet;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pPlanet_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalUsPlanet> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pPlanet_jfieldId == IntPtr.Zero)
					pPlanet_jfieldId = JNIEnv.GetFieldID (class_ref, "pPlanet", "Lcom/velrara/decode/configuration/PostalUsPlanet;");
				// The order in this setter is fixed: ID, then local reference, then store, then
				// delete; deleting before SetField would hand JNI a released reference.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pPlanet_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pPlanet_jfieldId;

		/// <summary>
		/// The reference is written exactly as passed; apart from the PostalUsPostnet parameter
		/// type, nothing in C# checks the value before SetField.
		/// </summary>
		[Register ("pPostnet")]
		public global::Com.Velrara.Decode.Configuration.PostalUsPostnet PPostnet {
			get {
				if (pPostnet_jfieldId == IntPtr.Zero)
					pPostnet_jfieldId = JNIEnv.GetFieldID (class_ref, "pPostnet", "Lcom/velrara/decode/configuration/PostalUsPostnet;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pPostnet_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalUsPostnet> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pPostnet_jfieldId == IntPtr.Zero)
					pPostnet_jfieldId = JNIEnv.GetFieldID (class_ref, "pPostnet", "Lcom/velrara/decode/configuration/PostalUsPostnet;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pPostnet_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pPostnet_jfieldId;

		/// <summary>
		/// The lookup strings must keep the field name pRM exactly as the Java class spells it,
		/// whatever the managed property is called.
		/// </summary>
		[Register ("pRM")]
		public global::Com.Velrara.Decode.Configuration.PostalRoyalMail PRM {
			get {
				if (pRM_jfieldId == IntPtr.Zero)
					pRM_jfieldId = JNIEnv.GetFieldID (class_ref, "pRM", "Lcom/velrara/decode/configuration/PostalRoyalMail;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pRM_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.PostalRoyalMail> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pRM_jfieldId == IntPtr.Zero)
					pRM_jfieldId = JNIEnv.GetFieldID (class_ref, "pRM", "Lcom/velrara/decode/configuration/PostalRoyalMail;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pRM_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pRM_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='pdf417']"
		[Register ("pdf417")]
		public global::Com.Velrara.Decode.Configuration.Pdf417 Pdf417 {
			// Pdf417 and Micropdf417 are separate fields with separate cached IDs; setting one
			// leaves the other unchanged.
			get {
				if (pdf417_jfieldId == IntPtr.Zero)
					pdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "pdf417", "Lcom/velrara/decode/configuration/Pdf417;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, pdf417_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.Pdf417> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pdf417_jfieldId == IntPtr.Zero)
					pdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "pdf417", "Lcom/velrara/decode/configuration/Pdf417;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pdf417_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr pdf417_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='qrCode']"
		[Register ("qrCode")]
		public global::Com.Velrara.Decode.Configuration.QRCode QrCode {
			// The Java type is QRCode and the field is qrCode; the descriptor uses the type name
			// and the first argument uses the field name.
			get {
				if (qrCode_jfieldId == IntPtr.Zero)
					qrCode_jfieldId = JNIEnv.GetFieldID (class_ref, "qrCode", "Lcom/velrara/decode/configuration/QRCode;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, qrCode_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.QRCode> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (qrCode_jfieldId == IntPtr.Zero)
					qrCode_jfieldId = JNIEnv.GetFieldID (class_ref, "qrCode", "Lcom/velrara/decode/configuration/QRCode;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, qrCode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr qrCode_jfieldId;

		/// <summary>
		/// Field scannerOptions is bound like the others, with its own static ID shared by all
		/// instances.
		/// </summary>
		[Register ("scannerOptions")]
		public global::Com.Velrara.Decode.Configuration.ScannerOptions ScannerOptions {
			get {
				if (scannerOptions_jfieldId == IntPtr.Zero)
					scannerOptions_jfieldId = JNIEnv.GetFieldID (class_ref, "scannerOptions", "Lcom/velrara/decode/configuration/ScannerOptions;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, scannerOptions_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.ScannerOptions> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (scannerOptions_jfieldId == IntPtr.Zero)
					scannerOptions_jfieldId = JNIEnv.GetFieldID (class_ref, "scannerOptions", "Lcom/velrara/decode/configuration/ScannerOptions;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, scannerOptions_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr scannerOptions_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/field[@name='upcA']"
		[Register ("upcA")]
		public global::Com.Velrara.Decode.Configuration.UpcA UpcA {
			// UpcA and UpcE are separate Java fields of separate types, each with its own cached
			// ID.
			get {
				if (upcA_jfieldId == IntPtr.Zero)
					upcA_jfieldId = JNIEnv.GetFieldID (class_ref, "upcA", "Lcom/velrara/decode/configuration/UpcA;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, upcA_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.UpcA> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upcA_jfieldId == IntPtr.Zero)
					upcA_jfieldId = JNIEnv.GetFieldID (class_ref, "upcA", "Lcom/velrara/decode/configuration/UpcA;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, upcA_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr upcA_jfieldId;

		/// <summary>
		/// Java field upcE is bound the same way as upcA, but with its own descriptor and its own
		/// cached ID.
		/// </summary>
		[Register ("upcE")]
		public global::Com.Velrara.Decode.Configuration.UpcE UpcE {
			get {
				if (upcE_jfieldId == IntPtr.Zero)
					upcE_jfieldId = JNIEnv.GetFieldID (class_ref, "upcE", "Lcom/velrara/decode/configuration/UpcE;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, upcE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.UpcE> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upcE_jfieldId == IntPtr.Zero)
					upcE_jfieldId = JNIEnv.GetFieldID (class_ref, "upcE", "Lcom/velrara/decode/configuration/UpcE;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, upcE_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr upcE_jfieldId;

		/// <summary>
		/// Its value is one UpcEanExtensions reference, read and written as a whole and never
		/// combined with the UpcA, UpcE, Ean8 or Ean13 values.
		/// </summary>
		[Register ("upcEanExtensions")]
		public global::Com.Velrara.Decode.Configuration.UpcEanExtensions UpcEanExtensions {
			get {
				if (upcEanExtensions_jfieldId == IntPtr.Zero)
					upcEanExtensions_jfieldId = JNIEnv.GetFieldID (class_ref, "upcEanExtensions", "Lcom/velrara/decode/configuration/UpcEanExtensions;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, upcEanExtensions_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.UpcEanExtensions> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upcEanExtensions_jfieldId == IntPtr.Zero)
					upcEanExtensions_jfieldId = JNIEnv.GetFieldID (class_ref, "upcEanExtensions", "Lcom/velrara/decode/configuration/UpcEanExtensions;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, upcEanExtensions_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		static IntPtr upcEanExtensions_jfieldId;

		/// <summary>
		/// FindClass resolves the Java class by its slash-separated name and stores the handle in
		/// java_class_handle through ref; once that handle is set it is returned without a new
		/// lookup, so every accessor can read class_ref on each call cheaply.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/ScannerProperties", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the Java class and managed type this binding was made
		/// for, which the base compares with an instance's actual type to tell a plain
		/// ScannerProperties from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScannerProperties); }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper takes over the caller's reference. GetObject uses this path when a getter or
		/// Edit returns an object with no managed peer yet.
		/// </summary>
		protected ScannerProperties (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/constructor[@name='ScannerProperties' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		protected ScannerProperties () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle means the Java object already exists, as when Java code created it
			// and the runtime is building its managed peer, so a second Java instance must not be
			// made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass has its own Java counterpart, so it is created from its
				// runtime type with the no-argument signature; using the ScannerProperties
				// constructor ID would build a plain Java ScannerProperties and lose the subclass.
				if (GetType () != typeof (ScannerProperties)) {
					SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance runs the Java constructor on the object allocated by
					// StartCreateInstance; setting the handle in between means the managed peer is
					// in place before that constructor runs.
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// The constructor ID is resolved once and kept in id_ctor for every later plain
				// ScannerProperties created here.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerProperties']/method[@name='edit' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register ("edit", "(Lcom/velrara/device/configuration/PropertyGetter;)Lcom/velrara/decode/configuration/ScannerProperties;", "")]
		public static unsafe global::Com.Velrara.Decode.Configuration.ScannerProperties Edit (global::Com.Velrara.Device.Configuration.IPropertyGetter editor)
		{
			// edit is a static Java method that takes a PropertyGetter and returns a
			// ScannerProperties; its method ID is resolved once from the full JNI signature and
			// cached.
			if (id_edit_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_edit_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetStaticMethodID (class_ref, "edit", "(Lcom/velrara/device/configuration/PropertyGetter;)Lcom/velrara/decode/configuration/ScannerProperties;");
			try {
				// One argument slot is allocated on the stack, and the JValue carries the Java
				// reference behind editor; the stack pointer is why the method is unsafe.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (editor);
				// The static call returns a local reference that GetObject takes over, giving a
				// managed ScannerProperties for whatever object the Java method returned, or null
				// if it returned null.
				global::Com.Velrara.Decode.Configuration.ScannerProperties __ret = global::Java.Lang.Object.GetObject<global::Com.Velrara.Decode.Configuration.ScannerProperties> (JNIEnv.CallStaticObjectMethod  (class_ref, id_edit_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// KeepAlive keeps editor reachable until the Java call has finished, because the
				// JValue holds only a raw handle and the managed wrapper could otherwise be
				// collected and its reference released mid-call.
				GC.KeepAlive (editor);
			}
		}

		/// <summary>
		/// Cached Java constructor ID, filled by the first direct construction of a plain
		/// ScannerProperties.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Cached ID of the static edit method, filled on the first Edit call.
		/// </summary>
		static IntPtr id_edit_Lcom_velrara_device_configuration_PropertyGetter_;
		/// <summary>
		/// Backing store for class_ref; zero until FindClass first resolves the class, then reused
		/// by every lookup in this class.
		/// </summary>
		internal static IntPtr java_class_handle;
	}
}
