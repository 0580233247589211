/*
 * Shows a modal page listing one product's barcodes and reports the user's choice to the caller
 * through a handler passed to the constructor. The constructor builds the product header and fills
 * the list with a reduced set of barcodes. A choice is made by tapping a row, or automatically
 * when only one row exists; it then either goes straight back to the caller or first passes
 * through a quantity dialog. The caller's handler gets (null, barcode) on a choice or (null, null)
 * on back, and is cleared after one call so it fires at most once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHSelectBarcodeDlg : ContentPage
    {
        private ORSHProcModel _model;
        /// <summary>
        /// Set to null once called, which is how the other methods tell that a result has already
        /// been delivered.
        /// </summary>
        private EventHandler<Smt_Barcode> _onSelectHandler;
        private Smt_Barcode _currentItem;
        private ORSHSpecRow _productData;
        /// <summary>
        /// Non-null only while the quantity dialog is open, which keeps a second copy from being
        /// pushed.
        /// </summary>
        private ORSHSelectQuantityDlg _selQtyDlg;

        public MainModel MainModel
        {
            get { return _model.MainModel; }
        }

        public ObservableCollection<Smt_Barcode> BCRows
        {
            get { return BarcodesView.ItemsSource as ObservableCollection<Smt_Barcode>; }
            set { BarcodesView.ItemsSource = value; }
        }

        public ORSHSelectBarcodeDlg(ORSHProcModel model, ORSHSpecRow productData, List<Smt_Barcode> barcodes, EventHandler<Smt_Barcode> onSelectHandler)
        {
            _model = model;
            BaseControl baseControl = MainActivity.BaseControl;
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            FormattedString info = new FormattedString();
            _productData = productData;
            info.Spans.Add(new Span
            {
                Text = _productData.Article,
                FontAttributes = FontAttributes.Bold,
                FontSize = baseControl.TextHeight,
                ForegroundColor = BaseControl.TextColor
            });
            info.Spans.Add(new Span
            {
                Text = " " + _productData.ShortName,
                FontSize = baseControl.TextHeight,
                ForegroundColor = Color.Maroon
            });
            InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
            InfoLabel.FormattedText = info;
            BarcodesView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            CreateRowsData(barcodes);
            _currentItem = null;
        }

        /// <summary>
        /// Keeps the input order but drops repeats: only the first weight barcode, and one
        /// non-weight barcode per distinct Quantity. For example, quantities 1, 6, 6 plus two
        /// weight barcodes give three rows: 1, 6 and the first weight one.
        /// </summary>
        private void CreateRowsData(List<Smt_Barcode> barcodes)
        {
            List<Smt_Barcode> rows = new List<Smt_Barcode>();
            if (barcodes != null && barcodes.Count > 0)
            {
                foreach (Smt_Barcode bc in barcodes)
                {
                    if (bc.IsWeight)
                    {
                        if (rows.SingleOrDefault(x => x.IsWeight == bc.IsWeight) == null)
                            rows.Add(bc);
                    }
                    else if (rows.FirstOrDefault(x => !x.IsWeight && x.Quantity == bc.Quantity) == null)
                    {
                        rows.Add(bc);
                    }
                }
            }
            BCRows = new ObservableCollection<Smt_Barcode>(rows);
        }

        /// <summary>
        /// With a single row there is nothing to choose, so it is selected and the quantity dialog
        /// opened; this event can fire more than once, and the guard in RunSelectQtyDlg stops a
        /// repeat push while the dialog is open.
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
            if (_onSelectHandler != null)
            {
                if (_currentItem == null)
                {
                    MessageBox.Show("Выберите штрихкод", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // For a marked product, when the activity's IsMark is set, the barcode is returned
                // without asking for a quantity.
                if (MainActivity.Instance.IsMark && _productData.IsMarked)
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
                // The callback closes the quantity dialog and forwards the current barcode only
                // when its second argument is non-null; otherwise this page stays open for another
                // choice.
                _selQtyDlg = new ORSHSelectQuantityDlg(_model, _productData, _currentItem, (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    _selQtyDlg = null;
                    if (ev != null && _onSelectHandler != null)
                    {
                        _onSelectHandler(null, _currentItem);
                        _onSelectHandler = null;
                    }
                });
                Navigation.PushModalAsync(_selQtyDlg);
            }
        }

        /// <summary>
        /// Returning true cancels the default back navigation, so the page is closed by whoever
        /// handles the (null, null) result.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            OnBack();
            return true;
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            Smt_Barcode selected = e.SelectedItem as Smt_Barcode;
            SetCurrent(selected);
        }

        private void SetCurrent(Smt_Barcode current)
        {
            // IsCurrent on the rows drives the highlight; at most one row carries it because this
            // is the only place it is set.
            Smt_Barcode previous = BCRows.SingleOrDefault(x => x.IsCurrent);
            if (current == previous)
                return;
            if (previous != null)
                previous.IsCurrent = false;
            current.IsCurrent = true;
            _currentItem = current;
        }

        /// <summary>
        /// Walks from the tapped layout up two parents to its ViewCell to reach the bound barcode.
        /// Any exception from the casts or from SetCurrent is caught and ignored.
        /// </summary>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout layout = (StackLayout)sender;
                    if (layout != null)
                    {
                        ViewCell cell = (ViewCell)layout.Parent.Parent;
                        if (cell.View != null)
                        {
                            Smt_Barcode item = cell.BindingContext as Smt_Barcode;
                            SetCurrent(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
