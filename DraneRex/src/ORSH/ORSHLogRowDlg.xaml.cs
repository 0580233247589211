/*
 * A dialog for editing one row of the shipment log. The constructor fills the controls from the
 * row, decides whether its quantity may be edited and sums the quantity already scanned for the
 * same goods. Confirming, by button or hardware Enter, reads the new quantity and checks it
 * against the remaining document quantity. It then saves through the model, updates the row in
 * memory, flags the parent for a reload and asks the parent page to close the dialog. The key
 * handler is attached only while the page is visible.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using System.Globalization;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.ORSH
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHLogRowDlg : ContentPage
    {
        private ORSHProcPageLog _parent;
        private ORSHProcModel _model;
        private ORSHLogRow _current;

        private decimal _qtyScanned;

        public string OrderLBText
        {
            get
            {
                // Invariant culture keeps the decimal separator fixed, so 10 ordered and 4 shipped
                // shows as "10/4".
                return Convert.ToString(_current.QuantityDoc, CultureInfo.InvariantCulture) + "/" +
                       Convert.ToString(_current.QuantityShipped, CultureInfo.InvariantCulture);
            }
        }

        public ORSHLogRowDlg(ORSHProcModel model, ORSHLogRow current)
        {
            _model = model;
            _parent = model.LogPage;
            _current = current;
            var header = _model.ORSHModel.ProcData;

            InitializeComponent();

            var weight = _model.ORSHModel.MainModel.IsWeight(_current.Barcode, true);
            string barcode = _current.IsByPK ? _current.DocPKBC : _current.Barcode;

            // Quantity is editable only for rows that are not by PK, while the procedure is open,
            // when the model permits changes and the barcode is not a weight barcode.
            var isAllowScanQty = !_current.IsByPK && (!header.IsEnded && _model.ORSHModel.IsCanChangeQuantity && !weight);
            if (_current.IsMarked && !String.IsNullOrEmpty(_current.Mark))
                isAllowScanQty = false;
            // A case-insensitive match between barcode and article selects the article caption
            // instead of the barcode caption.
            string barcodeInfo = _current.Barcode.ToUpper() == _current.Article.ToUpper()
                ? "Артикул:"
                : "Штриховой код:";
            ScanControl.SetDataLog(barcode, _current.QuantityBarcode,
                _current.QuantityReading, isAllowScanQty, barcodeInfo);

            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, true);
            if (_current.IsPacking)
            {
                ArticleLB.BackgroundColor = Color.Gainsboro;
            }
            else
            {
                ArticleLB.BackgroundColor = BaseControl.BtDisableColor;
            }

            DateTimeLB.Text = _current.DateTimeOutStr;
            // DateTime.MinValue serves as "no expiry date" and leaves the date control unchecked.
            if (_current.TimeFitness != DateTime.MinValue)
            {
                ValidDate.Date =_current.TimeFitness;
                ValidDate.Checked = true;
            }
            else
            {
                ValidDate.Checked = false;
            }

            OrderLB.Text = OrderLBText;
            DateTime dt;
            // This total over barcode, article and subarticle is the baseline CheckData adds the
            // edit's difference to; the date output is not used.
            _qtyScanned = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle, out dt);
            SumQtyLB.Text = Convert.ToString(_qtyScanned);
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();

        }

        private void OnOK()
        {
            try
            {
                bool ok = true;
                decimal qtyScanned = _current.QuantityReading;
                int qty = -1;
                // If the scan control yields no quantity, the dialog stays open.
                if (!ScanControl.GetQtyScanLog(out qty)) return;
                qtyScanned = qty;

                if (ok)
                {
                    if (!CheckData(qtyScanned))
                        return;
                    _model.UpdateORSHLogRow(_current.Barcode, _current.TimeScan, qtyScanned, ValidDate.Date);
                    // The in-memory row is updated only if the parent's list still contains it.
                    if (_parent.LogRows.IndexOf(_current) >= 0)
                    {
                        _current.QuantityReading = qtyScanned;
                        _current.Title = "";
                        _current.QuantityReadingStr = "";
                        _parent.ParentDlg.IsNeedReloadSpec = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // On error the alert is shown and the close below is skipped.
                DisplayAlert("Ошибка", ex.Message, "OK");
                return;
            }
            _parent.CloseLogRowDlg();
        }


        private bool CheckData(decimal quantity)
        {
            if (_current.IsPacking) return true;

            // Example: doc 10, shipped 4 gives rest 6; with 5 scanned, old reading 2, new 4 and 1
            // unit per barcode, 5 + 2*1 = 7 exceeds 6 and is refused, while a new reading of 3
            // gives 6 and passes.
            var rest = _current.QuantityDoc - _current.QuantityShipped;
            bool checkRest = !_current.IsPacking &&
                             rest < _qtyScanned + (quantity - _current.QuantityReading) * _current.QuantityBarcode;

            if (checkRest)
            {
                MessageBox.Show("Количество отгружаемого товара " + _current.Article + " " + _current.ShortName +
                        " больше допустимого (" + rest + ")", "Предупреждение", MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the parent closes the dialog instead of
            // the default navigation.
            _parent.CloseLogRowDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Droid.MainActivity.Instance.IsHardwareKeys)
                btOK.Focus();
            // The subscription is removed in OnDisappearing, so Enter does not trigger OK while
            // the page is hidden.
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(Object sender, Android.Views.Keycode keyCode)
        {
            // Enter acts as OK only on devices reporting hardware keys.
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }
    }
}
