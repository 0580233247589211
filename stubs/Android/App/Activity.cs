// Stand-in for the Android host (Mono.Android Android.App.Activity and AndroidX AppCompatActivity):
// the activity life cycle and key dispatch. Android itself drives an activity; here the host does it
// with Launch (OnCreate, OnStart, OnResume), DispatchKeyEvent, OnBackPressed and Finish.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace Android.App {

	public enum Result {
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}

	public partial class Activity : Context {
		public bool IsFinishing { get; private set; }

		// What Android does to start the activity.
		public void Launch (Bundle savedInstanceState = null)
		{
			OnCreate (savedInstanceState);
			OnStart ();
			OnResume ();
		}

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }

		public virtual void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

		public virtual bool DispatchKeyEvent (KeyEvent e)
		{
			return e.Action == KeyEventActions.Down ? OnKeyDown (e.KeyCode, e) : OnKeyUp (e.KeyCode, e);
		}

		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

		public virtual bool OnKeyUp (Keycode keyCode, KeyEvent e)
		{
			if (keyCode != Keycode.Back)
				return false;
			OnBackPressed ();
			return true;
		}

		public virtual void OnBackPressed () => Finish ();

		public void RunOnUiThread (Action action) => MainLooper.Run (action);

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			// Unlike Android, where finish() only asks for the close and the system calls onPause,
			// onStop and onDestroy later, this stub runs all three at once, in that order; setting
			// IsFinishing first makes any further call return at once.
			OnPause ();
			OnStop ();
			OnDestroy ();
		}
	}
}

namespace AndroidX.AppCompat.App {

	public partial class AppCompatActivity : Android.App.Activity {
	}
}

namespace Android.Content.PM {

	public enum Permission {
		Denied = -1,
		Granted = 0,
	}
}

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Field | AttributeTargets.Property)]
	public sealed partial class GeneratedEnumAttribute : Attribute {
	}
}
