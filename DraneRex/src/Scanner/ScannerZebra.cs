using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Zebra TC20: DataWedge передаёт штрихкод сообщением (вывод Intent в профиле DataWedge).
    /// </summary>
    public class ScannerZebra : ScannerBroadcast
    {
        public ScannerZebra(EventHandler<string> eventHandle)
            : base(eventHandle, "DraneRex.Android.SCAN", "com.symbol.datawedge.data_string")
        {
        }
    }
}
