/*
 * Gives the Java classes BarcodeID, CapturedFrame and SavedFrame of com.android.decode .NET peer
 * types, so references to their Java objects can be held and passed in C#. None of them adds
 * members, and the handle constructor is the only way to get an instance.
 */
using System;
using Android.Runtime;

namespace Com.Android.Decode {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.decode']/class[@name='BarcodeID']"
	[global::Android.Runtime.Register ("com/android/decode/BarcodeID", DoNotGenerateAcw=true)]
	public partial class BarcodeID : global::Java.Lang.Object {

		/// <summary>
		/// The runtime calls this to wrap an existing Java object; transfer says whether the peer
		/// takes over the JNI reference.
		/// </summary>
		protected BarcodeID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.decode']/class[@name='CapturedFrame']"
	[global::Android.Runtime.Register ("com/android/decode/CapturedFrame", DoNotGenerateAcw=true)]
	public partial class CapturedFrame : global::Java.Lang.Object {

		protected CapturedFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.decode']/class[@name='SavedFrame']"
	[global::Android.Runtime.Register ("com/android/decode/SavedFrame", DoNotGenerateAcw=true)]
	public partial class SavedFrame : global::Java.Lang.Object {

		protected SavedFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
