/*
 * Turns the M3 scanner on through the vendor library before the base class starts taking broadcast
 * barcodes. Closing reverses this, stopping the broadcasts first and then turning the scanner off
 * and releasing the library object.
 */
using System;
using Com.M3.Scannerlib;

namespace DraneRex.Scanner
{
    /// <summary>
    /// M3 Mobile: сканер включается через библиотеку com.m3.scannerlib, а штрихкод служба сканера
    /// рассылает сообщением SCN_CUST_ACTION_SCODE с полем SCN_CUST_EX_SCODE.
    /// </summary>
    public class ScannerM3Mobile : ScannerBroadcast
    {
        Barcode _barcode;

        public ScannerM3Mobile(EventHandler<string> eventHandle)
            : base(eventHandle, Barcode.ScnCustActionScode, Barcode.ScnCustExScode)
        {
        }

        public override void Open()
        {
            // A repeated Open reuses the existing library object instead of making a second one.
            if (_barcode == null)
            {
                _barcode = new Barcode(Android.App.Application.Context);
                _barcode.SetScanner(true);
            }
            base.Open();
        }

        public override void Close()
        {
            base.Close();
            // Close also works after a failed or missing Open, since the library object is checked
            // first.
            if (_barcode != null)
            {
                _barcode.SetScanner(false);
                _barcode.ScanDispose();
                _barcode = null;
            }
        }
    }
}
