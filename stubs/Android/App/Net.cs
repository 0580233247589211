// Stand-in for the Android host (Mono.Android Android.Net, Android.Net.Wifi and AndroidX FileProvider):
// uris, the active network and the Wi-Fi connection. The network the terminal is on comes from the
// environment: ANDROID_NETWORK (wifi, the default; cellular; none) and ANDROID_WIFI_SSID.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Net {

	public partial class Uri {
		readonly string uriString;

		Uri (string uriString) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.uriString = uriString;
		}

		public static Uri Parse (string uriString) => new Uri (uriString);

		/// <summary>
		/// The path goes into the string unescaped, whereas Android encodes characters such as
		/// spaces.
		/// </summary>
		public static Uri FromFile (Java.IO.File file) => new Uri ("file://" + file.AbsolutePath);

		public override string ToString () => uriString;
	}

	public enum TransportType {
		Cellular = 0,
		Wifi = 1,
	}

	public partial class Network : Java.Lang.Object {
		internal Network (TransportType transport) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			Transport = transport;
		}

		internal TransportType Transport { get; }
	}

	public partial class NetworkCapabilities : Java.Lang.Object {
		readonly TransportType transport;

		internal NetworkCapabilities (TransportType transport) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.transport = transport;
		}

		public bool HasTransport (TransportType transportType) => transport == transportType;
	}

	public partial class ConnectivityManager : Java.Lang.Object {
		internal ConnectivityManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		public Network ActiveNetwork {
			get {
				switch (Environment.GetEnvironmentVariable ("ANDROID_NETWORK")) {
				case "none": return null;
				case "cellular": return new Network (TransportType.Cellular);
				default: return new Network (TransportType.Wifi);
				}
			}
		}

		/// <summary>
		/// A null network throws here, because Transport is read from it; Android returns null.
		/// </summary>
		public NetworkCapabilities GetNetworkCapabilities (Network network) => new NetworkCapabilities (network.Transport);
	}
}

namespace Android.Net.Wifi {

	public partial class WifiInfo : Java.Lang.Object {
		internal WifiInfo (int networkId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			NetworkId = networkId;
		}

		public int NetworkId { get; }
	}

	public partial class WifiConfiguration : Java.Lang.Object {
		internal WifiConfiguration (int networkId, string ssid) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			NetworkId = networkId;
			Ssid = ssid;
		}

		public int NetworkId { get; }
		public string Ssid { get; }
	}

	// The terminal knows one network, the one it is on (Android quotes an SSID); with no Wi-Fi it
	// is on none (network id -1).
	public partial class WifiManager : Java.Lang.Object {
		internal WifiManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		static string Ssid => Environment.GetEnvironmentVariable ("ANDROID_NETWORK") is "none" or "cellular" ? null : Environment.GetEnvironmentVariable ("ANDROID_WIFI_SSID");

		public WifiInfo ConnectionInfo => new WifiInfo (Ssid == null ? -1 : 0);

		public IList<WifiConfiguration> ConfiguredNetworks =>
			Ssid == null ? new List<WifiConfiguration> () : new List<WifiConfiguration> { new WifiConfiguration (0, "\"" + Ssid + "\"") };
	}
}

namespace AndroidX.Core.Content {

	public static partial class FileProvider {
		/// <summary>
		/// The URI is built from the file name alone, and any file is accepted; Android maps the
		/// file through the provider's configured path roots and throws for files outside them.
		/// </summary>
		public static Android.Net.Uri GetUriForFile (Android.Content.Context context, string authority, Java.IO.File file) =>
			Android.Net.Uri.Parse ("content://" + authority + "/" + System.Uri.EscapeDataString (file.Name));
	}
}
