/*
 * Lets C# code implement the Java start listener, a single onScanStarted callback with no
 * arguments.
 */
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/StartListener", "", "Com.Android.Decode.IStartListenerInvoker")]
	public interface IStartListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onScanStarted", "()V", "GetOnScanStartedHandler:Com.Android.Decode.IStartListenerInvoker, ScannerFenraVexM71Lib")]
		unsafe void OnScanStarted ();
	}
}
