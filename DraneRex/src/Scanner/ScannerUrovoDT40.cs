using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Urovo DT40 / RT40 / DT50: служба сканера рассылает штрихкод сообщением.
    /// </summary>
    public class ScannerUrovoDT40 : ScannerBroadcast
    {
        public ScannerUrovoDT40(EventHandler<string> eventHandle)
            : base(eventHandle, "android.intent.ACTION_DECODE_DATA", "barcode_string")
        {
        }
    }
}
