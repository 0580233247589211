using System;
using Com.Alvovik.Decoderapi;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Jason i9 / F20 и alps k62v1_64_bsp: декодер com.alvovik.decoderapi (DecoderHelper), штрихкод
    /// приходит в его слушатель (DecodeTwoResultCallback).
    /// </summary>
    public class ScannerJasonI9 : IScanner
    {
        readonly EventHandler<string> _eventHandle;
        // i9 / F20: к службе декодера подключается сама программа; на k62 служба подключена системой.
        readonly bool _isConnect;
        DecoderHelper _decoder;
        bool _isActive = true;

        public ScannerJasonI9(bool isConnect, EventHandler<string> eventHandle)
        {
            _isConnect = isConnect;
            _eventHandle = eventHandle;
        }

        public void Open()
        {
            if (_decoder != null)
                return;
            _decoder = DecoderHelper.GetInstance(Android.App.Application.Context);
            _decoder.DecodeTwoResultCallback += OnDecode;
            if (_isConnect)
                _decoder.Connect();
        }

        public void Close()
        {
            if (_decoder == null)
                return;
            _decoder.DecodeTwoResultCallback -= OnDecode;
            if (_isConnect)
                _decoder.Disconnect();
            _decoder = null;
        }

        public void Activate(bool isActive)
        {
            _isActive = isActive;
        }

        // Слушатель декодера вызывается не в главном потоке.
        void OnDecode(object sender, DecodeTwoResultCallbackEventArgs e)
        {
            if (!_isActive || e.P0 == null || !e.P0.IsDecodeSuccess)
                return;
            string barcode = e.P0.BarcodeString;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => _eventHandle?.Invoke(this, barcode));
        }
    }
}
