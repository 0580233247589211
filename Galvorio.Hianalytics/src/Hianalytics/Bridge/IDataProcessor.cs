using System;
using Android.Runtime;

namespace Galvorio.Hianalytics.Bridge {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.galvorio.hianalytics.mn.no.mn']/interface[@name='rs']"
	[Register ("com/galvorio/hianalytics/mn/no/mn/rs", "", "")]
	public partial interface IDataProcessor : IJavaObject, global::Java.Interop.IJavaPeerable {
	}
}
