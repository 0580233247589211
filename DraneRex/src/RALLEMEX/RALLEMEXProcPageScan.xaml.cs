/*
 * Shows the goods scanned on the sales floor and acts on them. SetModel binds a RALLEMEXProcModel
 * and must run first. After that, scans go through the parent dialog to the model, and FIllData
 * redraws the page once the data is in. ShowHideItems turns each section and button on or off from
 * the model's IsFillScanPage and IsArticleEmpty, and each action ends by calling it, directly or
 * through ResetScan. Ordering and printing keep their modal dialog in a field until its callback
 * pops it, so only one of each is open at a time. The hardware Enter key is hooked only while the
 * page is on screen.
 */
using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// Scan page of the sales-floor control: the scanned goods with price, remain against its show/min/max levels, sale
    /// rate, next supply and supplier remain; the goods are ordered, their label is noted in the log or printed at once, and
    /// with place control their planogram zones are shown.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXProcPageScan : ContentPage
    {
        /// <summary>
        /// Created only when the job has place control; otherwise it stays null, which is why
        /// FIllData calls it with ?. and PGLayout stays empty.
        /// </summary>
        private RALLEMEXPlanogrammaControl _pgControl;
        /// <summary>
        /// Non-null from the moment the quantity dialog is pushed until its callback runs, so a
        /// second tap on Order does nothing in the meantime.
        /// </summary>
        private RALLEMEXInputQuantityDlg _qtyDlg;
        /// <summary>
        /// The same guard for the print-copies dialog.
        /// </summary>
        private RALLEMEXConfirmPrintDlg _printDlg;

        public RALLEMEXProcModel ProcModel { get; private set; }
        /// <summary>
        /// Resolved on every use by casting Parent, so the page must already sit inside a
        /// RALLEMEXProcDlg when SetModel or any handler runs; under another parent the cast throws.
        /// </summary>
        public RALLEMEXProcDlg ParentDlg => (RALLEMEXProcDlg)this.Parent;

        public RALLEMEXProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(RALLEMEXProcModel model)
        {
            // Every handler reads ProcModel, so this method must run before the page is used; it
            // also draws the initial state at the end.
            ProcModel = model;
            this.BindingContext = model;
            ScanControl.SetModel(model);
            CategoryCB.SetVariants(model.PriceCategoryes, "Категория ценника");
            // The first category is preselected only when the list is not empty; otherwise logging
            // and printing stay blocked until one is chosen.
            if (model.PriceCategoryes.Count > 0)
                CategoryCB.SelectedIndex = 0;
            if (model.RALLEMEXModel.ProcData.IsPlaceControl)
            {
                _pgControl = new RALLEMEXPlanogrammaControl(this);
                PGLayout.Children.Add(_pgControl);
            }
            // The scan button reports to the parent dialog, not to this page, so the parent
            // decides which page handles the code.
            btScan.SetScanEvent(ParentDlg.OnScan);
            ShowHideItems();
        }

        public void OnScan(string bCode, EventHandler<bool> onGetBcData)
        {
            // Marks this page as the parent's current page before handing the code and callback
            // unchanged to the model.
            ParentDlg.CurrentPage = this;
            ProcModel.OnScan(bCode, onGetBcData);
        }

        public void FIllData()
        {
            // Redraws after new data: the scan control first, then the model's article text, the
            // planogram if present, and finally the visibility of every section.
            ScanControl.FIllData();
            ProcModel.CreateArticleInfoText();
            _pgControl?.FillData();
            ShowHideItems();
        }

        private void OnCategoryChanged(object sender, EventArgs e)
        {
            // Any value that is not a Smt_PriceCategory becomes null, which later blocks logging
            // and printing in CanAdd.
            ProcModel.CurrentCategory = CategoryCB.Value as Smt_PriceCategory;
        }

        private bool CanAdd(bool isLabel)
        {
            // Fails when nothing is scanned or the scan found no article; for labels (isLabel
            // true) a price category must also be chosen. Each failure shows its warning and
            // returns false.
            if (!ProcModel.IsFillScanPage || ProcModel.IsArticleEmpty)
            {
                MessageBox.Show("Отсканируйте товар!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (isLabel && ProcModel.CurrentCategory == null)
            {
                MessageBox.Show("Выберите категорию ценника!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>The quantity of the goods shown goes to the order.</summary>
        private void OnOrder(object sender, EventArgs e)
        {
            if (!CanAdd(false) || _qtyDlg != null)
                return;
            // The callback ignores whether the quantity changed and always closes the dialog,
            // clears the guard and redraws, so the ordered quantity shown is refreshed either way.
            _qtyDlg = new RALLEMEXInputQuantityDlg(ProcModel, ProcModel.BCData.Current, (sndr, isChanged) =>
            {
                Navigation.PopModalAsync();
                _qtyDlg = null;
                ShowHideItems();
            });
            Navigation.PushModalAsync(_qtyDlg);
        }

        /// <summary>The label goes to the log to be printed later; the user confirms a repeat of the same label.</summary>
        private void OnAddLog(object sender, EventArgs e)
        {
            if (!CanAdd(true))
                return;
            // The model decides whether to ask about a repeat; only an isAdd of true writes one
            // log row with quantity 1 in the chosen category, marked as not printed, and then
            // empties the page.
            ProcModel.IsPrintPersistLog((sndr, isAdd) =>
            {
                if (isAdd)
                {
                    ProcModel.AddLogRowBD(1, ProcModel.CurrentCategory.ID, false);
                    ResetScan();
                }
            });
        }

        /// <summary>The labels are printed at once in the number of copies asked, and logged with the result.</summary>
        private void OnPrint(object sender, EventArgs e)
        {
            if (!CanAdd(true) || _printDlg != null)
                return;
            _printDlg = new RALLEMEXConfirmPrintDlg(ProcModel.RALLEMEXModel, (sndr, copies) =>
            {
                Navigation.PopModalAsync();
                _printDlg = null;
                // Zero or fewer copies means the dialog was dismissed without printing; the dialog
                // is popped and the guard cleared in both cases.
                if (copies <= 0)
                    return;
                // Prints the current article and barcode with the current time; the callback logs
                // the copies with the printed flag it reports, so an unprinted result is logged as
                // well, and then empties the page.
                ProcModel.TryPrintLabel(copies, ProcModel.Article, ProcModel.BCData.Current.Barcode, DateTime.Now, (sndr1, printed) =>
                {
                    ProcModel.AddLogRowBD(copies, ProcModel.CurrentCategory.ID, printed);
                    ResetScan();
                });
            });
            Navigation.PushModalAsync(_printDlg);
        }

        /// <summary>The remain, levels and supply of the goods shown are read again from the server.</summary>
        private void OnRefresh(object sender, EventArgs e)
        {
            if (!CanAdd(false))
                return;
            // After the server request, the values are read back from the article's data kept on
            // the device and copied onto the model; if none is found the old values stay, and the
            // page is redrawn either way.
            ProcModel.GetRemainSRV(ProcModel.Article, ProcModel.BCData.Current.SubArticle, (sndr, ev) =>
            {
                var data = ProcModel.RALLEMEXModel.GetBarCodeDataRALLEMEX(ProcModel.Article);
                if (data != null)
                {
                    ProcModel.Remain = data.Remain;
                    ProcModel.ShowLevel = data.ShowLevel;
                    ProcModel.MaxLevel = data.MaxLevel;
                    ProcModel.SaleRate = data.SaleRate;
                    ProcModel.PackSize = data.PackSize;
                    ProcModel.MinQuantity = data.MinQuantity;
                    ProcModel.SupplRemain = data.SupplRemain;
                    ProcModel.IsInMatrix = data.IsInMatrix;
                    ProcModel.SupplyDate = data.SupplyDate;
                    ProcModel.OrderOffer = data.OrderOffer;
                }
                ShowHideItems();
            });
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel first backs out of the goods shown; only from the empty scan page does it leave the dialog.
            if (ProcModel.IsFillScanPage)
                ResetScan();
            else
                ParentDlg.Exit();
        }

        private void ResetScan()
        {
            // Returns to the empty scan page; the article fields in the model are not cleared
            // here, only hidden.
            ProcModel.IsFillScanPage = false;
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            // The data and planogram sections need both a filled page and a found article, while
            // the info section and the buttons need only a filled page, so an unknown code still
            // shows its article line and the action buttons.
            bool isShow = ProcModel.IsFillScanPage && !ProcModel.IsArticleEmpty;
            InfoLayout.IsVisible = ProcModel.IsFillScanPage;
            DataLayout.IsVisible = isShow;
            PGLayout.IsVisible = isShow;
            ArticleLB.FormattedText = ProcModel.ArticleLBText;
            ArticleLB.BackgroundColor = ProcModel.ArticleLBColor;
            if (isShow)
            {
                RALLEMEXLogRow cur = ProcModel.BCData.Current;
                // Built from parts: the price and unit, a marketing note only for a marketing
                // price, and a mismatch note when IsValidPrice is false, in which case the text
                // also takes the error colour.
                PriceLB.Text = "Цена: " + ProcModel.PriceLBTextEx + " за " + ProcModel.MeasurementStr
                    + (cur.IsMarketingPrice ? " (маркетинговая " + ProcModel.MarketingDataStr + ")" : string.Empty)
                    + (ProcModel.IsValidPrice ? string.Empty : " - не совпадает с ценником");
                PriceLB.TextColor = ProcModel.IsValidPrice ? BaseControl.TextColor : BaseControl.ErrorColor;
                LastChangePriceLB.Text = "Изменение цены: " + ProcModel.LastChangePriceText;
                RemainLB.Text = "Остаток: " + ProcModel.RemainText + (ProcModel.IsInMatrix ? ", в матрице" : ", не в матрице");
                RemainLB.TextColor = ProcModel.RemainColor;
                // The level, sale-rate, supply and pack figures come preformatted from the current
                // log row; yesterday's sales and the ordered quantity are formatted here with
                // ToQuantityStr.
                LevelsLB.Text = string.Format("Выкладка: {0}, мин.: {1}, макс.: {2}", cur.ShowLevelStr, cur.MinLevelStr, cur.MaxLevelStr);
                SaleLB.Text = string.Format("Продажи в день: {0}, вчера: {1}", cur.SaleRateStr, ProcModel.SaleYesterday.ToQuantityStr());
                SupplyLB.Text = string.Format("Поставка: {0}, предложение: {1}, у поставщика: {2}", cur.SupplDateStr, cur.OrderOfferStr, cur.SupplRemainStr);
                PackLB.Text = string.Format("Упаковка: {0}, мин. заказ: {1}", cur.PackSizeStrVal, cur.MinQuantityStrVal);
                OrderLB.Text = "В заказе: " + ProcModel.ForOrder.ToQuantityStr();
            }
            btOrder.IsVisible = ProcModel.IsFillScanPage;
            btLog.IsVisible = ProcModel.IsFillScanPage;
            btPrint.IsVisible = ProcModel.IsFillScanPage;
            btRefresh.IsVisible = ProcModel.IsFillScanPage;
            btNo.IsVisible = ProcModel.IsFillScanPage;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // Subscribed on appearing and removed on disappearing, so Enter reaches this page only
            // while it is on screen, with one subscription per visit.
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
            // With goods shown, Enter acts like the log button; on the empty page it passes the
            // typed text to the parent as a scan, and it does nothing when the box is empty.
            if (ProcModel.IsFillScanPage)
                OnAddLog(this, EventArgs.Empty);
            else if (!string.IsNullOrEmpty(ScanControl.BarCodeTxt))
                ParentDlg.OnScan(this, ScanControl.BarCodeTxt);
        }
    }
}
