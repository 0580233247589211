using Android.Runtime;

namespace Com.Velrara.Decode {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.decode']/interface[@name='StartListener']"
	[Register ("com/velrara/decode/StartListener", "", "Com.Velrara.Decode.IStartListenerInvoker")]
	public interface IStartListener : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.decode']/interface[@name='StartListener']/method[@name='onScanStarted' and count(parameter)=0]"
		[Register ("onScanStarted", "()V", "GetOnScanStartedHandler:Com.Velrara.Decode.IStartListenerInvoker, velrara-xamarin-sdk")]
		void OnScanStarted ();

	}
}
