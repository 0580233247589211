/*
 * Peer of the Java DeviceBaseManager class with no managed members; it can only be built by the
 * runtime around an existing Java object.
 */
using System;
using Android.Runtime;

namespace Com.Pelrodex.Hdms.Base {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.pelrodex.hdms.base']/class[@name='DeviceBaseManager']"
	[global::Android.Runtime.Register ("com/pelrodex/hdms/base/DeviceBaseManager", DoNotGenerateAcw=true)]
	public partial class DeviceBaseManager : global::Java.Lang.Object {

		protected DeviceBaseManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
