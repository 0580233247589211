/*
 * Wraps the Java class com/velrara/decode/configuration/ScannerOptions, a PropertyGroup, and
 * exposes eight of its object fields as properties: four BooleanProperty, three NumericProperty
 * and one EnumProperty. Each getter returns a managed wrapper for the property object the Java
 * field holds at that moment. Each setter stores a different object reference into the field;
 * neither reads nor changes the setting held inside the property object. Field IDs are resolved
 * lazily against class_ref and cached in statics, so only the first access to each field pays for
 * the JNI lookup. Construction takes one IPropertyGetter.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/ScannerOptions", DoNotGenerateAcw=true)]
	public class ScannerOptions : global::Com.Velrara.Device.Configuration.PropertyGroup {
		/// <summary>
		/// One cached JNI field ID per bound field, each zero until its property is first used.
		/// Field IDs belong to the class, so all instances share them.
		/// </summary>
		static IntPtr aimEnable_jfieldId;
		static IntPtr decodeTimeout_jfieldId;
		static IntPtr illuminationEnable_jfieldId;
		static IntPtr picklistEnable_jfieldId;
		static IntPtr targetMode_jfieldId;
		static IntPtr targetModeEnable_jfieldId;
		static IntPtr targetReleaseTimeout_jfieldId;
		static IntPtr targetTimeout_jfieldId;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='aimEnable']"
		[Register ("aimEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty AimEnable {
			// The type string must match the Java field's declared type exactly, or GetFieldID
			// cannot find the field.
			get {
				if (aimEnable_jfieldId == IntPtr.Zero)
					aimEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "aimEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Handle is this instance's Java object; the result is a local reference to the
				// BooleanProperty that aimEnable currently holds.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, aimEnable_jfieldId);
				// Each read is a fresh JNI call with no managed cache, so a change made on the
				// Java side shows up at the next read.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter shares the cached ID with the getter, so whichever accessor runs
				// first does the lookup.
				if (aimEnable_jfieldId == IntPtr.Zero)
					aimEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "aimEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The field stores its own reference to the object, so this temporary local
				// reference can be deleted once SetField returns.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// This replaces which BooleanProperty the field points to. A wrapper obtained
					// earlier from the getter still refers to the old object.
					JNIEnv.SetField (Handle, aimEnable_jfieldId, native_value);
				} finally {
					// Runs on both success and failure, so a failed SetField does not leave a
					// local reference behind.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='decodeTimeout']"
		[Register ("decodeTimeout")]
		public global::Com.Velrara.Device.Configuration.NumericProperty DecodeTimeout {
			// The signature names the NumericProperty class, not a primitive number type, because
			// the field holds a property object.
			get {
				if (decodeTimeout_jfieldId == IntPtr.Zero)
					decodeTimeout_jfieldId = JNIEnv.GetFieldID (class_ref, "decodeTimeout", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, decodeTimeout_jfieldId);
				// TransferLocalRef makes the returned wrapper responsible for releasing the local
				// reference from GetObjectField.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (decodeTimeout_jfieldId == IntPtr.Zero)
					decodeTimeout_jfieldId = JNIEnv.GetFieldID (class_ref, "decodeTimeout", "Lcom/velrara/device/configuration/NumericProperty;");
				// The NumericProperty passed in becomes the field's value; its own numeric setting
				// is left as it is.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, decodeTimeout_jfieldId, native_value);
				} finally {
					// Freed in finally so repeated writes do not pile up local references in the
					// current JNI frame.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='illuminationEnable']"
		[Register ("illuminationEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty IlluminationEnable {
			get {
				// Has its own static, so illuminationEnable is resolved independently of the other
				// seven fields.
				if (illuminationEnable_jfieldId == IntPtr.Zero)
					illuminationEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "illuminationEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, illuminationEnable_jfieldId);
				// The caller gets a wrapper for the same Java object the field holds, not a copy
				// of its setting.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (illuminationEnable_jfieldId == IntPtr.Zero)
					illuminationEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "illuminationEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// Converts the managed wrapper to a local JNI handle that is valid only for this
				// call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Writes into this instance only; other ScannerOptions objects keep their own
					// illuminationEnable value.
					JNIEnv.SetField (Handle, illuminationEnable_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='picklistEnable']"
		[Register ("picklistEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty PicklistEnable {
			get {
				// The lookup goes through class_ref, so the ID is taken from ScannerOptions' Java
				// class and not from PropertyGroup's.
				if (picklistEnable_jfieldId == IntPtr.Zero)
					picklistEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "picklistEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, picklistEnable_jfieldId);
				// Wraps the picklistEnable object; TransferLocalRef means the wrapper takes over
				// releasing its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (picklistEnable_jfieldId == IntPtr.Zero)
					picklistEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "picklistEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The handle made here exists only for the duration of SetField.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, picklistEnable_jfieldId, native_value);
				} finally {
					// The local reference is released here whether or not the write succeeded.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='targetMode']"
		[Register ("targetMode")]
		public global::Com.Velrara.Device.Configuration.EnumProperty TargetMode {
			get {
				// This is the only field typed as EnumProperty, so its signature differs from the
				// boolean and numeric fields.
				if (targetMode_jfieldId == IntPtr.Zero)
					targetMode_jfieldId = JNIEnv.GetFieldID (class_ref, "targetMode", "Lcom/velrara/device/configuration/EnumProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, targetMode_jfieldId);
				// A getter or setter with the wrong type parameter or signature would fail at the
				// lookup instead of returning a mistyped wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.EnumProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (targetMode_jfieldId == IntPtr.Zero)
					targetMode_jfieldId = JNIEnv.GetFieldID (class_ref, "targetMode", "Lcom/velrara/device/configuration/EnumProperty;");
				// Same pattern as the other setters: make a temporary handle, write the field,
				// then delete the handle.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// Swaps the EnumProperty object itself; the value selected inside it is not
					// touched here.
					JNIEnv.SetField (Handle, targetMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='targetModeEnable']"
		[Register ("targetModeEnable")]
		public global::Com.Velrara.Device.Configuration.BooleanProperty TargetModeEnable {
			get {
				// Field ID for targetModeEnable, which is separate from targetMode even though the
				// names are close.
				if (targetModeEnable_jfieldId == IntPtr.Zero)
					targetModeEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "targetModeEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, targetModeEnable_jfieldId);
				// Returns a wrapper for the BooleanProperty that targetModeEnable holds,
				// independent of the TargetMode property above.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.BooleanProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (targetModeEnable_jfieldId == IntPtr.Zero)
					targetModeEnable_jfieldId = JNIEnv.GetFieldID (class_ref, "targetModeEnable", "Lcom/velrara/device/configuration/BooleanProperty;");
				// The argument is turned into a local reference only so that JNI can store it in
				// the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, targetModeEnable_jfieldId, native_value);
				} finally {
					// Released in finally, because the field now holds its own reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='targetReleaseTimeout']"
		[Register ("targetReleaseTimeout")]
		public global::Com.Velrara.Device.Configuration.NumericProperty TargetReleaseTimeout {
			get {
				// Looked up once for targetReleaseTimeout; the ID is reused by both accessors for
				// the rest of the run.
				if (targetReleaseTimeout_jfieldId == IntPtr.Zero)
					targetReleaseTimeout_jfieldId = JNIEnv.GetFieldID (class_ref, "targetReleaseTimeout", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, targetReleaseTimeout_jfieldId);
				// Gives back the NumericProperty object itself; reading its number means calling
				// members of that object.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (targetReleaseTimeout_jfieldId == IntPtr.Zero)
					targetReleaseTimeout_jfieldId = JNIEnv.GetFieldID (class_ref, "targetReleaseTimeout", "Lcom/velrara/device/configuration/NumericProperty;");
				// The new NumericProperty replaces the old one in the field; the old object is
				// untouched.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, targetReleaseTimeout_jfieldId, native_value);
				} finally {
					// Cleanup happens even if the write throws, so no local reference is left
					// over.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/field[@name='targetTimeout']"
		[Register ("targetTimeout")]
		public global::Com.Velrara.Device.Configuration.NumericProperty TargetTimeout {
			get {
				// Last of the eight lazily resolved IDs; targetTimeout and targetReleaseTimeout
				// are distinct Java fields.
				if (targetTimeout_jfieldId == IntPtr.Zero)
					targetTimeout_jfieldId = JNIEnv.GetFieldID (class_ref, "targetTimeout", "Lcom/velrara/device/configuration/NumericProperty;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, targetTimeout_jfieldId);
				// A fresh read each time; the wrapper owns the local reference it was given.
				return global::Java.Lang.Object.GetObject<global::Com.Velrara.Device.Configuration.NumericProperty> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (targetTimeout_jfieldId == IntPtr.Zero)
					targetTimeout_jfieldId = JNIEnv.GetFieldID (class_ref, "targetTimeout", "Lcom/velrara/device/configuration/NumericProperty;");
				// A local handle valid only for this set call.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, targetTimeout_jfieldId, native_value);
				} finally {
					// Deleting it here keeps the setter from holding JNI references after it
					// returns.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Filled by JNIEnv.FindClass and declared new, so ScannerOptions does not reuse
		/// PropertyGroup's cached class; all eight field lookups above depend on it.
		/// </summary>
		internal new static IntPtr java_class_handle;

		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/velrara/decode/configuration/ScannerOptions", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the base wrapper that this object stands for ScannerOptions' Java class, not
		/// PropertyGroup's.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ScannerOptions); }
		}

		/// <summary>
		/// Wraps an existing Java object without calling a Java constructor; transfer decides
		/// ownership of the reference.
		/// </summary>
		protected ScannerOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_velrara_device_configuration_PropertyGetter_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='ScannerOptions']/constructor[@name='ScannerOptions' and count(parameter)=1 and parameter[1][@type='com.velrara.device.configuration.PropertyGetter']]"
		[Register (".ctor", "(Lcom/velrara/device/configuration/PropertyGetter;)V", "")]
		public unsafe ScannerOptions (global::Com.Velrara.Device.Configuration.IPropertyGetter editor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base received IntPtr.Zero, so a handle here means a Java peer already exists and
			// must not be created again.
			if (Handle != IntPtr.Zero)
				return;

			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (editor);
			// A managed subclass is created from its own Java type, taken from GetType(), with the
			// one-argument signature.
			if (GetType () != typeof (ScannerOptions)) {
				SetHandle (JNIEnv.StartCreateInstance (GetType (), "(Lcom/velrara/device/configuration/PropertyGetter;)V", __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "(Lcom/velrara/device/configuration/PropertyGetter;)V",
				                             __args);
				return;
			}

			// The constructor ID is resolved once, on the first direct construction of
			// ScannerOptions.
			if (id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ == IntPtr.Zero)
				id_ctor_Lcom_velrara_device_configuration_PropertyGetter_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/velrara/device/configuration/PropertyGetter;)V");
			// Allocates the object and then runs the constructor; TransferLocalRef gives the local
			// reference to this wrapper.
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_velrara_device_configuration_PropertyGetter_,
			                             __args);
			// __args holds only editor's handle, so editor is kept alive until the Java
			// constructor has finished.
			GC.KeepAlive (editor);
		}

	}
}
#pragma warning restore 1591
