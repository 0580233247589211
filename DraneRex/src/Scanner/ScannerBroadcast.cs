/*
 * Registers this receiver with the application context for one intent action on Open and
 * unregisters it on Close. Each matching intent's string extra goes to the handler while the
 * scanner is active and the extra is non-empty. Subclasses only supply the action and the extra
 * name, so adding a broadcast-based device needs no new logic.
 */
using System;
using Android.Content;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Сканер, служба которого рассылает штрихкод широковещательным сообщением (Intent):
    /// действие и имя поля со штрихкодом задаёт устройство.
    /// </summary>
    public abstract class ScannerBroadcast : BroadcastReceiver, IScanner
    {
        readonly EventHandler<string> _eventHandle;
        readonly string _action;
        readonly string _extraName;
        /// <summary>
        /// Starts true, so barcodes reach the handler as soon as Open runs, until Activate(false)
        /// is called.
        /// </summary>
        bool _isActive = true;
        /// <summary>
        /// Lets Open and Close be called repeatedly: the receiver is registered at most once, and
        /// it is unregistered only while registered.
        /// </summary>
        bool _isOpen;

        protected ScannerBroadcast(EventHandler<string> eventHandle, string action, string extraName)
        {
            _eventHandle = eventHandle;
            _action = action;
            _extraName = extraName;
        }

        public virtual void Open()
        {
            if (_isOpen)
                return;
            Android.App.Application.Context.RegisterReceiver(this, new IntentFilter(_action));
            _isOpen = true;
        }

        public virtual void Close()
        {
            if (!_isOpen)
                return;
            Android.App.Application.Context.UnregisterReceiver(this);
            _isOpen = false;
        }

        public void Activate(bool isActive)
        {
            _isActive = isActive;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            string barcode = intent.GetStringExtra(_extraName);
            // Intents with a null or empty extra are dropped; the handler receives this scanner as
            // sender.
            if (_isActive && !string.IsNullOrEmpty(barcode))
                _eventHandle?.Invoke(this, barcode);
        }
    }
}
