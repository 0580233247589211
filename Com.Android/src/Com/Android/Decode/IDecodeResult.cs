/*
 * Exposes a Java decode result to C# through three members: the barcode ID, the raw bytes and the
 * decoded text. Each is bound to a Java getter whose JNI signature is given in its Register
 * attribute.
 */
using System;
using Android.Runtime;

namespace Com.Android.Decode {
	[global::Android.Runtime.Register ("com/android/decode/DecodeResult", "", "Com.Android.Decode.IDecodeResultInvoker")]
	public interface IDecodeResult : IJavaObject, global::Java.Interop.IJavaPeerable {
		unsafe global::Com.Android.Decode.BarcodeID BarcodeID {
			[global::Android.Runtime.Register ("getBarcodeID", "()Lcom/android/decode/BarcodeID;", "GetGetBarcodeIDHandler:Com.Android.Decode.IDecodeResultInvoker, ScannerFenraVexM71Lib")]
			get;
		}

		/// <summary>
		/// The "()[B" signature means the Java method returns a byte array, which surfaces here as
		/// byte[].
		/// </summary>
		[global::Android.Runtime.Register ("getRawData", "()[B", "GetGetRawDataHandler:Com.Android.Decode.IDecodeResultInvoker, ScannerFenraVexM71Lib")]
		unsafe byte[] GetRawData ();

		unsafe string Text {
			[global::Android.Runtime.Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler:Com.Android.Decode.IDecodeResultInvoker, ScannerFenraVexM71Lib")]
			get;
		}
	}
}
