using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// SEUIC AUTOID Q9: служба сканера рассылает штрихкод сообщением.
    /// </summary>
    public class ScannerSeuicQ9 : ScannerBroadcast
    {
        public ScannerSeuicQ9(EventHandler<string> eventHandle)
            : base(eventHandle, "com.android.server.scannerservice.broadcast", "scannerdata")
        {
        }
    }
}
