/*
 * Preset rounded label that starts as the text "5" in edit colour on red, with size index 5.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    public class LabelFilterQty : LabelRounded
    {
        public LabelFilterQty()
        {
            TextColor = BaseControl.EditColor;
            BackgroundColor = Color.Red;
            TextSizeIndex = 5;
            Text = "5";
        }
    }
}
