/*
 * Shows a scanned-row log for an inventory process in a ListView and keeps only a sliding window
 * of rows in memory, fetched from the model by row number. As the first or last row of the window
 * appears, LoadLog reads the next batch, adds it at that edge and trims the opposite edge. A
 * tapped row becomes the single current row, which the edit, find and single-row delete actions
 * use. Deleting first shows a confirm panel with row checkboxes, then a modal dialog whose
 * callback runs DeleteLog, which updates the model and the parent dialog and reloads the window
 * from row 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.Collections;
using DraneRex.Objects;
using DraneRex.Dialogs;
using DraneRex.Controls;

namespace DraneRex.OINV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVProcPageLog : ContentPage
    {
        /// <summary>
        /// Set by SetModel, which must run before any reload, find or delete, since all of them
        /// call into it.
        /// </summary>
        private OINVProcModel _model;
        /// <summary>
        /// The one row flagged current, or null; ResetCurrent and OnCellClicked keep this field and
        /// the row's IsCurrent flag in step.
        /// </summary>
        private OINVLogRow _currentItem;
        /// <summary>
        /// Non-null while the edit dialog is open, so OnChange pushes it only once; CloseLogRowDlg
        /// clears it.
        /// </summary>
        private OINVLogRowDlg _logDlg;
        private PROCLogDelete _logDeleteDlg;

        public const int MAXROWSSHOW = 1000;

        public OINVLogRow CurrentItem { get { return _currentItem; } }

        /// <summary>
        /// NumRow of the last row that appeared, used by OnItemAppearing to tell scroll direction;
        /// -1 makes the first appearance count as downward.
        /// </summary>
        private int _lastAppearedLogNum = -1;

        public OINVProcDlg ParentDlg => (OINVProcDlg)Parent;

        public ObservableCollection<OINVLogRow> LogRows
        {
            get { return LogRowsView.ItemsSource as ObservableCollection<OINVLogRow>; }
            set { LogRowsView.ItemsSource = value; }
        }

        /// <summary>
        /// How many whole rows fit on screen, never below 1, e.g. height 600 with row height 42
        /// gives floor(14.28) = 14.
        /// </summary>
        private int VisibleRowsCount => Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight)));

        /// <summary>
        /// Window size for each batch read; because MAXROWSSHOW is 1000 it stays 1000 unless more
        /// than 998 rows fit on screen.
        /// </summary>
        public int MaxRowShow => Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);

        public IEnumerable<OINVLogRow> SelectedRows { get { return LogRows?.Where(x => x.IsSelect); } }

        public OINVProcPageLog()
        {
            InitializeComponent();
            _currentItem = null;
            ResetCurrent();
            _logDlg = null;
            _logDeleteDlg = null;
        }

        public void SetModel(OINVProcModel model)
        {
            _model = model;

            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            // Fixed row height from the text height, e.g. 15 * 2.8 = 42; VisibleRowsCount depends
            // on it.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            IEnumerable<OINVLogRow> selRows = SelectedRows;
        }

        /// <summary>
        /// Clears the current row only while it is still flagged current, so a row whose flag was
        /// already cleared stays referenced in _currentItem.
        /// </summary>
        private void ResetCurrent()
        {
            if(_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }

        /// <summary>
        /// Tapping the current row again clears it; tapping another row moves the current mark
        /// there, so at most one row is current. Any exception here is swallowed.
        /// </summary>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if(sender != null)
                {
                    StackLayout layout = (StackLayout)sender;
                    if (layout != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell, whose
                        // BindingContext is the log row.
                        ViewCell cell = (ViewCell)layout.Parent.Parent;
                        if (cell.View != null)
                        {
                            OINVLogRow item = cell.BindingContext as OINVLogRow;
                            // Read before ResetCurrent, which may set _currentItem to null.
                            bool isCurrentRow = (item == _currentItem);

                            ResetCurrent();

                            if (!isCurrentRow)
                            {
                                item.ChangeCurrent();
                                _currentItem = item;
                            }
                        }
                    }
                }
            }
            catch (Exception ) { }
        }

        private void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Guard against pushing a second dialog while one is open.
            if (_logDlg == null)
            {
                _logDlg = new OINVLogRowDlg(_model, _currentItem);
                Navigation.PushModalAsync(_logDlg);
            }
        }

        public void CloseLogRowDlg()
        {
            if(_logDlg != null)
            {
                Navigation.PopModalAsync();
                _logDlg = null;
            }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            // Only shows the confirm panel and row checkboxes; the actual deletion starts from
            // OnConfirmDel.
            if (LogRows != null && LogRows.Count > 0)
            {
                ShowBottom(true);
            }
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Type 0 deletes the current row and the first entry of docsPK, type 1 deletes every
        /// checked row and every entry of docsPK, type 2 clears the whole log. Every type then
        /// flags the parent to reload its spec, hides the confirm panel and rebuilds the window
        /// from row 0.
        /// </summary>
        public void DeleteLog(int delLogType, List<string> docsPK)
        {
            if (delLogType == 0)
            {
                // Kept in a local because ResetCurrent nulls the field before the row is removed.
                OINVLogRow item = _currentItem;
                ResetCurrent();
                _model.DeleteOINVLogRow(item.Barcode, item.TimeScan);
                LogRows.Remove(item);

                if (docsPK != null && docsPK.Count > 0)
                {
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 1)
            {
                ResetCurrent();

                // Copied into a list first because removing from LogRows would change the
                // enumeration of SelectedRows.
                List<OINVLogRow> itemsToDelete = new List<OINVLogRow>(SelectedRows);

                foreach (OINVLogRow tmpRow in itemsToDelete)
                {
                    _model.DeleteOINVLogRow(tmpRow.Barcode, tmpRow.TimeScan);
                    LogRows.Remove(tmpRow);
                }

                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (string docPK in docsPK)
                    {
                        _model.DeletePKDB(docPK);
                    }
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 2)
            {
                ResetCurrent();
                _model.DeleteOINVLog();
                LogRows.Clear();
                ParentDlg.ReloadPKPage();
            }

            ParentDlg.IsNeedReloadSpec = true;

            ShowBottom(false);
            ReloadLog(true);
        }

        private void OnBtFind(object sender, EventArgs e)
        {
            if(LogRows != null && LogRows.Count > 0)
            {
                // Toggles the search bar, but only when there are rows to search.
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            }
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }

        public void EnableDisable()
        {
            Smt_Job job = _model.OINVModel.ProcData;
            
            // For an ended job, delete is hidden and the change button shows a view icon; OnChange
            // still opens the same dialog.
            btDelete.IsVisible = !job.IsEnded;
            btChange.ImageSource = job.IsEnded ? "View.png" : "Change.png";
        }

        /// <summary>
        /// One less than the model's value, floored at 0, e.g. 250 gives 249; it is the upper row
        /// bound passed to the model and compared with NumRow.
        /// </summary>
        private int MaxRowNum => Math.Max(0, _model.GetMaxLogRowNum() - 1);

        public void ReloadLog() { ReloadLog(false); }

        /// <summary>
        /// Rebuilds the window from row 0 only when the model asks for it or the caller forces it;
        /// Begin/EndRefresh wrap the ItemsSource swap.
        /// </summary>
        public void ReloadLog(bool reloadByModel)
        {
            if (_model.IsReloadLog || reloadByModel)
            {
                LogRowsView.BeginRefresh();
                LogRows = new ObservableCollection<OINVLogRow>(GetRows());
                LogRowsView.EndRefresh();
            }
        }

        private List<OINVLogRow> GetRows()
        {
            return GetRows(0);
        }

        private List<OINVLogRow> GetRows(int startRowNum)
        {
            return _model.GetLogRows(startRowNum, MaxRowNum, MaxRowShow);
        }

        private List<OINVLogRow> GetRows(int startRowNum, int countToRead)
        {
            return _model.GetLogRows(startRowNum, MaxRowNum, countToRead);
        }

        /// <summary>
        /// Loads more only when the appearing row is at the edge of the window in the scroll
        /// direction; an equal or smaller NumRow than the previous one counts as scrolling up.
        /// </summary>
        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            OINVLogRow item = (OINVLogRow)e.Item;
            int itemNum = item.NumRow;

            bool isToDown = true;

            if (_lastAppearedLogNum >= itemNum) isToDown = false;

            _lastAppearedLogNum = itemNum;

            if ((isToDown && itemNum == LogRows[LogRows.Count - 1].NumRow) ||
                (!isToDown && itemNum == LogRows[0].NumRow)
                )
                LoadLog(itemNum, isToDown);
        }

        /// <summary>
        /// Reading down: e.g. appearRowNum 2999, window 1000, 1000 rows read and maxRowNum 5000 not
        /// reached, so 1999 &gt; 1000 and 1000 rows are trimmed from the top before the new ones
        /// are added. Reading up: e.g. appearRowNum 1500 gives startRowNum 499 and 1001 rows
        /// requested, while 300 gives start 0 and 300 rows.
        /// </summary>
        private void LoadLog(int appearRowNum, bool isToDown)
        {
            if (LogRows != null)
            {
                int firstRowInLogNum = LogRows[0].NumRow;
                int lastRowInLogNum = LogRows[LogRows.Count - 1].NumRow;

                if (isToDown && lastRowInLogNum <= appearRowNum)
                {
                    int maxRowNum = MaxRowNum;

                    // Nothing is read once the window already ends at the last row in the model.
                    if (maxRowNum > lastRowInLogNum)
                    {
                        try
                        {
                            // The list is disabled and a spinner shown during the read; finally
                            // restores both even if loading throws.
                            EnableDisableLoading(false);

                            List<OINVLogRow> rowsToAdd = GetRows(appearRowNum + 1);

                            if (rowsToAdd.Count > 0)
                            {
                                if ((appearRowNum - MaxRowShow) > rowsToAdd.Count && maxRowNum != rowsToAdd[rowsToAdd.Count - 1].NumRow)
                                {
                                    for (int count = 0; count < rowsToAdd.Count; count++)
                                    {
                                        LogRows.Remove(LogRows[0]);
                                    }
                                }

                                foreach (OINVLogRow tmpRow in rowsToAdd)
                                {
                                    // The window holds copies of the rows the model returned.
                                    LogRows.Add(tmpRow.Copy());
                                }
                            }

                            // Scrolls back to the row that triggered the load so the view does not
                            // jump after rows are added or removed.
                            ScrollToRowNum(appearRowNum, ScrollToPosition.End);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
                    }
                }
                else if (!isToDown && appearRowNum <= firstRowInLogNum && firstRowInLogNum > 0)
                {
                    try
                    {
                        EnableDisableLoading(false);

                        int startRowNum = appearRowNum - MaxRowShow - 1;
                        if (startRowNum < 0) startRowNum = 0;

                        int needRowsNum = appearRowNum - startRowNum;

                        List<OINVLogRow> rowsToAdd = GetRows(startRowNum, needRowsNum);

                        // Inserted in reverse at index 0 so the batch keeps its ascending order
                        // above the existing rows.
                        for (int index = (rowsToAdd.Count - 1); index >= 0; index--)
                        {
                            LogRows.Insert(0, rowsToAdd[index]);
                        }

                        // Trims the bottom by the batch size only while the window stays larger
                        // than appearRowNum plus MaxRowShow.
                        if ((appearRowNum + MaxRowShow) < (LogRows.Count - rowsToAdd.Count))
                        {
                            for (int count = 0; count < rowsToAdd.Count; count++)
                            {
                                LogRows.Remove(LogRows[LogRows.Count - 1]);
                            }
                        }

                        ScrollToRowNum(appearRowNum, ScrollToPosition.Start);
                    }
                    finally
                    {
                        EnableDisableLoading(true);
                    }
                }
            }
        }

        private void EnableDisableLoading(bool isEnable)
        {
            LogRowsView.IsEnabled = isEnable;
            LoadingIndicator.IsVisible = !isEnable;
            LoadingIndicator.IsRunning = !isEnable;
        }

        /// <summary>
        /// Any exception, including SingleOrDefault meeting two rows with the same NumRow, is
        /// swallowed so a failed scroll does not stop loading.
        /// </summary>
        private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            try
            {
                OINVLogRow rowToFind = LogRows.SingleOrDefault(x => x.NumRow == rowNum);
                if (rowToFind != null)
                    LogRowsView.ScrollTo(rowToFind, scp, false);
            }
            catch { }
        }

        private void OnFind(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Выберите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The search starts from the current row's number, or -1 when there is none.
            int findInRowNum = _currentItem != null ? _currentItem.NumRow : -1;
            FindInLog(ctrlFind.Text.Trim(), findInRowNum); 
        }

        /// <summary>
        /// If the found row is outside the loaded window, the window is rebuilt starting one row
        /// before it, then the row is marked again.
        /// </summary>
        private void FindInLog(string findText, int startFindRow)
        {
            ResetCurrent();

            int findRowNum = _model.FindInLogOINV(findText, startFindRow, MaxRowNum, MaxRowShow);

            if(findRowNum >= 0)
            {
                if(!SetFinded(findRowNum))
                {
                    LogRows.Clear();
                    LogRows = new ObservableCollection<OINVLogRow>(GetRows(findRowNum - 1));
                    SetFinded(findRowNum);
                }
            }
        }

        /// <summary>
        /// Marks the found row current and scrolls it to the top, except near the end of the log,
        /// where it is only made visible; e.g. MaxRowNum 249 and 14 visible rows put rows below 235
        /// at the top.
        /// </summary>
        private bool SetFinded(int findRowNum)
        {
            OINVLogRow rowToFind = LogRows.SingleOrDefault(x => x.NumRow == findRowNum);

            if (rowToFind != null)
            {
                if (!rowToFind.IsCurrent)
                    rowToFind.ChangeCurrent();

                _currentItem = rowToFind;

                LogRowsView.ScrollTo(rowToFind, findRowNum < (MaxRowNum - VisibleRowsCount) ? ScrollToPosition.Start : ScrollToPosition.MakeVisible, false);

                return true;
            }
            else
            {
                return false;
            }      
        }

        /// <summary>
        /// Turns the scanned code into a lookup key, searches from the start and judges success by
        /// whether a row became current, warning the user when none did.
        /// </summary>
        public bool FindInLog(string b)
        {
            string bc = _model.OINVModel.MainModel.GetBCArticleKey(b);

            FindInLog(bc, -1);

            if (_currentItem == null || !_currentItem.IsCurrent)
            {
                MessageBox.Show(string.Format("Элемент журнала с штрихкодом {0} не найден!", bc), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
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

            // Opens the delete dialog once; its callback pops it and clears the field. Item1 of -1
            // means cancelled, otherwise Item1 is the delete type and Item2 the document keys
            // passed to DeleteLog.
            if (_logDeleteDlg == null)
            {
                _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (_, selData) =>
                {
                    Navigation.PopModalAsync();
                    _logDeleteDlg = null;

                    if (selData.Item1 != -1)
                    {
                        DeleteLog(selData.Item1, selData.Item2);
                    }
                });

                Navigation.PushModalAsync(_logDeleteDlg);
            }
        }

        /// <summary>
        /// Switches between the confirm panel and the normal buttons, and shows or hides the
        /// checkbox on each loaded row.
        /// </summary>
        private void ShowBottom(bool isShowDel)
        {
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;

            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (OINVLogRow logRow in LogRows)
                {
                    logRow.IsShowCheck = isShowDel;
                }
            }
        }
    }
}
