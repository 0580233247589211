/*
 * Edits one row of the inventory log, opened from INVTProcPageLog. The constructor decides which
 * fields may change. OK writes a changed quantity or comment to the database and to the row
 * object. Both OK and Back return through the parent's CloseLogRowDlg. While the page is shown, it
 * listens to the activity's key events, so the hardware Enter key acts as OK.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    /// <summary>
    /// Запись журнала инвентаризации: количество и комментарий меняются, пока подсчёт не завершён (кроме записей
    /// упаковочного листа и весового товара).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTLogRowDlg : ContentPage
    {
        INVTProcPageLog _parent;
        INVTProcModel _model;
        INVTLogRow _current;

        public INVTLogRowDlg(INVTProcModel model, INVTLogRow current)
        {
            _model = model;
            // The cast assumes the model's log page is an INVTProcPageLog; any other page type
            // throws InvalidCastException here.
            _parent = (INVTProcPageLog)_model.LogPageDlg;
            _current = current;
            bool isEnded = _model.INVTModel.ProcData.IsEnded;
            InitializeComponent();

            bool isWeight = _model.INVTModel.MainModel.IsWeight(_current.Barcode, true);
            // Quantity is editable only when all four hold: the row is not from a packing list,
            // the count is not ended, the model allows quantity changes, and the barcode is not a
            // weight barcode.
            bool isEnabledQty = !_current.IsByPK && !isEnded && _model.IsCanChangeQuantity && !isWeight;
            // The comparison ignores case through ToUpper, so a barcode "ab12" with article "AB12"
            // is labelled as an article.
            string lblBC = _current.Barcode.ToUpper() == _current.Article.ToUpper() ? "Артикул:" : "Штриховой код:";
            ScanControl.SetDataLog(_current.IsByPK ? _current.DocPKBC : _current.Barcode, _current.QuantityBarcode, _current.QuantityReading, isEnabledQty, lblBC);
            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, false);
            ArticleLB.BackgroundColor = string.IsNullOrEmpty(_current.Article) ? BaseControl.ErrorColor : BaseControl.BtDisableColor;
            CommentEB.Text = _current.Comment;
            CommentEB.IsEnabled = !isEnded && !_current.IsByPK;
            DateTimeLB.Text = _current.DateTimeOutStr;
            SumQtyLB.Text = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle).ToString();
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            if (!ScanControl.GetQtyScanLog(out int qty))
                return;
            string comment = (CommentEB.Text ?? string.Empty).Trim();
            // Nothing is written when neither value changed, so the parent dialog is not flagged
            // to reload its spec.
            if (qty != _current.QuantityReading || comment != _current.Comment)
            {
                _model.UpdateINVTLogRow(_current.Barcode, _current.TimeScan, qty, comment);
                _current.QuantityReading = qty;
                _current.Comment = comment;
                _current.Title = "";
                _current.QuantityReadingStr = "";
                _parent.ParentDlg.IsNeedReloadSpec = true;
            }
            _parent.CloseLogRowDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            _parent.CloseLogRowDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The handler is attached here and detached in OnDisappearing, so Enter reaches this
            // page only while it is visible.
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
                OnOK();
        }
    }
}
