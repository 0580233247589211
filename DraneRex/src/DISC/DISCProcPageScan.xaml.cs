using System;
using System.Linq;
using Android.Views;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.DISC
{
    /// <summary>
    /// Scan page of the markdown: the scanned goods with its price and last price change, the reason of the markdown
    /// and the discount article the goods are marked down to (the only one shown, or one chosen of several); the row
    /// goes to the log, or its label is printed at once and the row logged with the result.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCProcPageScan : ContentPage
    {
        private DISCProcModel _model;
        private Smt_DiscArticle _discArticle;

        public DISCProcDlg ParentDlg => (DISCProcDlg)this.Parent;

        public DISCProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(DISCProcModel model)
        {
            _model = model;
            this.BindingContext = model;
            ScanControl.SetModel(model);
            ReasonsCB.SetVariants(model.GetDiscReasons().Select(r => new ListItem(r.Id, r.Reason)).ToList(), "Выбор причины уценки");
            if (ReasonsCB.ItemsSource.Count > 0)
                ReasonsCB.SelectedIndex = 0;
            btScan.SetScanEvent(ParentDlg.OnScan);
            ShowHideItems();
        }

        /// <summary>The count shown for the goods on the page goes with the scan: a repeat scan of them adds one.</summary>
        public void OnScan(string bCode, EventHandler<bool> onGetBcData)
        {
            ParentDlg.CurrentPage = this;
            int qty = 0;
            if (_model.IsFillScanPage)
                ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out qty);
            _model.OnScan(bCode, qty, ReasonsCB.Text, _discArticle?.DiscArticle, onGetBcData);
        }

        public void FIllData()
        {
            ScanControl.FIllData();
            _model.CreateArticleInfoText();
            FillDiscArticles();
            ShowHideItems();
        }

        /// <summary>The only discount article is taken as it is; of several the user taps one.</summary>
        private void FillDiscArticles()
        {
            _discArticle = _model.IsOneDisc ? _model.DiscArticles[0] : null;
            DiscArticlesStack.Children.Clear();
            if (!_model.IsWithDisc || _model.IsOneDisc)
                return;
            foreach (Smt_DiscArticle discArticle in _model.DiscArticles)
            {
                DISCCtrlArticle ctrl = new DISCCtrlArticle { ArticleData = discArticle };
                ctrl.Clicked += (sndr, ev) =>
                {
                    _discArticle = discArticle;
                    foreach (DISCCtrlArticle other in DiscArticlesStack.Children.OfType<DISCCtrlArticle>())
                        other.Select = other == ctrl;
                };
                DiscArticlesStack.Children.Add(ctrl);
            }
        }

        private void OnAddLog(object sender, EventArgs e)
        {
            if (!CanAdd(out int qty))
                return;
            if (_model.AddLogRow(qty, _model.QuantityBarcode, ReasonsCB.Text, _discArticle.DiscArticle, true, false))
                ResetScan();
        }

        /// <summary>The label of the discount article is printed at once (refused in demo mode) and the row logged with the result.</summary>
        private void OnPrint(object sender, EventArgs e)
        {
            if (!CanAdd(out int qty))
                return;
            string reason = ReasonsCB.Text;
            decimal quantityBarcode = _model.QuantityBarcode;
            string discArticle = _discArticle.DiscArticle;
            _model.TryPrintLabel(qty, quantityBarcode, discArticle, (sndr, printed) =>
            {
                if (_model.AddLogRow(qty, quantityBarcode, reason, discArticle, true, printed))
                    ResetScan();
            });
        }

        private bool CanAdd(out int qty)
        {
            qty = 0;
            string message = null;
            if (!_model.IsFillScanPage || _model.IsArticleEmpty)
                message = "Отсканируйте товар!";
            else if (!_model.IsWithDisc)
                message = "Для товара нет уценочного артикула!";
            else if (_discArticle == null)
                message = "Выберите уценочный артикул!";
            else if (string.IsNullOrEmpty(ReasonsCB.Text))
                message = "Выберите причину уценки!";
            if (message != null)
            {
                MessageBox.Show(message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return ScanControl.GetQtyScanLog(out qty);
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
            PriceLB.IsVisible = isShow;
            LastChangePriceLB.IsVisible = isShow;
            ReasonLayout.IsVisible = isShow;
            DiscLayout.IsVisible = isShow;

            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
            if (isShow)
            {
                CardData card = _model.MainModel.GetCardDataDB(_model.Article);
                PriceLB.Text = "Цена: " + (card == null ? "нет данных" : card.Price.ToPriceStr());
                LastChangePriceLB.Text = "Изменение цены: " + _model.LastChangePriceText;
                DiscHeaderLB.Text = !_model.IsWithDisc ? "Нет уценочного артикула" : _model.IsOneDisc ? "Уценочный артикул:" : "Выберите уценочный артикул:";
                DiscArticleLB.IsVisible = _model.IsOneDisc;
                DiscArticleLB.FormattedText = _model.IsOneDisc ? _model.DiscArticleLBText : null;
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
            // Enter on a keyboard device looks up the typed barcode, or logs the goods shown.
            if (keyCode != Keycode.Enter || !Droid.MainActivity.IsInputKeybDev)
                return;
            if (_model.IsFillScanPage)
                OnAddLog(this, EventArgs.Empty);
            else if (!string.IsNullOrEmpty(ScanControl.BarCodeTxt))
                ParentDlg.OnScan(this, ScanControl.BarCodeTxt);
        }
    }
}
