// Stand-in for Xamarin.Forms' Android platform part (Xamarin.Forms.Platform.Android): the platform
// services Forms.Init installs. There is no screen and no renderer: the UI thread is MainLooper's,
// timers post to it, animations end at once, named font sizes are Android's, and a native size
// is empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android {

	sealed class AndroidPlatformServices : IPlatformServices {
		static readonly HashSet<Timer> timers = new HashSet<Timer> ();
		static readonly HttpClient http = new HttpClient ();

		public static readonly List<Assembly> ExtraAssemblies = new List<Assembly> ();

		public bool IsInvokeRequired => !MainLooper.IsMainThread;

		public string RuntimePlatform => Device.Android;

		/// <summary>
		/// Always Light in this stub, whereas Xamarin.Forms on Android reads the night mode from
		/// the device's configuration.
		/// </summary>
		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread (Action action) => MainLooper.Post (action);

		public Ticker CreateTicker () => new NoAnimationTicker ();

		public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ().Union (ExtraAssemblies).ToArray ();

		public string GetHash (string input) => GetMD5Hash (input);

		public string GetMD5Hash (string input) =>
			string.Concat (MD5.HashData (Encoding.UTF8.GetBytes (input)).Select (b => b.ToString ("x2")));

		// Android's sizes (sp) of the named font sizes.
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Default:
				if (typeof (Entry).IsAssignableFrom (targetElementType) || typeof (Editor).IsAssignableFrom (targetElementType) || typeof (SearchBar).IsAssignableFrom (targetElementType))
					return 18;
				return 14;
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 12;
			case NamedSize.Medium: return 14;
			case NamedSize.Large: return 18;
			case NamedSize.Body: return 16;
			case NamedSize.Caption: return 12;
			case NamedSize.Header: return 96;
			case NamedSize.Subtitle: return 16;
			case NamedSize.Title: return 24;
			default: throw new ArgumentOutOfRangeException (nameof (size));
			}
		}

		public Color GetNamedColor (string name) => Color.Default;

		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync (uri, cancellationToken);

		/// <summary>
		/// Throws in this stub, where Xamarin.Forms on Android returns the application's isolated
		/// storage.
		/// </summary>
		public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ("No isolated storage on the stand-in host.");

		// No browser runs beside the app.
		public void OpenUriAction (Uri uri)
		{
		}

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer (_ => MainLooper.Post (() => {
				lock (timers)
					if (!timers.Contains (timer))
						return;
				if (callback ())
					timer.Change (interval, Timeout.InfiniteTimeSpan);
				else
					lock (timers)
						timers.Remove (timer);
			}), null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
			lock (timers)
				timers.Add (timer);
			timer.Change (interval, Timeout.InfiniteTimeSpan);
		}

		internal static void StopTimers ()
		{
			lock (timers) {
				foreach (Timer timer in timers)
					timer.Dispose ();
				timers.Clear ();
			}
		}

		public void QuitApplication () => FormsAppCompatActivity.Current?.Finish ();

		/// <summary>
		/// Always a zero size here, whereas Xamarin.Forms on Android measures the view with its
		/// native renderer.
		/// </summary>
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest (Size.Zero);
	}

	// With nothing drawn, an animation jumps to its end.
	sealed class NoAnimationTicker : Ticker {
		public override bool SystemEnabled => false;

		protected override void EnableTimer () => MainLooper.Post (SendFinish);

		protected override void DisableTimer ()
		{
		}
	}

	// A 720x1280 phone screen at 320 dpi.
	sealed class AndroidDeviceInfo : DeviceInfo {
		/// <summary>
		/// Fixed sizes in this stub, whereas Xamarin.Forms reads them from the display's metrics.
		/// </summary>
		public override Size PixelScreenSize => new Size (720, 1280);
		public override Size ScaledScreenSize => new Size (360, 640);
		public override double ScalingFactor => 2;
	}

	// Android's system styles, the resources every Application starts from.
	sealed class ResourcesProvider : ISystemResourcesProvider {
		public IResourceDictionary GetSystemResources () => new ResourceDictionary {
			[Device.Styles.TitleStyleKey] = LabelStyle (NamedSize.Title),
			[Device.Styles.SubtitleStyleKey] = LabelStyle (NamedSize.Subtitle),
			[Device.Styles.BodyStyleKey] = LabelStyle (NamedSize.Body),
			[Device.Styles.CaptionStyleKey] = LabelStyle (NamedSize.Caption),
			[Device.Styles.ListItemTextStyleKey] = LabelStyle (NamedSize.Default),
			[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle (NamedSize.Small),
		};

		static Style LabelStyle (NamedSize size) => new Style (typeof (Label)) {
			Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize (size, typeof (Label)) } }
		};
	}
}
