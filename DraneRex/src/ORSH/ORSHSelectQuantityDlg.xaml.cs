using System;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH
{
    /// <summary>
    /// Shipping of an order line without scanning: the number of packages of the chosen barcode
    /// goes to the log within what the order still allows. Marked goods are not logged here: the
    /// barcode goes back to be scanned with its mark. The handler gets the barcode, or null when
    /// the input is cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHSelectQuantityDlg : ContentPage
    {
        private ORSHProcModel _model;
        private ORSHSpecRow _specRow;
        private Smt_Barcode _barcode;
        private EventHandler<Smt_Barcode> _onResultHandler;

        public ORSHSelectQuantityDlg(ORSHProcModel model, ORSHSpecRow specRow, Smt_Barcode barcode, EventHandler<Smt_Barcode> onResultHandler)
        {
            _model = model;
            _specRow = specRow;
            _barcode = barcode;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BarcodeLB.Text = "Штрихкод: " + barcode.Barcode + " (в уп. " + ServiceFunc.ToQuantityStr(barcode.Quantity) + ")";
            ArticleLB.Text = specRow.Article + " " + specRow.ShortName;
            QtyDocLB.Text = "Можно отгрузить: " + ServiceFunc.ToQuantityStr(Allowed);
            QuantityEB.Text = "1";
        }

        /// <summary>What the order still allows: ordered less shipped before and scanned in the job</summary>
        private decimal Allowed
        {
            get { return _specRow.Quantity - _specRow.QuantityShipped - _specRow.QuantityScan; }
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
            if (!ServiceFunc.TryParseInt(QuantityEB.Text, out int qty) || qty <= 0)
            {
                MessageBox.Show("Количество упаковок должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MainActivity.Instance.IsMark && _specRow.IsMarked && !_specRow.IsOSU)
            {
                Close(_barcode);
                return;
            }
            decimal packQty = _barcode.Quantity > 0 ? _barcode.Quantity : 1;
            if (!_specRow.IsPacking && Allowed < packQty * qty)
            {
                _model.QuantityExceedsMsg(_specRow.Article, _specRow.ShortName, Allowed);
                return;
            }
            var row = new ORSHLogRow(1, _barcode.Barcode, _specRow.Article, string.Empty, _specRow.ShortName, packQty, qty, DateTime.MinValue, DateTime.Now,
                true, false, 1, string.Empty, 0, _specRow.IsMarked, string.Empty, _specRow.IsOSU, _specRow.CardType, _specRow.IsAlcohol);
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
            return true;
        }

        private void Close(Smt_Barcode result)
        {
            if (_onResultHandler != null)
            {
                var handler = _onResultHandler;
                _onResultHandler = null;
                handler(this, result);
            }
        }
    }
}
