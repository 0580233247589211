using System;
using Android.Runtime;

namespace Com.Velrara.Device.Input {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='Trigger']"
	[Register ("com/velrara/device/input/Trigger", "", "Com.Velrara.Device.Input.ITriggerInvoker")]
	public interface ITrigger : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='Trigger']/method[@name='getId' and count(parameter)=0]"
		int Id {
			// Each getter's Register attribute binds to a Java method; the name and signature
			// strings are matched exactly against the Java class.
			[Register ("getId", "()I", "GetGetIdHandler:Com.Velrara.Device.Input.ITriggerInvoker, velrara-xamarin-sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='Trigger']/method[@name='isEnabled' and count(parameter)=0]"
		bool IsEnabled {
			// The signature "()Z" marks a Java boolean return, surfaced here as a read-only bool
			// property.
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler:Com.Velrara.Device.Input.ITriggerInvoker, velrara-xamarin-sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='Trigger']/method[@name='getName' and count(parameter)=0]"
		string Name {
			[Register ("getName", "()Ljava/lang/String;", "GetGetNameHandler:Com.Velrara.Device.Input.ITriggerInvoker, velrara-xamarin-sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='Trigger']/method[@name='getScanCode' and count(parameter)=0]"
		int ScanCode {
			// The signature "()I" marks a Java int return.
			[Register ("getScanCode", "()I", "GetGetScanCodeHandler:Com.Velrara.Device.Input.ITriggerInvoker, velrara-xamarin-sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='Trigger']/method[@name='setEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEnabled", "(Z)Z", "GetSetEnabled_ZHandler:Com.Velrara.Device.Input.ITriggerInvoker, velrara-xamarin-sdk")]
		bool SetEnabled (bool p0);

	}
}
