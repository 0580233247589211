/*
 * Shows a scrollable journal of MARK log rows and lets the user view, search and delete them. Rows
 * come from the model in pages of at most MaxRowShow rows. When the first or last loaded row
 * appears while scrolling in that direction, LoadLog fetches the next page and may trim the other
 * end, so the list stays bounded. One row at a time is the current row, tracked both in
 * _currentItem and in the row's own IsCurrent flag; view/change, search and single-row delete all
 * work on it. Deleting first shows the confirm panel and row check boxes, then a modal dialog
 * returns the delete type that DeleteLog applies to the model and the list before reloading.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraneRex.MARK
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKProcPageLog : ContentPage
    {
        /// <summary>
        /// Lower bound for the page size; MaxRowShow never returns less than this.
        /// </summary>
        public const int MAXROWSSHOW = 1000;
        private MARKProcModel _model;
        /// <summary>
        /// Kept in step with the row's IsCurrent flag: ChangeCurrent toggles the flag, and
        /// ResetCurrent clears both together.
        /// </summary>
        private MARKLogRow _currentItem; // текущий элемент просмотра
        /// <summary>
        /// Non-null only while the row dialog is open, which stops a second tap from pushing
        /// another modal.
        /// </summary>
        private MARKLogRowDlg _logDlg;
        /// <summary>
        /// Same guard as _logDlg, for the delete-type dialog.
        /// </summary>
        private PROCLogDelete _logDeleteDlg;

        public MARKLogRow CurrentItem
        {
            get { return _currentItem; }
        }

        public MARKProcDlg ParentDlg
        {
            // Explicit cast, so this page must be hosted directly inside a MARKProcDlg or the
            // getter throws.
            get { return (MARKProcDlg)this.Parent; }
        }

        public MARKProcPageLog()
        {
            this.InitializeComponent();
            _currentItem = null;
            ResetCurrent();
            _logDlg = null;
            _logDeleteDlg = null;
        }

        public void SetModel(MARKProcModel model)
        {
            _model = model;
            this.LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            this.BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            this.LogRowsView.HasUnevenRows = false;
            // Fixed row height is needed because VisibleRowsCount divides the list height by it;
            // for example a text height of 20 gives a row height of 56.
            this.LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }

        public ObservableCollection<MARKLogRow> LogRows
        {
            get
            {
                // Yields null when nothing, or something of another type, is bound, which is why
                // callers test LogRows for null.
                return LogRowsView.ItemsSource as ObservableCollection<MARKLogRow>;
            }
            set
            {
                LogRowsView.ItemsSource = value;
            }
        }

        private int VisibleRowsCount
        {
            // For example a height of 600 with rows of 56 gives floor(10.7) = 10. Before layout,
            // Xamarin reports a height of -1, so the result clamps to 1.
            get { return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight))); }
        }

        public int MaxRowShow
        {
            // With 10 visible rows this is max(12, 1000) = 1000; only a screen showing more than
            // 998 rows would raise it.
            get { return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW); }
        }

        public IEnumerable<MARKLogRow> SelectedRows
        {
            get
            {
                // Lazy query over the live collection, so callers that remove rows must copy it
                // first.
                return LogRows?.Where(x => x.IsSelect == true);
            }
        }

        //выбор строки журнала
        private void OnSelectItem(object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
        {
            var tmpSelectedRows = SelectedRows;
        }

        //сброс выбора позиции
        private void ResetCurrent()
        {
            // A row that is stored but no longer flagged as current is left in _currentItem.
            if (_currentItem != null && _currentItem.IsCurrent == true)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }

        //выбор строки в журнале
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout stackLayout = (StackLayout)sender;
                    if (stackLayout != null)
                    {
                        // Relies on the item template nesting the tapped StackLayout two levels
                        // below its ViewCell.
                        ViewCell parentCell = (ViewCell)stackLayout.Parent.Parent;
                        if (parentCell.View != null)
                        {
                            MARKLogRow item = parentCell.BindingContext as MARKLogRow;
                            // True when the tapped row is already current; ResetCurrent then
                            // clears it and it is not set again, so a second tap toggles the
                            // selection off.
                            bool isNew = item == _currentItem; //элемент становится текущим, его сохраняю
                            ResetCurrent();
                            if (isNew != true)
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

        //изменить
        private void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                DraneRex.Dialogs.MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            if (_currentItem == null)
            {
                DraneRex.Dialogs.MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            if (this._logDlg == null)
            {
                // The callback pops the modal and clears the field, which lets the dialog be
                // opened again.
                _logDlg = new MARKLogRowDlg(ParentDlg.LogPage, _model, _currentItem,
                                      (object sndr, bool res) =>
                                      {
                                          ParentDlg.Navigation.PopModalAsync();
                                          _logDlg = null;
                                      });
                ParentDlg.Navigation.PushModalAsync(_logDlg);
            }
        }

        public void CloseLogRowDlg()
        {
            if (this._logDlg != null)
            {
                // Pops from this page's navigation, whereas the dialog's own callback pops through
                // ParentDlg.
                this.Navigation.PopModalAsync();
                this._logDlg = null;
            }
        }

        //удалить
        private void OnDelete(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
                ShowBottom(true);
            else
                DraneRex.Dialogs.MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// 0 deletes the current row, 1 the checked rows and 2 the whole journal. Any other value
        /// deletes nothing but still runs the reload below.
        /// </summary>
        public void DeleteLog(int delLogType)
        {
            if (delLogType == 0)
            {
                // Captured before ResetCurrent, because ResetCurrent nulls _currentItem.
                var currentIndex = _currentItem;
                ResetCurrent();
                _model.DeleteMARKLogRow(currentIndex.Barcode, currentIndex.TimeScan);
                LogRows.Remove(currentIndex);
            }
            else if (delLogType == 1)
            {
                ResetCurrent();
                // Copied into a list because SelectedRows enumerates LogRows, and removing from a
                // collection while enumerating it throws.
                foreach (var item in new List<MARKLogRow>(SelectedRows))
                {
                    _model.DeleteMARKLogRow(item.Barcode, item.TimeScan);
                    LogRows.Remove(item);
                }
            }
            else if (delLogType == 2)
            {
                ResetCurrent();
                _model.DeleteMARKLog();
                LogRows.Clear();
            }
            // Rows are removed from the model and also from the list, then the list is rebuilt
            // from row 0 with a forced reload.
            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            ReloadLog(true);
        }

        //поиск
        private void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            else
            {
                DraneRex.Dialogs.MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }

        /// <summary>
        /// установка доступности панели кнопок
        /// </summary>
        public void EnableDisable()
        {
            Smt_Job proc = _model.MARKModel.ProcData;
            // A finished job (IsEnded) can no longer be deleted from; the change button is always
            // shown as a view icon.
            this.btDelete.IsVisible = !proc.IsEnded;
            this.btChange.ImageSource = "View.png";
        }

        //Максимальное значение номера строки журнала
        private int MaxRowNum
        {
            get
            {
                // For example a model value of 50 gives 49, and 0 gives 0. This is the upper row
                // number passed to every model read and search.
                return Math.Max(0, _model.GetMaxLogRowNum() - 1);
            }
        }

        //перезагрузить журнал
        public void ReloadLog()
        {
            ReloadLog(false);
        }

        //перезагрузить журнал
        public void ReloadLog(bool reloadByModel)
        {
            // Replaces the whole collection with the first page instead of editing it in place,
            // which also drops any scrolled-in rows.
            if (_model.IsReloadLog || reloadByModel)
            {
                this.LogRowsView.BeginRefresh();
                LogRows = new ObservableCollection<MARKLogRow>(GetRows());
                this.LogRowsView.EndRefresh();
            }
        }

        //первоначальное заполнение строк журнала
        private List<MARKLogRow> GetRows()
        {
            int startRowNum = 0;
            return GetRows(startRowNum);
        }

        private List<MARKLogRow> GetRows(int startRowNum)
        {
            // Reads a full page, up to MaxRowShow rows, starting at startRowNum.
            return _model.GetLogRows(startRowNum, MaxRowNum, MaxRowShow);
        }

        private List<MARKLogRow> GetRows(int startRowNum, int countToRead)
        {
            return _model.GetLogRows(startRowNum, MaxRowNum, countToRead);
        }

        /// <summary>
        /// Starts at -1, so the first row that appears counts as moving downward.
        /// </summary>
        private int _lastAppearedLogNum = -1;
        //появилась строка списка
        private void OnItemAppearing(object sender, Xamarin.Forms.ItemVisibilityEventArgs e)
        {
            int curNum = ((MARKLogRow)e.Item).NumRow;

            bool isToDown = true;
            // An equal or lower row number than the last one that appeared means the user is
            // scrolling up.
            if (_lastAppearedLogNum >= curNum)
                isToDown = false;
            _lastAppearedLogNum = curNum;
            //load next
            if ((isToDown && curNum == LogRows[LogRows.Count - 1].NumRow) ||
               (isToDown != true && curNum == LogRows[0].NumRow))
            {
                LoadLog(curNum, isToDown);
            }
        }

        private void LoadLog(int appearRowNum, bool isToDown)
        {
            if (LogRows != null)
            {
                int firstRowNum = LogRows[0].NumRow;
                int lastRowNum = LogRows[LogRows.Count - 1].NumRow;

                if (isToDown && lastRowNum <= appearRowNum)
                {
                    //add
                    int curMaxRowNum = MaxRowNum;
                    // Nothing is fetched once the last loaded row already reaches MaxRowNum.
                    if (curMaxRowNum > lastRowNum)
                    { //есть что загружать вниз
                        try
                        {
                            // The list is disabled and the spinner shown during the load; finally
                            // turns them back even if the read throws.
                            EnableDisableLoading(false);
                            List<MARKLogRow> tmpRows = GetRows(appearRowNum + 1);
                            if (tmpRows.Count > 0)
                            {
                                // Trims the top by as many rows as were added. For example, at row
                                // 2500 with a page of 1000 and 1000 new rows, 1500 > 1000, so the
                                // first 1000 rows go, unless the new page ends at MaxRowNum.
                                if (appearRowNum - MaxRowShow > tmpRows.Count)
                                {
                                    //остались неотображенные записи
                                    if (curMaxRowNum != tmpRows[tmpRows.Count - 1].NumRow)
                                    {
                                        //проверка на последнюю строку
                                        for (int itemcnt = 0; itemcnt < tmpRows.Count; itemcnt++)
                                            LogRows.Remove(LogRows[0]);
                                    }
                                }
                                foreach (var tmpRow in tmpRows)
                                {
                                    LogRows.Add(tmpRow.Copy());
                                }
                            }
                            // Adding or removing rows moves the list, so it is scrolled back to
                            // keep the row that triggered the load at the bottom.
                            ScrollToRowNum(appearRowNum, ScrollToPosition.End);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
                    }
                }
                else if (isToDown == false && appearRowNum <= firstRowNum)
                {
                    if (firstRowNum > 0)
                    {
                        //проверка на первую строку
                        try
                        {
                            EnableDisableLoading(false);
                            //add on top
                            int startReadNum = appearRowNum - MaxRowShow - 1;
                            if (startReadNum < 0)
                                startReadNum = 0;
                            int countToRead = appearRowNum - startReadNum;
                            List<MARKLogRow> tmpRows = GetRows(startReadNum, countToRead);
                            // Inserted back to front at index 0, so the new rows keep their
                            // ascending order above the existing ones.
                            for (int rowcnt = tmpRows.Count - 1; rowcnt >= 0; rowcnt--)
                            {
                                LogRows.Insert(0, tmpRows[rowcnt]);
                            }
                            // Drops as many rows from the bottom as were added on top, but only
                            // while the list still holds more than appearRowNum plus a page.
                            if (appearRowNum + MaxRowShow < LogRows.Count - tmpRows.Count)
                            {
                                //остались неотображенные записи
                                for (int itemcnt = 0; itemcnt < tmpRows.Count; itemcnt++)
                                    LogRows.Remove(LogRows[LogRows.Count - 1]);
                            }
                            // Keeps the row that triggered the load at the top after the insert.
                            ScrollToRowNum(appearRowNum, ScrollToPosition.Start);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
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

        //переход к строке журнала
        private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            MARKLogRow curRow =
                LogRows.SingleOrDefault(x => x.NumRow == rowNum);
            if (curRow != null)
                LogRowsView.ScrollTo(curRow, scp, false);
        }

        //поиск
        private void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()) == true)
            {
                DraneRex.Dialogs.MessageBox.Show("Выберите строку поиска", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            // The search continues from the current row, or from the start when no row is current.
            int startFrom = _currentItem != null ? _currentItem.NumRow : -1;
            FindInLog(ctrlFind.Text.Trim(), startFrom);
        }

        //поиск в журнале
        private void FindInLog(string findText, int startFindRow)
        {
            ResetCurrent();
            // A negative result means no match; the list and selection are then left unchanged,
            // apart from the reset above.
            int findRowNum = _model.FindInLogMARK(findText, startFindRow, MaxRowNum, MaxRowShow);
            if (findRowNum >= 0)
            {
                // When the found row lies outside the loaded window, the list is rebuilt as a page
                // starting one row before it, and the row is then marked again.
                if (SetFinded(findRowNum) == false)
                {
                    LogRows.Clear();
                    LogRows = new ObservableCollection<MARKLogRow>(GetRows(findRowNum - 1));
                    SetFinded(findRowNum);
                }
            }
        }

        //задать выбор 
        private bool SetFinded(int findRowNum)
        {
            MARKLogRow findRow =
                LogRows.SingleOrDefault(x => x.NumRow == findRowNum);
            if (findRow != null)
            {
                if (findRow.IsCurrent == false)
                    findRow.ChangeCurrent();
                _currentItem = findRow;
                // Near the end there are too few rows below to align the found row to the top, so
                // it is only made visible. For example, with MaxRowNum 49 and 10 visible rows, row
                // 30 scrolls to Start and row 45 to MakeVisible.
                LogRowsView.ScrollTo(findRow, findRowNum < (MaxRowNum - VisibleRowsCount) ? ScrollToPosition.Start : ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }

        //поиск в журнале по штрихкоду
        public bool FindInLog(string barCode)
        {
            // Searches for the key derived from the scanned barcode, not the raw text, starting
            // from the first row.
            string barCodeId = _model.MARKModel.MainModel.GetBCArticleKey(barCode);
            FindInLog(barCodeId, -1);
            // Success is judged by whether a current row exists after the search, since FindInLog
            // itself returns nothing.
            if (_currentItem == null || _currentItem.IsCurrent != true)
            {
                DraneRex.Dialogs.MessageBox.Show(string.Format("Элемент журнала с штрихкодом {0} не найден!", barCodeId), "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }


        //нажата Отмена удаления
        private void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        private void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                DraneRex.Dialogs.MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Asterisk);
                return;
            }
            if (this._logDeleteDlg == null)
            {
                // The dialog gets the current and checked rows. It returns -1 for cancel,
                // otherwise the delete type for DeleteLog.
                _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (object sndr, Tuple<int, List<string>> selData) =>
                {
                    Navigation.PopModalAsync();
                    _logDeleteDlg = null;
                    if (selData.Item1 != -1)
                    {
                        DeleteLog(selData.Item1);
                    }
                });
                this.Navigation.PushModalAsync(_logDeleteDlg);
            }
        }


        //отобразить панель удаления
        private void ShowBottom(bool isShowDel)
        {
            // The delete confirm panel and the normal button bar replace each other, and each
            // row's check box is shown only while deleting.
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
