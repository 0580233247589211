/*
 * Shows one stock-control log row through ScanControl, and saves a changed number of readings both
 * to the database and to the row object held by the log page. The log page owns this dialog: OK,
 * the back button and hardware Enter all end by asking it to close the page.
 */
using System;
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OINV
{
    /// <summary>
    /// One log row of the stock control for review; its number of readings can be changed while
    /// the job is open, unless the row came from a packing list or a weight barcode.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVLogRowDlg : ContentPage
    {
        private OINVProcPageLog _parent;
        private OINVProcModel _model;
        private OINVLogRow _current;

        public OINVLogRowDlg(OINVProcModel model, OINVLogRow current)
        {
            _model = model;
            _parent = (OINVProcPageLog)_model.LogPageDlg;
            _current = current;

            InitializeComponent();

            bool isWeight = _model.MainModel.IsWeight(_current.Barcode);
            // Editing is allowed only for rows not taken from a packing list, while the job is
            // open, when the model permits quantity changes, and never for weight barcodes.
            bool isEnabledQty = !_current.IsByPK && !_model.OINVModel.ProcData.IsEnded && _model.IsCanChangeQuantity && !isWeight;
            string bCode = _current.IsByPK ? _current.DocPKBC : _current.Barcode;
            // A barcode equal to the article, ignoring case, means the goods were entered by
            // article, so the label names it as such.
            string lblBC = _current.Barcode.ToUpper() == _current.Article.ToUpper() ? "Артикул:" : "Штриховой код:";
            ScanControl.SetDataLog(bCode, _current.QuantityBarcode, _current.QuantityReading, isEnabledQty, lblBC);

            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, true);
            ArticleLB.BackgroundColor = Controls.BaseControl.BtDisableColor;
            DateTimeLB.Text = _current.DateTimeOutStr;
            RemainLayout.IsVisible = _current.IsShowRemain;
            RemainLB.Text = _current.RemainStartStr;
            SumQtyLB.Text = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle).ToQuantityStr();
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnOK()
        {
            // An invalid quantity keeps the dialog open; an unchanged one closes it without writing.
            if (!ScanControl.GetQtyScanLog(out int qty))
                return;

            if (qty != _current.QuantityReading)
            {
                // The database row is found by barcode and scan time. The in-memory row is updated
                // only if the log page still lists it, and the specification is then flagged for
                // rereading.
                _model.UpdateOINVLogRow(_current.Barcode, _current.TimeScan, qty);
                if (_parent.LogRows.IndexOf(_current) >= 0)
                {
                    _current.QuantityReading = qty;
                    _current.QuantityReadingStr = "";
                    _parent.ParentDlg.IsNeedReloadSpec = true;
                }
            }
            _parent.CloseLogRowDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            // Back closes the dialog without saving an edited quantity.
            _parent.CloseLogRowDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Droid.MainActivity.Instance.IsHardwareKeys) btOK.Focus();
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            // Enter confirms only on devices with hardware keys, matching the focus set on OK in
            // OnAppearing.
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.Instance.IsHardwareKeys)
                OnOK();
        }
    }
}
