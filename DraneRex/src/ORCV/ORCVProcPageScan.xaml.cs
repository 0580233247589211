/*
 * Page where goods are scanned and then logged for an order-receiving session. It works in two
 * modes, held in the model's IsFillScanPage. Outside fill mode, typed text or a scan is handed to
 * the parent dialog as a barcode. After FIllData loads the article, the page shows its order,
 * supplier-document, price, shelf-life and mark fields, and input goes through TryInput. TryInput
 * logs the row through the model and returns to scan mode on success. ShowHideItems redraws
 * everything from the model and is called after each mode or data change. SetModel must run before
 * any scan, because every handler uses _model and ParentDlg.
 */
using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Страница приёма товара: штрихкод и количество, затем данные товара по заказу (заказано и принято,
    /// количество в документе поставщика, макс. цена), срок годности и марка; ввод записывает строку в журнал.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVProcPageScan : ContentPage
    {
        /// <summary>
        /// Shows the layout text returned for the current article; layoutBC is hidden when that
        /// text is empty.
        /// </summary>
        LayoutCtrl _layoutInfo;
        ORCVProcModel _model;

        /// <summary>
        /// The page must be hosted in ORCVProcDlg; with any other parent this cast throws.
        /// </summary>
        public ORCVProcDlg ParentDlg => (ORCVProcDlg)Parent;

        public ORCVProcPageScan()
        {
            InitializeComponent();
            SizeChanged += OnSizeChanged;
            _layoutInfo = new LayoutCtrl();
            layoutBC.AddContain(_layoutInfo);
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            BarcodeMARKEB.HeightRequest = MainActivity.BaseControl.MinSizeEdit * 3;
        }

        public void SetModel(ORCVProcModel model)
        {
            _model = model;
            BindingContext = _model;
            ScanControl.SetModel(model);
            MarkErrCtrl.Model = _model;
            ShowHideItems();
            // The scan button reports to the parent dialog, which decides which page handles the
            // scan.
            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // Makes this page current before the model handles the code, so the parent dialog
            // routes the result here.
            ParentDlg.CurrentPage = this;
            // An empty quantity, or one of dots, commas and spaces only, counts as 1.
            int sq = 1;
            // For example, "" or " , " scans once, "3" scans three times, and "2.5" shows the
            // message and scans nothing.
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim(new char[] { '.', ',', ' ' })) && !int.TryParse(ScanControl.ScaningQtyTxt, out sq))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.OnScan(bCode, sq, onGetBcData);
        }

        private void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }

        /// <summary>Outside fill mode the text is scanned as a barcode or article; in fill mode the row is logged.</summary>
        private void OnInput()
        {
            string txt = ScanControl.BarCodeTxt;
            if (!_model.IsFillScanPage)
            {
                if (string.IsNullOrEmpty(txt))
                    MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                    ParentDlg.OnScan(this, txt);
                return;
            }
            // Input from the keyboard or the input button needs no follow-up, so the result is
            // discarded.
            TryInput((sndr, ev) => { });
        }

        public void TryInput(EventHandler<bool> resAdd)
        {
            // A count of zero or less, e.g. "0" or "-2", is refused and resAdd gets false.
            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out int x);
            if (x <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                resAdd(null, false);
                return;
            }
            // An unchecked shelf-life box passes DateTime.MinValue as the date. On success the
            // page leaves fill mode and redraws; resAdd gets the result either way.
            _model.AddLogRow(x, ValidDate.Checked ? ValidDate.Date : DateTime.MinValue, (sndr, ev) =>
            {
                if (ev)
                {
                    _model.IsFillScanPage = false;
                    ShowHideItems();
                }
                resAdd(null, ev);
            });
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel first backs out of fill mode; a second cancel leaves the dialog.
            if (_model.IsFillScanPage)
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
            }
            else
                ParentDlg.Exit();
        }

        /// <summary>The shelf life of the article's last logged row is offered for the new one.</summary>
        public void FIllData()
        {
            // Order matters: the scan control fills first, then the model analyses the article,
            // then the last logged shelf life is read. MinValue means there is none, and the box
            // is left unchecked.
            ScanControl.FIllData();
            _model.AnalyzeArticleData();
            _model.GetQtyScanned(_model.BarCodeEBText, _model.Article, string.Empty, out DateTime fitness);
            ValidDate.Checked = fitness != DateTime.MinValue;
            if (ValidDate.Checked)
                ValidDate.Date = fitness;
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            // Article fields appear only in fill mode with a known article. Shelf life and order
            // data are hidden for packing, and the supplier-document row appears only when the
            // session has such a document.
            bool isArticle = _model.IsFillScanPage && !_model.IsArticleEmpty;
            InfoLayout.IsVisible = _model.IsFillScanPage;
            FitnessLayout.IsVisible = isArticle && !_model.IsPacking;
            OrderLayout.IsVisible = isArticle && !_model.IsPacking;
            WELayout.IsVisible = isArticle && !string.IsNullOrEmpty(_model.ProcData.DocWEUIID);
            AllQtyLayout.IsVisible = isArticle;
            MaxPriceLayout.IsVisible = isArticle && !string.IsNullOrEmpty(_model.MaxPrice);
            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
            OrderLB.Text = _model.OrderLBText;
            WELB.Text = _model.WELBText;
            SumQtyLB.Text = _model.SumQtyLBText;
            if (MaxPriceLayout.IsVisible)
            {
                MaxPriceHeaderLB.Text = _model.MaxPriceHeader;
                MaxPriceLB.Text = _model.MaxPriceEx;
                MaxPriceLB.TextColor = _model.MaxPriceColor;
            }
            btNo.IsVisible = _model.IsFillScanPage;
            // Marks are asked for only when mark mode is on for the device and the article is
            // marked.
            MarkLayout.IsVisible = _model.IsFillScanPage && MainActivity.Instance.IsMark && _model.IsMarked;
            BarcodeMARKEB.Text = _model.Mark;

            var info = _model.MainModel.GetLayout(_model.Article);
            _layoutInfo.SetText(info);
            layoutBC.IsVisible = !string.IsNullOrEmpty(info);
            MarkErrCtrl.CheckMark();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // The key handler is attached only while the page is visible and detached in
            // OnDisappearing; without that, a hidden page would react to Enter.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            ScanControl.OnDisappearing();
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Only Enter coming from a keyboard input device submits.
            if (keyCode == Keycode.Enter && MainActivity.IsInputKeybDev)
                OnInput();
        }
    }
}
