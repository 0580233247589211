using System;
using System.Collections.Generic;
using Android.Content;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>Hardware scanners: each decoded barcode reaches the handler given to the scanner, as the device delivers it.</summary>
	[Collection("Forms")]
	public class ScannerTests
	{
		[Fact]
		public void BroadcastScannerPassesTheIntentsBarcodeOnlyWhileActivatedAndOpen()
		{
			// broadcasts arrive on the UI thread, which is this test's thread
			Forms.Init(Android.App.Application.Context, null);
			var codes = new List<string>();
			var scanner = new ScannerUrovoDT40((sender, code) => codes.Add(code));
			scanner.Open();
			Send("4600000000012");
			scanner.Activate(false);
			Send("4600000000029");
			scanner.Activate(true);
			Send("4600000000036");
			scanner.Close();
			Send("4600000000043");

			Assert.Equal(new[] { "4600000000012", "4600000000036" }, codes);
		}

		static void Send(string code)
		{
			Android.App.Application.Context.SendBroadcast(new Intent("android.intent.ACTION_DECODE_DATA").PutExtra("barcode_string", code));
			Forms.RunPending();
		}

		[Fact]
		public void SdkScannerGetsTheDecodedBarcodeThroughItsReadListener()
		{
			var codes = new List<string>();
			var scanner = new ScannerMobyDataM71((sender, code) => codes.Add(code));
			scanner.Open();
			Stubs.DeviceScanner.Scan("2900000012345");
			scanner.Close();
			Stubs.DeviceScanner.Scan("2900000099999");

			Assert.Equal(new[] { "2900000012345" }, codes);
		}

		[Fact]
		public void OnAJasonI9TheScanReachesTheScanPageThroughTheDecoderListenerOf006()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "Jason");
			Environment.SetEnvironmentVariable("ANDROID_MODEL", "i9");
			try
			{
				AppDriver app = PCTRTests.Open();
				app.Do("scan 4607001234562");
				app.WaitFor("10001 Молоко 3,2% 1 л");
				// leaving the page closes the scanner: the decoder keeps no listener of it
				app.Do("back");
			}
			finally
			{
				Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", null);
				Environment.SetEnvironmentVariable("ANDROID_MODEL", null);
			}
		}
	}
}
