using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Квадратная кнопка с картинкой (назад, фильтр, камера...). Нажатие вызывает OnClick.
    /// </summary>
    public class ButtonSquare : Button
    {
        public ButtonSquare()
        {
            WidthRequest = MainActivity.BaseControl.MinSizeButton;
            HeightRequest = MainActivity.BaseControl.MinSizeButton;
            BackgroundColor = BaseControl.MainColor;
            TextColor = BaseControl.EditColor;
            Clicked += (sender, e) => OnClick();
        }

        public virtual void OnClick()
        {
        }
    }
}
