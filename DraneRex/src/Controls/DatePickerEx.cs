/*
 * Date picker that shows day.month.year, using the app text colour and the screen-based text
 * height.
 */
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    public class DatePickerEx : DatePicker
    {
        public DatePickerEx()
        {
            Format = "dd.MM.yyyy";
            TextColor = BaseControl.TextColor;
            FontSize = MainActivity.BaseControl.TextHeight;
        }
    }
}
