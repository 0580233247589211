/*
 * Lets C# code implement the Java frame-save listener, whose onFrameSave callback takes one
 * SavedFrame object and returns nothing.
 */
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/FrameSaveListener", "", "Com.Android.Decode.IFrameSaveListenerInvoker")]
	public interface IFrameSaveListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onFrameSave", "(Lcom/android/decode/SavedFrame;)V", "GetOnFrameSave_Lcom_android_decode_SavedFrame_Handler:Com.Android.Decode.IFrameSaveListenerInvoker, ScannerFenraVexM71Lib")]
		unsafe void OnFrameSave (global::Com.Android.Decode.SavedFrame p0);
	}
}
