/*
 * Binds the Java AutoScanTrigger interface, an ITrigger extended with a list of supported ranges
 * and a setter that picks one of them, to managed code, with calls routed through the invoker type
 * named in the Register attribute. SetCurrentRange passes the Java boolean result back unchanged.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Velrara.Device.Input {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='AutoScanTrigger']"
	[Register ("com/velrara/device/input/AutoScanTrigger", "", "Com.Velrara.Device.Input.IAutoScanTriggerInvoker")]
	public interface IAutoScanTrigger : ITrigger {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='AutoScanTrigger']/method[@name='getSupportedRanges' and count(parameter)=0]"
		System.Collections.Generic.IList<AutoScanTriggerRange> SupportedRanges {
			// The JNI signature returns an untyped java.util.List. Its AutoScanTrigger$Range
			// elements are exposed as AutoScanTriggerRange through the mapping in
			// __TypeRegistrations.
			[Register ("getSupportedRanges", "()Ljava/util/List;", "GetGetSupportedRangesHandler:Com.Velrara.Device.Input.IAutoScanTriggerInvoker, velrara-xamarin-sdk")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.input']/interface[@name='AutoScanTrigger']/method[@name='setCurrentRange' and count(parameter)=1 and parameter[1][@type='com.velrara.device.input.AutoScanTrigger$Range']]"
		[Register ("setCurrentRange", "(Lcom/velrara/device/input/AutoScanTrigger$Range;)Z", "GetSetCurrentRange_Lcom_velrara_device_input_AutoScanTrigger_Range_Handler:Com.Velrara.Device.Input.IAutoScanTriggerInvoker, velrara-xamarin-sdk")]
		bool SetCurrentRange (AutoScanTriggerRange p0);

	}
}
