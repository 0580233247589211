/*
 * Shows the log rows of an ALCC process in a list and lets the user search them, open one row in a
 * modal dialog, and delete the current row, the checked rows or the whole log. SetModel must run
 * first, because searching, deleting and reloading all go through the stored model. The
 * highlighted row is tracked in _currentItem and mirrored by the row's own IsCurrent flag, so
 * every change of highlight goes through ResetCurrent and ChangeCurrent. Deletion updates the
 * model, removes rows from the bound collection, marks the parent dialog for a reload and then
 * calls ReloadLog.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCProcPageLog : ContentPage
    {
        /// <summary>
        /// Assigned by SetModel and used for deletes and for reloading rows from the database.
        /// </summary>
        ALCCProcModel _model;
        /// <summary>
        /// The highlighted row, kept in step with that row's IsCurrent flag; null when no row is
        /// highlighted.
        /// </summary>
        ALCCLogRow _currentItem;
        /// <summary>
        /// Backed directly by the list view's ItemsSource, so it returns null when the source is
        /// unset or is not an ObservableCollection of log rows.
        /// </summary>
        public ObservableCollection<ALCCLogRow> LogRows
        {
            get { return LogRowsView.ItemsSource as ObservableCollection<ALCCLogRow>; }
            set { LogRowsView.ItemsSource = value; }
        }
        /// <summary>
        /// A deferred query over the rows whose IsSelect is set, evaluated each time it is
        /// enumerated; it is null rather than empty when there are no rows.
        /// </summary>
        public IEnumerable<ALCCLogRow> SelectedRows
        {
            get
            {
                if (LogRows != null)
                {
                    return LogRows.Where(x => x.IsSelect);
                }
                return null;
            }
        }
        /// <summary>
        /// Clearing the old highlight before marking the new row keeps at most one row current;
        /// assigning null only clears it.
        /// </summary>
        public ALCCLogRow CurrentItem { get { return _currentItem; } set { ResetCurrent(); if (value != null) value.ChangeCurrent(); _currentItem = value; } }

        /// <summary>
        /// The cast throws InvalidCastException if the page is hosted by anything other than an
        /// ALCCProcDlg.
        /// </summary>
        public ALCCProcDlg ParentDlg => (ALCCProcDlg)Parent;
        /// <summary>
        /// Non-null while the row dialog is open, which stops a second modal from being pushed; the
        /// dialog's callback resets it.
        /// </summary>
        ALCCLogRowDlg _logDlg;
        PROCLogDelete _logDeleteDlg;
        private BaseControl BaseControl => DraneRex.Droid.MainActivity.BaseControl;
        public ALCCProcPageLog()
        {
            InitializeComponent();
            _logDlg = null;
            _logDeleteDlg = null;
        }
        /// <summary>
        /// With uneven rows turned off, every row gets the same fixed height of five text heights.
        /// </summary>
        public void SetModel(ALCCProcModel model)
        {
            _model = model;
            BindingContext = _model;
            LogRowsView.SeparatorColor = Controls.BaseControl.BackGroundColor;

            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            LogRowsView.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 5);
        }

        /// <summary>
        /// Clears the highlight only when the row still reports IsCurrent; otherwise _currentItem
        /// keeps its reference.
        /// </summary>
        private void ResetCurrent()
        {
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var seelRows = SelectedRows;
        }
        //поиск по строке акциза
        void OnFind(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty after Trim.
            if (String.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            FindInLog(ctrlFind.Text.Trim());
        }
        void FindInLog(string findText)
        {
            if (LogRows == null || LogRows.Count == 0)
                return;
            int startInd = 0;
            if (_currentItem != null)
            {
                // Starts one past the current row, wrapping to 0 after the last index. With 10
                // rows and the current row at index 3, the search runs from 4 to 9, then wraps to
                // 0..4. If the current row is last, the first pass runs over all rows from 0.
                startInd = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;
            }
            for (int i = startInd; i < LogRows.Count; i++)
            {
                if (IsFindInRow(findText,LogRows[i]))
                    return;
            }
            for (int i = 0; i <= startInd; i++)
            {
                if (IsFindInRow(findText, LogRows[i]))
                    return;
            }
        }

        /// <summary>
        /// On a match, the row becomes current and is scrolled into view without animation;
        /// returning true ends the caller's scan at the first hit.
        /// </summary>
        bool IsFindInRow(string findText, ALCCLogRow row)
        {
            if (row.FindRow(findText))
            {
                CurrentItem = row;
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }

        //поиск по ШК
        public bool FindInLog(string b, SMBarcodeType bType)
        {
            // Only EAN8 codes start a search; other barcode types do nothing, and the method
            // returns true in every case.
            switch (bType)
            {
                case SMBarcodeType.EAN8:
                    FindInLogEAN(b);
                    
                    break;
            }

            return true;
        }

        /// <summary>
        /// Uses the same wrap-around order as the text search, but matches rows through
        /// FindRowBarcode.
        /// </summary>
        void FindInLogEAN(string findText)
        {
            // Like FindInLog(string), returns at once when LogRows is null or empty.
            if (LogRows == null || LogRows.Count == 0)
                return;
            int startInd = 0;
            if (_currentItem != null)
            {
                startInd = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;
            }
            for (int i = startInd; i < LogRows.Count; i++)
            {
                if (IsFindInRowEAN(findText, LogRows[i]))
                    return;
            }
            for (int i = 0; i <= startInd; i++)
            {
                if (IsFindInRowEAN(findText, LogRows[i]))
                    return;
            }
        }

        bool IsFindInRowEAN(string findText, ALCCLogRow row)
        {
            if (row.FindRowBarcode(findText))
            {
                CurrentItem = row;
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }

        //открыть/посмотреть запись в журнале
        void OnShow(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count==0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // When the dialog is already open, the tap is ignored.
            if (_logDlg == null)
            {
                // The callback pops the modal from the parent dialog's navigation and clears the
                // field, so a later tap can open a fresh dialog.
                _logDlg = new ALCCLogRowDlg(ParentDlg.LogPage, _model, _currentItem, (sndr,res) =>
                {
                    ParentDlg.Navigation.PopModalAsync();
                    _logDlg = null;
                });
                ParentDlg.Navigation.PushModalAsync(_logDlg);
            }
        }
        /// <summary>
        /// Toggles the search box; when the log is empty the box is forced hidden.
        /// </summary>
        void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }
        void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        /// <summary>
        /// The tapped StackLayout sits two levels below its ViewCell, and the cell's BindingContext
        /// is the log row; tapping the current row removes its highlight, and tapping any other row
        /// makes it current.
        /// </summary>
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var stack = (StackLayout)sender;
                    if (stack != null)
                    {
                        var cell = (ViewCell)stack.Parent.Parent;
                        if (cell.View != null)
                        {
                            var logRow = (cell.BindingContext as ALCCLogRow);
                            // This must be captured before ResetCurrent, which may set
                            // _currentItem to null.
                            bool isCur = (logRow == _currentItem);
                            ResetCurrent();
                            if (!isCur)
                            {
                                logRow.ChangeCurrent();
                                _currentItem = logRow;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            if (_logDeleteDlg == null)
            {
                // The delete dialog receives the current row and the checked rows; its callback
                // tuple's Item1 is -1 when nothing should be deleted, otherwise the delete mode
                // passed to DeleteLog.
                _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (sndr, selData) =>
                 {
                     Navigation.PopModalAsync();
                     _logDeleteDlg = null;
                     if (selData.Item1 != -1)
                         DeleteLog(selData.Item1);
                 });
                Navigation.PushModalAsync(_logDeleteDlg);
            }

        }
        void OnDelete(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {

                ShowBottom(true);
            }
            else
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Mode 0 deletes the current row, 1 deletes the checked rows and 2 deletes the whole log;
        /// each clears the highlight first.
        /// </summary>
        public void DeleteLog(int delLogType)
        {
            if (delLogType == 0)
            {
                // Kept in a local because ResetCurrent may null _currentItem before the row is
                // deleted.
                var tmpCurItem = _currentItem;
                ResetCurrent();
                _model.DeleteALCCLogRow(tmpCurItem.Barcode, tmpCurItem.TimeScan, tmpCurItem.CodePDF417);
                LogRows.Remove(tmpCurItem);
            }
            else if (delLogType == 1)
            {
                ResetCurrent();
                // Copied to a list first, because SelectedRows is a live query over LogRows and
                // removing rows while enumerating it would change the collection mid-enumeration.
                var tmpSelRows = new List<ALCCLogRow>(SelectedRows);
                foreach (var locItem in tmpSelRows)
                {
                    _model.DeleteALCCLogRow(locItem.Barcode, locItem.TimeScan, locItem.CodePDF417);
                    LogRows.Remove(locItem);
                }
            }
            else if (delLogType == 2)
            {
                ResetCurrent();
                _model.DeleteLog();
                LogRows.Clear();
            }
            // Setting IsNeedReloadSpec makes the ReloadLog call below rebuild the rows from the
            // database; ShowBottom(false) also leaves delete mode and hides the checkboxes.
            ParentDlg.IsNeedReloadSpec = true;
            ParentDlg.IsNeedReloadSpecOR = true;
            ShowBottom(false);
            ReloadLog();
        }
        /// <summary>
        /// Swaps the normal bottom bar for the delete-confirmation bar and shows or hides each
        /// row's checkbox to match.
        /// </summary>
        void ShowBottom(bool isShowDel)
        {
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;
            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (var locItem in LogRows)
                {
                    locItem.IsShowCheck = isShowDel;
                }
            }
        }

        /// <summary>
        /// Rebuilds the rows only when the parent's reload flag is set, then highlights the first
        /// row whose AlcCode equals that of ParentDlg.LogPage.CurrentItem.
        /// </summary>
        public void ReloadLog()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                CurrentItem = null;
                LogRows = new ObservableCollection<ALCCLogRow>(_model.GetLogBD());
            }

            var selRofo = ParentDlg.LogPage.CurrentItem;
            if(selRofo!=null && LogRows!=null)
            {
                foreach(var findItem in LogRows)
                {
                    if(findItem.AlcCode == selRofo.AlcCode)
                    {
                        // Setting both the list selection and CurrentItem keeps the view's
                        // selection and the row's current flag on the same row.
                        LogRowsView.SelectedItem = findItem;
                        CurrentItem = findItem;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the delete button once the process data is marked as ended.
        /// </summary>
        public void EnableDisable()
        {

            var curRofoData = _model.ALCCModel.ProcData;
            btDelete.IsVisible = !curRofoData.IsEnded;
        }
    }
}
