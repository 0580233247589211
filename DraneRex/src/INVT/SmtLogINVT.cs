/*
 * Holds one inventory log row in the form sent to the server. GetSendArgs builds one per log row
 * in scan order. All values are set once in the constructor and exposed through get-only
 * properties.
 */
using System;

namespace DraneRex.INVT
{
    /// <summary>
    /// Строка журнала инвентаризации для сервера (InventoryBO.SendInventoryData)
    /// </summary>
    public class SmtLogINVT
    {
        public SmtLogINVT(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan, DateTime dateScan, string comment, string markCode)
        {
            Barcode = barcode;
            Article = article;
            SubArticle = subArticle;
            QuantityBarcode = quantityBarcode;
            QuantityScan = quantityScan;
            DateScan = dateScan;
            Comment = comment;
            MarkCode = markCode;
        }

        public string Barcode { get; }
        public string Article { get; }
        public string SubArticle { get; }
        /// <summary>
        /// QuantityBarcode is the barcode's quantity and QuantityScan the number of readings; the
        /// file export multiplies the two.
        /// </summary>
        public decimal QuantityBarcode { get; }
        public decimal QuantityScan { get; }
        public DateTime DateScan { get; }
        public string Comment { get; }
        public string MarkCode { get; }
    }
}
