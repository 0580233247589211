using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// JB HT380D / alps HT380KT со сканирующим модулем 6603: служба сканера рассылает штрихкод сообщением.
    /// </summary>
    public class ScannerDT92_6603 : ScannerBroadcast
    {
        public ScannerDT92_6603(EventHandler<string> eventHandle)
            : base(eventHandle, "android.intent.action.SCANRESULT", "value")
        {
        }
    }
}
