using System;
using Android.Runtime;

namespace Com.Velrara.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.decode']/interface[@name='DecodeResult']"
	[Register ("com/velrara/decode/DecodeResult", "", "Com.Velrara.Decode.IDecodeResultInvoker")]
	public interface IDecodeResult : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='DecodeResult']/method[@name='getBarcodeID' and count(parameter)=0]"
		BarcodeID BarcodeID {
			// The third Register argument names the invoker type and assembly that supply the JNI
			// handler, so renaming either breaks the binding at runtime.
			[Register ("getBarcodeID", "()Lcom/velrara/decode/BarcodeID;", "GetGetBarcodeIDHandler:Com.Velrara.Decode.IDecodeResultInvoker, velrara-xamarin-sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='DecodeResult']/method[@name='getRawData' and count(parameter)=0]"
		[Register ("getRawData", "()[B", "GetGetRawDataHandler:Com.Velrara.Decode.IDecodeResultInvoker, velrara-xamarin-sdk")]
		byte[] GetRawData ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='DecodeResult']/method[@name='getText' and count(parameter)=0]"
		string Text {
			// The JNI signature "()Ljava/lang/String;" must match the Java getter exactly, or the
			// lookup fails when the member is first called.
			[Register ("getText", "()Ljava/lang/String;", "GetGetTextHandler:Com.Velrara.Decode.IDecodeResultInvoker, velrara-xamarin-sdk")] get;
		}

	}
}
