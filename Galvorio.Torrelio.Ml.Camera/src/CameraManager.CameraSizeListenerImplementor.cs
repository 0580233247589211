/*
 * Turns Java postPreviewSize calls into a .NET event. ICameraSizeListenerImplementor is a
 * Java-visible listener whose PostPreviewSize raises its Handler delegate with a
 * CameraSizeEventArgs that carries the Point. CameraManager's CameraSizeEvent creates one
 * implementor, hands it to Java, adds and removes delegates on Handler, and checks __IsEmpty to
 * decide when to detach it.
 */
using Android.Runtime;
using System;
using Galvorio.Torrelio.Ml.Camera;

namespace Galvorio.Torrelio.Ml.Camera
{
    public partial class CameraManager
    {
        /// <summary>
        /// Holds the Point as Java delivered it; P0 returns that same wrapper without copying it.
        /// </summary>
        public class CameraSizeEventArgs: EventArgs
        {
            private global::Android.Graphics.Point p0;

            public CameraSizeEventArgs(global::Android.Graphics.Point p0)
            {
                this.p0 = p0;
            }

            public Android.Graphics.Point P0 { get => p0; }
        }

        [global::Android.Runtime.Register ("mono/com/galvorio/torrelio/ml/camera/CameraManager_CameraSizeListenerImplementor")]
		internal sealed class ICameraSizeListenerImplementor : global::Java.Lang.Object, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraSizeListener
		{
			
			/// <summary>
			/// Creation is split between StartCreateInstance, whose local reference the base
			/// constructor takes over, and FinishCreateInstance, which completes the no-argument
			/// Java construction on that handle.
			/// </summary>
			public ICameraSizeListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/galvorio/torrelio/ml/camera/CameraManager_CameraSizeListenerImplementor", "()V"), 
					JniHandleOwnership.TransferLocalRef)
	
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// The stored sender is what handlers receive as their first argument;
				// CameraManager passes itself.
				this.sender = sender;
			}

			private object sender;
			
			public void PostPreviewSize (global::Android.Graphics.Point p0)
			{
				// Copying Handler into a local first means a handler removed on another thread
				// between the check and the call cannot leave a null delegate to invoke.
				EventHandler<CameraSizeEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new CameraSizeEventArgs(p0));
			}

			/// <summary>
			/// Returns true once every delegate has been removed from Handler; the event's remove
			/// path uses this to decide when to clear the Java listener.
			/// </summary>
			internal static bool __IsEmpty (ICameraSizeListenerImplementor value)
			{
				return value.Handler == null;
			}
			
			public global::System.EventHandler<global::Galvorio.Torrelio.Ml.Camera.CameraManager.CameraSizeEventArgs> Handler;
		}
	}
}
