/*
 * Resolves Java class names from 24 bound packages to the managed wrapper types that stand for
 * them. RegisterPackages gives the runtime two parallel arrays: the package prefixes and one
 * converter per prefix. When the runtime asks a converter about a class name, the converter fills
 * its package's static name list on first use and passes it to Lookup. Lookup finds the paired
 * managed name and turns it into a Type. The only shared state is the static list fields, each
 * written by its own converter and read again on its later calls. A class missing from its package
 * list, or whose managed name cannot be resolved, yields null.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
	/// <summary>
	/// Maps Java class names in the bound packages to their managed wrapper types. Each package has
	/// a name list field, a lookup method and a slot in both RegisterPackages arrays, and a new
	/// package needs all of them.
	/// </summary>
	class __TypeRegistrations {
	
		/// <summary>
		/// One field per package. Each stays null until the first lookup in that package fills it,
		/// so packages that are never queried never allocate their list.
		/// </summary>
		static string[] package_com_galvorio_hianalytics_mn_mn_mappings;
		/// <summary>
		/// Every field name is "package_", then the package path with slashes turned into
		/// underscores, then "_mappings". This one backs the converter for
		/// "com/galvorio/hianalytics/mn/no/a/mn".
		/// </summary>
		static string[] package_com_galvorio_hianalytics_mn_no_a_mn_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_a_no_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_a_op_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_b_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_mn_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_no_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_op_mn_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_op_no_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_pq_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_qr_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_rs_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_st_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_tu_mappings;
		static string[] package_com_galvorio_hianalytics_mn_no_uv_mappings;
		static string[] package_com_galvorio_hianalytics_mn_op_mn_mappings;
		static string[] package_com_galvorio_hianalytics_mn_op_no_mappings;
		static string[] package_com_galvorio_hianalytics_mn_pq_mappings;
		static string[] package_com_galvorio_hianalytics_mn_qr_mappings;
		static string[] package_com_galvorio_hianalytics_mn_rs_mappings;
		static string[] package_com_galvorio_hianalytics_mn_st_mappings;
		/// <summary>
		/// The fields run in the same order as the prefix array in RegisterPackages, with the
		/// scankit and torrelio packages last. Keeping fields, prefixes, converters and methods in
		/// one order makes a mismatched pair easier to spot.
		/// </summary>
		static string[] package_com_galvorio_hianalytics_scankit_mappings;
		/// <summary>
		/// This package sits under a different root, com/galvorio/torrelio, so the registry is not
		/// limited to the hianalytics tree.
		/// </summary>
		static string[] package_com_galvorio_torrelio_mlkit_common_ha_mappings;
		/// <summary>
		/// The event package lies inside the one above, yet BaseInfoGatherEvent appears only in
		/// this field's list. The parent package's list would therefore return null for it.
		/// </summary>
		static string[] package_com_galvorio_torrelio_mlkit_common_ha_event_mappings;
	
		/// <summary>
		/// Hands the runtime the package prefixes together with their lookup methods. It has to run
		/// before a wrapper for these packages is resolved from a Java handle; until then these
		/// converters are never consulted.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are matched by position: the converter at index i serves the package
			// at index i. Inserting or removing a package in one array but not the other shifts
			// every later pair and sends lookups to the wrong list. Package names use slashes, as
			// JNI class names do, for example "com/galvorio/hianalytics/mn/no/b".
			TypeManager.RegisterPackages (new []{"com/galvorio/hianalytics/mn/mn", "com/galvorio/hianalytics/mn/no/a/mn", "com/galvorio/hianalytics/mn/no/a/no", "com/galvorio/hianalytics/mn/no/a/op", "com/galvorio/hianalytics/mn/no/b", "com/galvorio/hianalytics/mn/no/mn", "com/galvorio/hianalytics/mn/no/no", "com/galvorio/hianalytics/mn/no/op/mn", "com/galvorio/hianalytics/mn/no/op/no", "com/galvorio/hianalytics/mn/no/pq", "com/galvorio/hianalytics/mn/no/qr", "com/galvorio/hianalytics/mn/no/rs", "com/galvorio/hianalytics/mn/no/st", "com/galvorio/hianalytics/mn/no/tu", "com/galvorio/hianalytics/mn/no/uv", "com/galvorio/hianalytics/mn/op/mn", "com/galvorio/hianalytics/mn/op/no", "com/galvorio/hianalytics/mn/pq", "com/galvorio/hianalytics/mn/qr", "com/galvorio/hianalytics/mn/rs", "com/galvorio/hianalytics/mn/st", "com/galvorio/hianalytics/scankit", "com/galvorio/torrelio/mlkit/common/ha", "com/galvorio/torrelio/mlkit/common/ha/event"}, new Converter<string, Type> [] {new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_mn_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_a_mn_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_a_no_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_a_op_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_b_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_mn_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_no_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_op_mn_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_op_no_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_pq_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_qr_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_rs_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_st_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_tu_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_no_uv_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_op_mn_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_op_no_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_pq_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_qr_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_rs_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_mn_st_package), new Converter<string, Type>(lookup_com_galvorio_hianalytics_scankit_package), new Converter<string, Type>(lookup_com_galvorio_torrelio_mlkit_common_ha_package), new Converter<string, Type>(lookup_com_galvorio_torrelio_mlkit_common_ha_event_package)});
		}

		/// <summary>
		/// Shared by every package converter. The mappings array holds "javaName:ManagedName"
		/// pairs, and javaType is the full slash-separated Java class name.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			// Yields the managed type name paired with javaType, or null when the package list has
			// no entry for it.
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			// Null means the class is in a registered package but has no wrapper listed here. The
			// null is passed on to the caller instead of an exception.
			if (managedType == null)
				return null;
			// The name carries no assembly, so Type.GetType searches only the calling assembly and
			// the core library. Every wrapper listed here must therefore live in this assembly. A
			// name it cannot resolve also yields null.
			return Type.GetType (managedType.Replace ('/', '+'));
		}
		
		/// <summary>
		/// Example: "com/galvorio/hianalytics/mn/mn/no" resolves to
		/// Galvorio.Hianalytics.Bridges.StatusBridge.
		/// </summary>
		static Type lookup_com_galvorio_hianalytics_mn_mn_package (string klass)
		{
			// Concurrent first calls may each build the array. The contents are identical, so
			// either assignment serves later calls.
			if (package_com_galvorio_hianalytics_mn_mn_mappings == null) {
				// Each entry is the Java name, a colon, then the managed name. The Java part must
				// equal the full Java class name exactly, as written in the wrapper's Register
				// attribute, or that class resolves to nothing.
				package_com_galvorio_hianalytics_mn_mn_mappings = new string[]{"com/galvorio/hianalytics/mn/mn/mn:Galvorio.Hianalytics.Bridges.MnBridge", "com/galvorio/hianalytics/mn/mn/no:Galvorio.Hianalytics.Bridges.StatusBridge", "com/galvorio/hianalytics/mn/mn/op:Galvorio.Hianalytics.Bridges.Operation"};
			}
			// Passes the filled list with the full class name the runtime gave. For
			// "com/galvorio/hianalytics/mn/mn/op" the result is the type
			// Galvorio.Hianalytics.Bridges.Operation, provided Type.GetType can find it.
			return Lookup (package_com_galvorio_hianalytics_mn_mn_mappings, klass);
		}
		/// <summary>
		/// Converter at index 1 of both arrays in RegisterPackages. Its position there, not its
		/// name, ties it to the prefix "com/galvorio/hianalytics/mn/no/a/mn".
		/// </summary>
		static Type lookup_com_galvorio_hianalytics_mn_no_a_mn_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_a_mn_mappings == null) {
				// A package with a single class still needs its own list and converter, because
				// the runtime picks the converter by package prefix.
				package_com_galvorio_hianalytics_mn_no_a_mn_mappings = new string[]{"com/galvorio/hianalytics/mn/no/a/mn/mn:Galvorio.Hianalytics.Reporting.Bridge.EventBridge"};
			}
			// Any class of this package other than ".../no/a/mn/mn" comes back from Lookup as
			// null.
			return Lookup (package_com_galvorio_hianalytics_mn_no_a_mn_mappings, klass);
		}
		/// <summary>
		/// Converter at index 2. Its list covers four classes of the package: mn, no, op and pq.
		/// </summary>
		static Type lookup_com_galvorio_hianalytics_mn_no_a_no_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_a_no_mappings == null) {
				// Entries run in ordinal order of their Java names, here as in every other list:
				// uppercase before lowercase, and a nested name right after its outer class. A new
				// entry placed by that order keeps the list consistent with the rest.
				package_com_galvorio_hianalytics_mn_no_a_no_mappings = new string[]{"com/galvorio/hianalytics/mn/no/a/no/mn:Galvorio.Hianalytics.Mn.No.Tasks.Mn", "com/galvorio/hianalytics/mn/no/a/no/no:Galvorio.Hianalytics.Mn.No.Tasks.No", "com/galvorio/hianalytics/mn/no/a/no/op:Galvorio.Hianalytics.Mn.No.Tasks.Op", "com/galvorio/hianalytics/mn/no/a/no/pq:Galvorio.Hianalytics.Mn.No.Tasks.Pq"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_a_no_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_a_op_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_a_op_mappings == null) {
				// The list holds only the class "no". A query for
				// "com/galvorio/hianalytics/mn/no/a/op/mn" finds no pair, so Lookup returns null
				// and nothing is thrown.
				package_com_galvorio_hianalytics_mn_no_a_op_mappings = new string[]{"com/galvorio/hianalytics/mn/no/a/op/no:Galvorio.Hianalytics.Mn.No.Callbacks.No"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_a_op_mappings, klass);
		}
		/// <summary>
		/// Converter at index 4. It serves the example prefix "com/galvorio/hianalytics/mn/no/b"
		/// quoted in RegisterPackages.
		/// </summary>
		static Type lookup_com_galvorio_hianalytics_mn_no_b_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_b_mappings == null) {
				// All seven wrappers here share the managed namespace Galvorio.Hianalytics.Codec.
				// The managed name is written out per entry and does not have to follow the Java
				// path.
				package_com_galvorio_hianalytics_mn_no_b_mappings = new string[]{"com/galvorio/hianalytics/mn/no/b/mn:Galvorio.Hianalytics.Codec.ByteChannel", "com/galvorio/hianalytics/mn/no/b/no:Galvorio.Hianalytics.Codec.ContextFlagChecker", "com/galvorio/hianalytics/mn/no/b/op:Galvorio.Hianalytics.Codec.ReportBridge", "com/galvorio/hianalytics/mn/no/b/pq:Galvorio.Hianalytics.Codec.StreamBridge", "com/galvorio/hianalytics/mn/no/b/qr:Galvorio.Hianalytics.Codec.DataBridge", "com/galvorio/hianalytics/mn/no/b/rs:Galvorio.Hianalytics.Codec.SettingsBridge", "com/galvorio/hianalytics/mn/no/b/st:Galvorio.Hianalytics.Codec.St"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_b_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_mn_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_mn_mappings == null) {
				// Nested Java classes are written with "$" on the Java side and "/" on the managed
				// side, as in "no$mn" and "Reporter/Mn". New nested entries follow the same form.
				package_com_galvorio_hianalytics_mn_no_mn_mappings = new string[]{"com/galvorio/hianalytics/mn/no/mn/mn:Galvorio.Hianalytics.Bridge.RequestSender", "com/galvorio/hianalytics/mn/no/mn/no:Galvorio.Hianalytics.Bridge.Reporter", "com/galvorio/hianalytics/mn/no/mn/no$mn:Galvorio.Hianalytics.Bridge.Reporter/Mn", "com/galvorio/hianalytics/mn/no/mn/op:Galvorio.Hianalytics.Bridge.SenderOptions", "com/galvorio/hianalytics/mn/no/mn/pq:Galvorio.Hianalytics.Bridge.BridgeBase", "com/galvorio/hianalytics/mn/no/mn/qr:Galvorio.Hianalytics.Bridge.TextTransformer", "com/galvorio/hianalytics/mn/no/mn/st:Galvorio.Hianalytics.Bridge.TextConverter"};
			}
			// Trace: for "com/galvorio/hianalytics/mn/no/mn/no$mn" the pair gives
			// "Galvorio.Hianalytics.Bridge.Reporter/Mn". Lookup turns the slash into "+", and
			// "Galvorio.Hianalytics.Bridge.Reporter+Mn" is the form reflection uses for a type
			// nested in Reporter.
			return Lookup (package_com_galvorio_hianalytics_mn_no_mn_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_no_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_no_mappings == null) {
				// Three classes, all mapped into Galvorio.Hianalytics.Bindings.Identity. A fourth
				// class of this package would need its own entry here before it could resolve.
				package_com_galvorio_hianalytics_mn_no_no_mappings = new string[]{"com/galvorio/hianalytics/mn/no/no/mn:Galvorio.Hianalytics.Bindings.Identity.IdentityProvider", "com/galvorio/hianalytics/mn/no/no/no:Galvorio.Hianalytics.Bindings.Identity.IdentityResolver", "com/galvorio/hianalytics/mn/no/no/op:Galvorio.Hianalytics.Bindings.Identity.ContextHelper"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_no_mappings, klass);
		}
		/// <summary>
		/// Converter at index 7. Its prefix ".../no/op/mn" differs from the next one,
		/// ".../no/op/no", only in the last segment, so the two lists must not be swapped.
		/// </summary>
		static Type lookup_com_galvorio_hianalytics_mn_no_op_mn_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_op_mn_mappings == null) {
				package_com_galvorio_hianalytics_mn_no_op_mn_mappings = new string[]{"com/galvorio/hianalytics/mn/no/op/mn/mn:Galvorio.Hianalytics.Bindings.Operations.ReportSession", "com/galvorio/hianalytics/mn/no/op/mn/no:Galvorio.Hianalytics.Bindings.Operations.EventConfig", "com/galvorio/hianalytics/mn/no/op/mn/op:Galvorio.Hianalytics.Bindings.Operations.EventOperation", "com/galvorio/hianalytics/mn/no/op/mn/pq:Galvorio.Hianalytics.Bindings.Operations.AnalyticsBridge", "com/galvorio/hianalytics/mn/no/op/mn/qr:Galvorio.Hianalytics.Bindings.Operations.OperationChain"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_op_mn_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_op_no_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_op_no_mappings == null) {
				// The ReportMeta and ReportChannel entries match the Register attributes on those
				// classes (".../op/no/mn" and ".../op/no/pq") and their namespace
				// Galvorio.Hianalytics.Callbacks. Renaming either side alone makes that class
				// resolve to null. ReportMeta being abstract does not stop Type.GetType from
				// returning its type.
				package_com_galvorio_hianalytics_mn_no_op_no_mappings = new string[]{"com/galvorio/hianalytics/mn/no/op/no/mn:Galvorio.Hianalytics.Callbacks.ReportMeta", "com/galvorio/hianalytics/mn/no/op/no/no:Galvorio.Hianalytics.Callbacks.Dispatcher", "com/galvorio/hianalytics/mn/no/op/no/op:Galvorio.Hianalytics.Callbacks.Processor", "com/galvorio/hianalytics/mn/no/op/no/pq:Galvorio.Hianalytics.Callbacks.ReportChannel", "com/galvorio/hianalytics/mn/no/op/no/qr:Galvorio.Hianalytics.Callbacks.EventBatch"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_op_no_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_pq_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_pq_mappings == null) {
				// Lookup works on the name alone, so a long managed name such as UploadBase and a
				// short one such as Mn are treated alike.
				package_com_galvorio_hianalytics_mn_no_pq_mappings = new string[]{"com/galvorio/hianalytics/mn/no/pq/mn:Galvorio.Hianalytics.Protocol.Mn", "com/galvorio/hianalytics/mn/no/pq/no:Galvorio.Hianalytics.Protocol.No", "com/galvorio/hianalytics/mn/no/pq/op:Galvorio.Hianalytics.Protocol.Op", "com/galvorio/hianalytics/mn/no/pq/pq:Galvorio.Hianalytics.Protocol.UploadBase", "com/galvorio/hianalytics/mn/no/pq/qr:Galvorio.Hianalytics.Protocol.Qr", "com/galvorio/hianalytics/mn/no/pq/rs:Galvorio.Hianalytics.Protocol.Rs", "com/galvorio/hianalytics/mn/no/pq/st:Galvorio.Hianalytics.Protocol.St"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_pq_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_qr_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_qr_mappings == null) {
				// These names use the namespace Galvorio.Hianalytics.Bridge2, which is distinct
				// from Galvorio.Hianalytics.Bridge in the no/mn list. Equal simple names in the
				// two would therefore not collide.
				package_com_galvorio_hianalytics_mn_no_qr_mappings = new string[]{"com/galvorio/hianalytics/mn/no/qr/mn:Galvorio.Hianalytics.Bridge2.Mn", "com/galvorio/hianalytics/mn/no/qr/no:Galvorio.Hianalytics.Bridge2.No"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_qr_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_rs_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_rs_mappings == null) {
				// Four classes, mapped into Galvorio.Hianalytics.Mn.No.Rs under the same short
				// names as their Java classes.
				package_com_galvorio_hianalytics_mn_no_rs_mappings = new string[]{"com/galvorio/hianalytics/mn/no/rs/mn:Galvorio.Hianalytics.Mn.No.Rs.Mn", "com/galvorio/hianalytics/mn/no/rs/no:Galvorio.Hianalytics.Mn.No.Rs.No", "com/galvorio/hianalytics/mn/no/rs/op:Galvorio.Hianalytics.Mn.No.Rs.Op", "com/galvorio/hianalytics/mn/no/rs/pq:Galvorio.Hianalytics.Mn.No.Rs.Pq"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_rs_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_st_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_st_mappings == null) {
				// Both wrappers of this package sit under
				// Galvorio.Hianalytics.Bridge.Reporting.Storage.
				package_com_galvorio_hianalytics_mn_no_st_mappings = new string[]{"com/galvorio/hianalytics/mn/no/st/mn:Galvorio.Hianalytics.Bridge.Reporting.Storage.StorageProvider", "com/galvorio/hianalytics/mn/no/st/no:Galvorio.Hianalytics.Bridge.Reporting.Storage.StorageHandler"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_st_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_tu_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_tu_mappings == null) {
				// Galvorio.Hianalytics.Reporting.Reporter here and
				// Galvorio.Hianalytics.Bridge.Reporter in the no/mn list share a simple name.
				// Lookup returns full names, so both resolve separately.
				package_com_galvorio_hianalytics_mn_no_tu_mappings = new string[]{"com/galvorio/hianalytics/mn/no/tu/mn:Galvorio.Hianalytics.Reporting.Reporter", "com/galvorio/hianalytics/mn/no/tu/no:Galvorio.Hianalytics.Reporting.ReportListener"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_tu_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_no_uv_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_no_uv_mappings == null) {
				// A single-entry list, like the one for ".../no/a/mn". Any other class of
				// ".../no/uv" yields null.
				package_com_galvorio_hianalytics_mn_no_uv_mappings = new string[]{"com/galvorio/hianalytics/mn/no/uv/mn:Galvorio.Hianalytics.Bridge.Reporting.Utility.UtilityGateway"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_no_uv_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_op_mn_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_op_mn_mappings == null) {
				// Two classes mapped into Galvorio.Hianalytics.Bridge.Config.
				package_com_galvorio_hianalytics_mn_op_mn_mappings = new string[]{"com/galvorio/hianalytics/mn/op/mn/mn:Galvorio.Hianalytics.Bridge.Config.ConfigSource", "com/galvorio/hianalytics/mn/op/mn/no:Galvorio.Hianalytics.Bridge.Config.ReportLevel"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_op_mn_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_op_no_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_op_no_mappings == null) {
				// Four classes, all under Galvorio.Hianalytics.Bridge.Info, in the order mn, no,
				// op, pq.
				package_com_galvorio_hianalytics_mn_op_no_mappings = new string[]{"com/galvorio/hianalytics/mn/op/no/mn:Galvorio.Hianalytics.Bridge.Info.DispatchClient", "com/galvorio/hianalytics/mn/op/no/no:Galvorio.Hianalytics.Bridge.Info.InfoProvider", "com/galvorio/hianalytics/mn/op/no/op:Galvorio.Hianalytics.Bridge.Info.ProbeHelper", "com/galvorio/hianalytics/mn/op/no/pq:Galvorio.Hianalytics.Bridge.Info.QueryHelper"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_op_no_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_pq_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_pq_mappings == null) {
				// Only ".../pq/mn" is listed. The package prefix still needs this converter for
				// that one class to be found.
				package_com_galvorio_hianalytics_mn_pq_mappings = new string[]{"com/galvorio/hianalytics/mn/pq/mn:Galvorio.Hianalytics.Upload.UploadBridge"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_pq_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_qr_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_qr_mappings == null) {
				// Three classes mapped into Galvorio.Hianalytics.Mn.Qr.
				package_com_galvorio_hianalytics_mn_qr_mappings = new string[]{"com/galvorio/hianalytics/mn/qr/mn:Galvorio.Hianalytics.Mn.Qr.TagInfo", "com/galvorio/hianalytics/mn/qr/no:Galvorio.Hianalytics.Mn.Qr.ReportInfo", "com/galvorio/hianalytics/mn/qr/op:Galvorio.Hianalytics.Mn.Qr.SessionInfo"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_qr_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_rs_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_rs_mappings == null) {
				// Galvorio.Hianalytics.Tracking.Bindings.Operation has the same simple name as
				// Galvorio.Hianalytics.Bridges.Operation in the mn/mn list. Their full names
				// differ, so each Java class gets its own type.
				package_com_galvorio_hianalytics_mn_rs_mappings = new string[]{"com/galvorio/hianalytics/mn/rs/mn:Galvorio.Hianalytics.Tracking.Bindings.AnalyticsManager", "com/galvorio/hianalytics/mn/rs/no:Galvorio.Hianalytics.Tracking.Bindings.EventTracker", "com/galvorio/hianalytics/mn/rs/op:Galvorio.Hianalytics.Tracking.Bindings.Operation"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_rs_mappings, klass);
		}
		static Type lookup_com_galvorio_hianalytics_mn_st_package (string klass)
		{
			if (package_com_galvorio_hianalytics_mn_st_mappings == null) {
				// Single entry, mapped to Galvorio.Hianalytics.Metrics.Tracker.
				package_com_galvorio_hianalytics_mn_st_mappings = new string[]{"com/galvorio/hianalytics/mn/st/mn:Galvorio.Hianalytics.Metrics.Tracker"};
			}
			return Lookup (package_com_galvorio_hianalytics_mn_st_mappings, klass);
		}
		/// <summary>
		/// Converter at index 21, the last of the hianalytics prefixes. Most of its Java class
		/// names are whole words rather than two-letter ones.
		/// </summary>
		static Type lookup_com_galvorio_hianalytics_scankit_package (string klass)
		{
			if (package_com_galvorio_hianalytics_scankit_mappings == null) {
				// HiAnalyticsConf$Builder is a nested class, so its entry uses the same "$" and
				// "/" pattern.
				package_com_galvorio_hianalytics_scankit_mappings = new string[]{"com/galvorio/hianalytics/scankit/HiAnalytics:Galvorio.Hianalytics.Scankit.HiAnalytics", "com/galvorio/hianalytics/scankit/HiAnalyticsConf:Galvorio.Hianalytics.Scankit.HiAnalyticsConf", "com/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder:Galvorio.Hianalytics.Scankit.HiAnalyticsConf/Builder", "com/galvorio/hianalytics/scankit/HiAnalyticsTools:Galvorio.Hianalytics.Scankit.HiAnalyticsTools", "com/galvorio/hianalytics/scankit/mn:Galvorio.Hianalytics.Scankit.ScanController"};
			}
			// Trace: "com/galvorio/hianalytics/scankit/HiAnalyticsConf$Builder" pairs with
			// "Galvorio.Hianalytics.Scankit.HiAnalyticsConf/Builder". Lookup turns that into
			// "Galvorio.Hianalytics.Scankit.HiAnalyticsConf+Builder" before calling Type.GetType.
			return Lookup (package_com_galvorio_hianalytics_scankit_mappings, klass);
		}
		/// <summary>
		/// Converter at index 22, the first of the two torrelio prefixes.
		/// </summary>
		static Type lookup_com_galvorio_torrelio_mlkit_common_ha_package (string klass)
		{
			if (package_com_galvorio_torrelio_mlkit_common_ha_mappings == null) {
				// BundleKeyConstants$AppInfo maps to the AppInfo wrapper nested inside
				// BundleKeyConstants.
				package_com_galvorio_torrelio_mlkit_common_ha_mappings = new string[]{"com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants:Galvorio.Torrelio.Mlkit.Common.Ha.BundleKeyConstants", "com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants$AppInfo:Galvorio.Torrelio.Mlkit.Common.Ha.BundleKeyConstants/AppInfo", "com/galvorio/torrelio/mlkit/common/ha/HianalyticsLog:Galvorio.Torrelio.Mlkit.Common.Ha.HianalyticsLog", "com/galvorio/torrelio/mlkit/common/ha/HianalyticsLogProvider:Galvorio.Torrelio.Mlkit.Common.Ha.HianalyticsLogProvider"};
			}
			// "com/galvorio/torrelio/mlkit/common/ha/BundleKeyConstants$AppInfo" resolves through
			// "Galvorio.Torrelio.Mlkit.Common.Ha.BundleKeyConstants+AppInfo". The outer class has
			// its own entry and resolves on its own.
			return Lookup (package_com_galvorio_torrelio_mlkit_common_ha_mappings, klass);
		}
		/// <summary>
		/// Converter at index 23, the last slot of both arrays. A new package appended after it
		/// must be added at the end of both arrays together.
		/// </summary>
		static Type lookup_com_galvorio_torrelio_mlkit_common_ha_event_package (string klass)
		{
			if (package_com_galvorio_torrelio_mlkit_common_ha_event_mappings == null) {
				// Single entry for the event package, kept apart from the parent package's list.
				package_com_galvorio_torrelio_mlkit_common_ha_event_mappings = new string[]{"com/galvorio/torrelio/mlkit/common/ha/event/BaseInfoGatherEvent:Galvorio.Torrelio.Mlkit.Common.Ha.Event.BaseInfoGatherEvent"};
			}
			// Any class of the event package other than BaseInfoGatherEvent yields null.
			return Lookup (package_com_galvorio_torrelio_mlkit_common_ha_event_mappings, klass);
		}
	}
}
