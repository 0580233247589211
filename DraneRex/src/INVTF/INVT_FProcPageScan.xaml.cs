/*
 * Code-behind for the scan page of an inventory processing dialog. In lookup mode a barcode
 * entered here goes to the parent dialog's OnScan. When the model switches into fill mode, the
 * same input path instead records a log row with the typed quantity and comment, then returns to
 * lookup mode. ShowHideItems must run after every mode change so the layout matches the model's
 * IsFillScanPage and IsPersist flags. Enter from a hardware keyboard is handled only while the
 * page is on screen.
 */
using System;

using Android.Runtime;
using Android.Content.PM;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Dialogs;

namespace DraneRex.INVTF
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVT_FProcPageScan : ContentPage
    {
        private INVTProcModel _model;
        /// <summary>
        /// The cast assumes the page's parent is an INVT_FProcDlg; any other parent throws.
        /// </summary>
        public INVT_FProcDlg ParentDlg => (INVT_FProcDlg)Parent;

        public INVT_FProcPageScan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after the page is attached to its dialog, because the scan button is
        /// wired through ParentDlg.
        /// </summary>
        public void SetModel(INVTProcModel model)
        {
            _model = model;
            BindingContext = _model;

            ScanControl.SetModel(model);
            ShowHideItems();
            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        /// <summary>
        /// Marks this page as the dialog's current page before handing the barcode, the trimmed
        /// comment and the quantity to the model, which reports back through onGetBcData.
        /// </summary>
        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            ParentDlg.CurrentPage = this;
            // The emptiness check trims dots, commas and spaces but the conversion uses the
            // untrimmed text, so an empty or separator-only field counts as 1 while any other
            // non-integer text is rejected.
            int qty = 1;
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim('.', ',', ' ')) && !int.TryParse(ScanControl.ScaningQtyTxt, out qty))
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.OnScan(bCode, CommentEB.Text.Trim(), qty, onGetBcData);
        }

        private void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }

        /// <summary>
        /// In lookup mode an empty barcode only shows a warning. A non-empty one is passed to the
        /// parent dialog with this page as sender.
        /// </summary>
        private void OnInput()
        {
            string bc = ScanControl.BarCodeTxt;
            if (!_model.IsFillScanPage)
            {
                if (string.IsNullOrEmpty(bc))
                {
                    MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    ParentDlg.OnScan(this, bc);
                }
                return;
            }
            // заполнение страницы сканирования
            TryInput();
        }
        /// <summary>
        /// Returns true only when the model accepts the row. On success it leaves fill mode and
        /// refreshes the layout; on failure the page stays in fill mode with its inputs kept.
        /// </summary>
        public bool TryInput()
        {
            int qty = -1;
            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out qty);
            // Zero and negatives are rejected, so "0" shows the error instead of adding a row.
            if (qty <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (_model.AddLogRow(qty, CommentEB.Text.Trim(), true))
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The cancel button first backs out of fill mode and only closes the dialog when pressed
        /// again in lookup mode.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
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
            _model.CreateArticleInfoText();
            _model.GetQtyScanned();

            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            // Leaving fill mode clears the comment so it is not carried into the next item.
            if(!_model.IsFillScanPage) CommentEB.Text = string.Empty;
            InfoLayout.IsVisible = _model.IsFillScanPage;
            AllQtyLayout.IsVisible = _model.IsFillScanPage && _model.IsPersist;
            // The comment entry appears only for a persisted item whose article is empty.
            CommentLayout.IsVisible = _model.IsFillScanPage && _model.IsArticleEmpty && _model.IsPersist;

            SumQtyLB.Text = _model.SumQtyLBText;
            btNo.IsVisible = _model.IsFillScanPage;
            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // Every OnAppearing subscription is balanced by the unsubscribe in OnDisappearing.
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
            // Only Enter coming from an input keyboard device triggers input, and it follows the
            // same path as the button.
            if (keyCode == Keycode.Enter && MainActivity.IsInputKeybDev)
            {
                OnInput();
            }
        }

        /// <summary>
        /// Every barcode text change runs the full input path, so in fill mode it also tries to add
        /// a row.
        /// </summary>
        private void OnBarcodeChanged(object sender, EventArgs e)
        {
            OnInput();
        }
    }
}
