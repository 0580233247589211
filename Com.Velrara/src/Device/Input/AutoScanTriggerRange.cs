/*
 * Peer of the nested Java class AutoScanTrigger$Range; the $ in the registered name is the JNI
 * form of a nested class name.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Device.Input {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.input']/class[@name='AutoScanTrigger$Range']"
	[global::Android.Runtime.Register ("com/velrara/device/input/AutoScanTrigger$Range", DoNotGenerateAcw=true)]
	public partial class AutoScanTriggerRange : global::Java.Lang.Object {

		protected AutoScanTriggerRange (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
