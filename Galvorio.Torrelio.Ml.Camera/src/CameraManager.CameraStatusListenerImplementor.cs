/*
 * Bridges the three Java status notifications onto three independent .NET EventHandler fields on
 * one Java-visible listener object. CameraManager's Closed, Failed and Opened events all share a
 * single instance of this implementor, and each event adds to or removes from its own field.
 * __IsEmpty reports when none of the three has handlers left. Every notification is raised with
 * the stored sender and a new, empty EventArgs.
 */
using Android.Runtime;
using System;
using Galvorio.Torrelio.Ml.Camera;

namespace Galvorio.Torrelio.Ml.Camera
{
    public partial class CameraManager
    {

        [global::Android.Runtime.Register ("mono/com/galvorio/torrelio/ml/camera/CameraManager_CameraStatusListenerImplementor")]
		internal sealed class ICameraStatusListenerImplementor : global::Java.Lang.Object, global::Galvorio.Torrelio.Ml.Camera.CameraManager.ICameraStatusListener
		{
			
			/// <summary>
			/// Construction is split between StartCreateInstance and FinishCreateInstance on the
			/// Java no-argument constructor, and sender is kept for the handler calls.
			/// </summary>
			public ICameraStatusListenerImplementor (object sender) :
				base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/galvorio/torrelio/ml/camera/CameraManager_CameraStatusListenerImplementor", "()V"), 
					JniHandleOwnership.TransferLocalRef)
	
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				this.sender = sender;
			}

			private object sender;
			
			public void OnClosed ()
			{
				// Reading the field into a local first prevents a concurrent removal from turning
				// the checked delegate null before it is invoked; OnFailed and OnOpened do the
				// same.
				EventHandler __h = OnClosedHandler;
				if (__h != null)
					__h (sender, new EventArgs());
			}
			
			public void OnFailed ()
			{
				EventHandler __h = OnFailedHandler;
				if (__h != null)
					__h (sender, new EventArgs());
			}
			
			public void OnOpened ()
			{
				EventHandler __h = OnOpenedHandler;
				if (__h != null)
					__h (sender, new EventArgs());
			}

			/// <summary>
			/// True only when all three fields are null, so removing the last Closed handler leaves
			/// the listener attached while Failed or Opened still has one.
			/// </summary>
			internal static bool __IsEmpty (ICameraStatusListenerImplementor value)
			{
				return value.OnClosedHandler == null && value.OnFailedHandler == null && value.OnOpenedHandler == null;
			}
			
			public global::System.EventHandler OnClosedHandler;
			public global::System.EventHandler OnFailedHandler;
			public global::System.EventHandler OnOpenedHandler;
		}
    }
}
