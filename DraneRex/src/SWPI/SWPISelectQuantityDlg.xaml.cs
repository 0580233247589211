/*
 * Takes a quantity for one barcode of a requisition row and reports through a one-shot handler.
 * When marking is on, a marked non-OSU row returns the barcode at once without logging, so the
 * mark can be scanned. Otherwise the quantity is checked against the requested total and a log row
 * is written. The dialog closes only when the model accepts that row.
 */
using System;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Ввод количества товара требования по выбранному штрихкоду. Товар записывается в журнал, если собранное
    /// количество не больше затребованного; маркированный товар возвращается для сканирования марки.
    /// Обработчик получает штрихкод или null при отмене.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPISelectQuantityDlg : ContentPage
    {
        private readonly SWPIProcModel _model;
        private readonly SWPISpecRow _row;
        private readonly Smt_Barcode _barcode;
        private EventHandler<Smt_Barcode> _onResultHandler;

        public SWPISelectQuantityDlg(SWPIProcModel model, SWPISpecRow row, Smt_Barcode barcode, EventHandler<Smt_Barcode> onResultHandler)
        {
            _model = model;
            _row = row;
            _barcode = barcode;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            ArticleLB.Text = row.Article + " " + row.ShortName;
            QuantityLB.Text = "Затребовано: " + row.RequestedQuantityStr + ", собрано: " + row.QuantityRealStr;
            ScanControl.SetDataInputQty(barcode);
        }

        private void OnOK(object sender, EventArgs e)
        {
            // Does nothing once the handler has fired or when the scan control rejects the entered
            // quantity.
            if (_onResultHandler == null || !ScanControl.GetDataInputQty(_barcode, out decimal qty))
                return;
            if (MainActivity.Instance.IsMark && _row.IsMarked && !_row.IsOSU)
            {
                Close(_barcode);
                return;
            }
            // Compares in base units: with 10 requested, 6 already scanned and a barcode of 2
            // units, entering 3 gives 6 + 2 * 3 = 12. That exceeds 10, so only the message is
            // shown.
            if (_row.RequestedQuantity < _row.QuantityScan + _barcode.Quantity * qty)
            {
                _model.QuantityExceedsMsg(_row.Article, _row.ShortName, _row.RequestedQuantity);
                return;
            }
            var data = new SWPILogRow(1, _barcode.Barcode, _row.Article, string.Empty, _row.ShortName, _barcode.Quantity, qty, DateTime.MinValue,
                DateTime.Now, true, false, _row.MasurementId, string.Empty, 0, _row.IsMarked, string.Empty, _row.IsOSU, _row.IsAlcohol);
            // If the model refuses the row, the dialog stays open for another entry.
            if (_model.AddLogRow(data))
                Close(_barcode);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            return true;
        }

        private void Close(Smt_Barcode result)
        {
            var handler = _onResultHandler;
            _onResultHandler = null;
            // Nulling the handler first makes OK, Cancel and Back after the first result do
            // nothing.
            handler?.Invoke(this, result);
        }
    }
}
