// Stand-in for the Android host: an activity started for a result (the scan kit's camera screen
// that MainActivity.GalvorioHMSBC opens) and the build number of the device's firmware. No other
// activity runs here: the host (stubs/Device) plays the started one and answers it with
// AnswerActivityResult, which Android does by calling OnActivityResult. Build.DISPLAY comes from
// the environment (ANDROID_DISPLAY) like the rest of the device profile.
using Android.Content;

namespace Android.App {

	public partial class Activity {
		int resultRequestCode = -1;

		public bool IsWaitingActivityResult => resultRequestCode >= 0;

		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			resultRequestCode = requestCode;
		}

		public void AnswerActivityResult (Result resultCode, Intent data)
		{
			int requestCode = resultRequestCode;
			resultRequestCode = -1;
			OnActivityResult (requestCode, resultCode, data);
		}
	}
}

namespace Android.OS {

	public static partial class Build {
		public static string DISPLAY => System.Environment.GetEnvironmentVariable ("ANDROID_DISPLAY") ?? "";
	}
}
