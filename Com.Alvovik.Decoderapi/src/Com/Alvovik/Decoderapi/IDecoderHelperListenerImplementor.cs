/*
 * Adapts the Java listener callbacks to .NET delegates. The implementor is a Java-visible object
 * registered under its own Java class name. When Java calls one of the seven listener methods, the
 * matching public EventHandler field is invoked with the stored sender and event args wrapping the
 * callback's parameters. If that field is null, nothing happens. __IsEmpty returns true only when
 * all seven handler fields are null.
 */
using System;
using Java.Interop;
using Android.Runtime;

namespace Com.Alvovik.Decoderapi {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.alvovik.decoderapi']/interface[@name='DecoderHelperListener']"
	[Register ("mono/com/alvovik/decoderapi/DecoderHelperListenerImplementor")]
	internal sealed class IDecoderHelperListenerImplementor : global::Java.Lang.Object, global::Com.Alvovik.Decoderapi.IDecoderHelperListener {
		/// <summary>
		/// Passed as the sender of every raised event. It is set once, in the constructor.
		/// </summary>
		object sender;

		/// <summary>
		/// StartCreateInstance creates the Java object and hands its local reference to the base
		/// constructor, which takes ownership through TransferLocalRef. FinishCreateInstance then
		/// runs the Java no-argument constructor. sender is assigned only after that, so it is
		/// still null while the Java object is being constructed.
		/// </summary>
		public IDecoderHelperListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/alvovik/decoderapi/DecoderHelperListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Interop.IJavaPeerable) (this)).Handle, "()V");
			this.sender = sender;
		}

		public void OnDecodeMultiResultCallback ()
		{
			// Copying the field into a local first means a handler removed on another thread
			// between the check and the call cannot cause a NullReferenceException.
			var __h = OnDecodeMultiResultCallbackHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public void OnDecodeTwoResultCallback (global::Com.Alvovik.Decoderapi.DecoderHelperResult p0)
		{
			// The result object is passed through unchanged inside
			// DecodeTwoResultCallbackEventArgs.
			var __h = OnDecodeTwoResultCallbackHandler;
			if (__h != null)
				__h (sender, new global::Com.Alvovik.Decoderapi.DecodeTwoResultCallbackEventArgs (p0));
		}

		public void OnDecoderConnected ()
		{
			var __h = OnDecoderConnectedHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public void OnDecoderDisconnected ()
		{
			var __h = OnDecoderDisconnectedHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public void OnDecoderFailed (int p0, string p1)
		{
			// The int and string are passed through unchanged inside DecoderFailedEventArgs.
			var __h = OnDecoderFailedHandler;
			if (__h != null)
				__h (sender, new global::Com.Alvovik.Decoderapi.DecoderFailedEventArgs (p0, p1));
		}

		public void OnStartDecoderConnect ()
		{
			var __h = OnStartDecoderConnectHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		public void OnStartDecoderDisconnect ()
		{
			var __h = OnStartDecoderDisconnectHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}
		/// <summary>
		/// These are public fields, not events, so callers assign or combine delegates on them
		/// directly, and any of them may be null.
		/// </summary>
		public EventHandler OnDecodeMultiResultCallbackHandler;

		public EventHandler <global::Com.Alvovik.Decoderapi.DecodeTwoResultCallbackEventArgs> OnDecodeTwoResultCallbackHandler;

		public EventHandler OnDecoderConnectedHandler;

		public EventHandler OnDecoderDisconnectedHandler;

		public EventHandler <global::Com.Alvovik.Decoderapi.DecoderFailedEventArgs> OnDecoderFailedHandler;

		public EventHandler OnStartDecoderConnectHandler;

		public EventHandler OnStartDecoderDisconnectHandler;

		/// <summary>
		/// True only when none of the seven handler fields holds a delegate.
		/// </summary>
		internal static bool __IsEmpty (IDecoderHelperListenerImplementor value)
		{
			return value.OnDecodeMultiResultCallbackHandler == null && value.OnDecodeTwoResultCallbackHandler == null && value.OnDecoderConnectedHandler == null && value.OnDecoderDisconnectedHandler == null && value.OnDecoderFailedHandler == null && value.OnStartDecoderConnectHandler == null && value.OnStartDecoderDisconnectHandler == null;
		}

	}
}
