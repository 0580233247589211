/*
 * Lets C# code implement the Java measure listener, whose single onDataReceived callback delivers
 * one double value and returns nothing.
 */
using Android.Runtime;

namespace Com.Android.Advance {
	[global::Android.Runtime.Register ("com/android/advance/MeasureListener", "", "Com.Android.Advance.IMeasureListenerInvoker")]
	public interface IMeasureListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onDataReceived", "(D)V", "GetOnDataReceived_DHandler:Com.Android.Advance.IMeasureListenerInvoker, ScannerFenraVexM71Lib")]
		void OnDataReceived (double p0);
	}
}
