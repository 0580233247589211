/*
 * An immutable record: every value is fixed by the constructor and exposed only through get-only
 * properties. It is marked Serializable, so the whole row can be serialized as one object.
 */
using System;

namespace DraneRex.WIWO
{
    /// <summary>
    /// One row of the free-count log as it is sent to the server (WaysInWaysOutBO.SendWaysInWaysOutData).
    /// </summary>
    [Serializable]
    public class SmtLogWIWO
    {
        /// <summary>
        /// Arguments map in order onto the properties of the same names. Nothing is validated, so
        /// nulls and empty strings are stored as given.
        /// </summary>
        public SmtLogWIWO(string barcode, string article, string subArticle, decimal quantityBarcode, decimal quantityScan,
            DateTime dateScan, DateTime dateFitness, string comment, string docPK, string markCode, string alcoMark)
        {
            Barcode = barcode;
            Article = article;
            SubArticle = subArticle;
            QuantityBarcode = quantityBarcode;
            QuantityScan = quantityScan;
            DateScan = dateScan;
            DateFitness = dateFitness;
            Comment = comment;
            DocPK = docPK;
            MarkCode = markCode;
            AlcoMark = alcoMark;
        }

        /// <summary>Штрих-код оригинальный</summary>
        public string Barcode { get; }
        /// <summary>Артикул; пусто - неизвестный штрихкод (см. Comment)</summary>
        public string Article { get; }
        public string SubArticle { get; }
        public decimal QuantityBarcode { get; }
        public decimal QuantityScan { get; }
        /// <summary>
        /// Both dates are stored exactly as passed, with no conversion of DateTime.Kind.
        /// </summary>
        public DateTime DateScan { get; }
        /// <summary>Срок годности</summary>
        public DateTime DateFitness { get; }
        public string Comment { get; }
        public string DocPK { get; }
        public string MarkCode { get; }
        public string AlcoMark { get; }
    }
}
