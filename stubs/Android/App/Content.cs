// Stand-in for the Android host (Mono.Android, Android.Content and Android.App.Application), written
// from the app's callers: the application context, intents and broadcasts. A registered
// BroadcastReceiver gets every intent sent with SendBroadcast whose action its IntentFilter holds;
// like Android, it gets it on the main thread (the Forms stand-in's queue, once Forms.Init has run).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;

namespace Android.Content {

	public partial class Context {
		public const string ConnectivityService = "connectivity";
		public const string WifiService = "wifi";

		static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>> ();

		protected Context () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		/// <summary>
		/// This is a fixed name in this stub, whatever the process is.
		/// </summary>
		public virtual string PackageName => "DraneRex.Android";

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case ConnectivityService: return new Android.Net.ConnectivityManager ();
			case WifiService: return new Android.Net.Wifi.WifiManager ();
			// Only the two services above exist here; Android would return a manager for other
			// valid service names.
			default: return null;
			}
		}

		// No other application runs beside this one: an activity intent (the installer's) has no receiver.
		public virtual void StartActivity (Intent intent)
		{
		}

		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add (new KeyValuePair<BroadcastReceiver, IntentFilter> (receiver, filter));
			// This always returns null, whereas Android returns the current sticky intent that
			// matches the filter.
			return null;
		}

		public virtual void UnregisterReceiver (BroadcastReceiver receiver)
		{
			// Removing a receiver that was never registered does nothing here; Android throws
			// IllegalArgumentException.
			lock (receivers)
				receivers.RemoveAll (r => r.Key == receiver);
		}

		public virtual void SendBroadcast (Intent intent)
		{
			BroadcastReceiver[] targets;
			// Matching checks the action only; an Android filter also checks data and categories.
			lock (receivers)
				targets = receivers.Where (r => r.Value.HasAction (intent.Action)).Select (r => r.Key).ToArray ();
			foreach (BroadcastReceiver receiver in targets)
				MainLooper.Post (() => receiver.OnReceive (this, intent));
		}
	}

	public abstract partial class BroadcastReceiver : Java.Lang.Object {
		protected BroadcastReceiver () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		public abstract void OnReceive (Context context, Intent intent);
	}

	public partial class IntentFilter : Java.Lang.Object {
		readonly List<string> actions = new List<string> ();

		public IntentFilter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		public IntentFilter (string action) : this ()
		{
			AddAction (action);
		}

		public void AddAction (string action) => actions.Add (action);

		public bool HasAction (string action) => actions.Contains (action);
	}

	[Flags]
	public enum ActivityFlags {
		GrantReadUriPermission = 0x1,
		NewTask = 0x10000000,
		ClearTask = 0x8000,
	}

	public partial class Intent {
		public const string ActionView = "android.intent.action.VIEW";

		readonly Dictionary<string, object> extras = new Dictionary<string, object> ();

		public Intent () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		public Intent (string action) : this ()
		{
			Action = action;
		}

		public Intent (string action, Android.Net.Uri uri) : this (action)
		{
			Data = uri;
		}

		public string Action { get; set; }
		public Android.Net.Uri Data { get; private set; }
		public string Type { get; private set; }
		public ActivityFlags Flags { get; private set; }

		public Intent SetDataAndType (Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra (string name, string value) => PutValue (name, value);
		public Intent PutExtra (string name, int value) => PutValue (name, value);
		public Intent PutExtra (string name, bool value) => PutValue (name, value);
		public Intent PutExtra (string name, byte[] value) => PutValue (name, value);

		Intent PutValue (string name, object value)
		{
			extras[name] = value;
			return this;
		}

		public bool HasExtra (string name) => extras.ContainsKey (name);

		public string GetStringExtra (string name) => extras.TryGetValue (name, out object value) ? value as string : null;

		public int GetIntExtra (string name, int defaultValue) => extras.TryGetValue (name, out object value) && value is int i ? i : defaultValue;

		public bool GetBooleanExtra (string name, bool defaultValue) => extras.TryGetValue (name, out object value) && value is bool b ? b : defaultValue;

		public byte[] GetByteArrayExtra (string name) => extras.TryGetValue (name, out object value) ? value as byte[] : null;
	}
}

namespace Android.App {

	// The application object of the process; its Context is what the app reaches as Application.Context.
	public partial class Application : Android.Content.Context {
		public static Android.Content.Context Context { get; } = new Application ();
	}
}
