using Android.Runtime;

namespace Com.Velrara.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.decode']/interface[@name='StopListener']"
	[Register ("com/velrara/decode/StopListener", "", "Com.Velrara.Decode.IStopListenerInvoker")]
	public interface IStopListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='StopListener']/method[@name='onScanStopped' and count(parameter)=0]"
		[Register ("onScanStopped", "()V", "GetOnScanStoppedHandler:Com.Velrara.Decode.IStopListenerInvoker, velrara-xamarin-sdk")]
		void OnScanStopped ();

	}
}
