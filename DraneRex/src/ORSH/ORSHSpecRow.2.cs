/*
 * Specification row for the shipment job that colours itself by comparing the scanned quantity
 * with what is still left to ship. It hides the order and shipped figures once a client order is
 * accepted.
 */
using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;


namespace DraneRex.ORSH
{
    /// <summary>
    /// Элемент спецификации для пересчета
    /// </summary>
    public class ORSHSpecRow : PROCSpecRow
    {
        public string QuantityAndShipedStr => $"{QuantityStr}/{QuantityShipedStr}";
        public string QuantityShipedStr => QuantityShipped.ToQuantityStr();
        /// <summary>
        /// Example: Quantity 10, QuantityScan 3 and QuantityShipped 2 show 5.
        /// </summary>
        public string QuantityNotShipedStr => (Quantity - QuantityScan - QuantityShipped).ToQuantityStr();

        public override string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(Article))
                    return ShortName;
                return "Неизвестный штрихкод";
            }
        }

        public bool IsViewNotShipped => IsNotPacking && !IsOCAccepted;
        public bool IsViewOrder => !IsOCAccepted;
        public bool IsViewShipped => !IsOCAccepted;

        public Color RowColor
        {
            get
            {
                if (IsPacking)
                    return Color.Gainsboro;
                if (!IsOCAccepted)
                {
                    // Remaining equals Quantity minus QuantityShipped. With Quantity 10 and 4
                    // shipped, scanning 6 gives green, 7 gives pink, 2 gives turquoise, and 0
                    // falls through to the edit colour. Packing rows are grey before any
                    // comparison.
                    if (Quantity - QuantityShipped == QuantityScan)
                        return Color.PaleGreen;
                    if (Quantity - QuantityShipped < QuantityScan)
                        return Color.Pink;
                    if (QuantityScan > decimal.Zero)
                        return Color.PaleTurquoise;
                }
                return BaseControl.EditColor;
            }
            set => OnPropertyChanged("RowColor");
        }

        public override Color BackColor 
        {
            get 
            {
                if (!IsSelected)
                    return RowColor;
                return BaseControl.BackGroundColor;
            }
            // The assigned value is ignored; the setter only refreshes the BackColor, RowColor and
            // ArticleFA bindings.
            set
            {
                OnPropertyChanged("BackColor");
                OnPropertyChanged("RowColor");
                OnPropertyChanged("ArticleFA");
            }
        }
        public ORSHSpecRow()
        {
        }
    }
}
