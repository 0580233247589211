/*
 * Dialog that asks how many packs of a chosen barcode to log against one order specification row.
 * In mark mode, a marked item that is not OSU is handed back at once without logging, so that the
 * caller can scan its marks. Otherwise the quantity is checked against what the order still
 * allows, unless the session skips that check, then logged through the model. Close hands the
 * barcode on success, or null on cancel, to the handler exactly once.
 */
using System;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Ввод количества товара спецификации заказа по выбранному штрихкоду. Товар записывается в журнал, если
    /// количество не больше допустимого по заказу; маркированный товар возвращается для сканирования марки.
    /// Обработчик получает штрихкод или null при отмене.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVSelectQuantityDlg : ContentPage
    {
        private readonly ORCVProcModel _model;
        private readonly ORCVSpecRow _row;
        private readonly Smt_Barcode _barcode;
        private EventHandler<Smt_Barcode> _onResultHandler;

        public ORCVSelectQuantityDlg(ORCVProcModel model, ORCVSpecRow row, Smt_Barcode barcode, EventHandler<Smt_Barcode> onResultHandler)
        {
            _model = model;
            _row = row;
            _barcode = barcode;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            ArticleLB.Text = row.Article + " " + row.ShortName;
            QuantityLB.Text = "Заказано/принято: " + row.QuantityAndReceivedStr;
            ScanControl.SetDataInputQty(barcode);
        }

        private void OnOK(object sender, EventArgs e)
        {
            // A null handler means the dialog has already closed, so repeated taps do nothing.
            if (_onResultHandler == null || !ScanControl.GetDataInputQty(_barcode, out decimal qty))
                return;
            if (MainActivity.Instance.IsMark && _row.IsMarked && !_row.IsOSU)
            {
                Close(_barcode);
                return;
            }
            // For example, ordered 10, deviation 2 and received 3 allow 9. With 6 already scanned,
            // 2 packs of 2 would make 10, so the row is refused.
            decimal qtyTotal = _row.Quantity + _row.QuantityDeviation - _row.QuantityReceived;
            if (!_model.ProcData.IsNotCheckORQty && qtyTotal < _row.QuantityScan + _barcode.Quantity * qty)
            {
                ORCVProcModel.QuantityExceedsMsg(_row.Article, _row.ShortName, qtyTotal);
                return;
            }
            // The row stores the barcode's pack size and the entered count as scans, with no shelf
            // life and the current time as scan time.
            var data = new ORCVLogRow(1, _barcode.Barcode, _row.Article, string.Empty, _row.ShortName, _barcode.Quantity, qty, DateTime.MinValue,
                DateTime.Now, true, false, _row.MasurementId, string.Empty, 0, _row.IsMarked, string.Empty, _row.IsOSU, _row.CardType, _row.IsAlcohol);
            // The dialog closes only once the row is stored; on failure it stays open.
            _model.AddLogRow(data, (sndr, added) =>
            {
                if (added)
                    Close(_barcode);
            });
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            // Returning true keeps the system from also closing the page.
            return true;
        }

        private void Close(Smt_Barcode result)
        {
            // The handler is cleared before it is called, so Cancel, Back and OK together still
            // deliver one result.
            var handler = _onResultHandler;
            _onResultHandler = null;
            handler?.Invoke(this, result);
        }
    }
}
