/*
 * Xamarin.Forms page for the scan step of the inventory dialog, with two modes switched by the
 * model's IsFillScanPage flag. Outside fill mode, a barcode is passed to the parent dialog. In
 * fill mode, the entered quantity and comment are saved as a log row, and then the page returns to
 * scan mode. ShowHideItems copies the model's state onto the page after each change. The hardware
 * Enter key is handled only while the page is showing.
 */
using System;
using DraneRex.Dialogs;
using Xamarin.Forms;

namespace DraneRex.INVT
{
    public partial class INVTProcPageScan : ContentPage
    {
        INVTProcModel _model;
        /// <summary>
        /// The cast throws if Parent is not an INVTProcDlg, so the page must be hosted by that
        /// dialog before SetModel or any scan.
        /// </summary>
        public INVTProcDlg ParentDlg { get { return (INVTProcDlg)Parent; } }

        public INVTProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(INVTProcModel model)
        {
            _model = model;
            BindingContext = _model;
            ScanControl.SetModel(model);
            this.MarkErrCtrl.Model = _model;
            ShowHideItems();
            // This needs ParentDlg, so SetModel can only run after the page has been attached to
            // its dialog.
            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // Marks this page as the dialog's current page before the model processes the scan.
            ParentDlg.CurrentPage = this;

            // An empty or blank quantity field, or one holding only dots, commas and spaces,
            // counts as one unit. Any other text must be a whole number, otherwise the scan is
            // rejected with a message.
            int cnt = 1;
            // For example, " , " trims to empty and counts as 1, while "1.5" stays non-empty and
            // fails to parse.
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim('.', ',', ' ')) && !int.TryParse(ScanControl.ScaningQtyTxt, out cnt))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            _model.OnScan(bCode, CommentEB.Text.Trim(), cnt, onGetBcData);
        }

        void OnInput(object sender, System.EventArgs e)
        {
            OnInput();
        }

        void OnInput()
        {
            var bcodeText = ScanControl.BarCodeTxt;

            // Outside fill mode the text is treated as a barcode to look up, and quantity is
            // ignored.
            if (!_model.IsFillScanPage)
            {
                if (string.IsNullOrEmpty(bcodeText))
                {
                    MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!",
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ParentDlg.OnScan(this, bcodeText);
                return;
            }
            TryInput();
        }

        public bool TryInput()
        {
            int qty = -1;
            Core.ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out qty);
            // Any value that is not above zero, including "0", is rejected and nothing is logged.
            if (qty <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // If the row is not added, the page stays in fill mode so the user can correct the
            // entry.
            if (_model.AddLogRow(qty, CommentEB.Text.Trim(),true))
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
                return true;
            }
            return false;
        }

        void OnCancel(object sender, System.EventArgs e)
        {
            // In fill mode, cancel discards the pending entry instead of closing the dialog.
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
            _model.CreateArticleInfoText();
            _model.GetQtyScanned();
            // Runs last so the labels read the model values just refreshed above.
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            if (!_model.IsFillScanPage)
                this.CommentEB.Text = string.Empty;
            InfoLayout.IsVisible = _model.IsFillScanPage;
            AllQtyLayout.IsVisible = _model.IsFillScanPage && _model.IsPersist;
            // The comment is offered only for a persisted entry whose article is empty.
            CommentLayout.IsVisible = _model.IsFillScanPage && _model.IsArticleEmpty && _model.IsPersist;
            SumQtyLB.Text = _model.SumQtyLBText;
            btNo.IsVisible = _model.IsFillScanPage;
            this.ArticleLB.FormattedText = _model.ArticleLBText;
            this.ArticleLB.BackgroundColor = _model.ArticleLBColor;
            this.MarkErrCtrl.CheckMark();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.ScanControl.OnAppearing();
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            ScanControl.OnDisappearing();
            base.OnDisappearing();
            // Unsubscribing keeps a hidden page from reacting to Enter presses meant for another
            // page.
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter)
                if (Droid.MainActivity.IsInputKeybDev)
                    this.OnInput();
        }

        void OnBarcodeChanged(object sender, System.EventArgs e)
        {
            // A barcode change goes through the same path as pressing the input button.
            this.OnInput();
        }
    }
}
