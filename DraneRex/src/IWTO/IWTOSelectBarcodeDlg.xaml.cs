/*
 * Shows a product's article and name above a list of its barcodes, with duplicates removed, and
 * reports the barcode the user picks through a callback supplied by the caller. The caller's
 * callback is invoked at most once per handler reference. Back sends (null, null). A confirmed
 * choice sends (null, barcode), either directly for marked goods being moved or after a quantity
 * dialog confirms. The chosen row is tracked both by the IsCurrent flag on the rows and in
 * _currentItem. A hardware Enter key acts as OK while the page is visible.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Droid;
using Android.Views;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOSelectBarcodeDlg : ContentPage
    {
        private IWTOProcModel _model;
        /// <summary>
        /// Cleared after each invocation, so later OK, Enter or back presses do nothing.
        /// </summary>
        private EventHandler<Smt_Barcode> _onSelectHandler;

        private Smt_Barcode _currentItem;
        private IWTOSpecRow _productData;
        
        /// <summary>
        /// Non-null while the quantity dialog is open, which stops a second dialog being pushed on
        /// top of it.
        /// </summary>
        private IWTOSelectQuantityDlg _selQtyDlg;

        public MainModel MainModel
        {
            get { return _model.MainModel; }
        }

        // Исходный набор данных
        //
        public ObservableCollection<Smt_Barcode> BCRows
        {
            // Yields null if ItemsSource holds any other kind of collection.
            get { return this.BarcodesView.ItemsSource as ObservableCollection<Smt_Barcode>; }
            set { this.BarcodesView.ItemsSource = value; }
        }

        public IWTOSelectBarcodeDlg(IWTOProcModel model, IWTOSpecRow productData, List<Smt_Barcode> barcodes, EventHandler<Smt_Barcode> onSelectHandler)
        {
            _model = model;
            BaseControl baseControl = MainActivity.BaseControl;

            _onSelectHandler = onSelectHandler;
            InitializeComponent();

            FormattedString str = new FormattedString();

            _productData = productData;
            str.Spans.Add(new Span()
            {
                Text = _productData.Article,
                FontAttributes = FontAttributes.Bold,
                FontSize = baseControl.TextHeight,
                ForegroundColor = BaseControl.TextColor
            });
            str.Spans.Add(new Span()
            {
                Text = " " + _productData.ShortName,
                FontSize = baseControl.TextHeight,
                ForegroundColor = Color.Maroon
            });
            InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
            InfoLabel.FormattedText = str;
            // Список штрих-кодов
            //
            BarcodesView.SeparatorColor = BaseControl.BackGroundColor;
            // Сделаем область под списком - серой
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            CreateRowsData(barcodes);
            // No row is current until the user taps one or the single-row case in OnItemAppearing
            // picks it.
            _currentItem = null;
            QuantityStr.Text = _productData.QuantityStr;
            QuantityRealStr.Text = _productData.QuantityRealStr;
        }

        private void CreateRowsData(List<Smt_Barcode> barcodes)
        {
            List<Smt_Barcode> barcodes1 = new List<Smt_Barcode>();
            if (barcodes != null && barcodes.Count > 0)
            {
                foreach (var bc in barcodes)
                {
                    if (bc.IsWeight)
                    {
                        // Only the first weight barcode is kept. For input weight A, weight B, qty
                        // 10 C, qty 10 D and qty 5 E, the list becomes A, C, E.
                        var isThereWeight = barcodes1.SingleOrDefault(x => x.IsWeight == bc.IsWeight);
                        if (isThereWeight == null)
                        {
                            barcodes1.Add(bc);
                        }
                    }
                    else
                    {
                        // A non-weight barcode is dropped when any kept row, weight rows included,
                        // already has the same Quantity.
                        var isThereQty = barcodes1.FirstOrDefault(x => x.Quantity == bc.Quantity);
                        if (isThereQty == null)
                        {
                            barcodes1.Add(bc);
                        }
                    }
                }
            }
            // Null or empty input produces an empty list.
            BCRows = new ObservableCollection<Smt_Barcode>(barcodes1);
        }

        void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            // Runs for each row that appears. With exactly one row, it is selected and the
            // quantity dialog opens at once; the _selQtyDlg check stops repeat pushes.
            if (BCRows.Count == 1)
            {
                SetCurrent(BCRows[0]);
                RunSelectQtyDlg();
            }
        }

        private void OnBack(object sender, EventArgs e)
        {
            OnBack();
        }

        void OnBack()
        {
            if (_onSelectHandler != null)
            {
                // A null barcode tells the caller the choice was cancelled.
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            OnSelect();
        }

        void OnSelect()
        {
            if (_onSelectHandler != null)
            {
                if (_currentItem == null)
                {
                    MessageBox.Show("Выберите штрихкод", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Marked goods being moved, unless IsOSU is set, return the barcode without asking
                // for a quantity.
                if (MainActivity.Instance.IsMarkMoving && _productData.IsMarked && !_productData.IsOSU)
                {
                    _onSelectHandler(null, _currentItem);
                    _onSelectHandler = null;
                }
                else
                { 
                    RunSelectQtyDlg();
                }
            }
        }

        // Выбор количества
        //
        private void RunSelectQtyDlg()
        {
            if (_selQtyDlg == null)
            {
                // The callback closes the dialog and clears the field so it can be opened again. A
                // null result leaves this page open for another choice, while a non-null one
                // passes the barcode on.
                _selQtyDlg = new IWTOSelectQuantityDlg(_model, _productData, _currentItem, (sndr, ev) =>
                {
                    this.Navigation.PopModalAsync();
                    _selQtyDlg = null;
                    // Результат выбора
                    if (ev != null)
                    {
                        _onSelectHandler(null, _currentItem);
                        _onSelectHandler = null;
                    }
                    return;
                });

                this.Navigation.PushModalAsync(_selQtyDlg);
            }
        }

        // Обработка кнопки назад на устройстве
        //
        protected override bool OnBackButtonPressed()
        {
            OnBack();
            // Returning true consumes the system back, so closing the page is left to the caller's
            // handler.
            return true;
        }

        // Выбор строки в списке штрихкодов
        //
        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var barcode = e.SelectedItem as Smt_Barcode;
            SetCurrent(barcode);
        }

        void SetCurrent(Smt_Barcode current)
        {
            // SetCurrent keeps at most one row flagged, so this finds the previous choice or null.
            var currBarcode = this.BCRows.SingleOrDefault(x => x.IsCurrent == true);
            if (current == currBarcode)
            {
                return;
            }
            // Снимаем признак текущей и устанавливаем текущую
            if (currBarcode != null)
            {
                currBarcode.IsCurrent = false;
            }
            current.IsCurrent = true;
            _currentItem = current;
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // The tapped StackLayout sits two levels below its ViewCell, whose
                    // BindingContext is the barcode row.
                    var stack = (StackLayout)sender;
                    if (stack != null)
                    {
                        var cell = (ViewCell)stack.Parent.Parent;
                        if (cell.View != null)
                        {
                            Smt_Barcode b = cell.BindingContext as Smt_Barcode;
                            // Выбрали новый штрих-код
                            SetCurrent(b);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Предотвращает вывод сообщения любой ошибки
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Установка фокуса
            if (MainActivity.Instance.IsHardwareKeys)
            {
                btOK.Focus();
            }
            // The page subscribes on appearing and unsubscribes on disappearing, so Enter only
            // reaches it while it is shown.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter does the same as the OK button, but only on devices with hardware keys.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                this.OnSelect();
            }
        }

    }
}
