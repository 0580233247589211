// Stand-in for the Android host (Mono.Android Android.Bluetooth): the Bluetooth label printers paired
// with the terminal. ANDROID_BT_DEVICES names them (separated by ';'); an RFCOMM socket to one
// appends what is written to it to the file <name>.bt in ANDROID_BT_DIR (default: the temp folder).
// With no device named, Bluetooth is off.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;

namespace Android.Bluetooth {

	public partial class BluetoothAdapter : Java.Lang.Object {
		BluetoothAdapter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		static string[] DeviceNames =>
			(Environment.GetEnvironmentVariable ("ANDROID_BT_DEVICES") ?? "").Split (';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);

		public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter ();

		public bool IsEnabled => DeviceNames.Length > 0;

		public ICollection<BluetoothDevice> BondedDevices => DeviceNames.Select (n => new BluetoothDevice (n)).ToList ();
	}

	public partial class BluetoothDevice : Java.Lang.Object {
		internal BluetoothDevice (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			Name = name;
		}

		public string Name { get; }

		public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord (Java.Util.UUID uuid) => new BluetoothSocket (this);

		// The hidden createRfcommSocket(int channel), reached through reflection.
		public BluetoothSocket CreateRfcommSocket (int channel) => new BluetoothSocket (this);
	}

	public partial class BluetoothSocket : Java.Lang.Object {
		readonly BluetoothDevice device;
		Stream stream;

		internal BluetoothSocket (BluetoothDevice device) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.device = device;
		}

		public bool IsConnected => stream != null;

		public void Connect ()
		{
			if (stream != null)
				return;
			string dir = Environment.GetEnvironmentVariable ("ANDROID_BT_DIR") ?? Path.GetTempPath ();
			Directory.CreateDirectory (dir);
			stream = new FileStream (Path.Combine (dir, device.Name + ".bt"), FileMode.Append, FileAccess.Write, FileShare.Read);
		}

		public Stream OutputStream => stream ?? throw new Java.IO.IOException ("socket not connected");

		public void Close ()
		{
			stream?.Dispose ();
			stream = null;
		}
	}
}
