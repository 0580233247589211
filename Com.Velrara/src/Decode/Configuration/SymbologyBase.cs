/*
 * Peer types for a Java symbology configuration hierarchy: SymbologyBase derives from
 * PropertyGroup, SymbologyLengths from SymbologyBase and Aztec from SymbologyLengths, while
 * UpcEanExtensions derives directly from PropertyGroup. The C# base classes mirror the Java
 * inheritance, so a reference converts up the chain. None adds members, and each constructor only
 * passes the handle down.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Decode.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='SymbologyBase']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/SymbologyBase", DoNotGenerateAcw=true)]
	public partial class SymbologyBase : global::Com.Velrara.Device.Configuration.PropertyGroup {

		/// <summary>
		/// Each constructor forwards the reference and the ownership mode to its base, ending in
		/// Java.Lang.Object, which records the handle.
		/// </summary>
		protected SymbologyBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='SymbologyLengths']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/SymbologyLengths", DoNotGenerateAcw=true)]
	public partial class SymbologyLengths : global::Com.Velrara.Decode.Configuration.SymbologyBase {

		protected SymbologyLengths (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='Aztec']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/Aztec", DoNotGenerateAcw=true)]
	public partial class Aztec : global::Com.Velrara.Decode.Configuration.SymbologyLengths {

		protected Aztec (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.decode.configuration']/class[@name='UpcEanExtensions']"
	[global::Android.Runtime.Register ("com/velrara/decode/configuration/UpcEanExtensions", DoNotGenerateAcw=true)]
	public partial class UpcEanExtensions : global::Com.Velrara.Device.Configuration.PropertyGroup {

		/// <summary>
		/// UpcEanExtensions skips SymbologyBase, so it does not convert to SymbologyBase or
		/// SymbologyLengths.
		/// </summary>
		protected UpcEanExtensions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
