/*
 * Runs the scan step of a dialog: it shows the state of a scan model and sends barcode input,
 * Enter and Cancel to it. SetModel binds one model to the page, the scan control and the mark
 * error control, and it needs the page already placed in its dialog, because it reads ParentDlg.
 * Input has two modes set by the model's IsFillScanPage. When it is off, a barcode goes to the
 * dialog like a scan. When it is on, the typed quantity is added as a log row and the mode ends.
 * ShowHideItems redraws the page from the model after each change.
 */
using Android.Views;
using DraneRex.Controls;
using DraneRex.Droid;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using DraneRex.Core;
using DraneRex.Dialogs;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOProcPageScan : ContentPage
    {
        private IWTOProcModel _model;

        public IWTOProcDlg ParentDlg
        {
            get
            {
                // Gives null when the page has no parent, and the cast throws if the parent is
                // some other type.
                return (IWTOProcDlg)Parent;
            }
        }
        
        public IWTOProcPageScan()
        {
            InitializeComponent();
            SizeChanged += OnSizeChanged;
        }
      
        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Runs again on each resize, for example a MinSizeEdit of 40 gives a height of 120.
            BarcodeMARKEB.HeightRequest = MainActivity.BaseControl.MinSizeEdit * 3d;
        }

        
        public void SetModel(IWTOProcModel model)
        {
            _model = model;
            BindingContext = _model;
            ScanControl.SetModel(model);
            MarkErrCtrl.Model = _model;

            ShowHideItems();
            // Button scans go through the dialog's OnScan, which reads ParentDlg and so needs a
            // parent.
            btScan.SetScanEvent(ParentDlg.OnScan);
        }

        public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // Marks this page as current even when the quantity is later refused.
            ParentDlg.CurrentPage = this;
            // An empty quantity field, or one holding only dots, commas or spaces, counts as one
            // unit. Other text is parsed untrimmed as a whole number, so a value like "2.5" is
            // rejected rather than rounded.
            int qty = 1;
            if (!string.IsNullOrEmpty(ScanControl.ScaningQtyTxt.Trim('.', ',', ' ')) && !int.TryParse(ScanControl.ScaningQtyTxt, out qty))
            {
                MessageBox.Show("Количество упаковок/единиц должно быть целым числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.OnScan(bCode, qty, onGetBcData);
        }

        #region Кнопка "Ввод"
        private void OnInput(object sender, EventArgs e)
        {
            OnInput();
        }

        private void OnInput()
        {
            string bCode = ScanControl.BarCodeTxt;

            // In barcode mode an empty field is refused, and any other text is sent on as if it
            // had been scanned.
            if (!_model.IsFillScanPage)
            {
                if (string.IsNullOrEmpty(bCode))
                {
                    MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!",
                               MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                ParentDlg.OnScan(this, bCode);
                return;
            }
            else TryInput();
        }

        public bool TryInput()
        {
            int res = -1;
            // The return value is ignored, so only what ends up in res counts, and "0" or a
            // negative number shows the error.
            ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out res);

            if (res <= 0)
            {
                MessageBox.Show(" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Fill mode ends only after a row is added; if adding fails, the page stays open so
            // the quantity can be corrected.
            if (_model.AddLogRow(res))
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
                return true;
            }

            return false;
        }
        #endregion Кнопка "Ввод"

        #region Кнопка "Отменить"
        private void OnCancel(object sender, EventArgs e)
        {          
            // A first Cancel only leaves fill mode, and a second Cancel closes the dialog.
            if (_model.IsFillScanPage)
            {
                _model.IsFillScanPage = false;
                ShowHideItems();
            }
            else { ParentDlg.Exit(); }
        }
        #endregion Кнопка "Отменить"

        #region Основные функциии страницы
        public void FIllData()
        {
            ScanControl.FIllData();
            // The control's data is filled before the model analyses the article, and the page
            // redraws afterwards.
            _model.AnalyzeArticleData();
            ShowHideItems();
        }

        public void ShowHideItems()
        {
            ScanControl.ShowHideItems();
            InfoLayout.IsVisible = _model.IsFillScanPage;
            // Both totals sections need fill mode and a non-empty article.
            AllQtyLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;
            BillLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;

            ArticleLB.FormattedText = _model.ArticleLBText;
            ArticleLB.BackgroundColor = _model.ArticleLBColor;
            SumQtyLB.Text = _model.SumQtyLBText;
            SOLB.Text = _model.QtyDoc;

            btNo.IsVisible = _model.IsFillScanPage;

            // The mark section needs fill mode, mark moving turned on in the activity and a marked
            // article.
            MarkLayout.IsVisible = _model.IsFillScanPage && (MainActivity.Instance.IsMarkMoving && _model.IsMarked);
            BarcodeMARKEB.Text = _model.Mark;
            MarkErrCtrl.CheckMark();
        }
        #endregion Основные функциии страницы

        #region Обработка кнопок сканирования устройства
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ScanControl.OnAppearing();
            // Pairs with the removal in OnDisappearing, so a hidden page does not act on Enter and
            // the handler is not added twice.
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
            if (keyCode != Keycode.Enter) return;
            // Enter acts only while keyboard input devices are in use.
            if (MainActivity.IsInputKeybDev) OnInput();
        }
        #endregion Обработка кнопок сканирования устройства

        private void OnBarcodeChanged(object sender, EventArgs e)
        {
            // Each change to the barcode text runs the same input path as Enter.
            OnInput();
        }
    }
}
