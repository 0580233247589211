/*
 * Takes a package count for one requisition line and its barcode, writes it to the job log through
 * the model, and reports the barcode to the caller's handler, or null on cancel or back. The
 * constructor fills the labels from the spec row and barcode, and the page focuses the count field
 * when it appears. Close clears the handler before calling it, so the handler runs at most once
 * per dialog.
 */
using System;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWTO
{
    /// <summary>
    /// Shipping of a requisition line without scanning: the number of packages of the chosen
    /// barcode goes to the log. Marked goods are not logged here while marks are moved: the
    /// barcode goes back to be scanned with its mark. The handler gets the barcode, or null when
    /// the input is cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOSelectQuantityDlg : ContentPage
    {
        private IWTOProcModel _model;
        private IWTOSpecRow _specRow;
        private Smt_Barcode _barcode;
        private EventHandler<Smt_Barcode> _onResultHandler;

        public IWTOSelectQuantityDlg(IWTOProcModel model, IWTOSpecRow specRow, Smt_Barcode barcode, EventHandler<Smt_Barcode> onResultHandler)
        {
            _model = model;
            _specRow = specRow;
            _barcode = barcode;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BarcodeLB.Text = "Штрихкод: " + barcode.Barcode + " (в уп. " + ServiceFunc.ToQuantityStr(barcode.Quantity) + ")";
            ArticleLB.Text = specRow.Article + " " + specRow.ShortName;
            // Needed amount is ordered minus shipped before minus scanned: 10 ordered, 3 shipped
            // and 2 scanned shows 5.
            QtyDocLB.Text = "Требуется: " + ServiceFunc.ToQuantityStr(specRow.Quantity - specRow.QuantityShiped - specRow.QuantityScan);
            QuantityEB.Text = "1";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            QuantityEB.Focus();
        }

        private void OnOK(object sender, EventArgs e)
        {
            // After Close has run the handler is null, so a late OK press does nothing.
            if (_onResultHandler == null)
                return;
            // Text that is not an integer, zero and negatives are refused and the dialog stays
            // open.
            if (!ServiceFunc.TryParseInt(QuantityEB.Text, out int qty) || qty <= 0)
            {
                MessageBox.Show("Количество упаковок должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The count is validated first, so a bad entry is reported even for marked goods.
            if (MainActivity.Instance.IsMarkMoving && _specRow.IsMarked && !_specRow.IsOSU)
            {
                Close(_barcode);
                return;
            }
            // A barcode without a package size counts as one piece per package: 3 packages of a
            // barcode with quantity 0 log 3 packages of 1.
            decimal packQty = _barcode.Quantity > 0 ? _barcode.Quantity : 1;
            var row = new IWTOLogRow(1, _barcode.Barcode, _specRow.Article, string.Empty, _specRow.ShortName, packQty, qty, DateTime.Now,
                true, false, 1, string.Empty, 0, _specRow.IsMarked, string.Empty, _specRow.IsOSU, _specRow.IsAlcohol);
            // When AddLogRow returns false the handler is not called and the dialog stays open for
            // another try or cancel.
            if (_model.AddLogRow(row))
                Close(_barcode);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            // Returning true stops the platform's own back navigation, so closing is left to the
            // handler.
            return true;
        }

        private void Close(Smt_Barcode result)
        {
            if (_onResultHandler != null)
            {
                var handler = _onResultHandler;
                // Cleared before the call so that a press made while the handler runs cannot call
                // it again.
                _onResultHandler = null;
                handler(this, result);
            }
        }
    }
}
