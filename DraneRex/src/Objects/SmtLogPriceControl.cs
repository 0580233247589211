using System;

namespace DraneRex.Objects
{
    /// <summary>
    /// Строка журнала контроля цен для сервера: штрихкод, категория ценника и время сканирования
    /// </summary>
    public class SmtLogPriceControl
    {
        public SmtLogPriceControl(string barcode, int categoryID, DateTime dateScan)
        {
            Barcode = barcode;
            CategoryID = categoryID;
            DateScan = dateScan;
        }

        public string Barcode { get; }
        public int CategoryID { get; }
        public DateTime DateScan { get; }
    }
}
