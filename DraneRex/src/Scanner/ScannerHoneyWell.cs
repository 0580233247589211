using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Honeywell EDA50 / EDA50K: штрихкод приходит сообщением Data Intent службы сканера.
    /// </summary>
    public class ScannerHoneyWell : ScannerBroadcast
    {
        public ScannerHoneyWell(EventHandler<string> eventHandle)
            : base(eventHandle, "com.honeywell.decode.intent.action.EDIT_DATA", "data")
        {
        }
    }
}
