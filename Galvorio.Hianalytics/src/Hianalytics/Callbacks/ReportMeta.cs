using System;
using Android.Runtime;

namespace Galvorio.Hianalytics.Callbacks {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.no']/class[@name='mn']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/mn", DoNotGenerateAcw=true)]
	public abstract partial class ReportMeta : global::Java.Lang.Object {

		protected ReportMeta (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.op.no']/class[@name='pq']"
	[global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/pq", DoNotGenerateAcw=true)]
	public partial class ReportChannel : global::Java.Lang.Object {

		protected ReportChannel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	// Implemented by Dispatcher and Processor; its callers do not name its Java interface.
	public partial interface IEventSink : IJavaObject, global::Java.Interop.IJavaPeerable {
	}
}
