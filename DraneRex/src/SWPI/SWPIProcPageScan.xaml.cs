/*
 * Runs the scan step of the SWPIProcDlg dialog as a Xamarin.Forms page over a shared
 * SWPIProcModel. SetModel binds the model, hands it to ScanControl and routes the scan button to
 * the parent dialog, so it needs the page to already have that dialog as its Parent. Scans reach
 * OnScan with a quantity. Typed input, Enter and barcode changes go through OnInput: outside fill
 * mode this forwards the article to the dialog like a scan, and in fill mode it validates and logs
 * a row. ShowHideItems redraws the page from model state after each change.
 */
namespace DraneRex.SWPI {
    using DraneRex.Controls;
    using DraneRex.Core;
    using DraneRex.Dialogs;
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPIProcPageScan : ContentPage
    {
        private SWPIProcModel _model;

        /// <summary>
        /// Casting Parent throws if the page sits in another container and gives null if it has no
        /// parent yet.
        /// </summary>
        public SWPIProcDlg ParentDlg => (SWPIProcDlg)Parent;

        public SWPIProcPageScan()
        {
            InitializeComponent();

            MarkEB.HeightRequest = MainStack.Width * 0.25;
        }

        public void SetModel(SWPIProcModel model)
        {
            _model = model;
            BindingContext = _model;

            ScanControl.SetModel(model);

            ShowHideItems();

            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            ParentDlg.CurrentPage = this;
            // A blank or punctuation-only field such as " . " counts as 1; other text must be a
            // whole number such as "2", otherwise values like "2," or "1.5" are rejected.
            var scanQty = 1;
            // The trimmed text is only used to test for blankness; parsing uses the raw text, so "
            // 2 " still gives 2 because int.TryParse accepts surrounding spaces.
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim(new char[] { '.', ',', ' ' })) && !int.TryParse(ScanControl.ScaningQtyTxt, out scanQty))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.OnScan(bCode, scanQty, onGetBcData);
        }

        private void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }
        private void OnInput()
        {
            var artl = ScanControl.BarCodeTxt;

            // Outside fill mode, or with no EAN text yet, the typed article goes to the dialog as
            // a scan, for example "12345" is forwarded instead of logging a row.
            if (!_model.IsFillScanPage || string.IsNullOrEmpty(_model.BarCodeEBText))
            {
                if(string.IsNullOrEmpty(artl))
                {
                    MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ParentDlg.OnScan(this, artl);
                return;
            }
            
            TryInput();
        }
        public bool TryInput()
        {
            // Marked goods cannot be logged until an EAN barcode has been entered.
            if (_model.IsMarked && string.IsNullOrEmpty(_model.BarCodeEBText))
            {
                MessageBox.Show(" Введите EAN штрихкод маркированного товара!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            int sQty = -1;
            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out sQty);
            // Zero or negative quantities are refused here, unlike OnScan, where a blank field
            // means 1.
            if(sQty <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // If the row is added, the page leaves fill mode. If not, it stays in fill mode so the
            // user can correct the entry.
            if (_model.AddLogRow(sQty))
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
                return true;
            }

            return false;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // The first cancel leaves fill mode, and a second cancel closes the whole dialog.
            if(_model.IsFillScanPage)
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

            MarkEB.Text = _model.Mark;

            // The model is analysed before ShowHideItems because the visibility rules read the
            // article state it derives.
            _model.AnalyzeArticleData();

            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();

            MarkSL.IsVisible = _model.IsFillScanPage && _model.IsMarked;
            InfoLayout.IsVisible = _model.IsFillScanPage && !string.IsNullOrEmpty(_model.BarCodeEBText);
            AllQtyLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;
            OrderLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;
            
            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;

            // Because && binds tighter than ||, an empty EAN text enables the button even outside
            // fill mode. Otherwise it needs fill mode and a non-error article colour.
            btInput.IsEnabled = _model.IsFillScanPage && ArticleLB.BackgroundColor != BaseControl.ErrorColor || string.IsNullOrEmpty(_model.BarCodeEBText);
            InfoLayoutMark.IsVisible = _model.IsFillScanPage && string.IsNullOrEmpty(_model.BarCodeEBText);

            SumQtyLB.Text = _model.SumQtyLBText;
            DocLB.Text = _model.RequestedQLBText;
            btNo.IsVisible = _model.IsFillScanPage;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();

            // The subscription is paired with the removal in OnDisappearing, so a hidden page
            // stops getting Enter keys and repeated appearances do not stack handlers.
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        protected override void OnDisappearing()
        {
            ScanControl.OnDisappearing();
            base.OnDisappearing();
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }
        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            // Enter acts only while the MainActivity flag IsInputKeybDev is set.
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.IsInputKeybDev)
            {
                OnInput();
            }
        }

        private void OnBarcodeChanged(object sender, EventArgs e)
        {
            OnInput();
        }
    }
}
