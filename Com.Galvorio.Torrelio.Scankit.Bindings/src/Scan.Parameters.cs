using System;
using Android.Runtime;

namespace Com.Galvorio.Torrelio.Scankit.Bindings {
	// Java base class of ScanLookup (p/P); its callers do not name it.
	public partial class ScanAlgorithmBase : global::Java.Lang.Object {

		protected ScanAlgorithmBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Ic']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Ic", DoNotGenerateAcw=true)]
	public partial class ScanConfig : global::Java.Lang.Object {

		protected ScanConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Va']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Va", DoNotGenerateAcw=true)]
	public partial class ScanType : global::Java.Lang.Object {

		protected ScanType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Ya']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Ya", DoNotGenerateAcw=true)]
	public partial class FrameSource : global::Java.Lang.Object {

		protected FrameSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.scankit.p']/class[@name='Rb']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/scankit/p/Rb", DoNotGenerateAcw=true)]
	public partial class DecodedImage : global::Java.Lang.Object {

		protected DecodedImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Element of the java.util.List that ScanFrame2.GetResults returns; its callers do not name its Java class.
	public partial class ScanFrame : global::Java.Lang.Object {

		protected ScanFrame (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
