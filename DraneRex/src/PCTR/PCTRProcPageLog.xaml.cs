/*
 * Shows a job's scan log as a list bound to an ObservableCollection and keeps at most one row
 * marked current, chosen by tapping or by text or barcode search. SetModel must run before the
 * list is reloaded, searched or deleted from, because those paths read _model. Viewing a row and
 * choosing what to delete each open a modal dialog. Each dialog's callback pops it and clears the
 * field that blocks a second one. Delete mode swaps the bottom button bars and sets IsShowCheck on
 * every row. The chosen delete kind removes rows from the model and the list, and then the list is
 * rebuilt from the model.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PCTR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRProcPageLog : ContentPage
    {
        private PCTRProcModel _model;
        /// <summary>
        /// The row flagged current. ResetCurrent clears this reference only while that row's
        /// IsCurrent is true.
        /// </summary>
        private PCTRLogRow _currentItem;
        /// <summary>
        /// Non-null while the row dialog is open. OnChange opens no new dialog while it is set, and
        /// the dialog's callback clears it.
        /// </summary>
        private PCTRLogRowDlg _logDlg;
        /// <summary>
        /// Non-null while the delete dialog is open. OnConfirmDel opens no new dialog while it is
        /// set, and the dialog's callback clears it.
        /// </summary>
        private PROCLogDelete _logDeleteDlg;

        /// <summary>
        /// Stored directly as the list's ItemsSource. The getter yields null when ItemsSource is
        /// unset or is not an ObservableCollection&lt;PCTRLogRow&gt;.
        /// </summary>
        public ObservableCollection<PCTRLogRow> LogRows
        {
            get => LogRowsView.ItemsSource as ObservableCollection<PCTRLogRow>;
            set => LogRowsView.ItemsSource = value;
        }

        /// <summary>
        /// A lazy filter over LogRows that is re-evaluated on each enumeration. It must be copied
        /// before rows are removed from LogRows inside a loop over it.
        /// </summary>
        public IEnumerable<PCTRLogRow> SelectedRows
        {
            get => LogRows == null ? null : LogRows.Where(x => x.IsSelect);
        }

        public IEnumerable<PCTRLogRow> NotPrintedRows
        {
            get => LogRows == null ? null : LogRows.Where(x => !x.IsPrinted);
        }

        /// <summary>
        /// Casts the page's Parent, so it throws InvalidCastException if the page is hosted by
        /// anything other than PCTRProcDlg.
        /// </summary>
        public PCTRProcDlg ParentDlg
        {
            get => (PCTRProcDlg)Parent;
        }

        public PCTRProcPageLog()
        {
            InitializeComponent();
            _currentItem = null;
            ResetCurrent();
            _logDlg = null;
            _logDeleteDlg = null;
        }

        public void SetModel(PCTRProcModel model)
        {
            _model = model;

            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            // Fixed row height of 5.4 text heights: for example, TextHeight 20 gives 108. Because
            // HasUnevenRows is off, every row uses this height.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 5.4);
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            IEnumerable<PCTRLogRow> selitems = SelectedRows;
        }

        private void ResetCurrent()
        {
            // If _currentItem is set but no longer flagged current, the reference is kept.
            if (_currentItem != null)
                if (_currentItem.IsCurrent)
                {
                    _currentItem.ChangeCurrent();
                    _currentItem = null;
                }
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout cell = (StackLayout)sender;
                    if (cell != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell in the item
                        // template. Any cast or null failure here lands in the empty catch, and
                        // the tap is ignored.
                        ViewCell vc = (ViewCell)cell.Parent.Parent;
                        if (vc.View != null)
                        {
                            PCTRLogRow item = vc.BindingContext as PCTRLogRow;
                            // The comparison happens before ResetCurrent, which may set
                            // _currentItem to null. Tapping the current row again only clears it;
                            // tapping another row moves the mark.
                            bool eqitem = (item == _currentItem);
                            ResetCurrent();

                            if (!eqitem)
                            {
                                item.ChangeCurrent();
                                _currentItem = item;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра",
                                "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра",
                                "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_logDlg == null)
            {
                _logDlg = new PCTRLogRowDlg(_model, _currentItem, (object sndr, bool res) =>
                                           {
                                               // The callback ignores the result flag. It only
                                               // closes the modal and frees the guard.
                                               ParentDlg.Navigation.PopModalAsync();
                                               _logDlg = null;
                                           });
                ParentDlg.Navigation.PushModalAsync(_logDlg);
            }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                ShowBottom(true);
            }
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для удаления", 
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// delLogType 0 deletes the current row, 1 the checked rows and 2 the whole log. Any other
        /// value deletes nothing but still reloads.
        /// </summary>
        public void DeleteLog(int delLogType)
        {
            if (delLogType == 0)
            {
                // Taken before ResetCurrent, which sets _currentItem to null.
                PCTRLogRow currPos = _currentItem;
                ResetCurrent();
                _model.DeletePCTRLogRow(currPos.Barcode, currPos.TimeScan);
                LogRows.Remove(currPos);
            }
            else
                if (delLogType == 1)
                {
                    ResetCurrent();
                    // Copied into a List because SelectedRows enumerates LogRows lazily, and
                    // removing items from a collection while it is being enumerated throws
                    // InvalidOperationException.
                    foreach (PCTRLogRow delrow in new List<PCTRLogRow>(SelectedRows))
                    {
                        _model.DeletePCTRLogRow(delrow.Barcode, delrow.TimeScan);
                        LogRows.Remove(delrow);
                    }
                }
                else
                    if (delLogType == 2)
                    {
                        ResetCurrent();
                        _model.DeletePCTRLog();
                        LogRows.Clear();
                    }

            // The forced reload replaces LogRows with a fresh copy from the model, so the list
            // matches storage after any delete kind.
            ReloadLog(true);
        }

        private void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
                return;
            }

            MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ctrlFind.IsVisible = false;
        }

        public void EnableDisable()
        {
            Smt_PCTRJob procData = _model.PCTRModel.ProcData;
            // An ended job is read-only: delete is hidden, and the change button shows a view icon
            // instead.
            btDelete.IsVisible = !procData.IsEnded;
            btChange.ImageSource = procData.IsEnded ? "View.png" : "Change.png";
        }

        public void ReloadLog()
        {
            ReloadLog(false);
        }

        public void ReloadLog(bool reloadByModel)
        {
            // Without the force flag, the list is rebuilt only when the model reports IsReloadLog.
            if (_model.IsReloadLog || reloadByModel)
            {
                LogRowsView.BeginRefresh();
                // Assigning a new collection replaces ItemsSource between BeginRefresh and
                // EndRefresh.
                LogRows = new ObservableCollection<PCTRLogRow>(GetRows());
                LogRowsView.EndRefresh();
            }
        }

        private List<PCTRLogRow> GetRows()
        {
            return _model.GetLog();
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            PCTRLogRow logrow = (PCTRLogRow)e.Item;
            int rnum = logrow.NumRow;
        }

        private void EnableDisableLoading(bool isEnable)
        {
            LogRowsView.IsEnabled = isEnable;
            LoadingIndicator.IsVisible = !isEnable;
            LoadingIndicator.IsRunning = !isEnable;
        }

        private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            PCTRLogRow setrow = LogRows.SingleOrDefault(x => x.NumRow == rowNum);
            if (setrow != null)
            {
                LogRowsView.ScrollTo(setrow, scp, false);
            }
        }

        private void OnFind(object sender, EventArgs e)
        {
            // The text is trimmed both for this empty check and for the search itself.
            if (String.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Выберите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            FindInLog(ctrlFind.Text.Trim());
        }

        private void FindInLog(string findText)
        {
            // Searches forward from the row after the current one and wraps to the start. For
            // example, with 5 rows and the current row at index 2, stIdx is 3: the first loop
            // checks indexes 3 and 4, and the second checks 0 through 3. The first hit ends the
            // search. With no hit, the current row is left as it is.
            int stIdx = 0;
            if (_currentItem != null)
            {
                // After the last row the search wraps to 0. If IndexOf returns -1 because the
                // current row is no longer in LogRows, the search starts from 0.
                stIdx = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;
            }

            for (int i = stIdx; i < LogRows.Count; i++)
            {
                if (IsFindInRow(findText, LogRows[i]))
                    return;
            }

            // Wrap-around pass from the start up to and including stIdx, which covers the current
            // row.
            for (int i = 0; i <= stIdx && i < LogRows.Count; i++)
            {
                if (IsFindInRow(findText, LogRows[i]))
                    return;
            }
        }

        private bool IsFindInRow(string findText, PCTRLogRow row)
        {
            // Whether a row matches is decided by the row's own FindRow.
            if (row.FindRow(findText))
            {
                // The previous highlight is cleared and the found row is flagged current before it
                // becomes _currentItem.
                ResetCurrent();
                if (!row.IsCurrent)
                    row.ChangeCurrent();
                _currentItem = row;
                // Scrolls just far enough to show the found row, without animation.
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }

            return false;
        }

        public bool FindInLogEAN(string b)
        {
            // The main model first maps the scanned barcode to an article key, and that key
            // becomes the search text.
            string key = _model.PCTRModel.MainModel.GetBCArticleKey(b);
            FindInLog(key);

            // Success is read from _currentItem after the search, because FindInLog returns
            // nothing.
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                return true;
            }

            MessageBox.Show($"Элемент журнала с штрихкодом {key} не найден!",
                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        private void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        private void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (_logDeleteDlg == null)
            {
                // The dialog receives the current row and the lazy selection of checked rows. It
                // reports a delete kind back in Item1, where -1 means nothing is deleted.
                _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (object sndr, Tuple<int, List<string>> selData) =>
                {
                    Navigation.PopModalAsync();
                    _logDeleteDlg = null;

                    if (selData.Item1 != -1)
                    {
                        DeleteLog(selData.Item1);
                    }
                });

                Navigation.PushModalAsync(_logDeleteDlg);
            }
        }

        private void ShowBottom(bool isShowDel)
        {
            // Delete mode shows the confirm bar instead of the normal bar and turns on each row's
            // check mark. Leaving delete mode reverses both.
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;

            if (LogRows != null && LogRows.Count > 0)
                foreach (PCTRLogRow lr in LogRows)
                    lr.IsShowCheck = isShowDel;
        }
    }
}
