/*
 * Scan page of a shipping job: a barcode from the scan button or from typed text goes through
 * ORSHProcDlg.OnScan to ORSHProcModel.OnScan along with the quantity typed. Once the model fills
 * the page with a goods, the page is in confirm mode, where input writes the log row and cancel
 * goes back to scanning. IsFillScanPage on the model holds which mode is shown, and ShowHideItems
 * reflects that mode and the goods' flags after each change.
 */
using System;
using Android.Views;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH
{
    /// <summary>
    /// Scan page of the shipping: the scanned goods with what is already scanned and what the
    /// order allows (ordered/shipped); Enter or "Ввод" writes the scan to the log.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHProcPageScan : ContentPage
    {
        private ORSHProcModel _model;

        public ORSHProcDlg ParentDlg
        {
            // Valid only once the page is a child of ORSHProcDlg, and SetModel and the handlers
            // below rely on that.
            get { return (ORSHProcDlg)Parent; }
        }

        public ORSHProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(ORSHProcModel model)
        {
            _model = model;
            BindingContext = _model;
            ScanControl.SetModel(model);
            ShowHideItems();
            // The scan button feeds the parent dialog's handler, the same path that typed barcodes
            // take in OnInput.
            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            ParentDlg.CurrentPage = this;
            int qty = 1;
            // A blank quantity, or one made only of dots, commas and spaces, counts as 1; any
            // other text must parse as a whole number, so 2.5 is refused.
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim('.', ',', ' ')) && !int.TryParse(ScanControl.ScaningQtyTxt, out qty))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.OnScan(bCode, qty, onGetBcData);
        }

        private void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }

        private void OnInput()
        {
            // With a goods on the page, input confirms it instead of reading a new barcode.
            if (_model.IsFillScanPage)
            {
                TryInput();
                return;
            }
            string bCode = ScanControl.BarCodeTxt;
            if (string.IsNullOrEmpty(bCode))
            {
                MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ParentDlg.OnScan(this, bCode);
        }

        /// <summary>The scan with the quantity typed goes to the log; false when it is refused.</summary>
        public bool TryInput()
        {
            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out int res);
            // Any value that does not come out above zero is refused, so 0 and negative counts
            // never reach the log.
            if (res <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (!_model.AddLogRow(res, DateTime.MinValue))
                return false;
            // The page returns to scan mode only after the model has accepted the row.
            _model.IsFillScanPage = false;
            ShowHideItems();
            return true;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // The first cancel drops the filled goods, and the next one leaves the job.
            if (_model.IsFillScanPage)
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
            }
            else
                ParentDlg.Exit();
        }

        public void FIllData()
        {
            ScanControl.FIllData();
            _model.AnalyzeArticleData();
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            InfoLayout.IsVisible = _model.IsFillScanPage;
            AllQtyLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;
            OrderLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty && !_model.IsPacking;
            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
            SumQtyLB.Text = _model.SumQtyLBText;
            OrderLB.Text = _model.OrderLBText;
            btNo.IsVisible = _model.IsFillScanPage;
            MarkLayout.IsVisible = _model.IsFillScanPage && MainActivity.Instance.IsMark && _model.IsMarked;
            BarcodeMARKEB.Text = _model.Mark;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // The key handler is attached only while the page is visible, so Enter reaches the
            // page that is shown.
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
            // Only Enter from a keyboard input device confirms; other keys are ignored here.
            if (keyCode == Keycode.Enter && MainActivity.IsInputKeybDev)
                OnInput();
        }
    }
}
