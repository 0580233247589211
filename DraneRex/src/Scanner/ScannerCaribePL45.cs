using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Caribe PL-45 (alps PDA / PL-45L): служба сканера рассылает штрихкод сообщением.
    /// </summary>
    public class ScannerCaribePL45 : ScannerBroadcast
    {
        public ScannerCaribePL45(EventHandler<string> eventHandle)
            : base(eventHandle, "scan.rcv.message", "barcodeData")
        {
        }
    }
}
