/*
 * Two LabelRounded variants override GetBorderData: one pads left and right by half the indexed
 * text size, the other returns zero padding.
 */
using Xamarin.Forms;

namespace DraneRex.Controls
{
    public class LabelRoundedEx : LabelRounded
    {
        protected override Thickness GetBorderData()
        {
            // The right padding is one unit wider than the left, so the sides are not symmetric.
            return new Thickness(BaseControl.GetTextSizeByIndex(TextSizeIndex) / 2, 0, BaseControl.GetTextSizeByIndex(TextSizeIndex) / 2 + 1, 0);
        }
    }

    public class LabelRoundedExMax : LabelRounded
    {
        protected override Thickness GetBorderData()
        {
            return 0;
        }
    }
}
