/*
 * Shows the model's specification rows in a list, lets the user tap a row to edit its quantity in
 * a modal dialog, and searches the rows by text or by a scanned code. SetModel must run before the
 * rest, since the reload, the sum label and both searches read the stored model. ReloadSpec
 * rebuilds the list only while the parent dialog's reload flag is set, then clears that flag.
 * CurrentItem is the shared selection: tapping and both searches set it, and the text search
 * starts from it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.PORD
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PORDProcPageSpec : ContentPage
    {
        PORDProcModel _model;
        private PORDSpecRow _currentItem;
        PORDInputQuantityDlg _selQtyDlg;
        /// <summary>
        /// Casts Parent, so the page must be hosted directly by a PORDProcDlg or this throws.
        /// </summary>
        public PORDProcDlg ParentDlg { get { return (PORDProcDlg)Parent; } }
        public PORDSpecRow CurrentItem
        {
            get { return _currentItem; }
            // Clears IsSelected on the previous row before flagging the new one, so at most one
            // row set through here is flagged; assigning null only clears.
            set
            {
                if (_currentItem != null)
                    _currentItem.IsSelected = false;
                _currentItem = value;
                if (_currentItem != null)
                    _currentItem.IsSelected = true;
            }
        }

        public ObservableCollection<PORDSpecRow> SpecRows
        {
            // Null if ItemsSource was never set or holds another collection type.
            get { return SpecRowsView.ItemsSource as ObservableCollection<PORDSpecRow>; }
            set { SpecRowsView.ItemsSource = value; }
        }

        public PORDProcPageSpec()
		{
			InitializeComponent ();
		}

        public void SetModel(PORDProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Fixed row height of 2.8 text heights; a text height of 20 gives 56.
            SpecRowsView.RowHeight = System.Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }

        public void ReloadSpec()
        {
            // Clearing CurrentItem before the rows are replaced unflags the old row; the flag is
            // reset whether or not a reload happened.
            if (ParentDlg.IsNeedReloadSpec)
            {
                SetOrderSum();
                CurrentItem = null;
                SpecRows = new ObservableCollection<PORDSpecRow>(_model.GetSpec());
            }
            ParentDlg.IsNeedReloadSpec = false;
        }

        private void SetOrderSum()
        {
            if (_model != null)
                SumText.Text = "Сумма заказа: " + _model.GetOrderSum();
        }
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var ss = (StackLayout)sender;
                    if (ss != null)
                    {
                        // Reaches the ViewCell two levels above the tapped StackLayout, so it
                        // depends on the cell template's nesting; any exception in this handler is
                        // caught and ignored.
                        var vc = (ViewCell)ss.Parent.Parent;
                        if (vc.View != null)
                        {
                            var row = vc.BindingContext as PORDSpecRow;
                            CurrentItem = row;
                            SpecRowsView.SelectedItem = row;
                            OnSelectListView(row);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        void OnSelectListView(PORDSpecRow item)
        {
            // _selQtyDlg stays non-null while a dialog is open, which keeps a second one from
            // opening.
            if (_selQtyDlg == null && CurrentItem != null)
            {
                item.Props = _model.MainModel.GetProps(item.Article);
                // The callback closes the modal, frees the dialog slot, copies CurrentItem's
                // quantity onto the row with the same Article and refreshes the sum;
                // SingleOrDefault expects at most one such row and throws on more.
                _selQtyDlg = new PORDInputQuantityDlg(_model, item, (Object sndr, bool ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selQtyDlg = null;
                        var specLine = SpecRows.SingleOrDefault(x => x.Article == item.Article);
                        if (specLine != null)
                        {
                            specLine.Quantity = CurrentItem.Quantity;
                            SetOrderSum();
                        }
                        if (CurrentItem.Quantity == 0)
                        {
                            // The flag must be set first, because ReloadSpec does nothing without
                            // it.
                            ParentDlg.IsNeedReloadSpec = true;
                            ReloadSpec();
                            SetOrderSum();
                        }
                    });
                Navigation.PushModalAsync(_selQtyDlg);
            }
        }

        void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
            }
            else
                MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        PORDSpecRow FindInSpec()
        {
            // The search wraps: rows after the current one, then from the start up to and
            // including it. With five rows and current index 2 the order is 3, 4, 0, 1, 2; with no
            // current row (or one not in the list, where IndexOf gives -1) it is 1 to the end,
            // then 0.
            int startIndex = 0;
            if (_currentItem != null)
                startIndex = SpecRows.IndexOf(_currentItem);
            string fs = ctrlFind.Text.Trim();
            for (int i = startIndex + 1; i < SpecRows.Count; i++)
            {
                var item = SpecRows[i];
                if (item.FindRow(fs))
                    return item;
            }
            for (int i = 0; i <= startIndex && i < SpecRows.Count; i++)
            {
                var item = SpecRows[i];
                if (item.FindRow(fs))
                    return item;
            }
            // With no text match, the same text is retried as a code without a message; on success
            // that overload has already set CurrentItem.
            if (FindInSpec(fs, false))
                return CurrentItem;
            return null;
        }

        /// <summary>
        /// Maps the input to a key; if a barcode record exists for it, rows are matched by that
        /// record's Article, otherwise by barcode against the key. The first match becomes
        /// CurrentItem and is scrolled into view.
        /// </summary>
        public bool FindInSpec(string b, bool isShowMess)
        {
            string typeBC = "Штрихкод";
            string barCode = _model.PORDModel.MainModel.GetBCArticleKey(b);
            string fs = barCode;
            SmtBarCodeData bcData = _model.PORDModel.MainModel.GetBCDataDB(barCode);
            if (bcData != null)
            {
                typeBC = "Артикул";
                fs = bcData.Article;
            }
            if (!string.IsNullOrEmpty(fs))
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    PORDSpecRow item = SpecRows[i];
                    if ((typeBC == "Штрихкод" && item.FindRowBarcode(fs)) ||
                        (typeBC == "Артикул" && item.FindRowArticle(fs)))
                    {
                        CurrentItem = item;
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                        return true;
                    }
                }
            }
            // The message names the key, not the raw input.
            if (isShowMess)
                MessageBox.Show(string.Format("Элемент спецификации с штрихкодом {0} не найден!", barCode), "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// Same lookup, always showing the not-found message.
        /// </summary>
        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }
    }
}
