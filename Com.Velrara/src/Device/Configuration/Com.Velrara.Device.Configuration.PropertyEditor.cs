using System;
using Android.Runtime;

namespace Com.Velrara.Device.Configuration {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyEditor']"
	[Register ("com/velrara/device/configuration/PropertyEditor", "", "Com.Velrara.Device.Configuration.IPropertyEditorInvoker")]
	public interface IPropertyEditor : IPropertyGetter {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyEditor']/method[@name='commitProperties' and count(parameter)=0]"
		[Register ("commitProperties", "()I", "GetCommitPropertiesHandler:Com.Velrara.Device.Configuration.IPropertyEditorInvoker, velrara-xamarin-sdk")]
		int CommitProperties ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyEditor']/method[@name='setPropertyInts' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='int[]']]"
		[Register ("setPropertyInts", "([I[I)I", "GetSetPropertyInts_arrayIarrayIHandler:Com.Velrara.Device.Configuration.IPropertyEditorInvoker, velrara-xamarin-sdk")]
		int SetPropertyInts (int[] p0, int[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.velrara.device.configuration']/interface[@name='PropertyEditor']/method[@name='setPropertyStrings' and count(parameter)=2 and parameter[1][@type='int[]'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("setPropertyStrings", "([I[Ljava/lang/String;)I", "GetSetPropertyStrings_arrayIarrayLjava_lang_String_Handler:Com.Velrara.Device.Configuration.IPropertyEditorInvoker, velrara-xamarin-sdk")]
		int SetPropertyStrings (int[] p0, string[] p1);

	}
}
