/*
 * Takes barcode input from the scan control, a hardware Enter key or a scan button, and sends it
 * one of two ways, chosen by the model's IsFillScanPage flag. When the flag is off, a barcode goes
 * to the parent dialog's scan handler. When it is on, the filled-in item is checked and added as a
 * log row. After each change, ShowHideItems rebuilds the visible fields and labels from the model.
 * SetModel must run first, once the page's Parent is a WIWOProcDlg, because most members
 * dereference _model and ParentDlg.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Android.Views;

namespace DraneRex.WIWO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOProcPageScan : ContentPage
    {
        public WIWOProcDlg ParentDlg => (WIWOProcDlg)Parent;
        private WIWOProcModel _model;
        public Smt_WIWOJob ProcData => _model.WIWOModel.ProcData;

        /// <summary>
        /// The total is shown for a client operation, or for a sale operation that has the sale
        /// extension and a price type whose ID is not -1; the null check on _model short-circuits
        /// before ProcData is read.
        /// </summary>
        private bool IsShowPriceAll => _model != null &&
            ((ProcData.IsSaleOp && _model.WIWOModel.IsSaleExt && ProcData.PriceType != null && ProcData.PriceType.ID != -1) ||
            ProcData.IsClientOp);

        public WIWOProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(WIWOProcModel model)
        {
            _model = model;
            BindingContext = _model;
            ScanControl.SetModel(model);
            ShowHideItems ();
            ShowPriceAll();
            // ParentDlg casts Parent, so this fails unless the page is already inside a
            // WIWOProcDlg.
            btScan.SetScanEvent(ParentDlg.OnScan);
            ScanLayout.BackgroundColor = BaseControl.BtDisableColor;
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // The page is marked as current before the model handles the scan.
            ParentDlg.CurrentPage = this;
            // Quantity defaults to 1 when the text holds only dots, commas or spaces; other text
            // that is not a whole number is rejected.
            int scaningQty = 1;
            // TryParse runs only when the trimmed text is non-empty, so text such as "." keeps the
            // default of 1, while "2,5" fails the parse and returns here.
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim(new char[] { '.', ',', ' '})) && !int.TryParse(ScanControl.ScaningQtyTxt, out scaningQty))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.OnScan(bCode, CommentEB.Text.Trim(), FitnessLB.Date, scaningQty, onGetBcData);
        }

        void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }

        /// <summary>
        /// With no item being filled, a non-empty barcode goes to the parent dialog; during
        /// filling, the same input confirms the current item instead.
        /// </summary>
        private void OnInput()
        {
            string bCode = ScanControl.BarCodeTxt;
            if (!_model.IsFillScanPage)
            {
                if (!string.IsNullOrEmpty(bCode))
                {
                    ParentDlg.OnScan(this, bCode);
                }
            }
            else
            {
                TryInput();
            }
        }

        public bool TryInput()
        {
            // Any result of zero or below is rejected, including the starting -1.
            int qty = -1;
            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out qty);
            if (qty <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // A marked item needs its mark unless IsOSU is set; an alcohol item always needs its
            // alcohol mark.
            if (_model.IsMarked && string.IsNullOrEmpty(_model.Mark) && !_model.IsOSU)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rВведите КИЗ товара!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (_model.IsAlcohol && string.IsNullOrEmpty(_model.AlcoMark))
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rВведите алкогольную марку товара!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (_model.AddLogRow(qty, CommentEB.Text.Trim(), FitnessLB.Date, true))
            {
                // The total is refreshed first, then the flag is cleared, so ShowHideItems clears
                // the comment and hides the fill fields.
                ShowPriceAll();
                _model.IsFillScanPage = false;
                ShowHideItems();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The first cancel only leaves the fill state; a cancel outside it exits the dialog.
        /// </summary>
        void OnCancel(object sender, EventArgs e)
        {
            if (_model.IsFillScanPage)
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
            }
            else ParentDlg.Exit();
        }

        public void FIllData()
        {
            ShowPriceAll();
            ScanControl.FIllData();
            MarkEB.Text = _model.Mark;
            AlcoMarkEB.Text = _model.AlcoMark;
            // Scanned quantity and article text are rebuilt before ShowHideItems, which reads them
            // into the labels.
            _model.GetQtyScanned();
            _model.CreateArticleInfoText();
            ShowHideItems();
        }

        public void ShowPriceAll()
        {
            // When the total is not shown, the label keeps its old text and ShowHideItems hides
            // it.
            if(IsShowPriceAll) PriceAll.Text = ServiceFunc.ToPriceStr(_model.GetScannedSum());
        }
        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            // The comment is cleared whenever no item is being filled, so it does not carry over
            // to the next item.
            if(!_model.IsFillScanPage) CommentEB.Text = string.Empty;
            PriceAllLayout.IsVisible = IsShowPriceAll;
            InfoLayout.IsVisible = _model.IsFillScanPage;
            AllQtyLayout.IsVisible = _model.IsFillScanPage;
            // The comment field and the price field are mutually exclusive, depending on whether
            // the article is empty.
            CommentLayout.IsVisible = _model.IsFillScanPage && _model.IsArticleEmpty;
            FitnessLayout.IsVisible = _model.IsFillScanPage;
            PriceLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;

            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
            SumQtyLB.Text = _model.SumQtyLBText;
            // The shelf-life date is reset from the model; OnScan and TryInput read it back.
            FitnessLB.Date = _model.TimeFitness;
            btNo.IsVisible = _model.IsFillScanPage;
            PriceLB.Text = _model.PriceLBText;
            MarkSL.IsVisible = _model.IsFillScanPage && _model.IsMarked;
            AlcoSL.IsVisible = _model.IsFillScanPage && _model.IsAlcohol;
            ScanLayout.Padding = new Thickness(0, 2, 0, 0);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // Subscribed here and removed in OnDisappearing, so a page that is not showing does
            // not react to keys.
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
            // Enter is acted on only when MainActivity.IsInputKeybDev is set.
            if (keyCode == Keycode.Enter && MainActivity.IsInputKeybDev)
            {
                OnInput();
            }
        }

        /// <summary>
        /// A barcode text change takes the same path as Enter.
        /// </summary>
        void OnBarcodeChanged(object sender, EventArgs e)
        {
            OnInput ();
        }
    }
}
