/*
 * Peer of com/velrara/decode/BarcodeID; DoNotGenerateAcw means no Java wrapper class is made,
 * because the Java class already exists.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode']/class[@name='BarcodeID']"
	[global::Android.Runtime.Register ("com/velrara/decode/BarcodeID", DoNotGenerateAcw=true)]
	public partial class BarcodeID : global::Java.Lang.Object {

		protected BarcodeID (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
