/*
 * Spec row for IWTO in which quantities already shipped count toward the expected Quantity. It
 * gives a signed deviation, a shipped-quantity string and a status color that selection overrides.
 */
using Xamarin.Forms;

using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Scanner;
using static DraneRex.Controls.BaseControl;
using DraneRex.Objects;

namespace DraneRex.IWTO
{
    //
    // Summary:
    //     Класс для работы со строками суперспецификации (табл. SM_PROC_SPEC)
    public partial class IWTOSpecRow : PROCSpecRow
    {
        public string QuantityDeviatonStr
        {
            get
            {
                // Scanned plus shipped minus expected: Quantity 10, shipped 4 and scanned 5 give
                // -1.
                return ServiceFunc.ToQuantityStr(QuantityScan - this.Quantity + QuantityShiped);
            }
        }

        public override string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(Article))
                    return ShortName;
                else
                    return "Неизвестный штрихкод";
            }
        }

        public string QuantityShipedStr
        {
            get
            {
                return ServiceFunc.ToQuantityStr(QuantityShiped);
            }
        }

        public Color RowColor
        {
            get
            {
                // Equality and surplus use scanned plus shipped, but the turquoise test looks at
                // QuantityScan alone. So Quantity 10, shipped 4 and scanned 0 falls through to
                // EditColor.
                if(this.Quantity == this.QuantityScan + this.QuantityShiped)
                    return Color.PaleGreen;
                if(this.QuantityScan + this.QuantityShiped - this.Quantity > 0)
                   return Color.Gold;
                if(this.QuantityScan > 0)
                    return Color.PaleTurquoise;
                return Controls.BaseControl.EditColor;
            }
            set
            {
                OnPropertyChanged("RowColor");
            }
        }

        public override Color BackColor
        {
            get
            {
                // Selected rows show the background color whatever their status.
                if (IsSelected)
                    return Controls.BaseControl.BackGroundColor;
                return RowColor;

            }
            set
            {
                // The value is ignored; raising all three lets bindings refresh both colors and
                // ArticleFA at once.
                OnPropertyChanged("BackColor");
                OnPropertyChanged("RowColor");
                OnPropertyChanged("ArticleFA");
            }
        }
        public IWTOSpecRow() : base() { }
    }

}
