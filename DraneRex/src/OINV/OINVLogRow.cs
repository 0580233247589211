/*
 * Log row for inventory scans that adds a starting remainder and a flag for showing it. The full
 * constructor fills the base row, and Copy rebuilds the row from its own properties through that
 * constructor.
 */
using DraneRex.Objects;
using System;

namespace DraneRex.OINV
{
    public class OINVLogRow : PROCLogRow
    {
        public string RemainStartStr => "Ост. нач: " + RemainStart;
        /// <summary>Показывать учётный остаток (OINVModel.IsShowRemain)</summary>
        public bool IsShowRemain { get; set; }

        public OINVLogRow()
        {

        }

        /// <summary>
        /// The base receives string.Empty, 0 and DateTime.MinValue in three fixed positions.
        /// remainStart and isShowRemain are set only after the base constructor has run.
        /// </summary>
        public OINVLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode,
            decimal quantityReading, decimal remainStart, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId,
            string docPK, int idPK, bool isMarked, string markCode, bool isOSU, bool isAlcohol, bool isShowRemain) : base(numRow, barcode, article, subarticle, shortName,
            quantityBarcode, quantityReading, string.Empty, datetime, isPersist, isShowCheck, measurementId, 0, DateTime.MinValue, docPK,
            idPK, isMarked, markCode, isOSU, isAlcohol)
        {
            RemainStart = remainStart;
            IsShowRemain = isShowRemain;
        }

        public OINVLogRow Copy()
        {
            // Copy passes stored values back through the full constructor, so any property that is
            // not among these arguments keeps the value that constructor gives it.
            return new OINVLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading,
                RemainStart, TimeScan, IsPersist, IsShowCheck, MasurementId,
                DocPK, IdPK, IsMarked, Mark, IsOSU, IsAlcohol, IsShowRemain);
        }
    }
}
