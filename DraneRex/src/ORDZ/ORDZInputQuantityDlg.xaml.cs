/*
 * Shows one goods row of an order and takes the quantity ordered for it. FillData fills the labels
 * from the row and from the model's supply dates, and it can run again to move the same dialog to
 * another row. TryInputQty parses the typed text and hands it to _model.SetQuantity, which can
 * reject it. On success it marks input and raises property changes so that the row's list item
 * redraws. OK, Cancel and the back button all leave through CloseDlg, which calls the caller's
 * handler at most once.
 */
using System;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// The quantity ordered of a goods row, with its remain, levels, sale rate, supply data and the quantity proposed. The
    /// handler runs when the dialog closes (true: a quantity was taken).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZInputQuantityDlg : ContentPage
    {
        private ORDZProcModel _model;
        private ORDZGoodRow _row;
        private SmtBarCodeData _bcData;
        /// <summary>
        /// Cleared on the first CloseDlg, so the handler runs only once.
        /// </summary>
        private EventHandler<bool> _onCloseHandler;
        private bool _isInput;

        public ORDZInputQuantityDlg(ORDZProcModel model, ORDZGoodRow row, SmtBarCodeData bcData, EventHandler<bool> onCloseHandler)
        {
            _model = model;
            _onCloseHandler = onCloseHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            FillData(row, bcData);
        }

        /// <summary>Shows a goods row (another one when a scan moves the dialog on)</summary>
        public void FillData(ORDZGoodRow row, SmtBarCodeData bcData)
        {
            _row = row;
            _bcData = bcData;
            // The barcode line stays empty when the row came without scan data or with an empty
            // barcode.
            BarcodeLB.Text = bcData != null && !string.IsNullOrEmpty(bcData.BarCode) ? "Штрихкод: " + bcData.BarCode : string.Empty;
            ArticleLB.Text = row.Article + " " + row.ShortName;
            LevelsLB.Text = string.Format("Ост.: {0}  Зал: {1}  Мин.: {2}  Макс.: {3}  ССР: {4}", row.RemainCurrentStr, row.ShowLevelStr,
                row.MinLevelStr, row.MaxLevelStr, row.SaleRateStr);
            string supply = string.Format("Кратность: {0}  Мин. партия: {1}  Ожид. пост.: {2}", row.PackSizeStr, row.MinQuantityStr, row.AwaitedQuantityStr);
            if (row.IsSupplRemain)
                supply += "  Ост. пост.: " + row.SupplRemainStr;
            // Each awaited supply date of the article adds its own line, so two dates give two
            // extra lines under the pack data.
            foreach (Smt_SupplyDate date in _model.GetSupplyDates(row.Article))
                supply += "\nПоставка " + date.SupplyDateStr + ": " + date.QuantityStr;
            SupplyLB.Text = supply;
            OfferLB.Text = "Потребность: " + row.OrderOfferStr + "  Предложение: " + row.OrderQtyStr;
            // A row already ordered shows its quantity; otherwise the demand is the default, so
            // Quantity 0 and OrderOffer 12 fill the box with 12.
            QuantityEB.Text = (row.Quantity > 0 ? row.Quantity : row.OrderOffer).ToQuantityStr();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            QuantityEB.Focus();
        }

        /// <summary>
        /// Takes the quantity typed for the row (zero removes it from the order); false, with a message, when it is no
        /// quantity.
        /// </summary>
        public bool TryInputQty()
        {
            // Text that does not parse and a value that SetQuantity refuses get the same message,
            // and the row is left as it was.
            if (!ServiceFunc.TryParseDecimal(QuantityEB.Text, false, true, out decimal qty) || !_model.SetQuantity(_row, _bcData?.BarCode, qty))
            {
                MessageBox.Show("Неверное количество!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // FillData does not reset this flag, so the handler gets true if any quantity was
            // taken while the dialog was open.
            _isInput = true;
            // Raising these two properties lets the row's list item redraw its quantity and its
            // colour.
            _row.OnPropertyChanged(nameof(ORDZGoodRow.QuantityStrVal));
            _row.OnPropertyChanged(nameof(ORDZGoodRow.BackColor));
            return true;
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (TryInputQty())
                CloseDlg();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            CloseDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            CloseDlg();
            // Returning true stops the platform from popping the page itself; closing is left to
            // the handler.
            return true;
        }

        public void CloseDlg()
        {
            if (_onCloseHandler != null)
            {
                // The field is cleared before the call, so a CloseDlg reached again from inside
                // the handler does nothing.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, _isInput);
            }
        }
    }
}
