/*
 * Lets C# code implement the Java stop listener, a single onScanStopped callback with no
 * arguments.
 */
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/StopListener", "", "Com.Android.Decode.IStopListenerInvoker")]
	public interface IStopListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onScanStopped", "()V", "GetOnScanStoppedHandler:Com.Android.Decode.IStopListenerInvoker, ScannerFenraVexM71Lib")]
		unsafe void OnScanStopped ();
	}
}
