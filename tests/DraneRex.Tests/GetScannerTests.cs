using System;
using DraneRex.Scanner;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>The hardware scanner is chosen by the device's manufacturer and model.</summary>
	// Runs apart from the others: it changes the device profile (the environment) that Build reads.
	[Collection("Forms")]
	public class GetScannerTests
	{
		[Theory]
		[InlineData("Urovo", "DT40", typeof(ScannerUrovoDT40))]
		[InlineData("JB", "HT380K", typeof(ScannerHT380K))]
		[InlineData("alps", "HT380KT", typeof(ScannerDT92_6603))]
		[InlineData("alps", "k62v1_64_bsp", typeof(ScannerJasonI9))]
		[InlineData("Mobydata", "m71", typeof(ScannerMobyDataM71))]
		[InlineData("samsung", "SM-A515F", typeof(ScannerEmpty))]
		public void GetScannerPicksTheScannerOfTheDeviceAndEmptyForAnUnknownOne(string manufacturer, string model, Type expected)
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", manufacturer);
			Environment.SetEnvironmentVariable("ANDROID_MODEL", model);
			try
			{
				IScanner scanner = MainModel.GetScanner(false, out bool isPersist, null);

				Assert.IsType(expected, scanner);
				Assert.Equal(expected != typeof(ScannerEmpty), isPersist);
			}
			finally
			{
				Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", null);
				Environment.SetEnvironmentVariable("ANDROID_MODEL", null);
			}
		}
	}
}
