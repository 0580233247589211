/*
 * Peer type for the Java class TorrelioBuildBitmapOption; with no members of its own it only
 * carries references that the runtime wraps.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Ml.Scan {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.ml.scan']/class[@name='TorrelioBuildBitmapOption']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/ml/scan/TorrelioBuildBitmapOption", DoNotGenerateAcw=true)]
	public partial class TorrelioBuildBitmapOption : global::Java.Lang.Object {

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference.
		/// </summary>
		protected TorrelioBuildBitmapOption (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
