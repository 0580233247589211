using System;
using Android.Runtime;

namespace Com.Velrara.Device.Configuration {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyGetter']"
	[Register ("com/velrara/device/configuration/PropertyGetter", "", "Com.Velrara.Device.Configuration.IPropertyGetterInvoker")]
	public interface IPropertyGetter : IJavaObject {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyAvailability' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='boolean[]']]"
		[Register ("getPropertyAvailability", "([I[Z)I", "GetGetPropertyAvailability_arrayIarrayZHandler:Com.Velrara.Device.Configuration.IPropertyGetterInvoker, velrara-xamarin-sdk")]
		int GetPropertyAvailability (int[] p0, bool[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyInts' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[]']]"
		[Register ("getPropertyInts", "([I[I)I", "GetGetPropertyInts_arrayIarrayIHandler:Com.Velrara.Device.Configuration.IPropertyGetterInvoker, velrara-xamarin-sdk")]
		int GetPropertyInts (int[] p0, int[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyRanges' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[][]']]"
		[Register ("getPropertyRanges", "([I[[I)I", "GetGetPropertyRanges_arrayIarrayarrayIHandler:Com.Velrara.Device.Configuration.IPropertyGetterInvoker, velrara-xamarin-sdk")]
		int GetPropertyRanges (int[] p0, int[][] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyGetter']/method[@name='getPropertyStrings' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("getPropertyStrings", "([I[Ljava/lang/String;)I", "GetGetPropertyStrings_arrayIarrayLjava_lang_String_Handler:Com.Velrara.Device.Configuration.IPropertyGetterInvoker, velrara-xamarin-sdk")]
		int GetPropertyStrings (int[] p0, string[] p1);

	}
}
