/*
 * Lets C# code implement the Java read listener, whose onRead callback receives a decode result,
 * typed here as IDecodeResult.
 */
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/ReadListener", "", "Com.Android.Decode.IReadListenerInvoker")]
	public interface IReadListener : IJavaObject, global::Java.Interop.IJavaPeerable {
		[global::Android.Runtime.Register ("onRead", "(Lcom/android/decode/DecodeResult;)V", "GetOnRead_Lcom_android_decode_DecodeResult_Handler:Com.Android.Decode.IReadListenerInvoker, ScannerFenraVexM71Lib")]
		unsafe void OnRead (global::Com.Android.Decode.IDecodeResult p0);
	}
}
