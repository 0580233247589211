using System;

namespace DraneRex.IWFR
{
    /// <summary>
    /// Строка журнала приёма перемещения, как она передаётся на сервер (OrderReceiveBO.SendMoveReceiveData).
    /// </summary>
    [Serializable]
    public class SmtLogIWFR
    {
        public SmtLogIWFR(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan,
            DateTime dateScan, string docPK, string markCode)
        {
            Barcode = barcode;
            Article = article;
            SubArticle = subArticle;
            QuantityBarcode = quantityBarcode;
            QuantityScan = quantityScan;
            DateScan = dateScan;
            DocPK = docPK;
            MarkCode = markCode;
        }

        public string Barcode { get; }
        public string Article { get; }
        public string SubArticle { get; }
        /// <summary>Количество в штрихкоде (упаковке)</summary>
        public decimal QuantityBarcode { get; }
        /// <summary>Количество считываний</summary>
        public decimal QuantityScan { get; }
        public DateTime DateScan { get; }
        /// <summary>Упаковочный лист, из которого добавлена строка</summary>
        public string DocPK { get; }
        public string MarkCode { get; }
    }
}
