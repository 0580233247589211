/*
 * Peer types for Java configuration properties: BooleanProperty, CharacterProperty,
 * NumericProperty and TextProperty derive from Property, while PropertyGroup, the base of
 * SymbologyBase and UpcEanExtensions, derives from Java.Lang.Object alone. None carries members of
 * its own, so they serve as typed handles to Java objects, and each has a single constructor that
 * takes an existing JNI reference.
 */
using System;
using Android.Runtime;

namespace Com.Velrara.Device.Configuration {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='Property']"
	[global::Android.Runtime.Register ("com/velrara/device/configuration/Property", DoNotGenerateAcw=true)]
	public partial class Property : global::Java.Lang.Object {

		/// <summary>
		/// This constructor is protected, so C# code cannot create a Property directly. The runtime
		/// builds the peer when a Java object of this class reaches managed code, and transfer
		/// decides whether the JNI handle is taken over or left with the caller.
		/// </summary>
		protected Property (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='BooleanProperty']"
	[global::Android.Runtime.Register ("com/velrara/device/configuration/BooleanProperty", DoNotGenerateAcw=true)]
	public partial class BooleanProperty : global::Com.Velrara.Device.Configuration.Property {

		/// <summary>
		/// A BooleanProperty reference also converts to Property, because the C# base mirrors the
		/// Java one.
		/// </summary>
		protected BooleanProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='CharacterProperty']"
	[global::Android.Runtime.Register ("com/velrara/device/configuration/CharacterProperty", DoNotGenerateAcw=true)]
	public partial class CharacterProperty : global::Com.Velrara.Device.Configuration.Property {

		protected CharacterProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='NumericProperty']"
	[global::Android.Runtime.Register ("com/velrara/device/configuration/NumericProperty", DoNotGenerateAcw=true)]
	public partial class NumericProperty : global::Com.Velrara.Device.Configuration.Property {

		protected NumericProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='TextProperty']"
	[global::Android.Runtime.Register ("com/velrara/device/configuration/TextProperty", DoNotGenerateAcw=true)]
	public partial class TextProperty : global::Com.Velrara.Device.Configuration.Property {

		protected TextProperty (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.velrara.device.configuration']/class[@name='PropertyGroup']"
	[global::Android.Runtime.Register ("com/velrara/device/configuration/PropertyGroup", DoNotGenerateAcw=true)]
	public partial class PropertyGroup : global::Java.Lang.Object {

		/// <summary>
		/// PropertyGroup does not derive from Property, so a group is not itself a property.
		/// </summary>
		protected PropertyGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
