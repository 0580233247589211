/*
 * Shows a product's barcodes so the user can pick one, then reports the choice through a callback
 * given by the caller. The constructor fills the header and builds a reduced barcode list. A tap,
 * a list selection or an only-row auto-pick marks one row as current. Confirming either returns
 * that barcode at once or first opens a quantity dialog. The callback fires at most once and is
 * then cleared; back sends it nulls instead of a barcode.
 */
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Android.Views;
using IntentNet = Android.Content.Intent;
using DraneRex.IWFR;
using System.Collections.ObjectModel;

namespace DraneRex.IWFR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRSelectBarcodeDlg : ContentPage
    {
        IWFRProcModel _model;
        public MainModel MainModel => _model.MainModel;
        /// <summary>
        /// Caller's result callback; it gets the chosen barcode, or null on back, and is set to
        /// null after its first call so later calls do nothing.
        /// </summary>
        EventHandler<Smt_Barcode> _onSelectHandler;
        /// <summary>
        /// Reads and writes the list view's items source directly, so it is null until
        /// CreateRowsData assigns it.
        /// </summary>
        public ObservableCollection<Smt_Barcode> BCRows
        {
            get { return BarcodesView.ItemsSource as ObservableCollection<Smt_Barcode>; }
            set { BarcodesView.ItemsSource = value; }
        }
        Smt_Barcode _currentItem;

        IWFRSpecRow _productData;

        /// <summary>
        /// Non-null only while the quantity dialog is open, which stops a second copy from being
        /// pushed.
        /// </summary>
        IWFRSelectQuantityDlg _selQtyDlg;

        public IWFRSelectBarcodeDlg(IWFRProcModel model, IWFRSpecRow productData, List<Smt_Barcode> barcodes, EventHandler<Smt_Barcode> onSelectHandler)
        {
            _model = model;
            var parent = MainActivity.BaseControl;

            _onSelectHandler = onSelectHandler;

            InitializeComponent();

            var spans = new FormattedString();
            _productData = productData;
            spans.Spans.Add(new Span { Text = _productData.Article, FontAttributes = FontAttributes.Bold, FontSize = parent.TextHeight, ForegroundColor = BaseControl.TextColor });
            spans.Spans.Add(new Span { Text = " " + _productData.ShortName, FontSize = parent.TextHeight, ForegroundColor = Color.Maroon });
            InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
            InfoLabel.FormattedText = spans;

            BarcodesView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            CreateRowsData(barcodes);

            _currentItem = null;

            QuantityStr.Text = _productData.QuantityStr;
            QuantityRealStr.Text = _productData.QuantityRealStr;
        }

        /// <summary>
        /// Keeps only the first weighted barcode, plus one non-weighted barcode per distinct
        /// Quantity; for example [W1, A(q1), B(q1), C(q6), W2] becomes [W1, A, C]. Null or empty
        /// input gives an empty list.
        /// </summary>
        private void CreateRowsData(List<Smt_Barcode> barcodes)
        {
            List<Smt_Barcode> list = new List<Smt_Barcode>();

            if (barcodes != null && barcodes.Count > 0)
            {
                foreach (var bc in barcodes)
                {
                    if (bc.IsWeight)
                    {
                        if (list.SingleOrDefault(x => x.IsWeight == bc.IsWeight) == null)
                            list.Add(bc);
                    }
                    else
                    {
                        if (list.SingleOrDefault(x => !x.IsWeight && x.Quantity == bc.Quantity) == null)
                            list.Add(bc);
                    }
                }
            }
            
            this.BCRows = new ObservableCollection<Smt_Barcode>(list);
        }

        /// <summary>
        /// With a single row there is no choice to make, so it is picked and the quantity dialog
        /// opens; the dialog field guard keeps repeated appearing events from opening it again.
        /// </summary>
        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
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
        /// <summary>
        /// Reports "no barcode" with two null arguments.
        /// </summary>
        private void OnBack()
        {   
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            OnSelect();
        }
        private void OnSelect()
        {
            if (_onSelectHandler != null)
            {
                if (_currentItem == null)
                {
                    MessageBox.Show("Выберите штрихкод", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Marked goods, when marks are being moved and the product is neither OSU nor
                // NonMarkRemain, return the barcode without asking for a quantity.
                if (MainActivity.Instance.IsMarkMoving && _productData.IsMarked && !_productData.IsOSU && !_productData.IsNonMarkRemain)
                {
                    _onSelectHandler(null, _currentItem);
                    _onSelectHandler = null;
                    return;
                }

               RunSelectQtyDlg();
            }
        }

        private void RunSelectQtyDlg()
        {
            if (_selQtyDlg == null)
            {
                // On close the dialog is popped and the field cleared; only a non-null result
                // passes the current barcode, not the dialog's value, to the caller.
                _selQtyDlg = new IWFRSelectQuantityDlg(_model, _productData, _currentItem, (object sndr, Smt_Barcode ev) =>
                {
                    Navigation.PopModalAsync(); _selQtyDlg = null;
                    if (ev != null)
                    {
                        _onSelectHandler(null, _currentItem);
                        _onSelectHandler = null;
                    }
                });
                Navigation.PushModalAsync(_selQtyDlg);
            }
        }

        /// <summary>
        /// Returning true stops the system from popping this page itself; the caller's callback
        /// handles closing.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            OnBack();
            return true;
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var item = (e.SelectedItem as Smt_Barcode);
            SetCurrent(item);
        }

        /// <summary>
        /// Keeps at most one row flagged IsCurrent: choosing B while A is flagged clears A, flags B
        /// and stores B. Choosing the flagged row again changes nothing.
        /// </summary>
        private void SetCurrent(Smt_Barcode current)
        {
            var item = (this.BCRows.SingleOrDefault(x => x.IsCurrent));
            if (current == item)
                return;
            if (item != null)
                item.IsCurrent = false;
            current.IsCurrent = true;
            _currentItem = current;
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout sl = (StackLayout)sender;
                    if (sl != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell, whose binding
                        // context is the barcode row. Any exception from these casts is ignored,
                        // and the selection stays as it was.
                        ViewCell vc = (ViewCell)sl.Parent.Parent;
                        if (vc.View != null)
                        {
                            Smt_Barcode current = vc.BindingContext as Smt_Barcode;
                            SetCurrent(current);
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
            if (MainActivity.Instance.IsHardwareKeys)
                btOK.Focus();
            // Subscribed here and removed on disappearing, so hardware keys reach only the visible
            // page.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // A hardware Enter key acts as the OK button.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)  //ввод
                OnSelect();

        }

    }
}
