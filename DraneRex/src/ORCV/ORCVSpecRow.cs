/*
 * A receipt order specification row that adds received, deviation and WE quantities and a purchase
 * price limit to PROCSpecRow. Its string properties format these quantities for binding. RowColor
 * classifies the row's progress by comparing the scanned quantity with the remaining ordered
 * quantity and the allowed deviation. The RowColor and BackColor setters ignore the assigned value
 * and only raise change notifications, so bindings re-read the computed getters.
 */
using Xamarin.Forms;

using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Interfaces;
using DraneRex.Core;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Строка спецификации заказа на приход
    /// </summary>
    public class ORCVSpecRow : PROCSpecRow
    {
        public decimal QuantityReceived { get; set; }       // Количество принятого
        public decimal QuantityDeviation { get; set; }      // Максимальная сумма отклонения
        public decimal QuantityWE { get; set; }
        public decimal? MaxPrice { get; set; }      // Максимальная цена закупки
        public bool? WithDue { get; set; }      // Наличие скидки
        public bool IsByWE { get; set; }
        public string ID { get; set; }  // Номер заказа на приход    
        public int CountOR { get; set; }        // Количество заказов 
        public int MasurementId { get; set; }   // 0 -- шт., 1 -- кг.

        public string Order      // Номер заказа на приход
        {
            // An ID of "123" gives " (123)", and a null or empty ID gives "".
            get { return !string.IsNullOrEmpty(ID) ? string.Format(" ({0})", ID) : ""; }
        }

        public string QuantityWEStr
        {
            get
            {
                // The WE quantity is shown only for IsByWE rows and is blank otherwise.
                return !IsByWE ? "" : ServiceFunc.ToQuantityStr(QuantityWE);
            }
        }

        public string QuantityReceivedStr
        {
            get { return ServiceFunc.ToQuantityStr(QuantityReceived); }
        }

        public string QuantityAndReceivedStr
        {
            get { return QuantityStr + "/" + QuantityReceivedStr; }
        }

        public string QuantityWEAndReceivedStr
        {
            // Returns only the WE string, with no received part appended.
            get { return QuantityWEStr; }
        }

        public string QuantityNotReceivedStr
        {
            // Remaining equals ordered minus scanned minus received, so 10, 3 and 5 give 2.
            // Over-scanning makes it negative.
            get { return ServiceFunc.ToQuantityStr(Quantity - QuantityScan - QuantityReceived); }
        }

        public string QuantityDeviationStr
        {
            get { return (QuantityDeviation == 0) ? "" : ServiceFunc.ToQuantityStr(QuantityDeviation); }
        }

        public override string Title
        {
            // A row without an Article is titled as an unknown barcode.
            get { return !string.IsNullOrEmpty(Article) ? ShortName : "Неизвестный штрихкод"; }
        }

        public string IDorCount
        {
            // Если есть больше одной строки по данному товару
            get { return CountOR > 1 ? string.Format("(кол. зак: {0})", CountOR) : Order; }
        }

        new public Color RowColor
        {
            get 
            {
                // The first matching branch wins, and packing rows override every quantity check.
                // Because && binds tighter than ||, each IsByWE clause is an independent
                // alternative. Example: with Quantity 10, Received 4 and Deviation 2, the
                // remaining quantity is 6. A scan of 6 gives green, 7 or 8 gives gold, 9 gives
                // pink, 1 to 5 gives turquoise and 0 gives EditColor.
                if (IsPacking)
                    return Color.Gainsboro;
                else if (IsByWE && QuantityWE == 0.0m)
                    return Color.LightSlateGray;
                // Полностью принято
                else if (Quantity - QuantityReceived == QuantityScan || IsByWE && QuantityWE == QuantityScan)
                    return Color.PaleGreen;
                // Принято в пределах отклонения
                else if (Quantity - QuantityReceived < QuantityScan && Quantity - QuantityReceived + QuantityDeviation >= QuantityScan || IsByWE && QuantityWE < QuantityScan)
                    return Color.Gold;
                // Принято без учета отклонений
                else if (Quantity - QuantityReceived + QuantityDeviation < QuantityScan)
                    return Color.Pink;
                // Частично принято
                else if (QuantityScan > 0)
                    return Color.PaleTurquoise;
                return BaseControl.EditColor;
            }
            // Для запуска OnPropertyChanged
            set
            {
                // The value is discarded, and assigning anything just refreshes bindings.
                OnPropertyChanged("RowColor");
            }
        }

        public override Color BackColor
        {
            get 
            {
                // A selected row shows the selection background instead of its status colour.
                return IsSelected ? BaseControl.BackGroundColor : RowColor; 
            }
            // Для запуска OnPropertyChanged
            set
            {
                // Also notifies RowColor and ArticleFA, whose bound values are refreshed together
                // with the background.
                OnPropertyChanged("BackColor");
                OnPropertyChanged("RowColor");
                OnPropertyChanged("ArticleFA");
            }
        }

        public string MaxPriceHeader
        {
            get
            {
                // The header text comes from ORCVLogRow and depends on WithDue.
                return ORCVLogRow.GetMaxPriceHeader(WithDue);
            }
        }

        public Color MaxPriceColor
        {
            get
            {
                // The error colour is used only when a nonzero MaxPrice is set and Price exceeds
                // it. For example, MaxPrice 100 with Price 120 gives the error colour, while a
                // null or zero MaxPrice never does.
                return (MaxPrice != null && MaxPrice != 0 && Price > MaxPrice) 
                    ? BaseControl.ErrorColor
                    : BaseControl.TextColor;
            }
        }
    }
}
