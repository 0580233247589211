/*
 * Asks for the quantity behind a scanned barcode and returns it through a one-shot handler. The
 * constructor fills the labels from the log row and decides from the row's measure whether
 * fractional input is allowed. OK validates the entry, while Cancel and the hardware back button
 * both return 0 through the same Close.
 */
using System;
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Ввод количества товара в упаковке (штрихкоде), когда оно неизвестно. The handler gets the
    /// quantity, or 0 when the input is cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputQuantityDlg : ContentPage
    {
        private EventHandler<decimal> _onResultHandler;
        private bool _isFract;

        /// <param name="qty">Предлагаемое количество; отрицательное - поле пустое</param>
        public InputQuantityDlg(MainModel model, string barcode, PROCLogRow row, decimal qty, EventHandler<decimal> onResultHandler)
        {
            _onResultHandler = onResultHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BarcodeLB.Text = "Штрихкод: " + barcode;
            ArticleLB.Text = string.IsNullOrEmpty(row?.Article) ? "Неизвестный штрихкод" : row.Article + " " + row.ShortName;
            // Without a row, the quantity must be a whole number.
            _isFract = row != null && model.IsMeaseFract(row.MasurementId);
            // A zero or negative suggestion leaves the field empty, so the user types the value.
            QuantityEB.Text = qty > 0 ? ServiceFunc.ToQuantityStr(qty) : string.Empty;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            QuantityEB.Focus();
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_onResultHandler == null)
                return;
            decimal qty;
            // For example, 2.5 is accepted only when _isFract is set. With a whole-number measure,
            // 2.5 differs from Math.Truncate(2.5) = 2 and is rejected, as are unparsable text and
            // values of zero or less.
            if (!ServiceFunc.TryParseDecimal(QuantityEB.Text, out qty) || qty <= 0 || (!_isFract && qty != Math.Truncate(qty)))
            {
                MessageBox.Show(_isFract ? "Количество должно быть положительным числом!" : "Количество должно быть целым положительным числом!",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close(qty);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(0);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(0);
            return true;
        }

        private void Close(decimal qty)
        {
            if (_onResultHandler != null)
            {
                // The handler is cleared before it runs, so an OK or back press made during the
                // handler cannot report a second result.
                var handler = _onResultHandler;
                _onResultHandler = null;
                handler(this, qty);
            }
        }
    }
}
