/*
 * Shows one scanned log row and lets the user change its read quantity where allowed. Before
 * writing a new quantity to the SWPIProcModel, the new total is checked against the requested
 * quantity. The constructor decides from the row and the job whether the quantity is editable,
 * then fills the labels. OK, whether tapped or sent by hardware Enter, validates, updates the
 * model and the row, flags the parent dialog to reload its spec, and closes through the log page.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPILogRowDlg : ContentPage
    {
        private SWPIProcPageLog _parent;
        private SWPIProcModel _model;
        private SWPILogRow _current;
        /// <summary>
        /// The total scanned for this row's barcode, article and subarticle, read once in the
        /// constructor and used as the base of the limit check.
        /// </summary>
        private decimal _qtyScanned;

        public SWPILogRowDlg(SWPIProcModel model, SWPILogRow current)
        {
            _model = model;
            _parent = model.LogPage;
            _current = current;
            Smt_SWPIJob job = _model.SWPIModel.ProcData;
            InitializeComponent();
            bool isWeightBarcode = _model.SWPIModel.MainModel.IsWeight(_current.Barcode, true);

            string txtForScanControl = _current.IsByPK ? _current.DocPKBC : _current.Barcode;
            // Rows scanned by PK never allow editing; other rows allow it only while the job has
            // not ended, quantity changes are permitted and the barcode is not a weight barcode.
            bool isEnableQtyEntryControl = _current.IsByPK ? false :
                (!job.IsEnded && _model.SWPIModel.IsCanChangeQuantity && !isWeightBarcode);
            // A marked row that carries a mark is never editable, whatever was decided above.
            if (_current.IsMarked && !string.IsNullOrEmpty(_current.Mark))
            {
                isEnableQtyEntryControl = false;
            }

            // Both sides are compared in upper case, so a barcode equal to the article in any
            // letter case gets the article label.
            string labelAboveBarcode = _current.Barcode.ToUpper() == _current.Article.ToUpper() ? "Артикул:" : "Штриховой код:";
            ScanControl.SetDataLog(txtForScanControl, _current.QuantityBarcode,
                    _current.QuantityReading, isEnableQtyEntryControl, labelAboveBarcode);

            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, false);
            ArticleLB.BackgroundColor = BaseControl.BtDisableColor;
            DateTimeLB.Text = _current.DateTimeOutStr;
            _qtyScanned = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle);
            SumQtyLB.Text = Convert.ToString(_qtyScanned);
            DocLB.Text = _current.RequestedQuantity.ToString();
            MarkSL.IsVisible = _current.IsMarked;
            MarkEB.Text = _current.Mark;
        }

        private void OnOK(object sender, EventArgs e)
        {
           OnOK();
        }

        private void OnOK()
        {
            try
            {
                bool isModify = false;

                decimal quantity = _current.QuantityReading;
                int qtyScanned;
                // If the scan control yields no number, the dialog stays open and nothing changes.
                if (!ScanControl.GetQtyScanLog(out qtyScanned))
                {
                    return;
                }
                quantity = Convert.ToDecimal(qtyScanned);
                isModify = quantity != _current.QuantityReading;

                // An unchanged quantity skips both the check and the update, and the dialog simply
                // closes.
                if (isModify)
                {
                    if (!CheckData(quantity)) return;

                    _model.UpdateSWPILogRow(_current.Barcode, _current.TimeScan, quantity);
                    // The row object is updated only if it is still in the log page's list; the
                    // model update above happens in either case.
                    if (_parent.LogRows.IndexOf(_current) >= 0)
                    {
                        _current.QuantityReading = quantity;
                        _current.Title = "";
                        _current.QuantityReadingStr = "";

                        _parent.ParentDlg.IsNeedReloadSpec = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure shows its message and keeps the dialog open without closing.
                DisplayAlert("Ошибка", ex.Message, "OK");
                return;
            }

            _parent.CloseLogRowDlg();
        }

        private bool CheckData(decimal quantity)
        {
            decimal _docDemandQty = _current.RequestedQuantity;
            // With 10 requested, 8 scanned in total, a reading of 2 and 2 units per barcode, a new
            // quantity of 3 gives 8 + 1 × 2 = 10 and passes; a new quantity of 4 gives 12 and is
            // rejected.
            if (_docDemandQty < _qtyScanned + (quantity - _current.QuantityReading) * _current.QuantityBarcode)
            {
                MessageBox.Show("Количество собранного товара " + _current.Article + " " + _current.ShortName +
                    " больше затребованного (" + _docDemandQty.ToString() + ")",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        protected override bool OnBackButtonPressed()
        {
            _parent.CloseLogRowDlg();
            return true;
        }


        #region Hardware Button KEYCODE_ENTER
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys) btOK.Focus();
            // The handler is added on appearing and removed on disappearing, so only the visible
            // page reacts to Enter and the shared activity keeps no reference to a hidden page.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }
        #endregion

    }
}
