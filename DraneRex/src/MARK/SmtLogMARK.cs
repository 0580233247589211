/*
 * Read-only row of the mark-count log in the form the server takes. SendProcessDataSRV builds one
 * per log row, oldest scan first, and sends the array to SendMarkData.
 */
using System;

namespace DraneRex.MARK
{
    /// <summary>
    /// Строка журнала подсчёта кодов КИЗ для сервера (MarkBO.SendMarkData)
    /// </summary>
    public class SmtLogMARK
    {
        public SmtLogMARK(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan, DateTime dateScan, string comment, string mark)
        {
            Barcode = barcode;
            Article = article;
            SubArticle = subArticle;
            QuantityBarcode = quantityBarcode;
            // Filled from the log row's QuantityReading, which is STLogMARK.QuantityScan.
            QuantityScan = quantityScan;
            DateScan = dateScan;
            Comment = comment;
            Mark = mark;
        }

        public string Barcode { get; }
        public string Article { get; }
        public string SubArticle { get; }
        public decimal QuantityBarcode { get; }
        public decimal QuantityScan { get; }
        public DateTime DateScan { get; }
        public string Comment { get; }
        public string Mark { get; }
    }
}
