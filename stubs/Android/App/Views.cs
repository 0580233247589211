// Stand-in for the Android host (Mono.Android Android.Views): hardware keys, with the input device
// they come from (a keypad, a keyboard-wedge scanner or the on-screen keyboard), and the gesture
// listener the image view uses.
using System;
using Android.Runtime;

namespace Android.Views {

	public enum Keycode {
		Unknown = 0,
		Back = 4,
		Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
		Star = 17,
		Pound = 18,
		DpadUp = 19,
		DpadDown = 20,
		DpadLeft = 21,
		DpadRight = 22,
		DpadCenter = 23,
		Tab = 61,
		Space = 62,
		Enter = 66,
		Del = 67,
		Menu = 82,
		Escape = 111,
		F1 = 131, F2 = 132, F3 = 133, F4 = 134, F5 = 135, F6 = 136, F7 = 137, F8 = 138, F9 = 139, F10 = 140, F11 = 141, F12 = 142,
	}

	public enum KeyEventActions {
		Down = 0,
		Up = 1,
	}

	[Flags]
	public enum InputSourceType {
		Unknown = 0,
		Keyboard = 0x101,
		Touchscreen = 0x1002,
	}

	public enum InputKeyboardType {
		None = 0,
		NonAlphabetic = 1,
		Alphabetic = 2,
	}

	public partial class InputDevice : Java.Lang.Object {
		// A terminal's own keypad, an external keyboard (a keyboard-wedge scanner types as one) and
		// the on-screen keyboard.
		public static readonly InputDevice Keypad = new InputDevice (1, "keypad", InputKeyboardType.NonAlphabetic, false);
		public static readonly InputDevice Keyboard = new InputDevice (2, "keyboard", InputKeyboardType.Alphabetic, false);
		public static readonly InputDevice Virtual = new InputDevice (-1, "virtual", InputKeyboardType.Alphabetic, true);

		InputDevice (int id, string name, InputKeyboardType keyboardType, bool isVirtual)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			Id = id;
			Name = name;
			KeyboardType = keyboardType;
			IsVirtual = isVirtual;
		}

		public int Id { get; }
		public string Name { get; }
		public InputKeyboardType KeyboardType { get; }
		public bool IsVirtual { get; }
		public InputSourceType Sources => InputSourceType.Keyboard;
	}

	public partial class KeyEvent : Java.Lang.Object {
		public KeyEvent (KeyEventActions action, Keycode code) : this (action, code, InputDevice.Keypad) { }

		public KeyEvent (KeyEventActions action, Keycode code, InputDevice device)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			Action = action;
			KeyCode = code;
			Device = device;
		}

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		public InputDevice Device { get; }
		public int DeviceId => Device.Id;
		public InputSourceType Source => Device.Sources;
		/// <summary>
		/// Always 0 here, so a held key never shows up as a repeat, unlike Android.
		/// </summary>
		public int RepeatCount => 0;
	}

	public partial class MotionEvent : Java.Lang.Object {
		readonly float x, y;

		public MotionEvent (float x, float y) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			this.x = x;
			this.y = y;
		}

		public float GetX () => x;
		public float GetY () => y;
	}

	public partial class GestureDetector : Java.Lang.Object {
		/// <summary>
		/// This stub has no public constructor and no touch handling, so it never raises the
		/// listener's callbacks, unlike Android's detector.
		/// </summary>
		GestureDetector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

		public partial class SimpleOnGestureListener : Java.Lang.Object {
			public SimpleOnGestureListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { }

			public virtual bool OnDown (MotionEvent e) => false;
			public virtual bool OnDoubleTap (MotionEvent e) => false;
		}
	}
}
