/*
 * Vertical stack whose first child is a row holding an image and a text label. SetData changes the
 * text, background and image together. The write-only IsSendedProc picks one of two preset states,
 * and the constructor starts in the not-sent state.
 */
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Строка-сообщение внизу страниц: картинка и текст (SetData), на страницах завершения -
    /// передана ли работа (IsSendedProc). Может содержать и другие строки (CtrlInf).
    /// </summary>
    public class CtrInfoLabel : StackLayout
    {
        readonly Image _image;
        readonly LabelEx _textLB;

        public CtrInfoLabel()
        {
            Orientation = StackOrientation.Vertical;
            // Sized like a square button, so the icon matches the page's buttons.
            _image = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = MainActivity.BaseControl.MinSizeButton,
                HeightRequest = MainActivity.BaseControl.MinSizeButton
            };
            _textLB = new LabelEx { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
            Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(5),
                Children = { _image, _textLB }
            });
            IsSendedProc = false;
        }

        /// <summary>Высота строки - на три строки текста.</summary>
        public void SetHeight3Lines()
        {
            // Three text heights: with TextHeight 20, the label asks for 60.
            _textLB.HeightRequest = MainActivity.BaseControl.TextHeight * 3;
        }

        public void SetData(string text, Color backColor, string pathImage)
        {
            _textLB.Text = text;
            BackgroundColor = backColor;
            _image.Source = pathImage;
        }

        public bool IsSendedProc
        {
            // Write-only; the current state is known only from what SetData last showed.
            set
            {
                if (value)
                    SetData("Данные переданы на сервер", BaseControl.BackGroundColor, "Valid1.png");
                else
                    SetData("Работа не завершена", BaseControl.BtDisableColor, "QuestionGreen.png");
            }
        }
    }
}
