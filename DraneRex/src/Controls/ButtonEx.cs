using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Кнопка нижней панели страниц процессов.
    /// </summary>
    public class ButtonEx : Button
    {
        /// <summary>Размер картинки кнопки (Image/ImageSource) при отрисовке.</summary>
        public double ImageSize { get; set; }

        public ButtonEx()
        {
            TextColor = BaseControl.EditColor;
            BackgroundColor = BaseControl.MainColor;
            FontSize = MainActivity.BaseControl.TextHeight;
            MinimumHeightRequest = MainActivity.BaseControl.MinSizeButton;
        }
    }
}
