using System;

namespace DraneRex.OINV
{
    /// <summary>
    /// One row of the stock-control log as it is sent to the server (OperInventoryBO.SendOperInventoryData).
    /// </summary>
    [Serializable]
    public class SmtLogOINV
    {
        public SmtLogOINV(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan,
            DateTime dateScan, decimal remainStart, string docPK, string markCode)
        {
            Barcode = barcode;
            Article = article;
            SubArticle = subArticle;
            QuantityBarcode = quantityBarcode;
            QuantityScan = quantityScan;
            DateScan = dateScan;
            RemainStart = remainStart;
            DocPK = docPK;
            MarkCode = markCode;
        }

        /// <summary>Штрих-код оригинальный</summary>
        public string Barcode { get; }
        public string Article { get; }
        public string SubArticle { get; }
        /// <summary>Количество в штрихкоде (упаковке)</summary>
        public decimal QuantityBarcode { get; }
        /// <summary>Количество считываний</summary>
        public decimal QuantityScan { get; }
        public DateTime DateScan { get; }
        /// <summary>Учётный остаток на момент сканирования</summary>
        public decimal RemainStart { get; }
        /// <summary>Упаковочный лист, из которого добавлена строка</summary>
        public string DocPK { get; }
        public string MarkCode { get; }
    }
}
