/*
 * Lets C# code implement the Java timeout listener, a single onScanTimeout callback with no
 * arguments.
 */
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/TimeoutListener", "", "Com.Android.Decode.ITimeoutListenerInvoker")]
	public interface ITimeoutListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onScanTimeout", "()V", "GetOnScanTimeoutHandler:Com.Android.Decode.ITimeoutListenerInvoker, ScannerFenraVexM71Lib")]
		unsafe void OnScanTimeout ();
	}
}
