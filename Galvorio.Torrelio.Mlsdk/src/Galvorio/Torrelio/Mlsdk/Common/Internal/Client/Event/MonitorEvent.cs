/*
 * Declares the argument and result types of the monitor callback: an interface with no members,
 * registered with no invoker, and a class that only wraps an existing Java object.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common.internal.client.event']/interface[@name='MonitorEvent']"
	[Register ("com/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorEvent", "", "")]
	public partial interface IMonitorEvent : IJavaObject, global::Java.Interop.IJavaPeerable {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common.internal.client.event']/class[@name='MonitorResult']"
	[global::Android.Runtime.Register ("com/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorResult", DoNotGenerateAcw=true)]
	public partial class MonitorResult : global::Java.Lang.Object {

		/// <summary>
		/// The runtime uses this to wrap a Java result object; because it is protected, other code
		/// can reach it only through a derived class.
		/// </summary>
		protected MonitorResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
