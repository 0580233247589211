/*
 * Wraps a switch with a text label on one side, so tapping the label toggles the switch as well.
 * Both labels always get the same text, font size and attributes, and IsRightText decides which
 * one is visible. Toggled is raised both for label taps and for the inner switch's own toggle
 * handler, and TextChanged is passed through from a text-change handler.
 */
using System;

using Xamarin.Forms;
using DraneRex.Core;
using Xamarin.Forms.Xaml;
using DraneRex.Droid;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchEx : ContentView
    {
        public event EventHandler Toggled;
        public event EventHandler TextChanged;

        void OnToggled(ToggledEventArgs e)
        {
            Toggled?.Invoke(this, e);
        }

        int _textSizeIndex;

        public bool IsRightText
        {
            get { return RightLbCtrl.IsVisible; }
            // Showing one label always hides the other, and the switch is aligned to the end when
            // the right label is used, otherwise to the start.
            set
            {
                RightLbCtrl.IsVisible = value;
                LeftLbCtrl.IsVisible = !value;
                SwitchCtrl.HorizontalOptions = value ? LayoutOptions.End : LayoutOptions.Start;
            }
        }

        public bool IsToggled
        {
            get { return SwitchCtrl.IsToggled; }
            set { SwitchCtrl.IsToggled = value; }
        }

        /// <summary>
        /// Reads and sets only the inner switch's enabled state, and OnClick checks this before
        /// toggling.
        /// </summary>
        public bool IsEnabled
        {
            get { return SwitchCtrl.IsEnabled; }
            set { SwitchCtrl.IsEnabled = value; }
        }

        public int TextSizeIndex
        {
            get { return _textSizeIndex; }
            set
            {
                _textSizeIndex = value;
                // Both labels look up the same size from the index so they stay identical.
                RightLbCtrl.FontSize = MainActivity.BaseControl.GetTextSizeByIndex(_textSizeIndex);
                LeftLbCtrl.FontSize = MainActivity.BaseControl.GetTextSizeByIndex(_textSizeIndex);
            }
        }

        public FontAttributes FontAttributes
        {
            get { return RightLbCtrl.FontAttributes; }
            set
            {
                RightLbCtrl.FontAttributes = value;
                LeftLbCtrl.FontAttributes = value;
            }
        }

        public String Text
        {
            // Reads only the left label, which is enough because the setter writes the same value
            // to both.
            get { return SafeString.AvoidNull(LeftLbCtrl.Text); }
            set
            {
                LeftLbCtrl.Text = value;
                RightLbCtrl.Text = value;
            }
        }

        void OnTextChange(EventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }

        public SwitchEx()
        {
            InitializeComponent();

            BaseControl baseCtrl = MainActivity.BaseControl;

            LeftLbCtrl.TextColor = BaseControl.TextColor;
            // These sizes are replaced at the end of the constructor, when TextSizeIndex is set to
            // 2.
            LeftLbCtrl.FontSize = baseCtrl.TextHeight;
            RightLbCtrl.TextColor = BaseControl.TextColor;
            RightLbCtrl.FontSize = baseCtrl.TextHeight;

            // One recognizer is shared by both labels, so a tap on whichever label is visible runs
            // OnClick.
            var tapGestureRecognizer = new TapGestureRecognizer();
            LeftLbCtrl.GestureRecognizers.Add(tapGestureRecognizer);
            RightLbCtrl.GestureRecognizers.Add(tapGestureRecognizer);
            tapGestureRecognizer.Tapped += OnClick;

            this.TextSizeIndex = 2;
        }



        protected void OnClick(Object sender, EventArgs e)
        {
            if (IsEnabled)
            {
                // Toggled receives the new state, the inverse of the current one, before the
                // switch itself is flipped on the next line.
                OnToggled(new ToggledEventArgs(!SwitchCtrl.IsToggled));
                SwitchCtrl.IsToggled = !SwitchCtrl.IsToggled;
            }
        }

        protected void OnSwitchToggled(Object sender, ToggledEventArgs e)
        {
            OnToggled(e);
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            OnTextChange(e);
        }
    }
}
