using Android.Runtime;

namespace Com.Velrara.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.decode']/interface[@name='TimeoutListener']"
	[Register ("com/velrara/decode/TimeoutListener", "", "Com.Velrara.Decode.ITimeoutListenerInvoker")]
	public interface ITimeoutListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='TimeoutListener']/method[@name='onScanTimeout' and count(parameter)=0]"
		[Register ("onScanTimeout", "()V", "GetOnScanTimeoutHandler:Com.Velrara.Decode.ITimeoutListenerInvoker, velrara-xamarin-sdk")]
		void OnScanTimeout ();

	}
}
