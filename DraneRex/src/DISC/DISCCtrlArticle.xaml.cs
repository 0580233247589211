/*
 * Shows one discount article as a tappable card and reports taps through the Clicked event.
 * Setting ArticleData rebuilds the label text from the article's code, name and, if present, its
 * price. Select stores its state in the frame's background colour.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.DISC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCCtrlArticle : ContentView
    {
        Smt_DiscArticle _articleData;
        public BaseControl BaseControl => MainActivity.BaseControl;

        public event EventHandler Clicked;
        private FormattedString FormattedText { get { return ArticleText.FormattedText; } set { ArticleText.FormattedText = value; } }

        public bool Select
        {
            // Any colour other than white counts as selected, so after Select = true the getter
            // returns true only if BackGroundColor is not white.
            get { return this.LabelFrame.BackgroundColor != Color.White; }
            set { this.LabelFrame.BackgroundColor = value ? BaseControl.BackGroundColor : Color.White; }
        }

        void OnClicked(EventArgs e)
        {
            Clicked?.Invoke(this, e);
        }

        public Smt_DiscArticle ArticleData
        {
            get { return _articleData; }
            set
            {
                // The value is dereferenced right away, so it must not be null.
                _articleData = value;
                FormattedString text = new FormattedString();
                text.Spans.Add(new Span { Text = _articleData.DiscArticle, FontAttributes = FontAttributes.Bold, ForegroundColor = Color.Maroon, FontSize = BaseControl.TextHeight });
                text.Spans.Add(new Span { Text = " " + _articleData.DiscName, ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                // The price line is added only when DiscPrice is set. It uses a smaller font: a
                // TextHeight of 20 gives 14.
                if(_articleData.DiscPrice != null)
                {
                    text.Spans.Add(new Span { Text = "\n цена: ", ForegroundColor = Color.Maroon, FontSize = BaseControl.TextHeight * 0.7 });
                    // DiscPrice is converted to decimal before ServiceFunc.ToPriceStr formats it.
                    text.Spans.Add(new Span { Text = ServiceFunc.ToPriceStr(Convert.ToDecimal(_articleData.DiscPrice)), ForegroundColor = Color.Maroon, FontAttributes =FontAttributes.Bold, FontSize = BaseControl.TextHeight * 0.7 });
                }
                ArticleText.FormattedText = text;
            }
        }

        public DISCCtrlArticle()
        {
            InitializeComponent();
            TapGestureRecognizer tapGesture = new TapGestureRecognizer();
            // The tap gesture sits on the text, so taps there reach OnClickAll.
            ArticleText.GestureRecognizers.Add(tapGesture);
            ControlFrame.BackgroundColor = BaseControl.BtDisableColor;
            tapGesture.Tapped += OnClickAll;
        }

        void OnClick(object sender, EventArgs e)
        {
            // Both handlers forward to OnClicked, so Clicked subscribers always receive this
            // control as sender.
            OnClicked(e);
        }

        void OnClickAll(object sender, EventArgs e)
        {
            OnClicked(e);
        }
    }
}
