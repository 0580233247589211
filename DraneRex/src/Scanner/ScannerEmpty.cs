using System;

namespace DraneRex.Scanner
{
    /// <summary>
    /// Терминал без встроенного сканера: штрихкод приходит как ввод с клавиатуры (текст и Enter
    /// в поле ввода), поэтому обработчику ничего не передаётся.
    /// </summary>
    public class ScannerEmpty : IScanner
    {
        public ScannerEmpty(EventHandler<string> eventHandle)
        {
        }

        public void Open()
        {
        }

        public void Close()
        {
        }

        public void Activate(bool isActive)
        {
        }
    }
}
