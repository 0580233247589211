// Stand-in for the Android host (Mono.Android Android.OS): the device profile. Build.MANUFACTURER,
// Build.MODEL and the SDK level come from the environment (ANDROID_MANUFACTURER, ANDROID_MODEL,
// ANDROID_SDK_INT), so that one machine can play each terminal model the app knows.
using System;
using Android.Runtime;

namespace Android.OS {

	public enum BuildVersionCodes {
		M = 23,
		N = 24,
		Q = 29,
	}

	public static partial class Build {
		public static string MANUFACTURER => System.Environment.GetEnvironmentVariable ("ANDROID_MANUFACTURER") ?? "unknown";
		public static string MODEL => System.Environment.GetEnvironmentVariable ("ANDROID_MODEL") ?? "generic";

		public static partial class VERSION {
			public static BuildVersionCodes SdkInt =>
				int.TryParse (System.Environment.GetEnvironmentVariable ("ANDROID_SDK_INT"), out int sdk) ? (BuildVersionCodes) sdk : BuildVersionCodes.Q;
		}
	}

	public partial class Bundle {
		public Bundle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }
	}

	// Named by the app only in `using Environment = Android.OS.Environment;`.
	public static partial class Environment {
	}
}
