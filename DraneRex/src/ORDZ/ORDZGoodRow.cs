/*
 * Presentation side of a specification row for the supplier-order job. It turns the row's decimal
 * quantities into display strings and derives a suggested order amount from the stock levels. It
 * picks row, barcode and title styling from the selection, the entered quantity and the marketing
 * flag. Changing IsSelected raises change notifications for the colours that depend on it, and the
 * layout sizes come from the shared BaseControl on MainActivity. Copy produces a new row carrying
 * the same data values.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Core;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Строка спецификации
    /// </summary>
    public partial class ORDZGoodRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Значение потребности в заказываемом количестве
        /// </summary>
        public string OrderOfferStr
        {
            get
            {
                // Demand arises only when remaining stock is below MinLevel plus ShowLevel. The
                // amount then tops up to MaxLevel plus ShowLevel, with negative stock counted as
                // zero and the result clamped at zero. Example: MinLevel 5, ShowLevel 2, MaxLevel
                // 10 and RemainCurrent 3 give 7 > 3, so 10 + 2 − 3 = 9; with RemainCurrent −4 the
                // result is 12.
                if (MinLevel + ShowLevel > RemainCurrent)
                    return Math.Max(MaxLevel + ShowLevel - (RemainCurrent < decimal.Zero ? decimal.Zero : RemainCurrent), decimal.Zero).ToQuantityStr();
                return "0";
            }
        }
        /// <summary>
        /// Значение предложения в заказываемом количестве (Кр)
        /// </summary>
        public string OrderQtyStr
        {
            get
            {
                // With a supply date, the text is the offer, a single backslash, then QuantityWE,
                // and a zero QuantityWE appears as "--" instead of a number.
                if (IsSuplDate)
                {
                    string str = string.Empty;
                    if (QuantityWE == 0)
                        str = "--";
                    else
                        str = QuantityWE.ToQuantityStr();
                    return OrderOffer.ToQuantityStr() + "\\" + str;
                }
                else
                    return OrderOffer.ToQuantityStr();
            }
        }
        /// <summary>
        /// Значение текущего остатка
        /// </summary>
        public string RemainCurrentStr => RemainCurrent.ToQuantityStr();
        /// <summary>
        /// Значение показателя наличия
        /// </summary>
        public string ShowLevelStr => ShowLevel.ToQuantityStr();
        /// <summary>
        /// Отображение виртуального МАХ.
        /// </summary>
        public string MaxLevelStr => MaxLevel.ToQuantityStr();
        /// <summary>
        /// Отображение виртуального MIN.
        /// </summary>
        public string MinLevelStr => MinLevel.ToQuantityStr();
        /// <summary>
        /// Значение СУЕ
        /// </summary>
        public string SaleRateStr => SaleRate.ToQuantityStr();

        /// <summary>
        /// Отображение заказываемого количества
        /// </summary>
        public string QuantityStrVal => Quantity.ToQuantityStr();

        /// <summary>
        /// Отображение кратности заказа
        /// </summary>
        public string PackSizeStr => PackSize.ToQuantityStr();
        /// <summary>
        /// Минимально возможное количество
        /// </summary>
        public string MinQuantityStr => MinQuantity.ToQuantityStr();
        /// <summary>
        /// Остаток поставщика
        /// </summary>
        public string SupplRemainStr => SupplRemain.ToQuantityStr();
        /// <summary>
        /// Кол-во в пути
        /// </summary>
        public string AwaitedQuantityStr => AwaitedQuantity.ToQuantityStr();

        /// <summary>
        /// Zero counts as a supplier remain; only negative values make this false.
        /// </summary>
        public bool IsSupplRemain => SupplRemain >= 0;

        public string SupplDateStr
        {
            get
            {
                // DateTime.MinValue marks an absent supply date, which is shown as an empty date
                // mask instead of a formatted date.
                if (SupplyDate == DateTime.MinValue)
                    return "  .  .    ";
                return SupplyDate.DateToStr();
            }
        }

        /// <summary>
        /// Выбран
        /// </summary>
        public bool IsSelected
        {
            get => _selected;
            // The setter raises no change for IsSelected itself, only for BackColor and
            // BarCodeColor, which both read the selection.
            set
            {
                _selected = value;
                OnPropertyChanged("BackColor");
                OnPropertyChanged("BarCodeColor");
            }
        }

        /// <summary>
        /// Возможен ввод кол-ва в виде дробной части
        /// </summary>
        public bool IsNotScale => string.IsNullOrEmpty(SubArticle);

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public virtual string Title
        {
            get => NumRow + ". " + Article + " " + ShortName + " " + SubArticle.FormatSubArticleString();
        }

        public Color BarCodeColor
        {
            get => IsSelected ? Color.White : Color.DarkOliveGreen;
            // The assigned value is ignored; assigning anything only raises a change notification
            // so bound views re-read the getter.
            set
            {
                OnPropertyChanged("BarCodeColor");
            }
        }

        public FontAttributes TitleFA
        {
            get => IsMarketingCQ ? FontAttributes.Bold : FontAttributes.None;
        }

        public Color BackColor
        {
            get
            {
                // Unselected rows show RowColor; a selected row uses the common background colour
                // regardless of quantity.
                if (!IsSelected)
                    return RowColor;
                return BaseControl.BackGroundColor;
            }
            set 
            { 
                OnPropertyChanged("BackColor");
            }
        }

        public Color RowColor
        {
            get
            {
                // Any positive entered quantity marks the row green; zero or a negative quantity
                // keeps the edit colour.
                if (Quantity > decimal.Zero)
                    return Color.PaleGreen;
                return BaseControl.EditColor;
            }
        }

        /// <summary>
        /// Both sizes scale the shared BaseControl metrics: 2.3 text heights for the text block and
        /// 48% of the screen width for the quantities block, rounded by Convert.ToInt32.
        /// </summary>
        public int TextLayoutHeight => Convert.ToInt32(MainActivity.BaseControl.TextHeight * 2.3);
        public int QuantityesLayoutWidth => Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.48);

        public ORDZGoodRow Copy()
        {
            // Selection state is not among the copied values.
            return new ORDZGoodRow()
            {
                NumRow = NumRow,
                Article = Article,
                SubArticle = SubArticle,
                ShortName = ShortName,
                RemainCurrent = RemainCurrent,
                ShowLevel = ShowLevel,
                MaxLevel = MaxLevel,
                MinLevel = MinLevel,
                SaleRate = SaleRate,
                SupplyDate = SupplyDate,
                OrderOffer = OrderOffer,
                Quantity = Quantity,
                PackSize = PackSize,
                MinQuantity = MinQuantity,
                SupplRemain = SupplRemain,
                AwaitedQuantity = AwaitedQuantity,
                MasurementId = MasurementId,
                IsMarketingCQ = IsMarketingCQ
            };
        }
    }
}
