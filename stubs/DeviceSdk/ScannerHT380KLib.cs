// Stand-in for ScannerHT380KLib, the scanner SDK of the JB HT380K terminal (no binding folder
// holds it): a reader that, while open, raises BarcodeRead for each barcode its scan engine
// decodes. Here the scan engine is Stubs.DeviceScanner.
using System;
using Android.Content;
using Android.Runtime;

namespace ScannerHT380KLib {
	public class ScanReader : Java.Lang.Object {
		public ScanReader (Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
		}

		public event EventHandler<string> BarcodeRead;

		public bool Open ()
		{
			Stubs.DeviceScanner.Scanned -= OnScanned;
			Stubs.DeviceScanner.Scanned += OnScanned;
			return true;
		}

		public void Close ()
		{
			Stubs.DeviceScanner.Scanned -= OnScanned;
		}

		void OnScanned (string code)
		{
			BarcodeRead?.Invoke (this, code);
		}
	}
}
