using System;

namespace DraneRex.ORSH
{
    /// <summary>
    /// One row of a shipping log (ORSH and IWTO), a transfer receipt's log (IWFR) or a requisition picking's log (SWPI) as it is
    /// sent to the server (OrderShippingBO.SendShippingData, OrderReceiveBO.SendMoveReceiveData, PickRequisitionBO.SendRequisitionPicking).
    /// </summary>
    [Serializable]
    public class SmtLogORSH
    {
        public SmtLogORSH(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan,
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

        /// <summary>Штрих-код оригинальный</summary>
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
