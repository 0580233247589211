using System;
using Com.Velrara.Decode.Configuration;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Datalogic: штрихкод передаётся через Intent Wedge (сообщение действия по умолчанию),
    /// текст штрихкода в поле IntentWedge.ExtraBarcodeString.
    /// </summary>
    public class ScannerDataLogic : ScannerBroadcast
    {
        public ScannerDataLogic(EventHandler<string> eventHandle)
            : base(eventHandle, "com.velrara.decodewedge.decode_action", IntentWedge.ExtraBarcodeString)
        {
        }
    }
}
