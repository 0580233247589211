using Android.Runtime;

namespace Com.Velrara.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.decode']/interface[@name='ReadListener']"
	[Register ("com/velrara/decode/ReadListener", "", "Com.Velrara.Decode.IReadListenerInvoker")]
	public interface IReadListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='ReadListener']/method[@name='onRead' and count(parameter)=1 and parameter[1][@type='com.velrara.decode.DecodeResult']]"
		[Register ("onRead", "(Lcom/velrara/decode/DecodeResult;)V", "GetOnRead_Lcom_velrara_decode_DecodeResult_Handler:Com.Velrara.Decode.IReadListenerInvoker, velrara-xamarin-sdk")]
		void OnRead (IDecodeResult p0);

	}
}
