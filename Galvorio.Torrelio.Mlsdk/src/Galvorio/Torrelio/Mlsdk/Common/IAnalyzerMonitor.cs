/*
 * Binds a Java callback interface with one method that takes an event and returns a result. Java
 * implementations reach .NET through the invoker type named in the interface's Register attribute.
 */
using System;
using Android.Runtime;

namespace Galvorio.Torrelio.Mlsdk.Common {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.galvorio.torrelio.mlsdk.common']/interface[@name='AnalyzerMonitor']"
	[Register ("com/galvorio/torrelio/mlsdk/common/AnalyzerMonitor", "", "Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitorInvoker")]
	public partial interface IAnalyzerMonitor : IJavaObject, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The connector string names the static handler on the invoker that supplies the native
		/// callback. The JNI signature here has to match the parameter and return types declared
		/// below.
		/// </summary>
		[Register ("receive", "(Lcom/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorEvent;)Lcom/galvorio/torrelio/mlsdk/common/internal/client/event/MonitorResult;", "GetReceive_Lcom_galvorio_torrelio_mlsdk_common_internal_client_event_MonitorEvent_Handler:Galvorio.Torrelio.Mlsdk.Common.IAnalyzerMonitorInvoker, Galvorio.Torrelio.MlComputerSdkbaseInner")]
		global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.MonitorResult Receive (global::Galvorio.Torrelio.Mlsdk.Common.Internal.Client.Event.IMonitorEvent p0);
	}
}
