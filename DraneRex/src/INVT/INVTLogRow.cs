/*
 * Inventory scan log row built on the common log row. It fills two base slots that the inventory
 * has no data for with fixed values.
 */
using System;

using DraneRex.Objects;


namespace DraneRex.INVT
{
    public class INVTLogRow : PROCLogRow
    {
        public INVTLogRow() : base()
        {
        }

        public INVTLogRow(int numRow, string barcode, string article, string subarticle, string shortName,
    decimal quantityBarcode, decimal quantityReading, string comment, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId,
    string docPK, int idPK, bool isMarked, string markCode, bool isOSU, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, comment,
                  datetime, isPersist, isShowCheck, measurementId, 0, DateTime.MinValue, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
        {
        }

        /// <summary>
        /// Copy goes through the full constructor, so the base slots fixed there at 0 and
        /// DateTime.MinValue come out with those values, whatever the source row held.
        /// </summary>
        public INVTLogRow Copy()
        {
            return new INVTLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading, Comment,
                TimeScan, IsPersist, IsShowCheck, MasurementId, DocPK, IdPK, IsMarked, Mark, IsOSU, IsAlcohol);
        }
    }
}
