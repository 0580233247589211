/*
 * Spec row for IWFR that compares the expected Quantity with QuantityScan. It produces a signed
 * deviation and a status color, and selection overrides that color.
 */
using Xamarin.Forms;

using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Scanner;
using static DraneRex.Controls.BaseControl;
using DraneRex.Objects;

namespace DraneRex.IWFR
{
    //
    // Summary:
    //     Класс для работы со строками суперспецификации (табл. SM_PROC_SPEC)
    public class IWFRSpecRow : PROCSpecRow
    {
        public string QuantityDeviatonStr
        {
            get
            {
                // Scanned minus expected: Quantity 10 with QuantityScan 7 gives -3, and with 12
                // gives 2.
                return ServiceFunc.ToQuantityStr(QuantityScan - this.Quantity);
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

        public Color RowColor
        {
            get
            {
                // Checks run in order: exact match is green, surplus is gold, partly scanned is
                // turquoise, and nothing scanned gets the edit color. For example, 10 expected and
                // 0 scanned falls through to EditColor.
                if(this.Quantity == this.QuantityScan)
                    return Color.PaleGreen;
                if(this.QuantityScan - this.Quantity > 0)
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
                // The value is ignored; the three notifications make bindings refresh both colors
                // and ArticleFA together.
                OnPropertyChanged("BackColor");
                OnPropertyChanged("RowColor");
                OnPropertyChanged("ArticleFA");
            }
        }
        public IWFRSpecRow() : base() { }
    }

}
