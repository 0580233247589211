/*
 * WIWO log row that passes every constructor argument to PROCLogRow unchanged and can clone
 * itself. Copy rebuilds a row from the base fields, with Mark going into the markCode slot, so the
 * copy carries only what the constructor accepts.
 */
using DraneRex.Objects;
using System;

namespace DraneRex.WIWO
{
    public class WIWOLogRow: PROCLogRow
	{		
        public WIWOLogRow()
        {
        }
		public WIWOLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, decimal quantityReading
            , string comment, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, decimal price, DateTime timeFitness, string docPK, int idPK
            , bool isMarked, string markCode, bool isOSU, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, comment, datetime, isPersist, isShowCheck
                    , measurementId, price, timeFitness, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
		{
		}

		public WIWOLogRow Copy()
		{
			return new WIWOLogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName, this.QuantityBarcode, this.QuantityReading, this.Comment, this.TimeScan, this.IsPersist, this.IsShowCheck, 
                    this.MasurementId, this.Price, this.TimeFitness, this.DocPK, this.IdPK, this.IsMarked, this.Mark, this.IsOSU, this.IsAlcohol);
		}
	}
}
