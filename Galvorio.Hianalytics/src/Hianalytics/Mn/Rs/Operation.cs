/*
 * Wraps one Java class of the analytics library as a managed peer that exposes nothing but the
 * constructor the runtime uses to wrap an existing Java object.
 */
using System;
using Android.Runtime;

namespace Galvorio.Hianalytics.Mn.Rs {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.rs']/class[@name='op']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/rs/op", DoNotGenerateAcw=true)]
	public partial class Operation : global::Java.Lang.Object {

		protected Operation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
