using System;
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.PCTR
{
    /// <summary>
    /// Данные о проверенном ценнике
    /// </summary>
    public class PCTRLogRow : PROCLogRow
    {
        /// <summary>
        /// Получает цену на ценнике
        /// </summary>
        public decimal? PriceBC { get; set; }

        /// <summary>
        /// Получает ценовая категория
        /// </summary>
        public int? PriceCategory { get; set; }

        /// <summary>
        /// Получает признак напечатан или нет
        /// </summary>
        public bool IsPrinted { get; set; }

        /// <summary>
        /// Получает наименование категории
        /// </summary>
        public string CategoryName { get; set; }

        /// <summary>
        /// Получает признак валидности сканирования
        /// <remarks>Код товара - цена)</remarks>
        /// </summary>
        public bool IsValidPrice { get; set; }

        /// <summary>
        /// Получает дату последнего изменения цены
        /// </summary>
		public DateTime? LastChangePrice { get; set; }

        /// <summary>
        /// Уровень отображения возвращается с сервера в момент скана по маске считывания
        /// </summary>
        public decimal ShowLevel { get; set; }

        /// <summary>
        /// Товар в матрице в момент скана возвращается с сервера в момент скана по маске считывания
        /// </summary>
        public bool IsInMatrix { get; set; }

        /// <summary>
        /// Получает кол-во товара в упаковке
        /// </summary>
        public string QuantityPackStr
        {
            get
            {
                // A zero or negative pack quantity is shown as "1".
                if (QuantityBarcode > 0)
                    return ServiceFunc.ToQuantityStr(QuantityBarcode);
                else
                    return "1";
            }
            // The setter only raises the change notification so the UI re-reads the value; the
            // value assigned is ignored. The same holds for CategoryNameStr and IsPrintedStr.
            set
            {
                OnPropertyChanged("QuantityPackStr");
            }
        }

        /// <summary>
        /// Наименование категории в виде строки
        /// </summary>
        public string CategoryNameStr
        {
            get
            {
                return CategoryName;
            }
            set
            {
                OnPropertyChanged("CategoryNameStr");
            }
        }

        /// <summary>
        /// Признак напечатан или нет в виде строки
        /// </summary>
        public string IsPrintedStr
        {
            get
            {
                if (!IsPrinted)
                    return "Не напечатан";
                else
                    return "Напечатан";
            }
            set
            {
                OnPropertyChanged("IsPrintedStr");
            }
        }

        /// <summary>
        /// Получает отображаемый текст
        /// </summary>
        public string LastChangePriceText
        {
            get
            {
                // Both null and DateTime.MinValue mean the date is unknown.
                if (LastChangePrice == null || LastChangePrice == DateTime.MinValue)
                    return "Нет данных";
                return ServiceFunc.DateTimeToStr(Convert.ToDateTime(LastChangePrice));
            }
        }

        public PCTRLogRow()
        {
        }

        /// <summary>
        /// Создает новый объект
        /// </summary>
        public PCTRLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, 
            DateTime datetime, bool isShowCheck, int measurementId, decimal? priceBC, int? priceCategory, 
            bool isPrinted, string categoryName, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, 0, "", datetime, true, isShowCheck, measurementId, 0, DateTime.MinValue, "", 0, false, "",false, isAlcohol)
        {
            this.PriceBC = priceBC;
            this.PriceCategory = priceCategory;
            this.IsPrinted = isPrinted;
            this.CategoryName = categoryName;
        }

        /// <summary>
        /// Создает копию данного объекта
        /// </summary>
        public PCTRLogRow Copy()
        {
            // IsValidPrice, LastChangePrice, ShowLevel, IsInMatrix and RemainStart are not passed,
            // so the copy gets their defaults.
            return new PCTRLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, TimeScan, IsShowCheck, 
                MasurementId, PriceBC, PriceCategory, IsPrinted, CategoryName, IsAlcohol);
        }

        /// <summary>
        /// Очищает поля
        /// </summary>
        public override void Empty()
        {
            base.Empty();
            PriceBC = null;
            PriceCategory = null;
            IsPrinted = false;
            CategoryName = string.Empty;
            // Valid is the default; only CheckPrice marks a mismatch.
            IsValidPrice = true;
            RemainStart = 0;
            ShowLevel = 0;
            IsInMatrix = false;
        }
    }
}
