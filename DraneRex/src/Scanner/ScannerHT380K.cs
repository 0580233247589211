/*
 * Wraps the device library's ScanReader. Open creates it, subscribes to BarcodeRead and opens it.
 * Close unsubscribes, closes and drops it, so a later Open builds a fresh reader. While active,
 * each read is forwarded to the handler.
 */
using System;
using ScannerHT380KLib;

namespace DraneRex.Scanner
{
    /// <summary>
    /// JB HT380K: сканирующий модуль через библиотеку устройства ScannerHT380KLib.
    /// </summary>
    public class ScannerHT380K : IScanner
    {
        readonly EventHandler<string> _eventHandle;
        ScanReader _reader;
        bool _isActive = true;

        public ScannerHT380K(EventHandler<string> eventHandle)
        {
            _eventHandle = eventHandle;
        }

        public void Open()
        {
            // The reader field doubles as the open flag, so a second Open does nothing.
            if (_reader != null)
                return;
            _reader = new ScanReader(Android.App.Application.Context);
            _reader.BarcodeRead += OnBarcodeRead;
            _reader.Open();
        }

        public void Close()
        {
            if (_reader == null)
                return;
            _reader.BarcodeRead -= OnBarcodeRead;
            _reader.Close();
            // Clearing the field lets a later Open create a new reader.
            _reader = null;
        }

        public void Activate(bool isActive)
        {
            _isActive = isActive;
        }

        void OnBarcodeRead(object sender, string barcode)
        {
            if (_isActive)
                _eventHandle?.Invoke(this, barcode);
        }
    }
}
