/*
 * Registers Java package to managed type mappings with the Android runtime; here both the package
 * list and the lookup table are empty.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static  void RegisterPackages ()
		{
			global::Android.Runtime.TypeManager.RegisterPackages (new string[]{ }, new global::System.Converter<string, global::System.Type>[] {
			});
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var alias = global::Android.Runtime.TypeManager.LookupTypeMapping (mappings, javaType);
			if (alias == null) {
				return null;
			}
			// Returns null when nothing matches.
			return global::System.Type.GetType (alias, throwOnError: false);
		}
	}
}
