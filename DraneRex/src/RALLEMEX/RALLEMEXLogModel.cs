using System;

using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;

using Xamarin.Forms;

using SQLite;
using Newtonsoft.Json;

using System.Xml.Serialization;


using DraneRex.Objects;
using DraneRex.Core;



namespace DraneRex.RALLEMEX
{
#if RALLEMEX_SECOND_COPY // Older copies of RALLEMEXLogRow and RALLEMEXContinueModel; RALLEMEXLogRow.cs and RALLEMEXContinueModel.cs are the complete ones (README, second copies).
    /// <summary>
    /// Shelf-check row, used both for order rows and price-check rows; IsOrder decides which
    /// quantities and strings apply.
    /// </summary>
    public class RALLEMEXLogRow : PROCLogRow
    {
        /// <summary>
        /// Есть весовой к.
        /// </summary>
        public bool IsNotScale            => String.IsNullOrEmpty(SubArticle);

        /// <summary>
        /// Ценник контроля.
        /// </summary>
        public bool IsPriceCtrl           => !IsOrder;

        /// <summary>
        /// Строка с датой акции.
        /// </summary>
        public string MarketingDataStr
        {
            get
            {
                if (IsMarketingPrice)
                    return "Акция до: " + ServiceFunc.DateTimeToStr(MarketingData);
                else
                    return String.Empty;
            }
        }

        public string OrderQtyStr         => ServiceFunc.ToQuantityStr(OrderOffer);

        /// <summary>
        /// Остаток по КонтролюЗала.
        /// </summary>
        public string RemainCurrentStr    => ServiceFunc.ToQuantityStr(RemainCurrent);


        /// <summary>
        /// Уровень полки.
        /// </summary>
        public string ShowLevelStr        => ServiceFunc.ToQuantityStr(ShowLevel);

        /// <summary>
        /// Максимальный остаток.
        /// </summary>
        public string MaxLevelStr         => ServiceFunc.ToQuantityStr(MaxLevel);

        /// <summary>
        /// Минимальный остаток.
        /// </summary>
        public string MinLevelStr         => ServiceFunc.ToQuantityStr(MinLevel);

        /// <summary>
        /// Норма выкладки.
        /// </summary>
        public string SaleRateStr         => ServiceFunc.ToQuantityStr(SaleRate);

        /// <summary>
        /// Строка количества заказа.
        /// </summary>
        public string QuantityStrVal      => ServiceFunc.ToQuantityStr(OrderQuantity);

        /// <summary>
        /// Строка кратности.
        /// </summary>
        public string PackSizeStrVal      => ServiceFunc.ToQuantityStr(PackSize);

        /// <summary>
        /// Строка минимального заказа.
        /// </summary>
        public string MinQuantityStrVal   => ServiceFunc.ToQuantityStr(MinQuantity);

        /// <summary>
        /// Строка остатка по СпискуПоставщика
        /// </summary>
        public string SupplRemainStr      => ServiceFunc.ToQuantityStr(SupplRemain);
        /// <summary>
        /// A negative SupplRemain means there is no supplier remainder, so only zero and above
        /// count as present.
        /// </summary>
        public bool   IsSupplRemain       => SupplRemain >= 0;

        /// <summary>
        /// Предлагаемый доп. заказ.
        /// </summary>
        public string OrderOfferStr
        {
            get
            {
                string str = "0";
                // A top-up is suggested only when stock is below MinLevel + ShowLevel; it then
                // fills up to MaxLevel + ShowLevel, with negative stock counted as 0 and the
                // result never below 0. Example: Min 2, Show 3, Max 10, Remain -1 gives 13; Remain
                // 6 gives "0".
                if (MinLevel + ShowLevel > RemainCurrent)
                    str = ServiceFunc.ToQuantityStr(Math.Max(MaxLevel + ShowLevel - Math.Max(RemainCurrent, 0), 0));

                return str;
            }
        }


        /// <summary>
        /// Строка дата поставки
        /// </summary>
        public string SupplDateStr
        {
            get
            {
                // An unset supply date (DateTime.MinValue) shows as an empty date mask, so the
                // column keeps its width.
                if (SupplyDate == DateTime.MinValue) return "  .  .    ";
                return ServiceFunc.DateToStr(SupplyDate);
            }
        }

        /// <summary>
        /// Признак позиции текущей.
        /// </summary>
        public override bool IsCurrent
        {
            get
            {
                return _selected;
            }
            // BackColor and BarCodeColor both depend on _selected, so the bindings must be told
            // when it changes.
            set
            {
                _selected = value;
                OnPropertyChanged("BackColor");
                OnPropertyChanged("BarCodeColor");
            }
        }
        /// <summary>
        /// Цвет кода сканирования.
        /// </summary>

        public override Xamarin.Forms.Color BarCodeColor
        {
            get
            {
                // White on the selected row, dark olive green on all others.
                if (!_selected)
                    return Color.DarkOliveGreen;
                return Color.White;
            }
        }

        public string QuantityPackStr
        {
            get
            {
                // Price-check rows show the order quantity; order rows show the barcode pack
                // quantity, or "1" when it is zero or negative.
                if (!IsOrder)
                    return this.QuantityStrVal;
                if (this.QuantityBarcode > 0)
                    return ServiceFunc.ToQuantityStr(this.QuantityBarcode);
                return "1";
            }
            // The setter stores nothing; it only raises a refresh for the binding.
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
                if (!IsPrinted) return "Не напечатан";
                return "Напечатан";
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
                // A null date and DateTime.MinValue both mean no price change is known.
                if (!LastChangePrice.HasValue || LastChangePrice == DateTime.MinValue)
                    return "Нет данных";
                return ServiceFunc.DateTimeToStr(Convert.ToDateTime(LastChangePrice));
            }
        }
        public string LastChangePriceText1
        {
            get
            {
                if (!LastChangePrice.HasValue || LastChangePrice == DateTime.MinValue)
                    return "Нет данных";
                return ServiceFunc.DateTimeToStr1(Convert.ToDateTime(LastChangePrice));
            }
        }

