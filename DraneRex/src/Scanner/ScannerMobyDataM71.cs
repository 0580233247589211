/*
 * Creates a BarcodeManager on Open and adds itself as the manager's read listener. Close removes
 * the listener, releases the manager and clears it, so Open can run again. It derives from
 * Java.Lang.Object so it can be handed to the Java listener API. OnRead passes the decoded text to
 * the handler while active.
 */
using System;
using Android.Runtime;
using Com.Android.Decode;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Mobydata M71: библиотека com.android.decode, штрихкод приходит в слушатель чтения (IReadListener).
    /// </summary>
    public class ScannerMobyDataM71 : Java.Lang.Object, IScanner, IReadListener
    {
        readonly EventHandler<string> _eventHandle;
        BarcodeManager _manager;
        bool _isActive = true;

        public ScannerMobyDataM71(EventHandler<string> eventHandle)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            _eventHandle = eventHandle;
        }

        public void Open()
        {
            if (_manager != null)
                return;
            _manager = new BarcodeManager();
            _manager.AddReadListener(this);
        }

        public void Close()
        {
            if (_manager == null)
                return;
            // The listener is removed before Release.
            _manager.RemoveReadListener(this);
            _manager.Release();
            _manager = null;
        }

        public void Activate(bool isActive)
        {
            _isActive = isActive;
        }

        public void OnRead(IDecodeResult result)
        {
            // Only null results are skipped; the text is passed on as is, even when empty.
            if (_isActive && result != null)
                _eventHandle?.Invoke(this, result.Text);
        }
    }
}
