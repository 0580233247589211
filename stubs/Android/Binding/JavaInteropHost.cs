// Stand-in for the Android host's API (Java.Interop / Mono.Android), written from its callers:
// the Java.Interop-namespace helpers that live in Mono.Android (type registrations of Com.Velrara, Galvorio.Torrelio.Mlsdk,
// Galvorio.Torrelio.Ml.Camera and Galvorio.Hianalytics, and the listener events of Galvorio.Torrelio.Ml.Camera
// and Com.Alvovik.Decoderapi).
using System;

namespace Java.Interop {

	public static partial class TypeManager {
		// Without a Java VM no Java class is ever looked up, so the package lookups are not kept.
		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
		}

		// A mapping reads "java/class/Name:Managed.Type.Name".
		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			string prefix = javaType + ":";
			foreach (string mapping in mappings)
				if (mapping.StartsWith (prefix, StringComparison.Ordinal))
					return mapping.Substring (prefix.Length);
			return null;
		}
	}

	public static partial class EventHelper {
		// The first handler creates the implementor and hands it to the Java listener setter.
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor,
				Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor impl = null;
			if (implementor == null || (impl = (TImplementor) implementor.Target) == null) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		// When the last handler goes, the Java listener is cleared and the implementor released.
		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor,
				Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			TImplementor impl = (TImplementor) implementor?.Target;
			if (impl == null)
				return;
			remove (impl);
			if (empty (impl)) {
				unsetListener (impl);
				implementor = null;
				impl.Dispose ();
			}
		}
	}
}
