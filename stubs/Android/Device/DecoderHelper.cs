// Stand-in for com.alvovik.decoderapi.DecoderHelper, the Java class of the decoder that the Jason
// i9 / F20 and alps k62 terminals have and Com.Alvovik.Decoderapi binds, written from its calls: getInstance gives
// the device's one decoder; connect and disconnect connect the app to its service (on k62 the
// system connects it, so it is connected from the start); setDecoderHelperListeners keeps the
// listener. While connected, each code of the scan engine (Stubs.DeviceScanner) goes to the
// listener's onDecodeTwoResultCallback as a DecoderHelperResult: barcodeString the code,
// isDecodeSuccess true. Com.Alvovik.Decoderapi reaches it through JNI (Stubs.JavaVM).
using System;
using Java.Interop;

namespace Stubs {

	unsafe class DecoderHelper : JavaObject {
		static DecoderHelper instance;
		IntPtr listener;
		bool isDisconnect;

		DecoderHelper ()
		{
			DeviceScanner.Scanned += OnScanned;
		}

		public static object InvokeStatic (string encodedMember, JniArgumentValue* parameters)
		{
			if (encodedMember != "getInstance.(Landroid/content/Context;)Lcom/alvovik/decoderapi/DecoderHelper;")
				return null;
			instance ??= new DecoderHelper ();
			return instance.Handle;
		}

		public override object Invoke (string encodedMember, JniArgumentValue* parameters)
		{
			switch (encodedMember) {
			case "connect.()Z":
				isDisconnect = false;
				return true;
			case "disconnect.()V":
				isDisconnect = true;
				break;
			case "setDecoderHelperListeners.(Lcom/alvovik/decoderapi/DecoderHelperListener;)V":
				listener = parameters [0].Handle;
				break;
			}
			return null;
		}

		void OnScanned (string code)
		{
			if (listener == IntPtr.Zero || isDisconnect)
				return;
			var result = new JavaObject ();
			result.Fields ["barcodeString.Ljava/lang/String;"] = JavaVM.Add (code);
			result.Fields ["isDecodeSuccess.Z"] = true;
			JavaVM.Call (listener, "onDecodeTwoResultCallback", "(Lcom/alvovik/decoderapi/DecoderHelperResult;)V", result.Handle);
		}
	}
}
