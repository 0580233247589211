/*
 * A shipment log row that adds a shipped quantity to PROCLogRow. Copy gives ORSHBCData its
 * snapshot of the current scan.
 */
using System;
using System.ComponentModel;
using DraneRex.Objects;

namespace DraneRex.ORSH
{
    public class ORSHLogRow : PROCLogRow, INotifyPropertyChanged
    {
		public decimal QuantityShipped { get; set; }
        /// <summary>
        /// This is the remaining amount, for example 10 ordered minus 4 shipped gives 6.
        /// </summary>
        public decimal QuantityShip { get { return QuantityDoc - QuantityShipped; } }
        public string QuantityShipStr { get { return " Отгрузить: " + QuantityShip.ToString(); } }
		public ORSHLogRow() : base()
        {
			Empty();
        }
		public override void Empty()
		{
		    base.Empty();
		    QuantityShipped = 0;
		}
		public ORSHLogRow(int numRow, string barcode, 
                          string article, string subarticle, string shortName,
                          decimal quantityBarcode, decimal quantityReading,
                          DateTime timeFitness, DateTime datetime, bool isPersist, bool isShowCheck,
                          int measurementId, string docPK, int idPK, bool isMarked, string markCode, bool isOSU, int cardType, bool isAlcohol) :
			 base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, string.Empty,
				  datetime, isPersist, isShowCheck, measurementId, 0, timeFitness, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
		{
			CardType = cardType;
		}
		/// <summary>
		/// QuantityShipped is not a constructor argument, so the copy always has it at 0.
		/// </summary>
		public ORSHLogRow Copy()
		{
			return new ORSHLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading, TimeFitness, TimeScan,
								  IsPersist, IsShowCheck, MasurementId, DocPK, IdPK, IsMarked, Mark, IsOSU, CardType, IsAlcohol);
		}
	}
}
