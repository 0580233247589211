/*
 * Edits the quantity of one pre-order line. The constructor fills the card's labels from the row.
 * OK parses the typed text and hands it to the procedure model, and the close handler reports the
 * outcome once. A text that does not parse, or a quantity the model refuses, keeps the dialog open
 * with a warning.
 */
using System;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PORD
{
    /// <summary>
    /// The quantity of a pre-order line, with the card's price, remain, levels, packing and properties. Zero removes the
    /// line. The handler runs when the dialog closes (true: a quantity was taken).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDInputQuantityDlg : ContentPage
    {
        private PORDProcModel _model;
        private PORDSpecRow _row;
        private EventHandler<bool> _onCloseHandler;

        public PORDInputQuantityDlg(PORDProcModel model, PORDSpecRow row, EventHandler<bool> onCloseHandler)
        {
            _model = model;
            _row = row;
            _onCloseHandler = onCloseHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            ArticleLB.Text = row.Article + " " + row.ShortName;
            PriceLB.Text = "Цена: " + row.Price.ToPriceStr() + (string.IsNullOrEmpty(row.MarketingDataStr) ? string.Empty : "  Акция до: " + row.MarketingDataStr)
                + "  Ост.: " + row.RemainStartStr;
            LevelsLB.Text = string.Format("Зал: {0}  Мин.: {1}  Макс.: {2}  ССР: {3}\nКратность: {4}  Мин. партия: {5}", row.ShowLevelStr, row.MinLevelStr,
                row.MaxLevelStr, row.SaleRateStr, row.PackSizeStr, row.MinQuantityStr);
            // Each property takes one text line as "name: value"; a row with no property list
            // shows an empty label.
            PropsLB.Text = row.Props == null ? string.Empty : string.Join("\n", row.Props.Select(p => p.PropName + ": " + p.PropVal));
            // A line not yet ordered (quantity 0) starts at 1, so confirming at once orders one
            // unit; an ordered line shows its own quantity.
            QuantityEB.Text = (row.Quantity > 0 ? row.Quantity : 1m).ToQuantityStr();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Focus is given on appearing, when the entry is on screen, so the user can type at
            // once.
            QuantityEB.Focus();
        }

        private void OnOK(object sender, EventArgs e)
        {
            // The || short-circuits, so SetQuantity is reached only when the text parses, and the
            // model never gets an unparsed value.
            if (!ServiceFunc.TryParseDecimal(QuantityEB.Text, false, true, out decimal qty) || !_model.SetQuantity(_row, qty))
            {
                MessageBox.Show("Неверное количество!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close(true);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(false);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(false);
            return true;
        }

        private void Close(bool result)
        {
            if (_onCloseHandler != null)
            {
                // Cleared before the call, so the handler runs at most once even if OK and Back
                // both arrive.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, result);
            }
        }
    }
}
