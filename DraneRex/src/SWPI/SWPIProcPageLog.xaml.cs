/*
 * A Xamarin.Forms page that lists the scan-log rows of an SWPIProcModel and keeps one row as
 * current, chosen by tapping a cell or by a search. It also lets the user view or change that row
 * in a modal dialog and delete rows. SetModel has to run before any handler that uses _model, and
 * ReloadLog rebuilds the bound collection from the model's rows. Deletion goes in steps: OnDelete
 * shows a confirm bar with a checkbox on each row, OnConfirmDel opens a modal delete dialog, and
 * that dialog's callback hands a delete type and a PK list to DeleteLog. DeleteLog updates the
 * model and the list, then tells the parent SWPIProcDlg to reload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPIProcPageLog : ContentPage
    {
        /// <summary>
        /// Only serves as the floor of MaxRowShow. With 10 visible rows MaxRowShow is max(12, 1000)
        /// = 1000, and it rises above 1000 only when more than 998 rows fit on screen.
        /// </summary>
        public const int MAXROWSSHOW = 1000;
        SWPIProcModel _model;

        /// <summary>
        /// The setter first clears the old current row through ResetCurrent, then calls
        /// ChangeCurrent on the new row. Assigning null only clears.
        /// </summary>
        public SWPILogRow CurrentItem {
            get => _currentItem;
            set {
                ResetCurrent();
                if (value != null)
                    value.ChangeCurrent();
                _currentItem = value;
            }
        }
        SWPILogRow _currentItem;

        SWPILogRowDlg _logDlg;

        DraneRex.Dialogs.PROCLogDelete _logDeleteDlg;

        /// <summary>
        /// This is a direct cast, so reading it throws InvalidCastException when the page's Parent
        /// is not an SWPIProcDlg.
        /// </summary>
        public SWPIProcDlg ParentDlg => (SWPIProcDlg)Parent;

        public ObservableCollection<SWPILogRow> LogRows 
        {
            // Returns null while ItemsSource is unset or holds another collection type, which is
            // why callers check LogRows for null.
            get => LogRowsView.ItemsSource as ObservableCollection<SWPILogRow>;
            set => LogRowsView.ItemsSource = value;
        }

        /// <summary>
        /// Counts whole rows that fit in the list, e.g. a height of 400 with a RowHeight of 48
        /// gives floor(8.33) = 8. Before layout, Height is -1, and Math.Max keeps the result at 1.
        /// </summary>
        private int VisibleRowsCount => Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight)));

        public int MaxRowShow => Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);
        
        /// <summary>
        /// This is a lazy query, so it reflects IsSelect at the moment it is enumerated. Callers
        /// that remove rows copy it first.
        /// </summary>
        public IEnumerable<SWPILogRow> SelectedRows => (LogRows != null) ? 
                                                    LogRows.Where(x => x.IsSelect)
                                                    : null;

        //-------------------------------------------------------------------------
        public SWPIProcPageLog()
        {
            InitializeComponent();
            CurrentItem = null;
            _logDlg = null;
            _logDeleteDlg = null;
        }
        //-------------------------------------------------------------------------
        public void SetModel(SWPIProcModel model)
        {
            _model = model;

            // Colours come from the static BaseControl, but the row height comes from the model's
            // BaseControl instance.
            LogRowsView.SeparatorColor = Controls.BaseControl.BackGroundColor;

            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            // Fixed row heights are needed so that RowHeight applies and VisibleRowsCount can
            // divide by it. For example, a TextHeight of 20 gives rows 64 high.
            LogRowsView.HasUnevenRows = false;
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 3.2);
        }
        //-------------------------------------------------------------------------
        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var dd = SelectedRows;
        }
        //-------------------------------------------------------------------------
        void ResetCurrent()
        {
            // A stored row whose IsCurrent is already false stays in _currentItem, because the
            // field is cleared only together with the flag.
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }
        //-------------------------------------------------------------------------
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var stack = (StackLayout)sender;
                    if (stack != null)
                    {
                        // The template nests the tapped StackLayout two levels below its ViewCell.
                        // If that layout changes, these casts throw, the empty catch absorbs the
                        // exception and the tap does nothing.
                        var cell = (ViewCell)stack.Parent.Parent;
                        if (cell.View != null)
                        {
                            SWPILogRow currRow = cell.BindingContext as SWPILogRow;
                            // Tapping the current row again deselects it: IsRepeat is true,
                            // ResetCurrent clears the row and no new row is set. Tapping another
                            // row moves the mark to it.
                            bool IsRepeat = currRow == _currentItem;

                            ResetCurrent();

                            if (!IsRepeat)
                                CurrentItem = currRow;

                        }
                    }
                }
            }
            catch (Exception exc)
            {

            }

        }
        //-------------------------------------------------------------------------
        private void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Only one row dialog is open at a time. CloseLogRowDlg pops it and clears the field
            // so it can open again.
            if (_logDlg == null)
            {
                _logDlg = new SWPILogRowDlg(_model, _currentItem);
                Navigation.PushModalAsync(_logDlg);
            }
        }
        //-------------------------------------------------------------------------
        public void CloseLogRowDlg()
        {
            if (_logDlg != null)
            {
                Navigation.PopModalAsync();
                _logDlg = null;
            }
        }
        //-------------------------------------------------------------------------
        private void OnDelete(object sender, EventArgs e)
        {
            // Nothing is deleted here; this only switches to the confirm bar and shows the row
            // checkboxes.
            if (LogRows != null && LogRows.Count > 0)
            {
                ShowBottom(true);
                return;
            
            }
            MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        //-------------------------------------------------------------------------
        public void DeleteLog(int delLogType, List<string> docsPK)
        { 
            // delLogType 0 deletes the current row, 1 the checked rows and 2 the whole log. Any
            // other value deletes nothing but still runs the common steps at the end.
            if (delLogType == 0)
            {
                // The row is captured before ResetCurrent, which can null _currentItem. For type 0
                // only the first PK in docsPK is deleted.
                SWPILogRow delRow = _currentItem;

                ResetCurrent();

                _model.DeleteSWPILogRow(delRow.Barcode, delRow.TimeScan);
                LogRows.Remove(delRow);
                //-------------------
                // delete doc PK
                if (docsPK != null && docsPK.Count > 0)
                { 
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 1)  //delete only Selected    
            { 
                ResetCurrent();

                // Copying the query into a list first is required, because removing from LogRows
                // while the Where query enumerates it would throw InvalidOperationException.
                foreach (var row in new List<SWPILogRow>(SelectedRows))
                {
                    _model.DeleteSWPILogRow(row.Barcode, row.TimeScan);
                    LogRows.Remove(row);
                }
                //-------------------
                // delete doc PK
                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (string PKBarCode in docsPK)
                    { 
                        _model.DeletePKDB(PKBarCode);
                    }
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 2)  //delete All    
            {
                ResetCurrent();

                _model.DeleteSWPILog();
                LogRows.Clear();
                //-------------------
                ParentDlg.ReloadPKPage();
                //-------------------
            }

            // All delete types end here. The parent is flagged to reload its spec, the confirm bar
            // and checkboxes are hidden, and the list is rebuilt from the model.
            ParentDlg.IsNeedReloadSpec = true;

            ShowBottom(false);

            ReloadLog();

        }
        //-------------------------------------------------------------------------
        private void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                // Toggles the search box while rows exist. With an empty log it warns and forces
                // the box hidden.
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
                return;
            }
            MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ctrlFind.IsVisible = false;
        }
        //-------------------------------------------------------------------------
        public void EnableDisable()
        {
            var spec = _model.SWPIModel.ProcData;
            // Once the process has ended, deletion is hidden and the change button shows a view
            // icon instead, though OnChange still opens the same dialog.
            btDelete.IsVisible = !spec.IsEnded;

            btChange.ImageSource = spec.IsEnded ? "View.png" : "Change.png";
        }
        //-------------------------------------------------------------------------
        public void ReloadLog()
        {
            // Replaces the whole collection. _currentItem is not reset, so the old current row is
            // no longer in LogRows; IndexOf then returns -1 and FindInLog starts at (−1+1) % n =
            // 0.
            LogRowsView.BeginRefresh();

            LogRows = new ObservableCollection<SWPILogRow>(GetRows());
            
            LogRowsView.EndRefresh();
        }
        //-------------------------------------------------------------------------
        List<SWPILogRow> GetRows()
        {
            return _model.GetLogRows();
        }
        //-------------------------------------------------------------------------
        private void OnFind(object sender, EventArgs e)
        {
            // The text is trimmed both for the emptiness check and for the search, so
            // whitespace-only input gets the warning.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FindInLog(ctrlFind.Text.Trim());
        }
        //-------------------------------------------------------------------------
        void FindInLog(string findText)
        {
            if (LogRows == null || LogRows.Count == 0)
                return;

            // Search starts after the current row and wraps around. With 5 rows and the current
            // row at index 2, rows 3 and 4 are checked, then 0 through 2. If the current row is
            // last, the search starts again at index 0.
            int nStart = 0;
            if (_currentItem != null)
                nStart = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;

            for (int i = nStart; i < LogRows.Count; i++)
            {
                if (IsFindInRow(findText, LogRows[i]))
                    return;  
            }

            // The bound includes nStart, so the row just after the current one can be tested a
            // second time. For example, with nStart 0 the first loop already covered every row and
            // row 0 is checked again. The first match still ends the search.
            for (int i = 0; i <= nStart; i++)
            {
                if (IsFindInRow(findText, LogRows[i]))
                    return;
            }
        }
        //-------------------------------------------------------------------------
        bool IsFindInRow(string findText, SWPILogRow row)
        {
            // A match becomes the current row and is scrolled into view without animation.
            // Returning true stops both search loops.
            if (row.FindRow(findText))
            {
                CurrentItem = row;
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }
        //-------------------------------------------------------------------------
        public bool FindInLogEAN(string b)
        {
            // The scanned code is mapped to an article key by the main model, and the log is
            // searched for that key. Both Find methods return true whether or not a row matched.
            var art = _model.MainModel.GetBCArticleKey(b);
            FindInLog(art);
            return true;
        }
        //-------------------------------------------------------------------------
        public bool FindInLogMark(string b)
        {
            FindInLog(b);
            return true;
        }
        //*********************************************************************************
        void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }
        //*********************************************************************************
        void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", 
                                    MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                return;
            }
            // The delete dialog gets the current row and the live SelectedRows query, which is
            // null when there are no rows. Only one delete dialog exists at a time.
            if (_logDeleteDlg == null)
            {
                _logDeleteDlg = new DraneRex.Dialogs.PROCLogDelete(_currentItem, SelectedRows,
                    (sndr, selData) => 
                        {
                            Navigation.PopModalAsync();
                            _logDeleteDlg = null;
                            // An Item1 of -1 means nothing is deleted. Otherwise Item1 is the
                            // delete type and Item2 is the PK list that DeleteLog uses.
                            if (selData.Item1 != -1)
                                DeleteLog(selData.Item1, selData.Item2);
                            return;
                        });
                Navigation.PushModalAsync(_logDeleteDlg);
            }
        }
        //*********************************************************************************
        void ShowBottom(bool isShowDel)
        {
            // Exactly one of the two bottom bars is visible, and the row checkboxes are shown only
            // together with the confirm bar.
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;

            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (var row in LogRows)
                {
                    row.IsShowCheck = isShowDel;
                }
            }

        }
    }
}
