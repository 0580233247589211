/*
 * Log row for a selection scan. It adds the requested quantity to PROCLogRow, and Copy duplicates
 * a row through the full constructor.
 */
using System;
using System.ComponentModel;
using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.SWPI
{
  public class SWPILogRow : PROCLogRow, INotifyPropertyChanged
  {
    /// <summary>
    /// Количество затребованное.
    /// </summary>
    public decimal RequestedQuantity { get; set; }
    public string QuantityRequestStr { get { return " Затребовано: " + RequestedQuantity.ToString(); } }

    /// <summary>
    /// Empty resets the base fields and RequestedQuantity to 0.
    /// </summary>
    public SWPILogRow() : base() { Empty(); }

    public override void Empty()
    {
      base.Empty();

      RequestedQuantity = 0;
    }

    /// <summary>
    /// Passes string.Empty and 0 for the two base parameters this row type does not take.
    /// </summary>
    public SWPILogRow(int numRow, string barcode, string article, string subarticle, string shortName,
      decimal quantityBarcode, decimal quantityReading, DateTime timeFitness, DateTime datetime, bool isPersist,
      bool isShowCheck, int measurementId, string docPK, int idPK, bool isMarked, string mark, bool isOSU, bool isAlcohol) :
      base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, string.Empty, datetime,
        isPersist, isShowCheck, measurementId, 0, timeFitness, docPK, idPK, isMarked, mark, isOSU, isAlcohol )
    {
    }

    public SWPILogRow Copy()
    {
      return new SWPILogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName,
        this.QuantityBarcode, this.QuantityReading, this.TimeFitness, this.TimeScan,
        this.IsPersist, this.IsShowCheck, this.MasurementId, this.DocPK, this.IdPK, this.IsMarked, this.Mark, this.IsOSU, this.IsAlcohol);
    }

  }
}
