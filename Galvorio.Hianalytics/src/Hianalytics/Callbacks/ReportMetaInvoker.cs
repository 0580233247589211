/*
 * Concrete peer over ReportMeta that wraps an existing Java object handle for the Java class named
 * below. Its own _members table makes ThresholdType equal its runtime type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Galvorio.Hianalytics.Callbacks {
    [global::Android.Runtime.Register ("com/galvorio/hianalytics/mn/no/op/no/mn", DoNotGenerateAcw=true)]
    internal class ReportMetaInvoker : global::Galvorio.Hianalytics.Callbacks.ReportMeta {
        /// <summary>
        /// transfer says whether the new peer takes over the given reference.
        /// </summary>
        public ReportMetaInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/galvorio/hianalytics/mn/no/op/no/mn", typeof (ReportMetaInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
    }
}
