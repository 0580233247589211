/*
 * Turns Java onDataReceived calls into a C# event. The constructor creates the Java peer and keeps
 * a sender, and each callback wraps the double in MeasureEventArgs and raises Handler with that
 * sender.
 */
using System;
using Android.Runtime;

namespace Com.Android.Advance {

	[global::Android.Runtime.Register ("mono/com/android/advance/MeasureListenerImplementor")]
	internal sealed class IMeasureListenerImplementor : global::Java.Lang.Object, IMeasureListener
	{
		object sender;

		public IMeasureListenerImplementor (object sender) : base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/android/advance/MeasureListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}
		
		public EventHandler<Com.Android.Advance.MeasureEventArgs> Handler;
		
		public void OnDataReceived (double p0)
		{
			// Copies the delegate to a local first, so that removing a handler between the null
			// check and the call cannot produce a null invocation.
			var __h = Handler;
			if (__h != null)
				__h (sender, new MeasureEventArgs (p0));
		}
		
		/// <summary>
		/// True when no subscribers remain on Handler.
		/// </summary>
		internal static bool __IsEmpty (IMeasureListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
