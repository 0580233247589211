using System;
using Android.Views;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PCTR
{
    /// <summary>
    /// Scan page of the price check: the scanned goods with its price, last price change, remain and show level, the
    /// label category, and the label either noted in the log (printed later from the end page) or printed at once.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRProcPageScan : ContentPage
    {
        private PCTRProcModel _model;
        public PCTRProcDlg ParentDlg => (PCTRProcDlg)this.Parent;

        public PCTRProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(PCTRProcModel model)
        {
            _model = model;
            this.BindingContext = model;
            ScanControl.SetModel(model);
            CategoryCB.SetVariants(model.PriceCategoryes, "Категория ценника");
            if (model.PriceCategoryes.Count > 0)
                CategoryCB.SelectedIndex = 0;
            btScan.SetScanEvent(ParentDlg.OnScan);
            ShowHideItems();
        }

        public void OnScan(string bCode, EventHandler<bool> onGetBcData)
        {
            ParentDlg.CurrentPage = this;
            _model.OnScan(bCode, onGetBcData);
        }

        public void FIllData()
        {
            ScanControl.FIllData();
            _model.CreateArticleInfoText();
            ShowHideItems();
        }

        private void OnCategoryChanged(object sender, EventArgs e)
        {
            _model.CurrentCategory = CategoryCB.Value as Smt_PriceCategory;
        }

        /// <summary>The label goes to the log to be printed later; the user confirms a repeat of the same label.</summary>
        private void OnAddLog(object sender, EventArgs e)
        {
            if (!CanAdd())
                return;
            _model.IsPrintPersistLog((sndr, isAdd) =>
            {
                if (isAdd && _model.AddLogRow(_model.GoodsCategory, true))
                    ResetScan();
            });
        }

        /// <summary>The label is printed at once and logged with the result.</summary>
        private void OnPrint(object sender, EventArgs e)
        {
            if (!CanAdd())
                return;
            _model.TryPrintLabel((sndr, printed) =>
            {
                _model.AddLogRowBD(_model.GoodsCategory, printed);
                _model.IsReloadLog = true;
                ResetScan();
            });
        }

        private bool CanAdd()
        {
            if (_model.IsFillScanPage && !_model.IsArticleEmpty)
                return true;
            MessageBox.Show("Отсканируйте товар!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel first backs out of the goods shown; only from the empty scan page does it leave the dialog.
            if (_model.IsFillScanPage)
                ResetScan();
            else
                ParentDlg.Exit();
        }

        private void ResetScan()
        {
            _model.IsFillScanPage = false;
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            bool isShow = _model.IsFillScanPage && !_model.IsArticleEmpty;
            InfoLayout.IsVisible = _model.IsFillScanPage;
            RemainLayout.IsVisible = isShow && _model.PCTRModel.ProcData.IsByRemain;
            PriceLB.IsVisible = isShow;
            LastChangePriceLB.IsVisible = isShow;

            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
            if (isShow)
            {
                CardData card = _model.MainModel.GetCardDataDB(_model.Article);
                PriceLB.Text = "Цена: " + (card == null ? "нет данных" : card.Price.ToString("0.00")) + (_model.IsValidPrice ? string.Empty : " (не совпадает с ценником)");
                PriceLB.TextColor = _model.IsValidPrice ? BaseControl.TextColor : BaseControl.ErrorColor;
                LastChangePriceLB.Text = "Изменение цены: " + _model.LastChangePriceText;
                RemainLB.Text = "Остаток: " + _model.RemainText;
                ShowLevelLB.Text = "Уровень выкладки: " + _model.ShowLevelText;
                MatrixLB.Text = _model.IsInMatrix ? "В матрице" : "Не в матрице";
            }
            btLog.IsVisible = _model.IsFillScanPage;
            btPrint.IsVisible = _model.IsFillScanPage;
            btNo.IsVisible = _model.IsFillScanPage;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            ScanControl.OnDisappearing();
            base.OnDisappearing();
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter on a keyboard device looks up the typed barcode, or notes the label of the goods shown.
            if (keyCode != Keycode.Enter || !Droid.MainActivity.IsInputKeybDev)
                return;
            if (_model.IsFillScanPage)
                OnAddLog(this, EventArgs.Empty);
            else if (!string.IsNullOrEmpty(ScanControl.BarCodeTxt))
                ParentDlg.OnScan(this, ScanControl.BarCodeTxt);
        }
    }
}
