/*
 * Shows a modal page where the user picks one barcode for a product row and reports the choice
 * through the callback given to the constructor. The page shows the product's article and name,
 * its order numbers and its quantity fields. It lists the barcodes with duplicates removed. A row
 * becomes current when it is tapped or selected, or automatically when it is the only row.
 * Confirming with OK or a hardware Enter either returns the barcode at once or first opens a
 * quantity dialog, and the barcode is returned only after that dialog confirms. Back reports
 * (null, null), and each call of the callback clears it.
 */
using Android.Views;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;

namespace DraneRex.ORCV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVSelectBarcodeDlg : ContentPage
    {
        //Model
        ORCVProcModel _model;
        /// <summary>
        /// Caller's result callback; set to null after it is invoked so a later Back, OK or Enter
        /// does not report again.
        /// </summary>
        EventHandler<Smt_Barcode> _onSelectHandler;
        /// <summary>
        /// Barcode chosen via SetCurrent; stays null until a row is picked, and OnSelect refuses to
        /// continue while it is null.
        /// </summary>
        Smt_Barcode _currentItem;
        ORCVSpecRow _productData;
        /// <summary>
        /// Quantity dialog while it is open; a non-null value stops RunSelectQtyDlg from pushing a
        /// second one.
        /// </summary>
        ORCVSelectQuantityDlg _selQtyDlg;

        public MainModel MainModel { get { return _model.MainModel; } }      
        /// <summary>
        /// Штрихкоды
        /// </summary>
		public ObservableCollection<Smt_Barcode> BCRows
        {
            // Returns null if ItemsSource is not an ObservableCollection; the constructor always
            // assigns one through CreateRowsData.
            get { return BarcodesView.ItemsSource as ObservableCollection<Smt_Barcode>; }
            set { BarcodesView.ItemsSource = value; }
        }

        public ORCVSelectBarcodeDlg(ORCVProcModel model, ORCVSpecRow productData, List<Smt_Barcode> barcodes, EventHandler<Smt_Barcode> onSelectHandler)
        {
            _model = model;
            BaseControl baseControl = MainActivity.BaseControl;
            _onSelectHandler = onSelectHandler;
            InitializeComponent();

            FormattedString fs = new FormattedString();
            _productData = productData;

            fs.Spans.Add(new Span { Text = _productData.Article, FontAttributes = FontAttributes.Bold, FontSize = baseControl.TextHeight, ForegroundColor = BaseControl.TextColor });
            fs.Spans.Add(new Span { Text = " " + _productData.ShortName, FontSize = baseControl.TextHeight, ForegroundColor = Color.Maroon });

            // With more than one order, each order goes on its own line; if GetOrdersNum returns
            // null or an empty list, OrderLabel keeps its XAML text.
            if (_productData.CountOR > 1)
            {
                List<Smt_ORQty> nums = _model.GetOrdersNum(_productData.Article);
                if (nums != null) 
                    if (nums.Count > 0)
                    {
                        string orders = " Заказы:";
                        foreach(Smt_ORQty num in nums)
                        {
                            // Example: entries (A, 5) and (B, 3) give " Заказы:\nA кол.: 5\nB
                            // кол.: 3".
                            orders = orders + "\n" + num.ID + " кол.: " + num.Quantity.ToString();
                        }
                        OrderLabel.Text=orders;
                    }           
            }
            else
            {
                OrderLabel.Text = " Заказ: " + _productData.ID;
            }


            BarcodesView.SeparatorColor = BaseControl.BackGroundColor;
            InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            InfoLabel.FormattedText = fs;

            // Must run after InitializeComponent, because the BCRows setter writes to
            // BarcodesView.
            CreateRowsData(barcodes);

            _currentItem = null;

            //заполняем информацию с количеством
            QuantityStr.Text = _productData.QuantityStr;
            QuantityRealStr.Text = _productData.QuantityRealStr;
            QuantityNotReceivedStr.Text = _productData.QuantityNotReceivedStr;
            QuantityReceivedStr.Text = _productData.QuantityReceivedStr;
            QuantityWEStr.Text = _productData.QuantityWEStr;
        }

        /// <summary>
        /// Формируем список для показа. Перекладываем представление перед View, чтоб показывать список выбора  1 строка
        /// </summary>
        /// <param name="barcodes"></param>
        private void CreateRowsData(List<Smt_Barcode> barcodes)
        {
            List<Smt_Barcode> listBarcodes = new List<Smt_Barcode>(); 

            if (barcodes != null && barcodes.Count > 0)
            {
                //формируем представление
                foreach (Smt_Barcode bc in barcodes)
                {
                    //Весовые товары добавляем один - если ещё нет такого же!!!
                    if (bc.IsWeight)
                    {
                        // At most one weight barcode is ever added, so SingleOrDefault cannot find
                        // two; because bc.IsWeight is true here, the test matches any weight
                        // barcode already in the list.
                        if (listBarcodes.SingleOrDefault(x => x.IsWeight == bc.IsWeight) == null)
                        {
                            listBarcodes.Add(bc);
                        }
                    }
                    else
                    {
                        // Non-weight barcodes are unique by Quantity and the first one wins.
                        // Example: non-weight quantities 1, 1, 6 plus two weight barcodes give
                        // three rows: the first 1, the 6 and the first weight barcode.
                        if (listBarcodes.SingleOrDefault(x => !x.IsWeight && x.Quantity == bc.Quantity) == null)
                        {
                            listBarcodes.Add(bc);
                        }
                    }
                }
            }
            // A null or empty input gives an empty collection, never null, so BCRows.Count is safe
            // later.
            BCRows = new ObservableCollection<Smt_Barcode>(listBarcodes);
        }

        /// <summary>
        /// Исли только 1 строка - тоже выбираем ее
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            //задаем выбор если одна строка в списке
            if (BCRows.Count == 1)
            {
                // This handler is raised as rows appear; with a single row it selects that row and
                // opens the quantity dialog, and the _selQtyDlg check prevents repeated pushes
                // while the dialog is open.
                SetCurrent(BCRows[0]);
                RunSelectQtyDlg();
            }
        }

        private void OnBack(object sender, EventArgs e)
        {
            OnBack();
        }

        private void OnBack()
        {
            if (_onSelectHandler != null)
            {
                // A null barcode tells the caller that nothing was chosen.
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            OnSelect();
        }

        /// <summary>
        /// Вызываем при нажатии Enter или кнопки OK
        /// </summary>
        private void OnSelect()
        {
            if (_onSelectHandler != null)
            {
                if (_currentItem == null)
                {
                    DraneRex.Dialogs.MessageBox.Show("Выберите штрихкод", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK,
                                DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                    return;
                }
                //Просто отдаем выбранное
                if (MainActivity.Instance.IsMark && _productData.IsMarked && !_productData.IsOSU)
                {
                    // Marking mode, a marked product that is not OSU: the quantity step is
                    // skipped.
                    _onSelectHandler(null, _currentItem);
                    _onSelectHandler = null;
                }
                else
                {
                    RunSelectQtyDlg();
                }
            }
        }

        private void RunSelectQtyDlg()
        {
            if (_selQtyDlg == null)
            {
                // The price is looked up just before the dialog is built and stored on the product
                // row that the dialog receives.
                _productData.Price = _model.GetWEUIPrice(_model.ProcData.GUID, _productData.Article);
                _selQtyDlg = new ORCVSelectQuantityDlg(_model, _productData, _currentItem, (sndr, ev) =>
                {
                    // Closing clears _selQtyDlg so the dialog can be opened again; only a non-null
                    // result passes the barcode on. A null result leaves this page open with its
                    // callback intact.
                    Navigation.PopModalAsync();
                    _selQtyDlg = null;
                    if (ev != null)
                    {
                        _onSelectHandler(null, _currentItem);
                        _onSelectHandler = null;
                    }
                });
                this.Navigation.PushModalAsync(_selQtyDlg);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            OnBack();
            // Returning true consumes the system Back so the platform does not pop the page
            // itself; closing is left to the caller's callback.
            return true;
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            Smt_Barcode selItem = e.SelectedItem as Smt_Barcode;
            SetCurrent(selItem);
        }

        /// <summary>
        /// Текущая строка
        /// </summary>
        /// <param name="current"></param>
        private void SetCurrent(Smt_Barcode current)
        {
            // Relies on at most one row being flagged current, which holds because the previous
            // row is cleared before the new one is set.
            Smt_Barcode prev = BCRows.SingleOrDefault(x => x.IsCurrent);
            if (current == prev)
            {
                return;
            }
            if (prev != null) prev.IsCurrent = false;
            current.IsCurrent = true;
            _currentItem = current;
        }

        private void OnCellClicked(object sender, System.EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout sl = (StackLayout)sender;
                    if (sl != null)
                    {
                        // In the item template the ViewCell sits two parents above the tapped
                        // StackLayout; any cast failure is swallowed and the tap is ignored.
                        ViewCell tempViewCell = (ViewCell)(((VisualElement)sl).Parent).Parent;
                        if (tempViewCell.View != null)
                        {
                            Smt_Barcode item = ((BindableObject)tempViewCell).BindingContext as Smt_Barcode;
                            SetCurrent(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            //установка фокуса
            if (MainActivity.Instance.IsHardwareKeys)
            {
                // With hardware keys, focus goes to OK so the page starts on the confirm action.
                btOK.Focus();
            }
            // Subscribed on every appearance and removed in OnDisappearing, so repeated
            // appearances do not stack duplicate handlers.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        /// <summary>
        /// Обработчик нажатия аппаратной кнопки. 
        /// Основной обработчик находится в MainActivity, но в данном случаее нужно перехватить Keycode.Enter
        /// </summary>
        /// <param name="keyCode"></param>
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter acts only when hardware keys are enabled and goes down the same path as the OK
            // button.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnSelect();
            }
        }
    }
}
