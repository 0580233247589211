using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// АТОЛ Smart.Lite: служба сканера рассылает штрихкод сообщением.
    /// </summary>
    public class ScannerAtolSmartLite : ScannerBroadcast
    {
        public ScannerAtolSmartLite(EventHandler<string> eventHandle)
            : base(eventHandle, "com.xcheng.scanner.action.BARCODE_DECODING_BROADCAST", "EXTRA_BARCODE_DECODING_DATA")
        {
        }
    }
}
