/*
 * Lets C# code implement the Java frame-capture listener, which receives one CapturedFrame object
 * per onFrameCapture call and returns nothing.
 */
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/FrameCaptureListener", "", "Com.Android.Decode.IFrameCaptureListenerInvoker")]
	public interface IFrameCaptureListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onFrameCapture", "(Lcom/android/decode/CapturedFrame;)V", "GetOnFrameCapture_Lcom_android_decode_CapturedFrame_Handler:Com.Android.Decode.IFrameCaptureListenerInvoker, ScannerFenraVexM71Lib")]
		unsafe void OnFrameCapture (global::Com.Android.Decode.CapturedFrame p0);
	}
}