        /// <summary>
        /// Конструктор без параметров.
        /// </summary>
        public RALLEMEXLogRow()
            : base()
        {
        }
        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        public RALLEMEXLogRow(int numRow, string barcode, string article, string subarticle, string shortName,
            decimal quantityBarcode, DateTime datetime, bool isShowCheck, int measurementId, decimal? priceBC,
            int? priceCategory, bool isPrinted, string categoryName, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, 0.0M, string.Empty,
                datetime, true, isShowCheck, measurementId, 0.0M, DateTime.MinValue, String.Empty, 0, false, string.Empty, false, isAlcohol)
        {
            this.PriceBC = priceBC;
            this.PriceCategory = priceCategory;
            this.IsPrinted = isPrinted;
            this.CategoryName = categoryName;
        }
        /// <summary>
        /// The copy carries only the constructor fields; levels, order data, supplier remainder and
        /// marketing date are not copied.
        /// </summary>
        public RALLEMEXLogRow Copy()
        {
            return new RALLEMEXLogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName,
                this.QuantityBarcode, this.TimeScan, this.IsShowCheck, this.MasurementId, this.PriceBC,
                PriceCategory, IsPrinted, CategoryName, IsAlcohol);
        }
        /// <summary>
        /// base.Empty() runs first so this class's fields end in their own reset state;
        /// IsValidPrice goes back to true, not false.
        /// </summary>
        public override void Empty()
        {
            base.Empty();
            this.PriceBC = null;
            this.PriceCategory = null;
            this.IsPrinted = false;
            this.CategoryName = String.Empty;
            this.IsValidPrice = true;

            this.ShowLevel = 0;
            this.MaxLevel = 0;
            this.MinLevel = 0;
            this.SaleRate = 0;
            this.SupplyDate = DateTime.MinValue;

            this.OrderOffer = 0;
            this.OrderQuantity = 0;
            this.PackSize = 0;
            this.MinQuantity = 0;
            this.IsInMatrix = false;
            this.IsPricersForTenth = false;
            this.MarketingData = DateTime.MinValue;

            this.SaleYesterday = 0;
            this.SupplRemain = 0;
        }
    }

    public partial class RALLEMEXContinueModel : PROCModelContinue
    {
        /// <summary>
        /// С изображением
        /// </summary>
        public bool IsWithImage => RALLEMEXModel.ProcData.IsLoadImage;

        /// <summary>
        /// С учётом планограммы.
        /// </summary>
        public bool IsByPG => RALLEMEXModel.ProcData.IsPlaceControl;

        /// <summary>
        /// Keeps the concrete RALLEMEXModel so IsWithImage and IsByPG can read its ProcData.
        /// </summary>
        public RALLEMEXContinueModel(RALLEMEXModel model)
            : base(model, model.ProcData)
        {
            this.RALLEMEXModel = model;
        }
    }
#endif

    public partial class RALLEMEXSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, Controls.RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Setting the same index again raises no change event.
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public SmJobBase LoadBase
        {
            get
            {
                // Indexes 0..4 match the option keys added in LoadData; any other index, including
                // the starting -1, reads as OnLine.
                switch (_selectedIndex)
                {
                    case 0: return SmJobBase.ByClassifs;
                    case 1: return SmJobBase.ByMatrixClassifs;
                    case 2: return SmJobBase.ByInventoryZones;
                    case 3: return SmJobBase.ByPGUnits;

                    default: return SmJobBase.OnLine;
                }
            }
            set
            {
                // An unknown SmJobBase value falls back to index 0 (by product groups).
                switch (value)
                {
                    case SmJobBase.ByClassifs: SelectedIndex = 0; break;
                    case SmJobBase.ByMatrixClassifs: SelectedIndex = 1; break;
                    case SmJobBase.ByInventoryZones: SelectedIndex = 2; break;
                    case SmJobBase.ByPGUnits: SelectedIndex = 3; break;
                    case SmJobBase.OnLine: SelectedIndex = 4; break;

                    default: SelectedIndex = 0; break;
                }
            }
        }

        public RALLEMEXSettingsModel()
        {
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            // -1 means nothing is selected until LoadBase or SelectedIndex is set.
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            OptionsList.Add(0, new Controls.RadioButtonData("по группам товаров", true));
            OptionsList.Add(1, new Controls.RadioButtonData("по номенклатурам", true));
            OptionsList.Add(2, new Controls.RadioButtonData("по зонам инвентаризации", true));
            OptionsList.Add(3, new Controls.RadioButtonData("по элементам планограммы", true));
            OptionsList.Add(4, new Controls.RadioButtonData("загрузка в ходе работы", true));
        }
    }


    public partial class Smt_RALLEMEXJob : Smt_Job
    {
        public override string InfoStr
        {
            get {
                // Each suffix is added in turn; the base job info always comes last, after ". ".
                string retStr = "Контроль зала ";
                if (IsPlaceControl) retStr += " с контролем на планограмме";
                if (IsLoadImage) retStr += " с загрузкой изображений";
                return retStr + ". " + base.InfoStr;
            }
        }

        public Smt_RALLEMEXJob()
            : base()
        {
        }
    }


}
