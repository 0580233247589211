/*
 * Shows a process's scan log as a list and lets the user highlight one row, open it in a modal
 * view/edit dialog, search by text or barcode, and delete one, the checked, or all rows. SetModel
 * must be called before any member that touches _model. One row at a time is meant to be current:
 * _currentItem holds it and ChangeCurrent toggles its IsCurrent flag. Deletion runs in steps:
 * OnDelete turns on delete mode with check boxes, OnConfirmDel opens PROCLogDelete, and its
 * callback calls DeleteLog. DeleteLog then updates the model and the list, flags the parent to
 * reload its spec, and rebuilds the list from the model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.DISC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCProcPageLog : ContentPage
    {
        public const int MAXROWSSHOW = 1000;
        private DISCProcModel _model;
        /// <summary>
        /// The highlighted row; it is cleared only through ResetCurrent or replaced when another
        /// row becomes current.
        /// </summary>
        private DISCLogRow _currentItem;
        /// <summary>
        /// Non-null while the edit dialog is open, so repeated taps cannot push a second copy; the
        /// dialog's callback sets it back to null.
        /// </summary>
        private DISCLogRowDlg _logDlg;
        private DraneRex.Dialogs.PROCLogDelete _logDeleteDlg;
        public DISCLogRow CurrentItem => _currentItem;
        /// <summary>
        /// Assumes the page's parent is a DISCProcDlg; the cast throws if it is hosted elsewhere.
        /// </summary>
        public DISCProcDlg ParentDlg => (DISCProcDlg)Parent;
        /// <summary>
        /// The collection is stored directly as the list's ItemsSource, so the getter returns null
        /// until one is set or if ItemsSource holds another type.
        /// </summary>
        public ObservableCollection<DISCLogRow> LogRows
        {
            set => LogRowsView.ItemsSource = value;
            get { return LogRowsView.ItemsSource as ObservableCollection<DISCLogRow>; }            
        }
        /// <summary>
        /// A lazy query over the current collection, evaluated on each enumeration; it is null when
        /// no collection is set.
        /// </summary>
        public IEnumerable<DISCLogRow> NotPrintedRows
        {
            get
            {
                return LogRows?.Where(x => x.PrintedQuantity < x.QuantityReading);
            }
        }
        /// <summary>
        /// For example, a height of 700 and a row height of 56 give floor(12.5) = 12; the floor of
        /// 1 keeps a list that is not yet laid out, with a non-positive height, at one row.
        /// </summary>
        int VisibleRowsCount => Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight)));
        /// <summary>
        /// Never below MAXROWSSHOW; it exceeds 1000 only when more than 998 rows fit on screen.
        /// </summary>
        public int MaxRowShow => Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);
        /// <summary>
        /// Also lazy, so DeleteLog copies it into a list before removing rows from the collection
        /// it reads.
        /// </summary>
        public IEnumerable<DISCLogRow> SelectedRows
        {
            get
            {
                return LogRows?.Where(x => x.IsSelect);
            }
        }
        public DISCProcPageLog()
        {
            InitializeComponent();
            _currentItem = null;
            ResetCurrent();
            _logDlg = null;
            _logDeleteDlg = null;
        }
        public void SetModel(DISCProcModel model)
        {
            _model = model;
            LogRowsView.SeparatorColor = Controls.BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false; 
            // Fixed row height at 3.5 times the text height, for example a text height of 16 gives
            // 56; VisibleRowsCount divides by this value.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 3.5);
        }
        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var selected = SelectedRows;
        }
        /// <summary>
        /// Leaves _currentItem unchanged when that row's IsCurrent is already false.
        /// </summary>
        private void ResetCurrent()
        {
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout item = (StackLayout)sender;
                    if (item != null)
                    {
                        // Climbs two parents from the tapped StackLayout to reach its ViewCell, so
                        // this depends on the nesting in the item template.
                        ViewCell vc = (ViewCell)item.Parent.Parent;
                        if (vc.View != null)
                        {
                            DISCLogRow row = vc.BindingContext as DISCLogRow;
                            // Tapping the current row again only clears it; tapping another row
                            // moves the highlight there.
                            bool isYetCurrent = row == _currentItem;
                            ResetCurrent();
                            if (!isYetCurrent)
                            {
                                row.ChangeCurrent();
                                _currentItem = row;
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
                Dialogs.MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
            }
            else if (_currentItem == null)
            {
                Dialogs.MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
            }
            else
            {
                // Does nothing while a dialog is already open.
                if(_logDlg == null)
                { 
                    _logDlg = new DISCLogRowDlg(this, _model, _currentItem,(object sndr, bool res)=> 
                    {
                        // Closing through the callback also frees the guard, so the next tap can
                        // open a fresh dialog.
                        ParentDlg.Navigation.PopModalAsync();
                        _logDlg = null;                        
                    });
                    ParentDlg.Navigation.PushModalAsync(_logDlg);
                }
            }
        }
        private void OnDelete(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                // Enters delete mode, showing the confirm bar and row check boxes.
                ShowBottom(true);
            }
            else
            {
                Dialogs.MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// delLogType 0 deletes the current row, 1 deletes the checked rows, and 2 deletes the
        /// whole log; the model is updated first, then the visible collection.
        /// </summary>
        public void DeleteLog(int delLogType)
        {
            if(delLogType == 0) //Удаление одной записи журнала
            {
                // Kept before ResetCurrent sets _currentItem to null.
                var currentItem = _currentItem;
                ResetCurrent();
                _model.DeleteDISCLogRow(currentItem.Barcode, currentItem.TimeScan);
                LogRows.Remove(currentItem);
            }
            else if (delLogType == 1) //Удаление записей журнала по отборам
            {
                ResetCurrent();
                var selRows = new List<DISCLogRow>(SelectedRows);
                foreach (var row in selRows)
                {
                    _model.DeleteDISCLogRow(row.Barcode, row.TimeScan);
                    LogRows.Remove(row);
                }            
            }
            else if (delLogType == 2) //Удаление всех записей журнала
            {
                ResetCurrent();
                _model.DeleteDISCLog();
                LogRows.Clear();
            }
            // Any deletion makes the parent rebuild its spec, leaves delete mode, and forces a
            // list rebuild from the model regardless of IsReloadLog.
            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            ReloadLog(true);
        }
        private void OnBtFind(object sender, EventArgs e)
        {
            // Toggles the search box only when there is something to search.
            if (LogRows != null && LogRows.Count > 0)
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            else
            {
                Dialogs.MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }
        public void EnableDisable()
        {
            var proc = _model.DISCModel.ProcData;
            // Deletion is hidden once the process has ended.
            btDelete.IsVisible = !proc.IsEnded;
            // Xamarin.Forms не позволяет надпись сложить из нескольких кодов, поэтому пост. изм-е 
            btChange.ImageSource = "View.png";
        }
        /// <summary>
        /// The model's highest row number minus one, with a floor of 0; for example, 50 gives 49
        /// and 0 gives 0.
        /// </summary>
        private int MaxRowNum => Math.Max(0, _model.GetMaxLogRowNum() - 1);

        public void ReloadLog()
        {
            ReloadLog(false);
        }
        /// <summary>
        /// Rebuilds only when the model has flagged a change or the caller forces it, then clears
        /// the flag; the whole collection is replaced with a new one.
        /// </summary>
        public void ReloadLog(bool reloadByModel)
        {
            if (_model.IsReloadLog || reloadByModel)
            {
                LogRowsView.BeginRefresh();
                LogRows = new ObservableCollection<DISCLogRow>(GetRows());   
                LogRowsView.EndRefresh();
                _model.IsReloadLog = false;
            }
        }
        private List<DISCLogRow> GetRows()
        {
            return _model.GetLog();
        }


        void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            var ttt = ((DISCLogRow)e.Item).NumRow;
        }
        void EnableDisableLoading(bool isEnable)
        {
            LogRowsView.IsEnabled = isEnable;
            LoadingIndicator.IsVisible = !isEnable;
            LoadingIndicator.IsRunning = !isEnable;

        }
        void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            // SingleOrDefault throws if two rows share a NumRow.
            var item = LogRows.SingleOrDefault(x => x.NumRow == rowNum);
            if (item != null)
            {
                LogRowsView.ScrollTo(item, scp, false);
            }
        }
        void OnFind(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                Dialogs.MessageBox.Show("Выберите строку поиска", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
            }
            else
            {
                var num = _currentItem == null ? 0 : _currentItem.NumRow;
                FindInLog(ctrlFind.Text.Trim());
            }
        }
        /// <summary>
        /// Searches forward from the row after the current one to the end, then wraps from the
        /// first row. For example, with 5 rows and the current row at index 2, it checks 3 and 4,
        /// then 0 through 3. If nothing matches, the current row stays as it was.
        /// </summary>
        private void FindInLog(string findText)
        {
            var findStart = 0;
            if (_currentItem != null)
            {
                // Wraps so that when the current row is the last one, the search starts at the
                // first row.
                findStart = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;
            }
            for (var i = findStart; i < LogRows.Count; i++)
            {
                if (IsFindInRow(findText, LogRows[i])) return;
            }
            // Includes findStart itself, so that row can be checked twice.
            for (var i = 0; i <= findStart && i < LogRows.Count; i++)
            {
                if (IsFindInRow(findText, LogRows[i])) return;
            }
        }
        /// <summary>
        /// On a match, the row becomes the only current row and is scrolled to the top of the list.
        /// </summary>
        private bool IsFindInRow(string findText, DISCLogRow row)
        {
            if (row.FindRow(findText))
            {
                // The previous current row is cleared and the found row gets IsCurrent, which
                // FindInLogBC relies on.
                ResetCurrent();
                if (!row.IsCurrent)
                {
                    row.ChangeCurrent();
                }
                _currentItem = row;
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.Start, false);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike IsFindInRow, this does not clear a previously current row first.
        /// </summary>
        private bool SetFinded(int findRowNum)
        {
            var item = LogRows.SingleOrDefault(x => x.NumRow == findRowNum);
            if (item != null)
            {
                if (!item.IsCurrent)
                {
                    item.ChangeCurrent();
                }
                _currentItem = item;
                // With MaxRowNum 49 and 12 visible rows, rows below 37 use MakeVisible and later
                // rows use Start.
                LogRowsView.ScrollTo(item, (findRowNum < MaxRowNum - VisibleRowsCount) ? ScrollToPosition.MakeVisible : ScrollToPosition.Start, false);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converts the barcode to an article key through the main model and searches for that
        /// text. Success is judged by whether a current row exists after the search.
        /// </summary>
        public bool FindInLogBC(string barcode)
        {
            var findText = _model.DISCModel.MainModel.GetBCArticleKey(barcode);
            FindInLog(findText);
            if(_currentItem == null || !_currentItem.IsCurrent)
            {
                Dialogs.MessageBox.Show($"Элемент журнала с штрихкодом {findText} не найден!", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void OnCancelDel(object sender, System.EventArgs e)
        {
            ShowBottom(false);
        }
        /// <summary>
        /// Passes the current and checked rows to the delete dialog; a result type of -1 means the
        /// dialog was cancelled and nothing is deleted.
        /// </summary>
        private void OnConfirmDel(object sender, System.EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                Dialogs.MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
                return;
            }
            if(_logDeleteDlg == null)
            {
                _logDeleteDlg = new Dialogs.PROCLogDelete(_currentItem, SelectedRows,
                    (object sndr, Tuple<int, List<string>> selData) =>
                {
                    // Uses this page's own Navigation, whereas the edit dialog uses the parent's.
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
        /// <summary>
        /// Swaps the normal button bar for the confirm bar and shows or hides the check box on
        /// every row.
        /// </summary>
        private void ShowBottom(bool isShowDel)
        {
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;
            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (var item in LogRows)
                {
                    item.IsShowCheck = isShowDel;
                }
            }
        }
    }
}
