/*
 * Rounded pill label made of an inner label (lInfo) inside a border view (fBorder), whose corner
 * radius and horizontal padding are derived from the font size chosen by TextSizeIndex. The
 * bindable Text, TextColor and BackgroundColor properties push new values into the inner views
 * through their propertyChanged callbacks, while the CLR TextColor and BackgroundColor properties
 * set the inner views directly, bypassing the bindable store. Changing TextSizeIndex recomputes
 * the geometry through Redraw, and subclasses can override GetBorderData to change the padding.
 */
using System;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelRounded : ContentView
    {
        protected BaseControl BaseControl => MainActivity.BaseControl;

        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string),
            typeof(LabelRounded), propertyChanged: (bindable, oldVal, newVal) => ((LabelRounded)bindable).lInfo.Text = (string)newVal);

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color),
            typeof(LabelRounded), BaseControl.TextColor, propertyChanged: (bindable, oldVal, newVal) => ((LabelRounded)bindable).lInfo.TextColor = (Color)newVal);

        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create("BackgroundColor", typeof(Color),
            typeof(LabelRounded), BaseControl.TextColor, 
            propertyChanged: (bindable, oldVal, newVal) => ((LabelRounded)bindable).fBorder.BackgroundColor = (Color)newVal);

        #region Properties

        public string Text
        {
            get { return this.GetValue<string>(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public int TextSizeIndex
        {
            // The size index lives on the inner label; the setter redraws so the radius and
            // padding follow a new size.
            get { return lInfo.TextSizeIndex; }
            set
            {
                lInfo.TextSizeIndex = value;
                Redraw();
            }
        }

        public Color BackgroundColor
        {
            get { return fBorder.BackgroundColor; }
            set { fBorder.BackgroundColor = value; }
        }

        public Color TextColor
        {
            get { return lInfo.TextColor; }
            set { lInfo.TextColor = value; }
        }

        public TextAlignment HorizontalTextAlignment
        {
            get { return lInfo.HorizontalTextAlignment; }
            set { lInfo.HorizontalTextAlignment = value; }
        }
        #endregion

        public LabelRounded()
        {
            InitializeComponent();
            // Redraw must follow InitializeComponent because it reads lInfo and writes fBorder.
            Redraw();
        }

        private void Redraw()
        {
            // Half the font size gives fully rounded ends, e.g. a size of 14 gives a radius of 7.
            fBorder.CornerRadius = Convert.ToInt32(BaseControl.GetTextSizeByIndex(TextSizeIndex) / 2);
            fBorder.Padding = GetBorderData();
        }

        protected virtual Thickness GetBorderData()
        {
            // Left padding is a quarter of the font size and right padding is one more, e.g. a
            // size of 16 gives 4 and 5.
            return new Thickness(BaseControl.GetTextSizeByIndex(TextSizeIndex) / 4, 0, BaseControl.GetTextSizeByIndex(TextSizeIndex) / 4 + 1, 0);
        }
    }
}
