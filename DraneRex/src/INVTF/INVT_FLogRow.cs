/*
 * Log row for this process, built on PROCLogRow. The full constructor fixes two base arguments at
 * 0 and DateTime.MinValue, and Copy rebuilds a row from the source's fields.
 */
using System;
using DraneRex.Objects;

namespace DraneRex.INVTF
{
  public class INVT_FLogRow : PROCLogRow
  {
    public INVT_FLogRow() { }
    public INVT_FLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode,
      decimal quantityReading, string comment, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, string docPK, int idPK, bool isMarked, string markCode,
      bool isOSU, bool isAlcohol) : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, comment, datetime, isPersist, isShowCheck, measurementId, 0, DateTime.MinValue, docPK, idPK, isMarked, markCode, isOSU, isAlcohol) { }

    /// <summary>
    /// Copy goes through the full constructor, so the two fixed base values come out as 0 and
    /// DateTime.MinValue instead of being taken from the source row.
    /// </summary>
    public INVT_FLogRow Copy()
    {
      return new INVT_FLogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName, this.QuantityBarcode,
        this.QuantityReading, this.Comment, this.TimeScan, this.IsPersist, this.IsShowCheck, this.MasurementId, this.DocPK, this.IdPK, this.IsMarked, this.Mark, this.IsOSU, this.IsAlcohol);
    }

  }

}
