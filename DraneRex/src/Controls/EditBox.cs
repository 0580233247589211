using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Поле ввода в одну строку. Text не бывает null, поэтому вызывающие сразу берут Text.Trim().
    /// </summary>
    public class EditBox : Entry
    {
        /// <summary>Само поле ввода (для настройки клавиатуры и цвета).</summary>
        public Entry EntryCtrl => this;

        public EditBox()
        {
            Text = string.Empty;
            TextColor = BaseControl.TextColor;
            BackgroundColor = BaseControl.EditColor;
            FontSize = MainActivity.BaseControl.TextHeight;
            MinimumHeightRequest = MainActivity.BaseControl.MinSizeEdit;
        }
    }
}
