using Android.Views;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Objects;
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
    /// <summary>
    /// Диалог строки журнала
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRLogRowDlg : ContentPage
    {
        /// <summary>
        /// Родительская страница
        /// </summary>
        IWFRProcPageLog _parent;
        /// <summary>
        /// Модель
        /// </summary>
        IWFRProcModel _model;

        /// <summary>
        /// Строка журнала
        /// </summary>
        IWFRLogRow _current;

        /// <summary>
        /// Количество фактическое
        /// </summary>
        decimal _qtyScanned;

        /// <summary>
        /// Текст в заказе
        /// </summary>
        public string OrderLBText
        {
            // Uses the invariant culture so the ordered quantity always shows '.' as the decimal
            // separator.
            get { return Convert.ToString(_current.QuantityDoc, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="model">Модель</param>
        /// <param name="current">Строка журнала</param>
        public IWFRLogRowDlg(IWFRProcModel model, IWFRLogRow current)
        {
            _model = model;
            _parent = model.LogPage;
            _current = current;
            var procData = _model.IWFRModel.ProcData;

            InitializeComponent();//инициализируем компоненты на форме
            // Weight-coded barcodes take their quantity from the code, so editing is disabled for
            // them.
            var isWeight = _model.IWFRModel.MainModel.IsWeight(_current.Barcode, true);
            // Lines scanned by package show the package barcode instead of the item barcode.
            string bc = _current.IsByPK ? _current.DocPKBC : _current.Barcode;
            // Editing needs all four conditions: not scanned by package, job not ended, edits
            // allowed, and not a weight barcode.
            bool isCanChangeQty = !_current.IsByPK && !procData.IsEnded && _model.IWFRModel.IsCanChangeQuantity && !isWeight;
            if (_current.IsMarked && !string.IsNullOrEmpty(_current.Mark))
                isCanChangeQty = false;//маркированный товар -> количество не меняем
            // The title switches to "Article" when the scanned code is the article itself,
            // compared without regard to case.
            string tilte = _current.Barcode.ToUpper() == _current.Article.ToUpper() ? "Артикул:" : "Штриховой код:";

            ScanControl.SetDataLog(bc, _current.QuantityBarcode, _current.QuantityReading, isCanChangeQty, tilte);

            ArticleLB.FormattedText = DraneRex.Objects.PROCProcModel.CreateLogArticleInfoText(_current, true);
            ArticleLB.BackgroundColor = BaseControl.BtDisableColor;
            DateTimeLB.Text = _current.DateTimeOutStr;
            IWLB.Text = OrderLBText;
            //ищем кол-во фактическое:
            _qtyScanned = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle);
            // Unlike the ordered quantity, this uses the current culture.
            SumQtyLB.Text = Convert.ToString(_qtyScanned);
        }
        /// <summary>
        /// Нажата кнопка "Задать количество фактическое"
        /// </summary>
        void OnOK(Object sender, EventArgs e)
        {
            OnOK();
        }
        void OnOK()
        {
            try
            {
                bool changed = false;
                decimal qtyReading = _current.QuantityReading;
                int _q = -1;
                // An unreadable entry leaves the dialog open without saving, so the operator can
                // correct it.
                if (!ScanControl.GetQtyScanLog(out _q))
                    return;
                // The entry is whole-number only, so a fractional reading is replaced by an
                // integer.
                qtyReading = _q;
                changed = qtyReading != _current.QuantityReading;
                if (changed)
                {
                    // The stored row is updated by barcode and scan time whenever the value
                    // changed, even if the row is no longer in the visible list.
                    _model.UpdateIWFRLogRow(_current.Barcode, _current.TimeScan, qtyReading);
                    // The shown row and the spec reload flag change only while the row is still in
                    // the parent's list.
                    if (_parent.LogRows.IndexOf(_current) >= 0)
                    {
                        _current.QuantityReading = qtyReading;//запомним
                        _current.Title = "";
                        _current.QuantityReadingStr = "";
                        // Scanned totals depend on this reading, so the spec page reloads when it
                        // is next used.
                        _parent.ParentDlg.IsNeedReloadSpec = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                DisplayAlert("Ошибка", ex.Message, "OK");
                return;
            }

            _parent.CloseLogRowDlg();
        }
        /// <summary>
        /// Нажата кнопка назад на аппарате
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _parent.CloseLogRowDlg();
            return true;
        }

        /// <summary>
        /// Появление формы
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            //ежели хардварная клавиатура и еще есть кнопки с переходом на экран 
            if (MainActivity.Instance.IsHardwareKeys)
                btOK.Focus();//устанавливаем фокус на кнопки с переходом
            //подключение к событию нажатия кнопки
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        /// <summary>
        /// Отключение от формы
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            //отключение от события
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter on a hardware keypad takes the same path as the OK button.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK();
        }
    }
}
