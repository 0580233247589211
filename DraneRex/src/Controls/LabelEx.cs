/*
 * A label whose font size follows an integer index. The bindable TextSizeIndex (default 3) is
 * mapped through GetTextSizeByIndex in the constructor and again on every change.
 */
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Надпись, размер шрифта которой задаётся индексом (BaseControl.GetTextSizeByIndex).
    /// </summary>
    public class LabelEx : Label
    {
        public static readonly BindableProperty TextSizeIndexProperty = BindableProperty.Create("TextSizeIndex", typeof(int),
            typeof(LabelEx), 3, propertyChanged: (bindable, oldVal, newVal) =>
                ((LabelEx)bindable).FontSize = MainActivity.BaseControl.GetTextSizeByIndex((int)newVal));

        public int TextSizeIndex
        {
            get { return (int)GetValue(TextSizeIndexProperty); }
            set { SetValue(TextSizeIndexProperty, value); }
        }

        public LabelEx()
        {
            TextColor = BaseControl.TextColor;
            // propertyChanged does not fire for the default value, so without this line index 3
            // would never set FontSize.
            FontSize = MainActivity.BaseControl.GetTextSizeByIndex(TextSizeIndex);
        }
    }
}
