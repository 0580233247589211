using System;
using System.Collections.Generic;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.PORD
{
    /// <summary>
    /// Информация о товаре из карточки товара
    /// Используется для заказа товаров поставщику
    /// </summary>
    [Serializable]
    public class SmtCardRecordPORD
    {
        /// <summary>
		/// Артикул
		/// </summary>
		private readonly string _article;

        /// <summary>
        /// Наименование товара
        /// </summary>
        private string _shortName;

        /// <summary>
		/// Единица измерения
		/// </summary>
		private readonly string _measurement;

        /// <summary>
        /// Цена товара
        /// </summary>
        private readonly decimal _price;

        /// <summary>
        /// Цена товара является цена акции
        /// </summary>
        private readonly bool _isMarketingPrice;

        /// <summary>
        /// Признак маркированного товара DM
        /// </summary>
        private readonly bool _isMarked;

        /// <summary>
        /// Штриход найденного товара
        /// </summary>
        private readonly string _barcode;

        /// <summary>
        /// Страна производства
        /// </summary>
        private readonly string _country;

        /// <summary>
        /// Остаток в точке
        /// </summary>
        private readonly decimal _reminder;

        /// <summary>
        /// Строка в которой был найден этот товар
        /// </summary>
        private readonly string _findStr;

        /// <summary>
        /// Признак весового товара
        /// </summary>
        private readonly bool _isWeight;

        /// <summary>
        /// Признак алкогольного товара
        /// </summary>
        private readonly bool _isAlcohol;

        /// <summary>
        /// Дата акции
        /// </summary>
        private DateTime actionDate;

        /// <summary>
        /// Свойства товара
        /// </summary>
        private SmtCardProperties[] properties;

        /// <summary>
		/// Остатки по складам
		/// </summary>
		private SmtStocks stocks;

        /// <summary>
        /// Passed through the constructor unchanged and only read back through DataType; nothing in
        /// this class interprets the value.
        /// </summary>
        private readonly int _dataType;

        private readonly int _dataSubType;

        #region Конструкторы

        /// <summary>
        /// Создает объект
        /// </summary>
        /// <param name="article">Артикул</param>
        /// <param name="shortName">Наименование товара</param>
        /// <param name="measurement">Единица измерения</param>
        /// <param name="price">Цена товара</param>
        /// <param name="isMarketingPrice">Цена акционная?</param>
        /// <param name="isMarked">Товар маркированный (DM)</param>
        /// <param name="barcode">Штриход товара</param>
        /// <param name="country">Страна производства</param>
        /// <param name="reminder">Остаток в точке</param>
        /// <param name="findStr">Строка поиска</param>
        /// <param name="isWeight">Весовой товар</param>
        /// <param name="isAlcohol">Алкогольный товар</param>
        /// <param name="dataType">Типы данных по умолчанию</param>
        /// <param name="dataSubType">Подтипы данных по умолчанию</param>
        public SmtCardRecordPORD(string article, string shortName, string measurement, decimal? price, 
            bool isMarketingPrice, bool isMarked, string barcode, string country, decimal reminder,
            string findStr, bool isWeight, bool isAlcohol, int dataType, int dataSubType)
        {
            this._article = article;
            this._shortName = shortName;
            this._measurement = measurement;
            // Convert.ToDecimal on a null decimal? yields 0, so a card without a price gets Price
            // 0 rather than failing.
            this._price = Convert.ToDecimal(price);
            this._isMarketingPrice = isMarketingPrice;
            this._isMarked = isMarked;
            this._barcode = barcode;
            this._country = country;
            this._reminder = reminder;
            this._findStr = findStr;
            this._isWeight = isWeight;
            _isAlcohol = isAlcohol;
            _dataType = dataType;
            _dataSubType = dataSubType;
        }

        #endregion

        #region Свойства

        /// <summary>
		/// Получает артикул
		/// </summary>
		public string Article
        {
            get { return _article; }
        }

        /// <summary>
        /// Получает наименование товара
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
        }

        /// <summary>
		/// Получает единицу измерения
		/// </summary>
		public string Measurement
        {
            get { return _measurement; }
        }

        /// <summary>
        /// Получает цену товара
        /// </summary>
        public decimal Price
        {
            get { return _price; }
        }

        /// <summary>
        /// Получает признак цена акционная
        /// </summary>
        public bool IsMarketingPrice
        {
            get { return _isMarketingPrice; }
        }

        /// <summary>
        /// Получает признак товар маркированный (DM)
        /// </summary>
        public bool IsMarked
        {
            get { return _isMarked; }
        }

        /// <summary>
        /// Получает штриход товара
        /// </summary>
        public string Barcode
        {
            get { return _barcode; }
        }

        /// <summary>
        /// Получает страну производства
        /// </summary>
        public string Country
        {
            get { return _country; }
        }

        /// <summary>
        /// Получает остаток в точке
        /// </summary>
        public decimal Reminder
        {
            get { return _reminder; }
        }

        /// <summary>
        /// Получает строку поиска
        /// </summary>
        public string FindStr
        {
            get { return _findStr; }
        }

        /// <summary>
        /// Получает признак весового товара
        /// </summary>
        public bool IsWeight
        {
            get { return _isWeight; }
        }

        /// <summary>
        /// Получает признак алкогольного товара
        /// </summary>
        public bool IsAlcohol
        {
            get { return _isAlcohol; }
        }

        /// <summary>
        /// Типы данных по умолчанию
        /// </summary>
        public int DataType
        {
            get { return _dataType; }
        }

        /// <summary>
        /// Подтипы данных по умолчанию
        /// </summary>
        public int DataSubType
        {
            get { return _dataSubType; }
        }

        /// <summary>
        /// Наименование товара
        /// </summary>
        public string GetShortName()
        {
            return _shortName;
        }

        /// <summary>
        /// Наименование товара
        /// </summary>
        public void SetShortName(string name)
        {
            _shortName = name;
        }

        #endregion

        /// <summary>
        /// Основные размеры для всех компонентов
        /// </summary>
        BaseControl BaseControl => MainActivity.BaseControl;

        #region Дополнительные свойства для биндинга списка найденных

        /// <summary>
        /// Строка поиска с маленькой буквы
        /// </summary>
        public string FindStrLower
        {
            // Lower-cased once per read so the match below ignores case; GetFormattedValue
            // compares this against the lower-cased field value.
            get
            {
                return FindStr.ToLower();
            }
        }

        /// <summary>
        /// Получает наименование товара с выделенной шрифтом
        /// </summary>
        public FormattedString FormattedName
        {
            get { return GetFormattedValue(ShortName, Color.Maroon); }
        }

        /// <summary>
        /// Получает артикул с выделенной шрифтом
        /// </summary>
        public FormattedString FormattedArticle
        {
            // The article gets the theme text colour, while the name is always drawn in maroon.
            get { return GetFormattedValue(Article, BaseControl.TextColor); }
        }
                
        /// <summary>
		/// Получает штриход товара с выделенной шрифтом
		/// </summary>
		public FormattedString FormattedBarcode
        {
            // An empty or null barcode gives an empty FormattedString, so the list row shows
            // nothing instead of a bare "(ШК: )".
            get
            {
                FormattedString result = new FormattedString();
                if (!string.IsNullOrEmpty(Barcode))
                {
                    // The highlighted span is searched in the decorated text, so a search string
                    // that matches the prefix text is highlighted too.
                    string str = "(ШК: " + Barcode + ")";
                    result = GetFormattedValue(str, BaseControl.TextColor);
                }
                return result;
            }
        }

        /// <summary>
		/// Получает цену в строковом формате
		/// </summary>
		public string PriceStr
        {
            get
            {
                return ServiceFunc.ToPriceStr(Price);
            }
        }

        /// <summary>
        /// Получает процент с остатком в строковом формате
        /// </summary>
        public string ReminderStr
        {
            get
            {
                return ServiceFunc.ToQuantityStr(_reminder);
            }
        }

        /// <summary>
        /// Получает единицу измерения в заключенную в круглые скобки
        /// </summary>
        public string MeasurementStr
        {
            get
            {
                return "(" + _measurement + ")";
            }
        }

        /// <summary>
        /// Получает начало строки для надписи цены в зависимости от цены акции
        /// </summary>
        public string PriceLStr
        {
            // The "A" suffix marks a promotional price; PriceColor switches to dark orange under
            // the same flag.
            get
            {
                if (!this.IsMarketingPrice)
                {
                    return "Цена: ";
                }
                else
                {
                    return "ЦенаA: ";
                }
            }
        }

        /// <summary>
        /// Получает цвет цены товара в зависимости от цены акции
        /// </summary>
        public Color PriceColor
        {
            get
            {
                if (!this.IsMarketingPrice)
                {
                    return BaseControl.TextColor;
                }
                else
                {
                    return Color.DarkOrange;
                }
            }
        }

        /// <summary>
        /// Создает выделенный строковый объект
        /// </summary>
        /// <param name="valueInStr">Исходная строка</param>
        /// <param name="foreColor">Цвет шрифта</param>
        private FormattedString GetFormattedValue(string valueInStr, Color foreColor)
        {
            // Выделение подстроки, которая уже подходит под шаблон фильтра
            string strLower = valueInStr.ToLower();
            FormattedString result = new FormattedString();
            // ind is where the text not yet emitted begins and last is the next match start; both
            // index the lower-cased copy and the original alike, so spans keep the original letter
            // case.
            int ind = 0;
            int last = FindStrLower.Length > 0 ? strLower.IndexOf(FindStrLower) : -1;
            while (last >= 0)
            {
                string str = valueInStr.Substring(ind, last - ind);
                if (str.Length > 0)
                    result.Spans.Add(new Span()
                    {
                        Text = str,
                        FontAttributes = FontAttributes.None,
                        ForegroundColor = foreColor,
                        FontSize = BaseControl.TextHeight
                    });

                // The match length is taken from FindStr, not the lower-cased string, which
                // assumes lower-casing leaves the length unchanged.
                str = valueInStr.Substring(last, FindStr.Length);
                ind = FindStr.Length + last;
                result.Spans.Add(new Span()
                {
                    Text = str,
                    FontAttributes = FontAttributes.None,
                    BackgroundColor = Color.LightGray,
                    ForegroundColor = foreColor,
                    FontSize = BaseControl.TextHeight
                });

                // The search resumes right after the previous match, so matches never overlap.
                last = strLower.IndexOf(FindStrLower, ind);
            }

            // Text after the last match, or the whole value when nothing matched, goes out as one
            // plain span.
            if (ind < strLower.Length)
            {
                string str = valueInStr.Substring(ind, strLower.Length - ind);
                result.Spans.Add(new Span()
                {
                    Text = str,
                    FontAttributes = FontAttributes.None,
                    ForegroundColor = foreColor,
                    FontSize = BaseControl.TextHeight
                });
            }

            return result;
        }

        /// <summary>
        /// Получает дату акции
        /// </summary>
        public DateTime ActionDate
        {
            get
            {
                return actionDate;
            }
            private set
            {
                actionDate = value;
            }
        }

        /// <summary>
        /// Получает свойства товара
        /// </summary>
        public SmtCardProperties[] Properties
        {
            get
            {
                return properties;
            }
            private set
            {
                properties = value;
            }
        }

        /// <summary>
        /// Получает остатки по складам
        /// </summary>
        public SmtStocks Stocks
        {
            get
            {
                return stocks;
            }
            private set
            {
                stocks = value;
            }
        }

        /// <summary>
        /// Устанавливет дополнительные свойства
        /// </summary>
        /// <param name="actionDate">Дата акции</param>
        /// <param name="properties">Свойства товара</param>
        /// <param name="stocks">Остатки по складам</param>
        public void SetAdditionalParam(DateTime actionDate, SmtCardProperties[] properties, SmtStocks stocks)
        {
            this.ActionDate = actionDate;
            this.Properties = properties;
            this.Stocks = stocks;
        }

        /// <summary>
        /// Flattens the card properties into rows keyed by this card's article. Properties must be
        /// set through SetAdditionalParam first, otherwise the loop reads a null array.
        /// </summary>
        public List<Smt_Props> GetProps()
        {
            List<Smt_Props> lst = new List<Smt_Props>();
            foreach (SmtCardProperties p in this.Properties)
            {
                Smt_Props prop = new Smt_Props
                {
                    Article = _article,
                    PropId = p.PropId,
                    PropVal = p.PropVal,
                    PropName = p.PropName
                };
                lst.Add(prop);
            }
            return lst;
        }

        #endregion

        /// <summary>
        /// Получает строку даты акции
        /// </summary>
        public string MarketingDataStr
        {
            get
            {
                // The date is shown only for a promotional price; otherwise an empty string lets
                // the label collapse.
                if (IsMarketingPrice)
                {
                    return "Акция до: " + ServiceFunc.DateTimeToStr(ActionDate);
                }
                return string.Empty;
            }
        }
    }
}
