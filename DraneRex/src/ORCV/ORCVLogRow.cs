/*
 * A receiving-log row that adds a maximum price, a VAT flag and receiving quantities to the base
 * row, with display strings and a color derived from them. Empty resets these extras along with
 * the base fields, and Copy rebuilds a row through the full constructor.
 */
using System;
using Xamarin.Forms;

namespace DraneRex.ORCV
{
    public class ORCVLogRow : Objects.PROCLogRow, System.ComponentModel.INotifyPropertyChanged
    {
        #region Property

        /// <summary>
        /// Максимальная цена реализации
        /// </summary>
        public decimal MaxPrice { get; set; }
        public decimal QuantityWE { get; set; }
        public decimal QuantityReceived { get; set; }
        public decimal QuantityDeviation { get; set; }
        public bool? WithDue { get; set; }

        /// <summary>
        /// Превышена норма весового товара
        /// </summary>
        public bool IsExceedWE { get; set; }

        /// <summary>
        /// Quantity still to accept is the document quantity plus the deviation minus what was
        /// already received; e.g. 10 + 2 − 5 gives 7.
        /// </summary>
        public decimal QuantityReceive { get { return QuantityDoc + QuantityDeviation - QuantityReceived; } }
        public string QuantityReceiveStr
        {
            get
            {
                return " Принять: " + QuantityReceive.ToString();
            }
        }
        public string MaxPriceHeader { get { return GetMaxPriceHeader(WithDue); } }

        public Color MaxPriceColor
        {
            get
            {
                // A MaxPrice of 0 means no limit, so only a set limit that the price exceeds turns
                // the text to the error color.
                if (MaxPrice != 0 && Price > MaxPrice)
                {
                    return Controls.BaseControl.ErrorColor;
                }
                return Controls.BaseControl.TextColor;
            }
        }

        #endregion

        #region Constructor

        public ORCVLogRow()
        {
            Empty();
        }
        public override void Empty()
        {
            base.Empty();
            MaxPrice = 0;
            QuantityReceived = 0;
            QuantityDeviation = 0;
            // Empty sets WithDue to false, giving the "without VAT" header, while an unknown
            // article sets it to null for the plain header.
            WithDue = false;
            IsExceedWE = false;
        }

        public ORCVLogRow(int numRow, string barcode, string article, string subarticle,
            string shortName, decimal quantityBarcode, decimal quantityReading,
            DateTime timeFitness, DateTime datetime, bool isPersist, bool isShowCheck,
            int measurementId, string docPK, int idPK, bool isMarked, string markCode,
            bool isOSU, int cardType, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName,
                  quantityBarcode, quantityReading, string.Empty,
                  datetime, isPersist, isShowCheck, measurementId, 0,
                  timeFitness, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
        {
            CardType = cardType;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Only base-row fields and CardType are passed, so MaxPrice, WithDue, IsExceedWE and the
        /// receiving quantities are not carried into the copy.
        /// </summary>
        public ORCVLogRow Copy()
        {
            return new ORCVLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode,
                QuantityReading, TimeFitness, TimeScan, IsPersist, IsShowCheck, MasurementId, DocPK,
                IdPK, IsMarked, Mark, IsOSU, CardType, IsAlcohol);
        }
        #endregion

        #region Static


        /// <summary>
        /// Three-state flag: true gives the header with VAT, false the header without VAT, and null
        /// the header with no VAT qualifier.
        /// </summary>
        public static string GetMaxPriceHeader(bool? WithDue)
        {
            if (WithDue == true)
            {
                return "Макс. цена с НДС:";
            }
            else if (WithDue == false)
            {
                return "Макс. цена без НДС:";
            }
            else
            {
                return "Макс. цена:";
            }
        }
        #endregion
    }
}
