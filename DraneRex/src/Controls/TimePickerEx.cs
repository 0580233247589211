/*
 * A time picker showing 24-hour hours and minutes in the app's text colour and size.
 */
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    public class TimePickerEx : TimePicker
    {
        public TimePickerEx()
        {
            Format = "HH:mm";
            TextColor = BaseControl.TextColor;
            FontSize = MainActivity.BaseControl.TextHeight;
        }
    }
}
