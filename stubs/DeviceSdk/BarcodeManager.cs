// Stand-in for com.android.decode.BarcodeManager, the reader class of the Mobydata M71 scanner
// SDK whose listener interfaces Com.Android binds (the binding holds no BarcodeManager). Each read
// listener added gets every barcode the scan engine (Stubs.DeviceScanner) decodes, as a
// DecodeResult whose Text is the scanned code.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;

namespace Com.Android.Decode {
	public class BarcodeManager : Java.Lang.Object {
		readonly List<IReadListener> listeners = new List<IReadListener> ();

		public BarcodeManager () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			Stubs.DeviceScanner.Scanned += OnScanned;
		}

		public bool AddReadListener (IReadListener listener)
		{
			listeners.Add (listener);
			return true;
		}

		public bool RemoveReadListener (IReadListener listener)
		{
			return listeners.Remove (listener);
		}

		public void Release ()
		{
			Stubs.DeviceScanner.Scanned -= OnScanned;
			listeners.Clear ();
		}

		void OnScanned (string code)
		{
			foreach (IReadListener listener in listeners.ToArray ())
				listener.OnRead (new DecodeResult (code));
		}

		class DecodeResult : Java.Lang.Object, IDecodeResult {
			readonly string text;

			public DecodeResult (string text) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				this.text = text;
			}

			public BarcodeID BarcodeID => null;

			public byte[] GetRawData () => Encoding.UTF8.GetBytes (text);

			public string Text => text;
		}
	}
}
