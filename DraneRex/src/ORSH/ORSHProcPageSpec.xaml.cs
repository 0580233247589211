/*
 * Shows the specification rows of an ORSH process in a list, opens a barcode or quantity dialog
 * for a tapped row, and supports search and sorting. SetModel must run before the other members,
 * since they read _model and its sub-models. ReloadSpec rebuilds the list only when the parent
 * dialog's IsNeedReloadSpec flag is set, then re-applies the current sort. Dialog callbacks either
 * send the chosen barcode to the parent's scan page or call ReloadSpec. Search walks the rows
 * cyclically from the current row and then falls back to a barcode-key lookup.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHProcPageSpec : ContentPage
    {
        /// <summary>
        /// Null until SetModel is called; almost every other member dereferences it.
        /// </summary>
        private ORSHProcModel _model;
        private ORSHSpecRow _currentItem;
        /// <summary>
        /// Non-null while the corresponding modal dialog is open, which keeps repeated taps from
        /// pushing a second dialog; each dialog callback resets its field to null.
        /// </summary>
        private ORSHSelectBarcodeDlg _selBCDlg = null;
        private ORSHSelectQuantityDlg _selQtyDlg = null;

        /// <summary>
        /// Casts Parent, so the page only works while hosted directly in an ORSHProcDlg.
        /// </summary>
        public ORSHProcDlg ParentDlg { get { return (ORSHProcDlg)Parent; } }
        /// <summary>
        /// The setter clears IsSelected on the previous row before marking the new one, so rows
        /// assigned through it keep at most one flag set; assigning null just clears it.
        /// </summary>
        public ORSHSpecRow CurrentItem
        {
            get { return _currentItem; }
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
        /// <summary>
        /// Getter yields null if ItemsSource is not an ObservableCollection of rows; the setter
        /// also keeps lSort.Positions equal to the row count, or 0 for null.
        /// </summary>
        public ObservableCollection<ORSHSpecRow> SpecRows
        {
            get { return SpecRowsView.ItemsSource as ObservableCollection<ORSHSpecRow>; }
            set
            { 
                SpecRowsView.ItemsSource = value;
                lSort.Positions = value == null ? 0 : value.Count;
            }
        }
        public ORSHProcPageSpec()
		{
			InitializeComponent();
		}

        public void SetModel(ORSHProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Rows have a fixed height of four text heights, e.g. TextHeight 12.5 gives 50; this
            // applies because uneven rows are switched off above.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 4);
        }
        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // Cleared first so the outgoing row loses its IsSelected flag before the
                // collection is replaced.
                CurrentItem = null;
                SpecRows = new ObservableCollection<ORSHSpecRow>(_model.GetSpec());
                // Re-applies the user's chosen order to the fresh rows; this replaces SpecRows a
                // second time.
                SortSpec(lSort.SortString);
                // Reset so later calls do nothing until the parent flags the spec as stale again.
                ParentDlg.IsNeedReloadSpec = false;
            }
        }

        void OnCellClicked(System.Object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout parentView = (StackLayout)sender;
                    if (parentView != null)
                    {
                        // Relies on the cell template nesting the tapped StackLayout two levels
                        // below the ViewCell; any mismatch throws and is swallowed by the empty
                        // catch.
                        ViewCell pv = (ViewCell)parentView.Parent.Parent;
                        if (pv.View != null)
                        {
                            ORSHSpecRow crow = pv.BindingContext as ORSHSpecRow;
                            CurrentItem = crow;
                            // Keeps the list view's own selection in step with CurrentItem.
                            if (SpecRowsView.SelectedItem != crow)
                            {
                                SpecRowsView.SelectedItem = crow;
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
        /// <summary>
        /// Does nothing when a barcode dialog is open, no row is current, the process has ended, or
        /// the row IsOCAccepted; otherwise it picks a dialog by how many barcodes the article has.
        /// It always returns false.
        /// </summary>
        private bool OnSelectListView()
        {
            if (_selBCDlg == null && CurrentItem != null && !_model.ProcData.IsEnded && !CurrentItem.IsOCAccepted)
            {
                ServiceFunc.PlayButtonClick();
                List<Smt_Barcode> bclist = _model.ORSHModel.MainModel.GetArticleBarcodesBD(CurrentItem.Article, string.Empty, false);
                // Several barcodes: the user picks one first.
                if (bclist != null && bclist.Count > 1)
                {
                    _selBCDlg = new ORSHSelectBarcodeDlg(_model, CurrentItem, bclist, (sndr, ev) =>
                    {
                        // A null ev leaves the list untouched; otherwise marked rows that are not
                        // IsOSU go to the scan page with the chosen barcode, and other rows
                        // trigger ReloadSpec.
                        Navigation.PopModalAsync();
                        _selBCDlg = null;
                        if (ev != null)
                        {
                            if (MainActivity.Instance.IsMark && CurrentItem.IsMarked && !CurrentItem.IsOSU)
                            {
                                ParentDlg.CurrentPage = ParentDlg.ScanPage;
                                ParentDlg.OnScan(this, ev.Barcode);
                            }
                            else
                            {
                                ReloadSpec();
                            }
                        }
                    });
                    Navigation.PushModalAsync(_selBCDlg);
                }
                else if (bclist != null && bclist.Count == 1 && _selQtyDlg == null)
                {
                    // Exactly one barcode: the quantity dialog opens directly with it, unless one
                    // is already open.
                    _selQtyDlg = new ORSHSelectQuantityDlg(_model, CurrentItem, bclist[0], (sndr, ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selQtyDlg = null;
                        if (ev != null)
                        {
                            if (MainActivity.Instance.IsMark && CurrentItem.IsMarked && !CurrentItem.IsOSU)
                            {
                                ParentDlg.CurrentPage = ParentDlg.ScanPage;
                                ParentDlg.OnScan(this, ev.Barcode);
                            }
                            else
                            {
                                ReloadSpec();
                            }
                        }
                    });
                    Navigation.PushModalAsync(_selQtyDlg);
                }
                else if (bclist == null || bclist.Count == 0)
                {
                    if (_selQtyDlg == null)
                    {
                        // With no barcodes, a marked row goes to the scan page with the article
                        // string as the scanned value.
                        if (MainActivity.Instance.IsMark && CurrentItem.IsMarked)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, CurrentItem.Article);
                        }
                        else
                        {
                            // Otherwise a barcode is built from the article with quantity 1, so
                            // the quantity dialog can still be used.
                            Smt_Barcode Bc = new Smt_Barcode()
                            {
                                Type = 0,
                                Barcode = CurrentItem.Article,
                                Quantity = 1
                            };
                            _selQtyDlg = new ORSHSelectQuantityDlg(_model, CurrentItem, Bc, (sndr, ev) =>
                            {
                                Navigation.PopModalAsync();
                                _selQtyDlg = null;
                                if (ev != null) ReloadSpec();
                            });
                            Navigation.PushModalAsync(_selQtyDlg);
                        }
                    }
                }
            }
            return false;
        }

        void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                Dialogs.MessageBox.Show("Введите строку поиска", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            // The result is assigned even when null, which clears the current selection.
            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
            }
            else
            {
                Dialogs.MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Searches from the row after the current one to the end, then wraps from the start up to
        /// and including the current row. With 5 rows and the current row at index 2, indexes 3, 4,
        /// 0, 1, 2 are checked. A row matches on the typed text or on the article that text maps to
        /// as a barcode.
        /// </summary>
        private ORSHSpecRow FindInSpec()
        {
            int i = 0;
            if (_currentItem != null)
            {
                // With no current row i stays 0, so index 0 is checked last.
                i = SpecRows.IndexOf(_currentItem);
            }
            string s = ctrlFind.Text.Trim();
            string art = _model.ORSHModel.MainModel.GetArticleByBarcodeBD(s);
            for (int k = i + 1; k < SpecRows.Count; k++)
            {
                ORSHSpecRow row = SpecRows[k];
                if (row.FindRow(s))
                {
                    return row;
                }
                else if (!string.IsNullOrEmpty(art) && row.FindRow(art))
                {
                    return row;
                }
            }
            // k <= i puts the current row last, so a lone match is found again on repeated
            // searches.
            for (int k = 0; k <= i && k < SpecRows.Count; k++)
            {
                ORSHSpecRow row = SpecRows[k];
                if (row.FindRow(s))
                {
                    return row;
                }
                else if (!string.IsNullOrEmpty(art) && row.FindRow(art))
                {
                    return row;
                }
            }
            // This overload sets CurrentItem itself, so on success the current item is returned.
            if (FindInSpec(s, false)) return CurrentItem;
            return null;
        }

        /// <summary>
        /// Converts the input to a barcode key and looks up its data; when found, the first row
        /// from index 0 whose article matches becomes current and is scrolled into view. If no
        /// barcode data exists, no row is searched.
        /// </summary>
        public bool FindInSpec(string b, bool isShowMess)
        {
            string bc = _model.MainModel.GetBCArticleKey(b);
            string art = bc;
            SmtBarCodeData barCode = _model.ORSHModel.MainModel.GetBCDataDB(bc);
            if (barCode != null)
            {
                art = barCode.Article;
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    ORSHSpecRow row = SpecRows[i];
                    if (row.FindRow(art))
                    {
                        CurrentItem = row;
                        SpecRowsView.ScrollTo(row, ScrollToPosition.Start, false);
                        return true;
                    }
                }
            }
            if (isShowMess)
            {
                // The message shows the converted key, not the raw input.
                Dialogs.MessageBox.Show($"Элемент спецификации с штрихкодом {bc} не найден!", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
            }
            return false;
        }

        public bool FindInSpec(string b)
        {
            // Same search, but reports a miss to the user.
            return FindInSpec(b, true);
        }

        void OnSort(object sender, string value)
        {
            SortSpec(value);
        }

        /// <summary>
        /// Only the three labels compared below are handled; any other value leaves the order as it
        /// is. OrderBy is stable, so rows with equal keys keep their previous relative order. Each
        /// sort replaces the collection, which also refreshes lSort.Positions, while CurrentItem
        /// keeps pointing at the same row object.
        /// </summary>
        void SortSpec(string valueSort)
        {
            if (SpecRows != null)
            {
                if (valueSort == "№ п/п")
                {
                    SpecRows = new ObservableCollection<ORSHSpecRow>((SpecRows.OrderBy(x => x.NumRow)));
                } 
                else if (valueSort == "артикул")
                {
                    SpecRows = new ObservableCollection<ORSHSpecRow>((SpecRows.OrderBy(x => x.Article)));
                } 
                else if (valueSort == "название")
                {
                    SpecRows = new ObservableCollection<ORSHSpecRow>((SpecRows.OrderBy(x => x.Title)));
                }
            }
        }
    }
}
