using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// JB HT380D со сканирующим модулем N3680: модуль работает как клавиатура (штрихкод вводится
    /// текстом с Enter в поле ввода), поэтому обработчику ничего не передаётся.
    /// </summary>
    public class ScannerDT94_N3680 : ScannerEmpty
    {
        public ScannerDT94_N3680(EventHandler<string> eventHandle)
            : base(eventHandle)
        {
        }
    }
}
