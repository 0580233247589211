using System;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>
	/// Maps JNI class names in the com/velrara/device/input package to managed types, so Java
	/// objects crossing into managed code get their bound wrapper type.
	/// </summary>
	class __TypeRegistrations {
		private static System.String[] package_com_velrara_device_input_mappings;

		public static void RegisterPackages ()
		{
			string[] packages = new string[] {
				"com/velrara/device/input",
			};
			Converter<string, Type>[] lookups = new Converter<string, Type>[] {
				lookup_com_velrara_device_input_package,
			};
			TypeManager.RegisterPackages (packages, lookups);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java class with no mapping yields null rather than throwing.
			if (t == null)
				return null;
			return Type.GetType (t);
		}

		static Type lookup_com_velrara_device_input_package (string klass)
		{
			// The mapping table is built lazily on the first lookup in this package and reused
			// afterwards.
			if (package_com_velrara_device_input_mappings == null) {
				package_com_velrara_device_input_mappings = new string[] {
					// 'com.velrara.device.input' package mappings
					"com/velrara/device/input/AutoScanTrigger$Range:Com.Velrara.Device.Input.AutoScanTriggerRange",
				};
			}
			return Lookup (package_com_velrara_device_input_mappings, klass);
		}
	}
}
