// Stand-in for Xamarin.Forms' Android platform part: Xamarin.Forms.Forms.Init installs the platform
// services (Device.PlatformServices, Device.Info, system resources) and makes the calling thread the
// UI thread. The host (or a test) then runs the UI thread's queue with RunPending/RunUntil, and
// reads and answers the open alerts (DisplayAlert, DisplayActionSheet) through Alerts/CurrentAlert.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms {

	public static class Forms {
		static readonly List<Alert> alerts = new List<Alert> ();
		static readonly object subscriber = new object ();

		public static bool IsInitialized { get; private set; }

		public static void Init (Context activity, Bundle bundle) => Init (activity, bundle, Assembly.GetCallingAssembly ());

		public static void Init (Context activity, Bundle bundle, Assembly resourceAssembly)
		{
			MainLooper.Prepare ();
			AndroidPlatformServices.ExtraAssemblies.Add (resourceAssembly);
			AndroidPlatformServices.ExtraAssemblies.Add (activity.GetType ().Assembly);
			if (IsInitialized)
				return;
			Device.PlatformServices = new AndroidPlatformServices ();
			Device.Info = new AndroidDeviceInfo ();
			Device.SetIdiom (TargetIdiom.Phone);
			DependencyService.Register<ISystemResourcesProvider, ResourcesProvider> ();
			MessagingCenter.Subscribe<Page, AlertArguments> (subscriber, Page.AlertSignalName, (page, args) =>
				Open (new Alert (args.Title, args.Message, new[] { args.Accept, args.Cancel }, button => args.SetResult (button == args.Accept))));
			MessagingCenter.Subscribe<Page, ActionSheetArguments> (subscriber, Page.ActionSheetSignalName, (page, args) =>
				Open (new Alert (args.Title, null, args.Buttons.Append (args.Destruction).Append (args.Cancel), args.SetResult)));
			IsInitialized = true;
		}

		// True on the UI thread, the one that called Init.
		public static bool IsMainThread => MainLooper.IsMainThread;

		// Runs on the UI thread what is queued for it, until the queue is empty; returns how many ran.
		public static int RunPending () => MainLooper.RunPending ();

		// Runs the UI thread's queue, waiting for more, until the condition holds (true) or the time is up (false).
		public static bool RunUntil (Func<bool> condition, TimeSpan timeout) => MainLooper.RunUntil (condition, timeout);

		// The open alerts, the last on top.
		public static IReadOnlyList<Alert> Alerts {
			get {
				lock (alerts)
					return alerts.ToArray ();
			}
		}

		public static Alert CurrentAlert => Alerts.LastOrDefault ();

		internal static void CloseAlerts ()
		{
			lock (alerts)
				alerts.Clear ();
		}

		internal static void Open (Alert alert)
		{
			lock (alerts)
				alerts.Add (alert);
		}

		// An open alert or action sheet: its buttons in the order shown; Answer is the user's tap.
		public sealed class Alert {
			readonly Action<string> answer;

			internal Alert (string title, string message, IEnumerable<string> buttons, Action<string> answer)
			{
				Title = title;
				Message = message;
				Buttons = buttons.Where (b => b != null).ToArray ();
				this.answer = answer;
			}

			public string Title { get; }
			public string Message { get; }
			public IReadOnlyList<string> Buttons { get; }

			public void Answer (string button)
			{
				string chosen = Buttons.FirstOrDefault (b => string.Equals (b, button, StringComparison.OrdinalIgnoreCase))
					?? throw new ArgumentException ($"The alert has no button \"{button}\".", nameof (button));
				lock (alerts) {
					if (!alerts.Remove (this))
						throw new InvalidOperationException ("The alert is closed.");
				}
				answer (chosen);
			}
		}
	}
}
