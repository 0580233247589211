/*
 * Row of the RALLEMEX scan log. It adds to the base row the barcode price check, stock levels,
 * order figures and marketing data, plus formatted string properties for binding. HCTRBCData fills
 * one row per scan, using Empty to reset it and Copy to keep the previous scan. Several string
 * properties have setters that ignore the value and only raise PropertyChanged to refresh the
 * view.
 */
using DraneRex.Core;
using System;
using System.Linq;
using Xamarin.Forms;

namespace DraneRex.RALLEMEX
{
    public class RALLEMEXLogRow : Objects.PROCLogRow
    {
        bool _selected;

        public decimal? PriceBC { get; set; }
        public int? PriceCategory { get; set; }
        public bool IsPrinted { get; set; }
        public string CategoryName { get; set; }

        public bool IsValidPrice { get; set; } // Признак проверки цены на соответствие цене со штрих-кода

        public DateTime? LastChangePrice { get; set; } // Дата последнего изменения цены

        public string Measurement { get; set; }

        public decimal ShowLevel { get; set; }

        public decimal MaxLevel { get; set; }

        public decimal MinLevel { get; set; }

        public decimal SaleRate { get; set; }

        public DateTime SupplyDate { get; set; }

        public decimal OrderOffer { get; set; }

        /// <summary>
        /// True when SubArticle is null or empty.
        /// </summary>
        public bool IsNotScale
        {
            get { return string.IsNullOrEmpty(SubArticle); }
        }

        public decimal OrderQuantity { get; set; }

        public bool IsOrder { get; set; }
        /// <summary>
        /// Always the inverse of IsOrder.
        /// </summary>
        public bool IsPriceCtrl { get { return !IsOrder; } }

        public decimal PackSize { get; set; }

        public decimal MinQuantity { get; set; }

        public decimal SupplRemain { get; set; }

        public bool IsInMatrix { get; set; }

        public bool IsPricersForTenth { get; set; }
        public DateTime MarketingData { get; set; }

        public decimal SaleYesterday { get; set; }
        /// <summary>
        /// Empty unless the row has a marketing price, so regular prices show no end date.
        /// </summary>
        public string MarketingDataStr
        {
            get
            {
                if (IsMarketingPrice)
                    return "Акция до: " + ServiceFunc.DateTimeToStr(MarketingData);
                else
                    return string.Empty;
            }
        }

        public string OrderQtyStr
        {
            get { return ServiceFunc.ToQuantityStr(OrderOffer); }
        }

        public string RemainCurrentStr
        {
            get { return ServiceFunc.ToQuantityStr(RemainCurrent); }
        }

        public string ShowLevelStr
        {
            get { return ServiceFunc.ToQuantityStr(ShowLevel); }
        }

        public string MaxLevelStr
        {
            get { return ServiceFunc.ToQuantityStr(MaxLevel); }
        }

        public string MinLevelStr
        {
            get { return ServiceFunc.ToQuantityStr(MinLevel); }
        }

        public string SaleRateStr
        {
            get { return ServiceFunc.ToQuantityStr(SaleRate); }
        }

        public string QuantityStrVal
        {
            get { return ServiceFunc.ToQuantityStr(OrderQuantity); }
        }

        public string PackSizeStrVal
        {
            get { return ServiceFunc.ToQuantityStr(PackSize); }
        }

        public string MinQuantityStrVal
        {
            get { return ServiceFunc.ToQuantityStr(MinQuantity); }
        }

        public string SupplRemainStr
        {
            get { return ServiceFunc.ToQuantityStr(SupplRemain); }
        }

        public bool IsSupplRemain
        {
            // Zero counts as a remainder here; only a negative SupplRemain gives false.
            get { return SupplRemain >= 0; }
        }

        /// <summary>
        /// Computed from the levels rather than from OrderOffer. With MinLevel 2, ShowLevel 3,
        /// MaxLevel 10 and RemainCurrent 1, the sum 5 exceeds 1, so the result is 10 + 3 - 1 = 12.
        /// A negative remainder counts as 0. Once RemainCurrent reaches MinLevel + ShowLevel, the
        /// result is "0".
        /// </summary>
        public string OrderOfferStr
        {
            get
            {
                string s = "0";

                if ((MinLevel + ShowLevel) > RemainCurrent)
                {
                    s = ServiceFunc.ToQuantityStr(Math.Max((MaxLevel + ShowLevel) - Math.Max(RemainCurrent, 0), 0));
                }
                return s;
            }
        }

