/*
 * Binds two Java configuration interfaces. IPropertyGetter reads availability flags, int values,
 * ranges and string values, and IPropertyEditor extends it with int and string setters plus a
 * commit. In every array-taking method the first parameter is an int array and the second an array
 * of the matching value type. Each method returns an int whose meaning is set on the Java side.
 */
using System;
using Android.Runtime;

namespace Com.Android.Device.Configuration {
	[global::Android.Runtime.Register ("com/android/device/configuration/PropertyEditor", "", "Com.Android.Device.Configuration.IPropertyEditorInvoker")]
	public interface IPropertyEditor : IPropertyGetter {
		[global::Android.Runtime.Register ("commitProperties", "()I", "GetCommitPropertiesHandler:Com.Android.Device.Configuration.IPropertyEditorInvoker, ScannerFenraVexM71Lib")]
		unsafe int CommitProperties ();

		[global::Android.Runtime.Register ("setPropertyInts", "([I[I)I", "GetSetPropertyInts_arrayIarrayIHandler:Com.Android.Device.Configuration.IPropertyEditorInvoker, ScannerFenraVexM71Lib")]
		unsafe int SetPropertyInts (int[] p0, int[] p1);

		/// <summary>
		/// The JNI signature "[Ljava/lang/String;" is a Java String array; it is marshalled to and
		/// from the C# string[].
		/// </summary>
		[global::Android.Runtime.Register ("setPropertyStrings", "([I[Ljava/lang/String;)I", "GetSetPropertyStrings_arrayIarrayLjava_lang_String_Handler:Com.Android.Device.Configuration.IPropertyEditorInvoker, ScannerFenraVexM71Lib")]
		unsafe int SetPropertyStrings (int[] p0, string[] p1);

	}

	/// <summary>
	/// Declared after IPropertyEditor, which extends it; C# allows this order within one namespace.
	/// </summary>
	[global::Android.Runtime.Register ("com/android/device/configuration/PropertyGetter", "", "Com.Android.Device.Configuration.IPropertyGetterInvoker")]
	public interface IPropertyGetter : IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// "[Z" is a Java boolean array, mapped here to bool[].
		/// </summary>
		[global::Android.Runtime.Register ("getPropertyAvailability", "([I[Z)I", "GetGetPropertyAvailability_arrayIarrayZHandler:Com.Android.Device.Configuration.IPropertyGetterInvoker, ScannerFenraVexM71Lib")]
		unsafe int GetPropertyAvailability (int[] p0, bool[] p1);

		[global::Android.Runtime.Register ("getPropertyInts", "([I[I)I", "GetGetPropertyInts_arrayIarrayIHandler:Com.Android.Device.Configuration.IPropertyGetterInvoker, ScannerFenraVexM71Lib")]
		unsafe int GetPropertyInts (int[] p0, int[] p1);

		/// <summary>
		/// "[[I" is a Java array of int arrays, so the C# parameter is jagged and each element is
		/// its own int[].
		/// </summary>
		[global::Android.Runtime.Register ("getPropertyRanges", "([I[[I)I", "GetGetPropertyRanges_arrayIarrayarrayIHandler:Com.Android.Device.Configuration.IPropertyGetterInvoker, ScannerFenraVexM71Lib")]
		unsafe int GetPropertyRanges (int[] p0, int[][] p1);

		[global::Android.Runtime.Register ("getPropertyStrings", "([I[Ljava/lang/String;)I", "GetGetPropertyStrings_arrayIarrayLjava_lang_String_Handler:Com.Android.Device.Configuration.IPropertyGetterInvoker, ScannerFenraVexM71Lib")]
		unsafe int GetPropertyStrings (int[] p0, string[] p1);
	}
}
