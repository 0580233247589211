/*
 * Drives a scan-entry page for an inventory process. Scanned or typed barcodes go through the
 * parent dialog to the model, and once the model marks the page as filled, a confirmed quantity is
 * added as a log row. The page shares one model with its scan control, and ShowHideItems rereads
 * the model's flags and texts after each change. SetModel needs the page already placed in its
 * parent dialog. While visible, the page also reacts to the hardware Enter key.
 */
using System;
using Android.Views;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OINV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVProcPageScan : ContentPage
    {
        private OINVProcModel _model;
        public OINVProcDlg ParentDlg => (OINVProcDlg) this.Parent;

        public OINVProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(OINVProcModel model)
        {
            _model = model;
            this.BindingContext = model;
            ScanControl.SetModel(model);
            ShowHideItems();
            // ParentDlg casts Parent to OINVProcDlg, so this wiring fails unless the page already
            // sits inside that dialog.
            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // Marks this page as the dialog's current page before the model handles the scan.
            ParentDlg.CurrentPage = this;
            //Количество в поле ввода
            int QtyAll = 1;
            // Only the emptiness check uses the trimmed text, while parsing uses the raw text. "3"
            // gives 3, "" or "," keeps 1, and "5," passes the check but fails to parse, so it
            // shows the message and nothing is scanned.
            if (!String.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim('.',',',' ')) && !int.TryParse(ScanControl.ScaningQtyTxt, out QtyAll))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!"
                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // An empty quantity field (after trimming dots, commas and spaces) counts as 1, so a
            // bare scan adds one unit; non-numeric text is rejected with a message.
            _model.OnScan(bCode, QtyAll, onGetBcData);
        }

        private void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }

        private void OnInput()
        {

            string bCode = ScanControl.BarCodeTxt;

            // Outside fill mode, input is treated as a new barcode and routed through the parent
            // dialog. In fill mode, the same Enter or barcode change confirms the entered quantity
            // instead.
            if (!_model.IsFillScanPage)
            {
                if (String.IsNullOrEmpty(bCode))
                {
                    MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!"
                            , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    ParentDlg.OnScan(this, bCode);
                    return;
                }
            }
            //Продвигаемся далее
            TryInput();
        }

        public bool TryInput()
        {
            int QtyAll = -1;

            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out QtyAll);

            // Any parsed result of zero or below, such as "0" or "-2", is rejected, and nothing is
            // logged.
            if (QtyAll <= 0)
            {
                MessageBox.Show(
                    $" Ошибка добавления товара в журнал!" +
                    "\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!"
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Fill mode ends only when AddLogRow succeeds. On failure the page stays filled so the
            // quantity can be corrected.
            if (_model.AddLogRow(QtyAll, true))
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
                return true;
            }

            return false;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // The first cancel backs out of fill mode, and a cancel outside fill mode closes the
            // dialog.
            if (_model.IsFillScanPage)
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
            }
            else
            {
                ParentDlg.Exit();
            }

        }

        public void FIllData()
        {
            ScanControl.FIllData();
            // The article text and scanned quantity are computed before ShowHideItems reads them
            // into the labels.
            _model.CreateArticleInfoText();
            _model.GetQtyScanned();
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();

            if (!_model.IsFillScanPage)
                RemainQtyLB.Text = string.Empty;

            InfoLayout.IsVisible = _model.IsFillScanPage;

            // The total row shows only in fill mode for persistent items. The remain row also
            // needs OINVModel.IsShowRemain.
            AllQtyLayout.IsVisible = _model.IsFillScanPage && _model.IsPersist;
            RemainLayout.IsVisible = _model.IsFillScanPage && _model.IsPersist
                                                           && _model.OINVModel.IsShowRemain;

            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;

            SumQtyLB.Text = _model.SumQtyLBText;
            RemainQtyLB.Text = _model.RemainStartText;

            btNo.IsVisible = _model.IsFillScanPage;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // Subscribing here and unsubscribing in OnDisappearing keeps Enter from reaching a
            // hidden page or firing twice.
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
            if (keyCode == Keycode.Enter)
            {
                // Enter is handled only when IsInputKeybDev is true.
                if (Droid.MainActivity.IsInputKeybDev)
                {
                    OnInput();
                }
            }
        }

        private void OnBarcodeChanged(object sender, EventArgs e)
        {
            // A barcode change takes the same path as manual input.
            OnInput();
        }
    }
}
