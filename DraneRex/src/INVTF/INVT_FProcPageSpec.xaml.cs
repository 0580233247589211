/*
 * A Xamarin.Forms page shows the specification rows of an INVTProcModel in a list, keeps one row
 * marked as current and lets the user search the rows. SetModel must run before ReloadSpec or any
 * search, because those read the stored model. ReloadSpec refills the list when the parent dialog
 * asks for it, then selects the row that matches the log page's current entry. A text search walks
 * forward from the current row and wraps around. If no row matches, it looks the text up as a
 * barcode or article. The page's Parent is cast to INVT_FProcDlg wherever the dialog is needed.
 */
namespace DraneRex.INVTF
{
    using Controls;
    using Dialogs;
    using System;
    using System.Collections.ObjectModel;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVT_FProcPageSpec : ContentPage
    {
        /// <summary>
        /// Set by SetModel. GetSpec and the barcode lookups go through it.
        /// </summary>
        private INVTProcModel _model;
        private INVTSpecRow _currentItem;

        public INVT_FProcPageSpec()
        {
            InitializeComponent();
        }

        public INVT_FProcDlg ParentDlg
        {
            get { return (INVT_FProcDlg)Parent; }
        }

        /// <summary>
        /// The setter keeps at most one row flagged IsSelected: it clears the old row's flag before
        /// flagging the new one. Assigning null only clears.
        /// </summary>
        public INVTSpecRow CurrentItem
        {
            get => _currentItem;
            set
            {
                if (_currentItem != null) { _currentItem.IsSelected = false; }
                _currentItem = value;
                if (_currentItem != null) { _currentItem.IsSelected = true; }
            }
        }

        /// <summary>
        /// The rows live only in the list's ItemsSource. The getter returns null until a collection
        /// of INVTSpecRow has been assigned.
        /// </summary>
        public ObservableCollection<INVTSpecRow> SpecRows
        {
            get => SpecRowsView.ItemsSource as ObservableCollection<INVTSpecRow>;
            set => SpecRowsView.ItemsSource = value;
        }

        public void SetModel(INVTProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Row height is 2.8 times the text height. For example, a TextHeight of 20 gives 56.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }

        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // The current row is cleared before the rows are replaced, so its flag is reset
                // and later searches don't start from a row that is no longer listed.
                CurrentItem = null;
                SpecRows = new ObservableCollection<INVTSpecRow>(_model.GetSpec());
            }
            INVT_FLogRow row = ParentDlg.LogPage.CurrentItem;
            if (row != null && SpecRows != null)
            {
                foreach (INVTSpecRow spec in SpecRows)
                {
                    // A row matches when GoodsID and Article both equal the log row's Article, or
                    // when GoodsID equals its Barcode. The first match in list order wins.
                    if ((spec.GoodsID == row.Article && spec.Article == row.Article) ||
                        (spec.GoodsID == row.Barcode))
                    {
                        SpecRowsView.SelectedItem = spec;
                        CurrentItem = spec;
                        return;
                    }
                }
            }
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout layout = (StackLayout)sender;
                    if (layout != null)
                    {
                        // The tapped StackLayout is expected two levels below its ViewCell. The
                        // cell's BindingContext supplies the row.
                        ViewCell cell = (ViewCell)layout.Parent.Parent;
                        if (cell.View != null)
                        {
                            INVTSpecRow spec = cell.BindingContext as INVTSpecRow;
                            CurrentItem = spec;
                            SpecRowsView.SelectedItem = spec;
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        void OnFind(object sender, EventArgs e)
        {
            // Because the text is trimmed, whitespace-only input counts as empty.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // CurrentItem is assigned even when the search returns null, so a failed search clears
            // the selection.
            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                return;
            }
            MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private INVTSpecRow FindInSpec()
        {
            // Example: with 5 rows and the current row at index 2, the loops check indexes 3, 4,
            // then 0, 1, 2. With no current row, they check 1 to 4, then 0.
            int startIndex = 0;
            if (_currentItem != null)
            {
                startIndex = SpecRows.IndexOf(_currentItem);
            }
            string findStr = ctrlFind.Text.Trim();
            for (int i = startIndex + 1; i < SpecRows.Count; i++)
            {
                INVTSpecRow spec = SpecRows[i];
                if (spec.FindRow(findStr))
                {
                    return spec;
                }
            }
            for (int i = 0; i <= startIndex && i < SpecRows.Count; i++)
            {
                INVTSpecRow spec = SpecRows[i];
                if (spec.FindRow(findStr))
                {
                    return spec;
                }
            }
            // Fallback without a message box. On success the overload has already set CurrentItem.
            if (FindInSpec(findStr, false))
            {
                return CurrentItem;
            }

            return null;
        }

        public bool FindInSpec(string b, bool isShowMess)
        {
            string typeBC = "Штрихкод";
            // If barcode data exists for the derived key, the rows are matched by that data's
            // article instead of by the barcode. The type string picks the matcher.
            string barCode = _model.INVT_FModel.MainModel.GetBCArticleKey(b);
            string findStr = barCode;
            var bc = _model.INVT_FModel.MainModel.GetBCDataDB(barCode);
            if (bc != null)
            {
                typeBC = "Артикул";
                findStr = bc.Article;
            }
            if (!string.IsNullOrEmpty(findStr))
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    var spec = SpecRows[i];
                    if ((typeBC == "Штрихкод" && spec.FindRowBarcode(findStr)) ||
                        (typeBC == "Артикул" && spec.FindRowArticle(findStr)))
                    {
                        CurrentItem = spec;
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                        return true;
                    }
                }
            }
            // A not-found message is shown only when requested.
            if (isShowMess)
                MessageBox.Show($"Элемент спецификации с штрихкодом {barCode} не найден!", "Внимание!",
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }
    }
}
