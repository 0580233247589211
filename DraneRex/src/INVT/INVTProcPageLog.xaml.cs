/*
 * Shows the inventory log as a paged list: only part of the log is loaded from the model at a
 * time, and more rows are fetched when the first or last loaded row scrolls into view. Tapping a
 * row makes it the one current row, which the view/edit dialog and single-row deletion act on.
 * Deletion runs in steps: ShowBottom reveals the confirm bar and the row checkboxes, then
 * OnConfirmDel opens a modal whose callback passes the chosen mode to DeleteLog, and DeleteLog
 * deletes in the model, updates the list and reloads it. SetModel must be called before any
 * reload, search or delete, since all of them use _model.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.INVT
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTProcPageLog : ContentPage
    {
        /// <summary>
        /// Lower bound on the size of the loaded window; MaxRowShow returns the larger of this and
        /// the visible row count plus 2, so it stays 1000 unless more than 998 rows fit on screen.
        /// </summary>
        public const int MAXROWSSHOW = 1000;
        private INVTProcModel _model;
        /// <summary>
        /// Tapped row, or null when none; ResetCurrent clears it together with the row's IsCurrent
        /// flag.
        /// </summary>
        private INVTLogRow _currentItem;
        /// <summary>
        /// Non-null while the row dialog is open, so a second modal is not pushed; CloseLogRowDlg
        /// clears it.
        /// </summary>
        private INVTLogRowDlg _logDlg;
        /// <summary>
        /// Guard for the delete modal, cleared in its callback.
        /// </summary>
        private PROCLogDelete _logDeleteDlg;

        public INVTLogRow CurrentItem { get { return _currentItem; } }

        /// <summary>
        /// Cast throws if the page is not hosted directly in an INVTProcDlg.
        /// </summary>
        public INVTProcDlg ParentDlg { get { return (INVTProcDlg)Parent; } }
        public ObservableCollection<INVTLogRow> LogRows
        {
            // Null when ItemsSource is not an ObservableCollection, for example before the first
            // reload.
            get { return LogRowsView.ItemsSource as ObservableCollection<INVTLogRow>; }
            set { LogRowsView.ItemsSource = value; }
        }

        /// <summary>
        /// Rows that fit on screen, for example height 560 with row height 56 gives 10; the result
        /// is at least 1 when the height is not yet positive.
        /// </summary>
        private int VisibleRowsCount { get { return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight))); } }
        public int MaxRowShow { get { return Math.Max(VisibleRowsCount + 2, INVTProcPageLog.MAXROWSSHOW); } }

        /// <summary>
        /// Lazy query, evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<INVTLogRow> SelectedRows { get { return LogRows?.Where(x => x.IsSelect); } }

        /// <summary>
        /// NumRow of the last row that appeared, used to tell scroll direction; -1 makes the first
        /// appearance count as downward.
        /// </summary>
        private int _lastAppearedLogNum = -1;

        public INVTProcPageLog()
        {
            InitializeComponent();
            _currentItem = null;

            ResetCurrent();
            _logDlg = null;
            _logDeleteDlg = null;
        }

        public void SetModel(INVTProcModel model)
        {
            _model = model;
            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            // Fixed rows about 2.8 text heights tall, for example TextHeight 20 gives 56; with
            // even rows the VisibleRowsCount arithmetic holds.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {

            var sr = SelectedRows;
        }
        private void ResetCurrent()
        {
            // Clears the field only while the row still reports IsCurrent; otherwise _currentItem
            // keeps its value.
            if (_currentItem != null && _currentItem.IsCurrent)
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
                    StackLayout s = (StackLayout)sender;
                    if (s != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell; a failed cast
                        // or null is caught by the empty catch and the tap is ignored.
                        ViewCell c = (ViewCell)s.Parent.Parent;
                        if (c.View != null)
                        {
                            INVTLogRow currentItem = c.BindingContext as INVTLogRow;

                            // Tapping the current row again turns it off, because ResetCurrent
                            // clears it and it is not set again; tapping another row moves the
                            // highlight.
                            bool wasClear = currentItem == _currentItem;

                            ResetCurrent();

                            if (!wasClear)
                            {
                                currentItem.ChangeCurrent();
                                _currentItem = currentItem;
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
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Further requests are ignored until CloseLogRowDlg has run.
            if (_logDlg == null)
            {
                _logDlg = new INVTLogRowDlg(_model, _currentItem);
                Navigation.PushModalAsync(_logDlg);
            }
        }

        public void CloseLogRowDlg()
        {
            if (_logDlg != null)
            {
                Navigation.PopModalAsync();
                _logDlg = null;
            }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                // Nothing is deleted here; the user first checks rows and confirms.
                ShowBottom(true);
            }
            else
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// delLogType 0 deletes the current row, 1 the checked rows and 2 the whole log; other
        /// values run only the common tail. For mode 0 only the first key in docsPK is deleted.
        /// Every mode ends by flagging the parent for a spec reload, restoring the normal bar and
        /// reloading the list from the model.
        /// </summary>
        public void DeleteLog(int delLogType, List<string> docsPK)
        {

            if (delLogType == 0) // удалить текущую
            {
                // Taken before ResetCurrent can set _currentItem to null.
                INVTLogRow c = _currentItem;
                ResetCurrent();
                _model.DeleteINVTLogRow(c.Barcode, c.TimeScan);
                LogRows.Remove(c);

                if (docsPK != null && docsPK.Count > 0)
                {
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }

            else if (delLogType == 1) // удалить выбранные
            {
                ResetCurrent();
                // Snapshot, because removing from LogRows while enumerating the lazy SelectedRows
                // query would change the collection during enumeration and throw.
                foreach (INVTLogRow lr in new List<INVTLogRow>(SelectedRows))
                {
                    _model.DeleteINVTLogRow(lr.Barcode, lr.TimeScan);
                    LogRows.Remove(lr);
                }


                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (string d in docsPK)
                    {
                        _model.DeletePKDB(d);
                    }
                    ParentDlg.ReloadPKPage();
                }

            }
            else if (delLogType == 2) // удалить все
            {
                ResetCurrent();
                _model.DeleteINVTLog();
                LogRows.Clear();
                ParentDlg.ReloadPKPage();
            }

            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            // Passing true forces the reload whatever IsReloadLog says.
            ReloadLog(true);
        }

        private void OnBtFind(object sender, EventArgs e)
        {
            // The search field is toggled only when there are rows to search.
            if (LogRows != null && LogRows.Count > 0)
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }

        public void EnableDisable()
        {
            // A finished process hides deletion and shows the view icon in place of the edit icon.
            var th = _model.INVTModel.ProcData;
            btDelete.IsVisible = !th.IsEnded;
            btChange.ImageSource = th.IsEnded ? "View.png" : "Change.png";
        }

        /// <summary>
        /// Last row bound passed to the model: one less than GetMaxLogRowNum, never below 0, so 250
        /// gives 249.
        /// </summary>
        private int MaxRowNum { get { return Math.Max(0, _model.GetMaxLogRowNum() - 1); } }
        public void ReloadLog()
        {
            ReloadLog(false);
        }
        public void ReloadLog(bool reloadByModel)
        {
            // Reloads when either flag is true; the list is rebuilt from row 0 as a new
            // collection.
            if (_model.IsReloadLog | reloadByModel)
            {
                LogRowsView.BeginRefresh();
                LogRows = new ObservableCollection<INVTLogRow>(GetRows());
                LogRowsView.EndRefresh();
            }
        }


        private List<INVTLogRow> GetRows()
        {
            return GetRows(0);
        }

        private List<INVTLogRow> GetRows(int startRowNum)
        {
            // Reads from startRowNum up to the MaxRowNum bound, at most MaxRowShow rows.
            return _model.GetLogRows(startRowNum,MaxRowNum, MaxRowShow);
        }

        private List<INVTLogRow> GetRows(int startRowNum, int countToRead)
        {
            return _model.GetLogRows(startRowNum, MaxRowNum, countToRead);
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            int rowNum = ((INVTLogRow)e.Item).NumRow;
            bool isNewVisitToDown = true;
            // A row number not above the last appeared one means scrolling up, so after row 40,
            // row 39 appearing counts as upward.
            if (_lastAppearedLogNum >= rowNum)
            {
                isNewVisitToDown = false;
            }
            _lastAppearedLogNum = rowNum;

            // Loads only when an edge row of the window appears in the matching direction: the
            // last row while moving down or the first while moving up (&& binds tighter than ||).
            if (isNewVisitToDown && rowNum == LogRows[LogRows.Count - 1].NumRow ||
                   !isNewVisitToDown && rowNum == LogRows[0].NumRow)
            {
                LoadLog(rowNum, isNewVisitToDown);
            }
        }

        private void LoadLog(int appearRowNum, bool isToDown)
        {
            if (LogRows != null)
            {
                int pS = LogRows[0].NumRow; // первая в списке
                int pE = LogRows[LogRows.Count - 1].NumRow; // последняя в списке вверх ->- вниз            

                // Downward loading needs the appeared row at or past the last loaded one and rows
                // left in the log beyond it.
                if (isToDown && pE <= appearRowNum)
                {
                    int eRowNum = MaxRowNum;
                    if (eRowNum > pE)
                    {
                        try
                        {
                            EnableDisableLoading(false);

                            // по потоку, сдвиг вниз
                            List<INVTLogRow> rows = GetRows(appearRowNum + 1);
                            if (rows.Count > 0)
                            {
                                // в текущем списке больше страницы и это не конец журнала
                                if (appearRowNum - MaxRowShow > rows.Count && eRowNum != rows[rows.Count - 1].NumRow)
                                {
                                    for (int i = 0; i < rows.Count; i++)
                                    {
                                        LogRows.Remove(LogRows[0]);
                                    }
                                }

                                foreach (INVTLogRow row in rows)
                                {
                                    // Copies of the fetched rows are added, not the fetched
                                    // objects.
                                    LogRows.Add(row.Copy());
                                }
                            }

                            // Keeps the row that triggered the load on screen after the list
                            // changes.
                            ScrollToRowNum(appearRowNum, ScrollToPosition.MakeVisible);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
                    }
                }
                else if (!isToDown && appearRowNum <= pS && pS > 0)
                {
                    try
                    {
                        EnableDisableLoading(false);
                        // Reads up to MaxRowShow + 1 rows ending before the appeared row: appeared
                        // 1500 with MaxRowShow 1000 gives addFrom 499 and addCount 1001; appeared
                        // 300 clamps addFrom to 0 and gives addCount 300.
                        int addFrom = appearRowNum - MaxRowShow - 1;
                        if (addFrom < 0)
                        {
                            addFrom = 0;
                        }
                        int addCount = appearRowNum - addFrom;
                        List<INVTLogRow> rows = GetRows(addFrom, addCount);

                        // Inserting in reverse at index 0 keeps the rows in ascending order.
                        for (int i = rows.Count - 1; i >= 0; i--)
                        {
                            LogRows.Insert(0, rows[i]);
                        }
                        // Trims the same number of rows from the bottom only while the old window
                        // is still longer than appearRowNum + MaxRowShow.
                        if (appearRowNum + MaxRowShow < LogRows.Count - rows.Count)
                        {
                            for (int i = 0; i < rows.Count; i++)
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

        /// <summary>
        /// Disables the list and runs the spinner during a load; both callers restore this in
        /// finally, even when a fetch throws.
        /// </summary>
        private void EnableDisableLoading(Boolean isEnable)
        {
            LogRowsView.IsEnabled = isEnable;
            LoadingIndicator.IsVisible = !isEnable;
            LoadingIndicator.IsRunning = !isEnable;
        }

        void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            try
            {
                // SingleOrDefault throws if two rows share a NumRow; the empty catch then skips
                // the scroll.
                INVTLogRow sr = LogRows.SingleOrDefault(x => x.NumRow == rowNum);
                if (sr != null)
                {
                    LogRowsView.ScrollTo(sr, scp, false);
                }
            }
            catch
            {
            }
        }

        private void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Выберите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The search starts from the current row, or passes -1 when none is set.
            int currRow = _currentItem != null ? _currentItem.NumRow : -1;
            FindInLog(ctrlFind.Text.Trim(), currRow);
        }

        private void FindInLog(string findText, int startFindRow)
        {
            ResetCurrent();
            // A negative result means not found; the current row has already been cleared either
            // way.
            int findRowNum = _model.FindInLogINVT(findText, startFindRow, MaxRowNum, MaxRowShow);
            if (findRowNum >= 0)
            {
                // If the found row is outside the loaded window, the window is reloaded from one
                // row before it and the row is selected there.
                if (!SetFinded(findRowNum))
                {
                    LogRows.Clear();
                    LogRows = new ObservableCollection<INVTLogRow>(GetRows(findRowNum - 1));
                    SetFinded(findRowNum);
                }
            }
        }

        private bool SetFinded(int findRowNum)
        {
            INVTLogRow fl = LogRows.SingleOrDefault(x => x.NumRow == findRowNum);
            if (fl != null)
            {
                if (!fl.IsCurrent)
                    fl.ChangeCurrent();
                _currentItem = fl;

                // Scrolls the row to the top unless less than a screen of rows follows it: with
                // MaxRowNum 500 and 10 visible rows, row 480 uses Start and row 495 uses
                // MakeVisible.
                LogRowsView.ScrollTo(fl, findRowNum < MaxRowNum - VisibleRowsCount ? ScrollToPosition.Start : ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }

        public bool FindInLog(string b)
        {
            // The barcode is mapped to its article key and the search starts from the beginning.
            string s = _model.INVTModel.MainModel.GetBCArticleKey(b);
            FindInLog(s, -1);

            // Success is judged by the current row after the search; IsCurrent is checked as well,
            // since ResetCurrent can leave a stale _currentItem.
            if (_currentItem == null || !_currentItem.IsCurrent)
            {
                MessageBox.Show($"Элемент журнала с штрихкодом { s } не найден!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

            if (_logDeleteDlg == null)
            {

                // The callback closes the modal and clears the guard; Item1 of -1 means cancelled,
                // otherwise Item1 is the delete mode and Item2 the PK keys passed to DeleteLog.
                _logDeleteDlg = new PROCLogDelete(this._currentItem, this.SelectedRows, (sndr, selData) =>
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
        /// Switches between the normal bar and the confirm-delete bar and shows or hides the
        /// checkbox on each loaded row.
        /// </summary>
        private void ShowBottom(Boolean isShowDel)
        {
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;

            

            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (INVTLogRow row in LogRows)
                {
                    row.IsShowCheck = isShowDel;
                }
            }
        }
    }
}
