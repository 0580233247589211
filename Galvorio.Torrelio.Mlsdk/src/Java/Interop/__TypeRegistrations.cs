/*
 * Maps Java class names in four packages to the managed types that wrap them. RegisterPackages
 * gives TypeManager a list of package prefixes and a list of lookup functions, paired by index.
 * Each lookup function builds its package's table of "javaName:managedName" entries on its first
 * call, then passes that table and the requested class to Lookup. Lookup finds the managed name
 * and loads the Type.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050", Justification = "<Pending>")]
		public static void RegisterPackages ()
		{
			// Package i is served by converter i, so adding a package means adding both entries at
			// the same position.
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{ "com/galvorio/torrelio/mlsdk/base", "com/galvorio/torrelio/mlsdk/common", "com/galvorio/torrelio/mlsdk/common/internal/client/event", "com/galvorio/torrelio/mlsdk/common/provider" },
					new System.Converter<string, global::System.Type>[]{ lookup_com_galvorio_torrelio_mlsdk_base_package, lookup_com_galvorio_torrelio_mlsdk_common_package, lookup_com_galvorio_torrelio_mlsdk_common_internal_client_event_package, lookup_com_galvorio_torrelio_mlsdk_common_provider_package }
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			// Finds the entry for javaType and returns the managed name stored after the colon, or
			// null when the class has no entry.
			var t = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			// An unlisted class yields null, so TypeManager gets no type from this package for it.
			if (t is null)
				return null;
			// Nested types are written with '/' in the tables: MLFrame/Property/Creator becomes
			// MLFrame+Property+Creator, the nested-type form that Type.GetType expects.
			return global::System.Type.GetType (t.Replace ('/', '+'));
		}

		// com.galvorio.torrelio.mlsdk.base
		static string[] package_com_galvorio_torrelio_mlsdk_base_mappings;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050", Justification = "<Pending>")]
		static global::System.Type lookup_com_galvorio_torrelio_mlsdk_base_package (string klass)
		{
			// The table is built on the first lookup and kept in the static field for all later
			// calls.
			if (package_com_galvorio_torrelio_mlsdk_base_mappings == null) {
				package_com_galvorio_torrelio_mlsdk_base_mappings = new string[] {
					"com/galvorio/torrelio/mlsdk/base/BuildConfig:Galvorio.Torrelio.Mlsdk.Base.BuildConfig",
				};
			}
			return Lookup (package_com_galvorio_torrelio_mlsdk_base_mappings, klass);
		}

		// com.galvorio.torrelio.mlsdk.common
		static string[] package_com_galvorio_torrelio_mlsdk_common_mappings;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050", Justification = "<Pending>")]
		static global::System.Type lookup_com_galvorio_torrelio_mlsdk_common_package (string klass)
		{
			if (package_com_galvorio_torrelio_mlsdk_common_mappings == null) {
				// Eleven entries; Java names containing '$' are nested classes, whose managed
				// names use '/' until Lookup rewrites them.
				package_com_galvorio_torrelio_mlsdk_common_mappings = new string[] {
					"com/galvorio/torrelio/mlsdk/common/AppSettingHolder:Galvorio.Torrelio.Mlsdk.Common.AppSettingHolder",
					"com/galvorio/torrelio/mlsdk/common/BitmapUtils:Galvorio.Torrelio.Mlsdk.Common.BitmapUtils",
					"com/galvorio/torrelio/mlsdk/common/MLAnalyzer:Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer",
					"com/galvorio/torrelio/mlsdk/common/MLAnalyzer$Result:Galvorio.Torrelio.Mlsdk.Common.MLAnalyzer/Result",
					"com/galvorio/torrelio/mlsdk/common/MLException:Galvorio.Torrelio.Mlsdk.Common.MLException",
					"com/galvorio/torrelio/mlsdk/common/MLFrame:Galvorio.Torrelio.Mlsdk.Common.MLFrame",
					"com/galvorio/torrelio/mlsdk/common/MLFrame$Creator:Galvorio.Torrelio.Mlsdk.Common.MLFrame/Creator",
					"com/galvorio/torrelio/mlsdk/common/MLFrame$Property:Galvorio.Torrelio.Mlsdk.Common.MLFrame/Property",
					"com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Creator:Galvorio.Torrelio.Mlsdk.Common.MLFrame/Property/Creator",
					"com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext:Galvorio.Torrelio.Mlsdk.Common.MLFrame/Property/Ext",
					"com/galvorio/torrelio/mlsdk/common/MLFrame$Property$Ext$Creator:Galvorio.Torrelio.Mlsdk.Common.MLFrame/Property/Ext/Creator",
				};
			}
			return Lookup (package_com_galvorio_torrelio_mlsdk_common_mappings, klass);
		}

		// com.galvorio.torrelio.mlsdk.common.internal.client.event
		static string[] package_com_galvorio_torrelio_mlsdk_common_internal_client_event_mappings;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050", Justification = "<Pending>")]
		static global::System.Type lookup_com_galvorio_torrelio_mlsdk_common_internal_client_event_package (string klass)
		{
			if (package_com_galvorio_torrelio_mlsdk_common_internal_client_event_mappings == null) {
				// Only MonitorResult is listed, so other classes in this package, such as
				// MonitorEvent, get no type from this lookup.
				package_com_galvorio_torrelio_mlsdk_common_internal_client_event_mappings = new string[] {
					"com/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorResult:Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.MonitorResult",
				};
			}
			return Lookup (package_com_galvorio_torrelio_mlsdk_common_internal_client_event_mappings, klass);
		}

		// com.galvorio.torrelio.mlsdk.common.provider
		static string[] package_com_galvorio_torrelio_mlsdk_common_provider_mappings;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050", Justification = "<Pending>")]
		static global::System.Type lookup_com_galvorio_torrelio_mlsdk_common_provider_package (string klass)
		{
			if (package_com_galvorio_torrelio_mlsdk_common_provider_mappings == null) {
				// This package has a single entry, for MLInitializerProvider.
				package_com_galvorio_torrelio_mlsdk_common_provider_mappings = new string[] {
					"com/galvorio/torrelio/mlsdk/common/provider/MLInitializerProvider:Galvorio.Torrelio.Mlsdk.Common.Provider.MLInitializerProvider",
				};
			}
			return Lookup (package_com_galvorio_torrelio_mlsdk_common_provider_mappings, klass);
		}
	}
}
