using System;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Строка журнала приёма по заказу, как она передаётся на сервер (OrderReceiveBO.SendOrderReceiveData).
    /// </summary>
    [Serializable]
    public class SmtLogORCV
    {
        public SmtLogORCV(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan,
            DateTime dateScan, DateTime timeFitness, string docPK, string markCode)
        {
            Barcode = barcode;
            Article = article;
            SubArticle = subArticle;
            QuantityBarcode = quantityBarcode;
            QuantityScan = quantityScan;
            DateScan = dateScan;
            TimeFitness = timeFitness;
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
        /// <summary>Срок годности</summary>
        public DateTime TimeFitness { get; }
        /// <summary>Упаковочный лист, из которого добавлена строка</summary>
        public string DocPK { get; }
        public string MarkCode { get; }
    }
}
