/*
 * Dialog that takes a quantity for one invoice line scanned by a barcode. OK applies the mark rule
 * and the invoice limit, hands an accepted row to the model's AddLogRow and closes on success;
 * cancel and the back button close with null.
 */
using System;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
    /// <summary>
    /// Ввод количества товара накладной на перемещение по выбранному штрихкоду. Товар записывается в журнал, если
    /// принятое не превышает количества накладной; маркированный товар возвращается для сканирования марки.
    /// Обработчик получает штрихкод или null при отмене.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRSelectQuantityDlg : ContentPage
    {
        private readonly IWFRProcModel _model;
        private readonly IWFRSpecRow _row;
        private readonly Smt_Barcode _barcode;
        private EventHandler<Smt_Barcode> _onResultHandler;

        public IWFRSelectQuantityDlg(IWFRProcModel model, IWFRSpecRow row, Smt_Barcode barcode, EventHandler<Smt_Barcode> onResultHandler)
        {
            _model = model;
            _row = row;
            _barcode = barcode;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            ArticleLB.Text = row.Article + " " + row.ShortName;
            QuantityLB.Text = "По накладной/принято: " + row.Quantity + "/" + row.QuantityScan;
            ScanControl.SetDataInputQty(barcode);
        }

        private void OnOK(object sender, EventArgs e)
        {
            // A null handler means the dialog has already closed, and an unreadable quantity keeps
            // it open.
            if (_onResultHandler == null || !ScanControl.GetDataInputQty(_barcode, out decimal qty))
                return;
            // With mark movement on, marked goods that are neither OSU nor remainder-without-mark
            // return the barcode without a log row.
            if (MainActivity.Instance.IsMarkMoving && _row.IsMarked && !_row.IsOSU && !_row.IsNonMarkRemain)
            {
                Close(_barcode);
                return;
            }
            // Units after this entry must not exceed the invoice. With 10 on the invoice, 6
            // accepted, a pack of 2 and a count of 3, 6 + 6 = 12 exceeds 10, so the entry is
            // refused and the dialog stays open.
            if (_row.Quantity < _row.QuantityScan + _barcode.Quantity * qty)
            {
                _model.QuantityExceedsMsg(_row.Article, _row.ShortName, _row.Quantity);
                return;
            }
            var data = new IWFRLogRow(1, _barcode.Barcode, _row.Article, string.Empty, _row.ShortName, _barcode.Quantity, qty, DateTime.Now,
                true, false, _row.MasurementId, string.Empty, 0, _row.IsMarked, string.Empty, _row.IsOSU, _row.IsAlcohol);
            // If the model does not add the row, the dialog stays open for another entry.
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
            return true;
        }

        private void Close(Smt_Barcode result)
        {
            // The handler is cleared before it runs, so a second close, such as back pressed after
            // OK, delivers nothing.
            var handler = _onResultHandler;
            _onResultHandler = null;
            handler?.Invoke(this, result);
        }
    }
}
