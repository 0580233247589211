/*
 * Puts a CheckBox and a LabelEx in one horizontal row, with the bindable Checked property as the
 * value both sides follow. A change on the box reaches Checked through OnCheckChanged, and a
 * change to Checked reaches the box through the property callback. Subclasses can override both
 * hooks to change how clicks on the box or the text are handled.
 */
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Флажок с надписью. Checked связывается в обе стороны (строки списков: IsSelect, IsChecked);
    /// нажатие на надпись переключает флажок, пока он доступен.
    /// </summary>
    public class CheckBoxEx : ContentView
    {
        protected readonly CheckBox CheckCtrl;
        protected readonly LabelEx TextLB;

        /// <summary>
        /// The callback runs only when the value actually differs, so the round trip box → Checked
        /// → box stops after one pass.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create("Checked", typeof(bool),
            typeof(CheckBoxEx), false, BindingMode.TwoWay,
            propertyChanged: (bindable, oldVal, newVal) => ((CheckBoxEx)bindable).CheckCtrl.IsChecked = (bool)newVal);

        public bool Checked
        {
            get { return (bool)GetValue(CheckedProperty); }
            set { SetValue(CheckedProperty, value); }
        }

        public string Text
        {
            get { return TextLB.Text; }
            // Null or empty text hides the label, so a bare checkbox leaves no empty gap beside
            // it.
            set { TextLB.Text = value; TextLB.IsVisible = !string.IsNullOrEmpty(value); }
        }

        public Color TextColor
        {
            get { return TextLB.TextColor; }
            set { TextLB.TextColor = value; }
        }

        public int TextSizeIndex
        {
            get { return TextLB.TextSizeIndex; }
            set { TextLB.TextSizeIndex = value; }
        }

        public CheckBoxEx()
        {
            CheckCtrl = new CheckBox { Color = BaseControl.MainColor, VerticalOptions = LayoutOptions.Center };
            // Every change on the inner box, including one made by the Checked callback, passes
            // through the virtual hook.
            CheckCtrl.CheckedChanged += (sender, e) => OnCheckChanged(e.Value);
            TextLB = new LabelEx { IsVisible = false, VerticalOptions = LayoutOptions.Center };

            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnTextTapped();
            TextLB.GestureRecognizers.Add(tap);

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children = { CheckCtrl, TextLB }
            };
        }

        protected virtual void OnCheckChanged(bool value)
        {
            Checked = value;
        }

        protected virtual void OnTextTapped()
        {
            // Only this view's IsEnabled is checked; a tap on the text of a disabled box changes
            // nothing.
            if (IsEnabled)
                Checked = !Checked;
        }
    }
}
