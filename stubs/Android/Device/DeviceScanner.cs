// Stand-in for the device's scan engine (no Android API): what the scan engine of an SDK-type
// scanner reads. stubs/Device (and the tests) call Scan(code); the device SDK stand-ins
// (stubs/DeviceSdk, and the decoder of DecoderHelper.cs) that are open hand the code to their
// listeners as a decoded barcode.
using System;

namespace Stubs {
	public static class DeviceScanner {
		public static event Action<string> Scanned;

		public static void Scan (string code)
		{
			Scanned?.Invoke (code);
		}
	}
}
