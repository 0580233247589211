using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Многострочное поле ввода (коды марок, номера документов). Text не бывает null.
    /// </summary>
    public class EditBoxMS : Editor
    {
        public EditBoxMS()
        {
            Text = string.Empty;
            TextColor = BaseControl.TextColor;
            BackgroundColor = BaseControl.EditColor;
            FontSize = MainActivity.BaseControl.TextHeight;
            AutoSize = EditorAutoSizeOption.TextChanges;
        }

        public void HideKeyboard()
        {
            Unfocus();
        }
    }
}
