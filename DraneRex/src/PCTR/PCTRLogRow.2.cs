/*
 * Log row for the PCTR process that adds price, price category, printed state and category name to
 * PROCLogRow, plus display strings for a bound view. The string setters ignore the assigned value
 * and only raise PropertyChanged for their own name, so assigning anything makes the view re-read
 * the getter. Copy rebuilds a row through the full constructor. Empty resets both the base and the
 * PCTR fields.
 */
using System;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.PCTR
{
	public class PCTRLogRow : PROCLogRow
    {
        #region Public properties
        public string QuantityPackStr
        {
            get
            {
                // A quantity of zero or less shows as "1"; for example QuantityBarcode 0 or -2
                // gives "1", while 3 is formatted by ServiceFunc.ToQuantityStr.
                return this.QuantityBarcode > 0 ? ServiceFunc.ToQuantityStr(this.QuantityBarcode) : "1";
            }
            set
            {
                OnPropertyChanged("QuantityPackStr");
            }
        }
        public string CategoryNameStr
        {
            get
            {
                return this.CategoryName;
            }
            set
            {
                OnPropertyChanged("CategoryNameStr");
            }
        }
        public string IsPrintedStr
        {
            get
            {
                return this.IsPrinted ? "Напечатан" : "Не напечатан";
            }
            set
            {
                OnPropertyChanged("IsPrintedStr");
            }
        }
        public string LastChangePriceText
        {
            get
            {
                // Both null and DateTime.MinValue count as no data; any other value is converted
                // and formatted by ServiceFunc.DateTimeToStr.
                return this.LastChangePrice == null || this.LastChangePrice == DateTime.MinValue ? "Нет данных"
                                                : ServiceFunc.DateTimeToStr(Convert.ToDateTime(this.LastChangePrice));
            }
        }
        #endregion

        #region Constructors
        public PCTRLogRow()
		{
        }
        /// <summary>
        /// The base row gets fixed values: reading quantity 0, empty comment, persist true, price
        /// 0, fitness time DateTime.MinValue, empty docPK, idPK 0, not marked, empty mark and isOSU
        /// false. Only the four PCTR values are stored here.
        /// </summary>
        public PCTRLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, DateTime datetime
                    , bool isShowCheck, int measurementId, decimal? priceBC, int? priceCategory, bool isPrinted, string categoryName, bool isAlcohol)
            : base (numRow, barcode, article, subarticle, shortName, quantityBarcode, 0, string.Empty, datetime, true, isShowCheck, measurementId
                    , 0, DateTime.MinValue, string.Empty, 0, false, string.Empty, false, isAlcohol)
        {
            this.PriceBC = priceBC;
            this.PriceCategory = priceCategory;
            this.IsPrinted = isPrinted;
            this.CategoryName = categoryName;
        }

        /// <summary>
        /// Only constructor parameters are passed, so IsValidPrice, RemainStart, ShowLevel,
        /// IsInMatrix and the base values the constructor fixes are not taken from this row.
        /// </summary>
        public PCTRLogRow Copy()
        {
            return new PCTRLogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName, this.QuantityBarcode, this.TimeScan,
                                this.IsShowCheck, this.MasurementId, this.PriceBC, this.PriceCategory, this.IsPrinted, this.CategoryName, this.IsAlcohol);
        }
        #endregion

        #region Public & Private methods
        /// <summary>
        /// base.Empty runs first, then the PCTR fields are cleared; IsValidPrice goes back to true,
        /// not false.
        /// </summary>
        public override void Empty()
        {
            base.Empty();
            this.PriceBC = null;
            this.PriceCategory = null;
            this.IsPrinted = false;
            this.CategoryName = string.Empty;
            this.IsValidPrice = true;
            this.RemainStart = 0;
            this.ShowLevel = 0;
            this.IsInMatrix = false;
        }
        #endregion
    }
}
