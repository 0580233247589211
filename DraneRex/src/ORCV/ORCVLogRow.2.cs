/*
 * Receipt log row that adds the quantity still to receive, a max-price header worded by whether
 * the price includes VAT, and a color flagging a price above the maximum. The parameterless
 * constructor calls Empty, which clears the base fields and then the receipt-specific ones.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.ORCV
{
    public class ORCVLogRow : PROCLogRow, INotifyPropertyChanged
    {
        /// <summary>
        /// Example: QuantityDoc 10, QuantityDeviation 2 and QuantityReceived 5 give 7 left to
        /// accept.
        /// </summary>
        public decimal QuantityReceive => QuantityDoc + QuantityDeviation - QuantityReceived;

        public string QuantityReceiveStr
        {
            get { return " Принять: " + QuantityReceive.ToString(); }
        }

        public string MaxPriceHeader => GetMaxPriceHeader(WithDue);

        public Color MaxPriceColor
        {
            get
            {
                // A MaxPrice of 0 never triggers the error color, whatever Price is.
                if (MaxPrice != 0 && Price > MaxPrice)
                    return BaseControl.ErrorColor;

                return BaseControl.TextColor;
            }
        }

        public ORCVLogRow()
        {
            Empty();
        }

        public override void Empty()
        {
            // Base fields are cleared first, then this row's own fields.
            base.Empty();
            MaxPrice = 0;
            QuantityReceived = 0;
            QuantityDeviation = 0;
            WithDue = false;
            IsExceedWE = false;
        }

        /// <summary>
        /// The base receives string.Empty and 0 in two fixed positions and timeFitness where the
        /// inventory row passes DateTime.MinValue. CardType is set afterwards; this constructor
        /// does not call Empty.
        /// </summary>
        public ORCVLogRow(int numRow, string barcode, string article, string subarticle, string shortName,
            decimal quantityBarcode, decimal quantityReading, DateTime timeFitness, DateTime datetime, bool isPersist,
            bool isShowCheck, int measurementId, string docPK, int idPK, bool isMarked, string markCode, bool isOSU, 
            int cardType, bool isAlcohol) : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, string.Empty,
            datetime, isPersist, isShowCheck, measurementId, 0, timeFitness, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
        {
            CardType = cardType;
        }

        public ORCVLogRow Copy()
        {
            // Only constructor arguments are carried over. MaxPrice, QuantityReceived,
            // QuantityDeviation, WithDue and IsExceedWE are not passed on.
            return new ORCVLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading,
                TimeFitness, TimeScan, IsPersist, IsShowCheck, MasurementId, DocPK, IdPK, IsMarked, Mark, IsOSU, CardType, IsAlcohol);
        }

        public static string GetMaxPriceHeader(bool? WithDue)
        {
            // true and false pick the with-VAT and without-VAT headers; null gives the neutral
            // header.
            if (WithDue == true)
                return "Макс. цена с НДС:";

            if (WithDue == false)
                return "Макс. цена без НДС:";

            return "Макс. цена:";
        }


    }
}
