/*
 * Order-picking scan log row. It adds the quantity still to ship, which is the document quantity
 * less what has already been shipped, and a label for it; the parameterless constructor and Empty
 * zero the shipped amount.
 */
using System;
using System.ComponentModel;

using ScannerHT380KLib;
using DraneRex.Droid;
using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.OCPI
{
    public partial class OCPILogRow : PROCLogRow, INotifyPropertyChanged
    {
        public decimal QuantityShip
        {
            // Example: QuantityDoc 10 and QuantityShipped 4 give 6; shipping more than ordered
            // gives a negative value.
            get { return QuantityDoc - QuantityShipped; }
        }

        public string QuantityShipStr
        {
            get { return " Отгрузить: " + QuantityShip.ToString(); }
        }

        public OCPILogRow() : base()
        {
            this.Empty();
        }

        public override void Empty()
        {
            base.Empty();
            QuantityShipped = 0;
        }

        public OCPILogRow(int numRow, string barcode, string article, string subarticle, string shortName,
            decimal quantityBarcode, decimal quantityReading, DateTime timeFitness,
            DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, String.Empty,
                  datetime, isPersist, isShowCheck, measurementId, 0, timeFitness, String.Empty, 0, false, String.Empty, false, isAlcohol)
        {
        }

        /// <summary>
        /// QuantityShipped is not a constructor argument, so the copy does not take it over from
        /// this row.
        /// </summary>
        public OCPILogRow Copy()
        {
            return new OCPILogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading,
                TimeFitness, TimeScan, IsPersist, IsShowCheck, MasurementId, IsAlcohol);
        }
    }
}
