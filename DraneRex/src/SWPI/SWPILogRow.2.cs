/*
 * SWPI log row adding a requested quantity to PROCLogRow, with a caption string for it. Copy
 * rebuilds a row from the base fields through the full constructor, which takes no requested
 * quantity.
 */
using System;
using DraneRex.Objects;
using DraneRex.Core;
using System.ComponentModel;

namespace DraneRex.SWPI
{
    public class SWPILogRow : PROCLogRow, INotifyPropertyChanged
    {
        #region Public properties
        public string QuantityRequestStr
        {
            get
            {
                // Plain ToString is used here, not the ServiceFunc.ToQuantityStr that SWPISpecRow
                // uses.
                return " Затребовано: " + this.RequestedQuantity.ToString();
            }
        }        
        #endregion

        #region Constructors
        
        public SWPILogRow()
		{
            // Calls the override, so base fields and RequestedQuantity are both reset.
            this.Empty();  
        }
        public override void Empty()
        {
            base.Empty();
            this.RequestedQuantity = 0;
        }
        public SWPILogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, decimal quantityReading
                        , DateTime timeFitness, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, string docPK, int idPK
                        , bool isMarked, string mark, bool isOSU, bool isAlcohol)
            : base (numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, string.Empty, datetime, isPersist, isShowCheck, measurementId
                    , decimal.Zero, timeFitness, docPK, idPK, isMarked, mark, isOSU, isAlcohol)
		{
		}

		public SWPILogRow Copy()
		{
			// RequestedQuantity is not passed, so it is not carried into the copy.
			return new SWPILogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName, this.QuantityBarcode, this.QuantityReading, 
                    this.TimeFitness, this.TimeScan, this.IsPersist, this.IsShowCheck, this.MasurementId, this.DocPK, this.IdPK,
                    this.IsMarked, this.Mark, this.IsOSU, this.IsAlcohol);
		}
		#endregion
	}
}
