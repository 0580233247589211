/*
 * Shows specification rows in a list view, lets the user sort and search them, and opens barcode
 * or quantity dialogs when a row is tapped. SetModel must run before ReloadSpec or any search,
 * because they read _model. ReloadSpec rebuilds the rows only when the parent dialog's
 * IsNeedReloadSpec flag is set, then reapplies the current sort. Dialog callbacks close the modal
 * page and either hand the chosen barcode to the parent's scan page or call ReloadSpec. Text
 * search starts at the row after CurrentItem and wraps around to the top.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Droid;

namespace DraneRex.ORCV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVProcPageSpec : ContentPage
    {
        private ORCVProcModel _model;
        private ORCVSpecRow _currentItem;
        /// <summary>
        /// Non-null only while the barcode choice dialog is open; OnSelectListView opens nothing
        /// while it is set, and the dialog's callback clears it.
        /// </summary>
        private ORCVSelectBarcodeDlg _selBCDlg = null;
        /// <summary>
        /// Non-null while a quantity dialog is open, so a second tap cannot push another one; each
        /// callback resets it.
        /// </summary>
        private ORCVSelectQuantityDlg _selQtyDlg = null;

        /// <summary>
        /// A direct cast, so it throws if the page's parent is some other element type.
        /// </summary>
        public ORCVProcDlg ParentDlg
        {
            get { return (ORCVProcDlg)Parent; }
        }

        public ORCVSpecRow CurrentItem
        {
            get { return _currentItem; }
            // Clears IsSelected on the previous row before flagging the new one; assigning null
            // only deselects.
            set
            {
                if (_currentItem != null)
                {
                    _currentItem.IsSelected = false;
                }
                _currentItem = value;
                if (_currentItem != null)
                {
                    _currentItem.IsSelected = true;
                }
            }
        }

        public ObservableCollection<ORCVSpecRow> SpecRows
        {
            // Returns null when ItemsSource holds any other collection type.
            get { return SpecRowsView.ItemsSource as ObservableCollection<ORCVSpecRow>; }
            set
            {
                SpecRowsView.ItemsSource = value;
                // Keeps the sort control's position count equal to the row count, with 0 for a
                // null collection.
                lSort.Positions = (value == null) ? 0 : value.Count;
            }
        }

        public ORCVProcPageSpec()
        {
            InitializeComponent();
        }

        public void SetModel(ORCVProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = DraneRex.Controls.BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = DraneRex.Controls.BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Every row gets one fixed height of five text lines, e.g. TextHeight 20 gives 100,
            // since uneven rows are turned off.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 5);
        }

        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // Selection is cleared first because the old row objects are about to be replaced.
                CurrentItem = null;
                SpecRows = new System.Collections.ObjectModel.ObservableCollection<ORCVSpecRow>(_model.GetSpec());
                // Rows come back in GetSpec order, so the sort shown in lSort is applied again.
                SortSpec(lSort.SortString);
                // Resetting the flag makes further calls do nothing until the parent sets it
                // again.
                ParentDlg.IsNeedReloadSpec = false;
            }
        }

        void OnCellClicked(object sender, System.EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout st = (StackLayout)sender;
                    if (st != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell, whose
                        // BindingContext is the row; any exception in this walk is caught and the
                        // tap is ignored.
                        ViewCell vs = (ViewCell)st.Parent.Parent;
                        if (vs.View != null)
                        {
                            ORCVSpecRow currItem = vs.BindingContext as ORCVSpecRow;
                            CurrentItem = currItem;
                            // The list's selection is assigned only when it differs from the
                            // tapped row.
                            if (SpecRowsView.SelectedItem != currItem)
                            {
                                SpecRowsView.SelectedItem = currItem;
                            }
                            OnSelectListView();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private bool OnSelectListView()
        {
            // Nothing opens while a barcode dialog is up, when no row is current, or once the
            // process data is ended; the result is always false.
            if (_selBCDlg == null && CurrentItem != null && !_model.ProcData.IsEnded)
            {
                ServiceFunc.PlayButtonClick();
                List<DraneRex.Objects.Smt_Barcode> lbcs = _model.ORCVModel.MainModel.GetArticleBarcodesBD(CurrentItem.Article, string.Empty, false);
                // More than one barcode for the article asks the user to pick one; exactly one
                // goes straight to the quantity dialog; none falls through to the article-based
                // branch.
                if (lbcs != null && lbcs.Count > 1)
                {
                    _selBCDlg = new ORCVSelectBarcodeDlg(_model, CurrentItem, lbcs, (sndr, ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selBCDlg = null;

                        // A null ev means the dialog was cancelled and it is only closed; a
                        // confirmed choice for a marked, non-OSU row in marking mode switches to
                        // the scan page with that barcode, and any other confirmation reloads the
                        // spec.
                        if (ev != null && MainActivity.Instance.IsMark && CurrentItem.IsMarked && !CurrentItem.IsOSU)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, ev.Barcode);
                        }
                        else if (ev != null)
                        {
                            ReloadSpec();
                        }
                    });
                    Navigation.PushModalAsync(_selBCDlg);
                }
                else if (lbcs != null && lbcs.Count == 1)
                {
                    if (_selQtyDlg == null)
                    {
                        _selQtyDlg = new ORCVSelectQuantityDlg(_model, CurrentItem, lbcs[0], (sndr, ev) =>
                        {
                            Navigation.PopModalAsync();
                            _selQtyDlg = null;

                            if (ev != null && MainActivity.Instance.IsMark && CurrentItem.IsMarked && !CurrentItem.IsOSU)
                            {
                                ParentDlg.CurrentPage = ParentDlg.ScanPage;
                                ParentDlg.OnScan(this, ev.Barcode);
                            }
                            else if (ev != null)
                            {
                                ReloadSpec();
                            }
                        });
                        Navigation.PushModalAsync(_selQtyDlg);
                    }
                }
                else if (lbcs == null || lbcs.Count == 0)
                {
                    if (_selQtyDlg == null)
                    {
                        // With no barcodes, a marked row in marking mode is passed to the scan
                        // page using its article as the scanned text.
                        if (MainActivity.Instance.IsMark && CurrentItem.IsMarked)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, CurrentItem.Article);
                        }
                        else
                        {
                            // Builds a barcode object from the article with Type 0 and Quantity 1
                            // so the quantity dialog has something to work with.
                            DraneRex.Objects.Smt_Barcode bc = new DraneRex.Objects.Smt_Barcode { Type = 0, Barcode = CurrentItem.Article, Quantity = 1 };
                            _selQtyDlg = new ORCVSelectQuantityDlg(_model, CurrentItem, bc, (sndr, ev) =>
                            {
                                Navigation.PopModalAsync();
                                _selQtyDlg = null;

                                if (ev != null)
                                {
                                    ReloadSpec();
                                }
                            });
                            Navigation.PushModalAsync(_selQtyDlg);
                        }
                    }
                }
            }
            return false;
        }

        private void OnFind(object sender, System.EventArgs e)
        {
            // A blank or whitespace-only search string shows a warning and changes nothing.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                DraneRex.Dialogs.MessageBox.Show("Введите строку поиска", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK,
                    DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }

            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                // Scrolls without animation just far enough to bring the found row into view.
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
            }
            else
            {
                DraneRex.Dialogs.MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK,
                    DraneRex.Dialogs.MessageBoxIcon.Asterisk);
            }
        }

        private ORCVSpecRow FindInSpec()
        {
            // Tracks where the circular search starts; IndexOf gives -1 for a row not in the list,
            // which makes the first loop cover every row and the second none.
            int number = 0;
            if (_currentItem != null)
            {
                number = SpecRows.IndexOf(_currentItem);
            }

            string findString = ctrlFind.Text.Trim();
            // The search text is also tried as a barcode, and the article it resolves to is
            // matched as a second chance for each row.
            string artickeFind = _model.ORCVModel.MainModel.GetArticleByBarcodeBD(findString);
            // Example with 5 rows and current index 2: this loop checks 3 and 4, the next one 0, 1
            // and 2; with no current row it checks 1 to 4, then 0.
            for (int i = number + 1; i < SpecRows.Count; i++)
            {
                ORCVSpecRow item = SpecRows[i];
                if (item.FindRow(findString))
                {
                    return item;
                }
                else if (!string.IsNullOrEmpty(artickeFind) && item.FindRow(artickeFind))
                {
                    return item;
                }
            }
            for (int i = 0; i <= number && i < SpecRows.Count; i++)
            {
                ORCVSpecRow item = SpecRows[i];
                if (item.FindRow(findString))
                {
                    return item;
                }
                else if (!string.IsNullOrEmpty(artickeFind) && item.FindRow(artickeFind))
                {
                    return item;
                }
            }

            // Last resort is the barcode-key lookup without a message; on success that call has
            // already set _currentItem.
            if (FindInSpec(findString, false))
                return _currentItem;

            return null;
        }

        public bool FindInSpec(string b, bool isShowMess)
        {
            // The input is first turned into an article key; the message below shows this key, not
            // the raw input.
            string bcStr = _model.MainModel.GetBCArticleKey(b);
            String findS = bcStr;
            DraneRex.Objects.SmtBarCodeData bcd = _model.ORCVModel.MainModel.GetBCDataDB(bcStr);
            // Rows are matched only when barcode data exists for the key, and the first row
            // matching its article wins and becomes CurrentItem.
            if (bcd != null)
            {
                findS = bcd.Article;
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    ORCVSpecRow item = SpecRows[i];
                    if (item.FindRow(findS))
                    {
                        CurrentItem = item;
                        SpecRowsView.ScrollTo(item, ScrollToPosition.MakeVisible, false);
                        return true;
                    }
                }
            }

            if (isShowMess)
            {
                DraneRex.Dialogs.MessageBox.Show(string.Format("Элемент спецификации с штрихкодом {0} не найден!", bcStr), "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Asterisk);
            }

            return false;
        }

        /// <summary>
        /// Same lookup, but always shows the not-found message.
        /// </summary>
        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }

        void OnSort(object sender, string value)
        {
            SortSpec(value);
        }

        private void SortSpec(string valueSort)
        {
            // Three sort labels are recognised, ordering by NumRow, Article or Title; any other
            // value keeps the current order.
            if (SpecRows != null)
            {
                if (valueSort == "№ п/п")
                {
                    // The sorted copy goes through the SpecRows setter, so ItemsSource and
                    // lSort.Positions refresh together, and OrderBy keeps rows with equal keys in
                    // their previous order.
                    SpecRows = new System.Collections.ObjectModel.ObservableCollection<ORCVSpecRow>(SpecRows.OrderBy(x => x.NumRow));
                }
                else if (valueSort == "артикул")
                {
                    SpecRows = new System.Collections.ObjectModel.ObservableCollection<ORCVSpecRow>(SpecRows.OrderBy(x => x.Article));
                }
                else if (valueSort == "название")
                {
                    SpecRows = new System.Collections.ObjectModel.ObservableCollection<ORCVSpecRow>(SpecRows.OrderBy(x => x.Title));
                }
            }

        }
    }
}