        public string SupplDateStr
        {
            get
            {
                // DateTime.MinValue, which Empty sets, means there is no supply date and is shown
                // as a blank date mask.
                if (SupplyDate == DateTime.MinValue)
                    return "  .  .    ";
                else
                    return ServiceFunc.DateToStr(SupplyDate);
            }
        }

        public override bool IsCurrent
        {
            get
            {
                return _selected;
            }

            // Both colour notifications are raised because both colours depend on the selection
            // flag.
            set
            {
                _selected = value;
                OnPropertyChanged("BackColor");
                OnPropertyChanged("BarCodeColor");
            }
        }

        public override Xamarin.Forms.Color BarCodeColor
        {
            get { return _selected ? Xamarin.Forms.Color.White : Xamarin.Forms.Color.DarkOliveGreen; }
        }

        /// <summary>
        /// Outside order mode this shows OrderQuantity. In order mode it shows the scanned
        /// quantity, with 1 for zero or negative values.
        /// </summary>
        public string QuantityPackStr
        {
            get 
            {
                if (!IsOrder)
                    return QuantityStrVal;
                else
                    return QuantityBarcode <= 0 ? "1" : ServiceFunc.ToQuantityStr(QuantityBarcode);
            }

            set
            {
                OnPropertyChanged("QuantityPackStr");
            }
        }

        public string CategoryNameStr
        {
            get { return CategoryName; }
            set
            {
                OnPropertyChanged("CategoryNameStr");
            }
        }

        public string IsPrintedStr
        {
            get { return !IsPrinted ? "Не напечатан" : "Напечатан"; }
            set
            {
                OnPropertyChanged("IsPrintedStr");
            }
        }

        /// <summary>
        /// Null and DateTime.MinValue both mean no data. The two text variants differ only in the
        /// formatter they use.
        /// </summary>
        public string LastChangePriceText
        {
            get { return LastChangePrice == null || LastChangePrice == DateTime.MinValue ? "Нет данных" : ServiceFunc.DateTimeToStr(Convert.ToDateTime(LastChangePrice)); }
        }

        public string LastChangePriceText1
        {
            get { return LastChangePrice == null || LastChangePrice == DateTime.MinValue ? "Нет данных" : ServiceFunc.DateTimeToStr1(Convert.ToDateTime(LastChangePrice)); }
        }

        public RALLEMEXLogRow()
        {

        }

        /// <summary>
        /// Parameters this constructor doesn't take reach the base as zeros, empty strings,
        /// DateTime.MinValue and fixed flags.
        /// </summary>
        public RALLEMEXLogRow(int numRow, String barcode, String article, String subarticle, String shortName, decimal quantityBarcode,
            DateTime datetime, bool isShowCheck, int measurementId, decimal? priceBC, int? priceCategory, bool isPrinted, String categoryName,
            bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, 0, String.Empty, datetime, true, isShowCheck,
                  measurementId, 0, DateTime.MinValue, String.Empty, 0, false, String.Empty, false, isAlcohol)
        {
            PriceBC = priceBC;
            PriceCategory = priceCategory;
            IsPrinted = isPrinted;
            CategoryName = categoryName;
        }

        /// <summary>
        /// Carries only the fields the constructor accepts. Stock levels, order figures, price
        /// validity, LastChangePrice and Measurement are not passed, so the copy doesn't take them
        /// from this row.
        /// </summary>
        public RALLEMEXLogRow Copy()
        {
            return new RALLEMEXLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, TimeScan, IsShowCheck,
                MasurementId, PriceBC, PriceCategory, IsPrinted, CategoryName, IsAlcohol);
        }

        /// <summary>
        /// IsValidPrice is set to true, so each scan starts valid until CheckPrice finds a
        /// mismatch. LastChangePrice, Measurement, IsOrder and the selection are not touched here.
        /// </summary>
        public override void Empty()
        {
            base.Empty();
            PriceBC = null;
            PriceCategory = null;
            IsPrinted = false;
            CategoryName = String.Empty;
            IsValidPrice = true;

            ShowLevel = 0;
            MaxLevel = 0;
            MinLevel = 0;
            SaleRate = 0;
            SupplyDate = DateTime.MinValue;
            OrderOffer = 0;
            OrderQuantity = 0;
            PackSize = 0;
            MinQuantity = 0;
            IsInMatrix = false;
            IsPricersForTenth = false;
            MarketingData = DateTime.MinValue;
            SaleYesterday = 0;
            SupplRemain = 0;
        }
    }
}
