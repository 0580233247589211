/*
 * Displays a process log as a list of rows taken from an ORCVProcModel. The user can mark a
 * current row, search rows by text or scanned code, open a modal to view or change the current
 * row, and delete rows. SetModel must run before ReloadLog or any handler that uses the model.
 * Deletion goes in steps: OnDelete swaps in a confirmation bar and shows row check boxes, and
 * OnConfirmDel opens a PROCLogDelete modal. That modal's callback passes a delete type and
 * document keys to DeleteLog, which updates the model and the parent dialog and then reloads the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;

namespace DraneRex.ORCV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVProcPageLog : ContentPage
    {
        /// <summary>
        /// Floor for MaxRowShow: the result equals this value unless more than 998 rows fit on
        /// screen.
        /// </summary>
        public const int MAXROWSSHOW = 1000;

        private ORCVProcModel _model = null;

        private ORCVLogRow _currentItem;
        /// <summary>
        /// The setter clears the previous current row first, then calls ChangeCurrent on the new
        /// row; assigning null only clears.
        /// </summary>
        public ORCVLogRow CurrentItem
        {
            get { return _currentItem; }
            set
            {
                ResetCurrent();

                if (value != null)
                {
                    value.ChangeCurrent();
                }

                _currentItem = value;
            }
        }
        /// <summary>
        /// Assumes the page is hosted directly in an ORCVProcDlg; the cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        public ORCVProcDlg ParentDlg { get { return (ORCVProcDlg)base.Parent; } }
        /// <summary>
        /// Backed by the list view's ItemsSource, so it is null until ReloadLog assigns a
        /// collection.
        /// </summary>
        public ObservableCollection<ORCVLogRow> LogRows
        {
            get { return this.LogRowsView.ItemsSource as ObservableCollection<ORCVLogRow>; }
            set { this.LogRowsView.ItemsSource = value; }
        }
        /// <summary>
        /// Rows that fit in the list's height, at least 1. With Height 600 and RowHeight 64, 600/64
        /// = 9.375 is floored to 9. A negative height before layout also gives 1.
        /// </summary>
        private int VisibleRowsCount { get { return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight))); } }
        public int MaxRowShow { get { return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW); } }
        /// <summary>
        /// A lazy query, evaluated against LogRows each time it is enumerated, so callers that
        /// remove rows copy it first.
        /// </summary>
        public IEnumerable<ORCVLogRow> SelectedRows { get { return LogRows?.Where(x => x.IsSelect); } }

        /// <summary>
        /// Non-null while the row dialog is open, which keeps OnChange from pushing a second one.
        /// </summary>
        private ORCVLogRowDlg _logDlg = null;
        /// <summary>
        /// Non-null while the delete dialog is open, which keeps OnConfirmDel from pushing a second
        /// one.
        /// </summary>
        private PROCLogDelete _logDeleteDlg = null;

        public ORCVProcPageLog()
        {
            InitializeComponent();

            CurrentItem = null;
            _logDlg = null;
            _logDeleteDlg = null;
        }

        public void SetModel(ORCVProcModel model)
        {
            _model = model;

            this.LogRowsView.SeparatorColor = Controls.BaseControl.BackGroundColor;
            this.BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            // All rows share one height, which VisibleRowsCount relies on; a TextHeight of 20
            // gives 20 * 3.2 = 64.
            this.LogRowsView.HasUnevenRows = false;
            this.LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 3.2);
        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
        }

        /// <summary>
        /// Calls ChangeCurrent on the old row only while its IsCurrent is true, and only then
        /// forgets it; a row that is no longer current stays referenced.
        /// </summary>
        private void ResetCurrent()
        {
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }

        /// <summary>
        /// Tapping the current row again clears it, and tapping another row makes that row current.
        /// The sender must be a StackLayout two levels below its ViewCell; any exception in that
        /// cast chain is swallowed and the tap is ignored.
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
                            var item = cell.BindingContext as ORCVLogRow;
                            // Taken before ResetCurrent because that call can null _currentItem.
                            bool isSame = item == _currentItem;
                            ResetCurrent();

                            if (!isSame)
                            {
                                CurrentItem = item;
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (CurrentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // At most one row dialog is open; CloseLogRowDlg pops it and clears the field so
            // another can open.
            if (_logDlg == null)
            {
                _logDlg = new ORCVLogRowDlg(_model, CurrentItem);
                base.Navigation.PushModalAsync(_logDlg);
            }
        }
        public void CloseLogRowDlg()
        {
            if (_logDlg != null)
            {
                base.Navigation.PopModalAsync();
                _logDlg = null;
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
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Type 0 deletes the current row and only the first document key, type 1 deletes every
        /// checked row and every key, and type 2 deletes the whole log and always reloads the
        /// parent's PK page. Every type, including unknown ones, then flags the parent spec for
        /// reload, leaves delete mode and reloads the list from the model.
        /// </summary>
        public void DeleteLog(int delLogType, List< string> docsPK)
        {
            if (delLogType == 0)
            {
                // Captured before ResetCurrent, which may null _currentItem.
                var rowDel = CurrentItem;
                ResetCurrent();
                _model.DeleteORCVLogRow(rowDel.Barcode, rowDel.TimeScan);
                this.LogRows.Remove(rowDel);

                if (docsPK != null && docsPK.Count > 0)
                {
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 1)
            {
                ResetCurrent();

                // Copied because SelectedRows is a lazy query over LogRows, and removing from
                // LogRows while enumerating it would make the enumeration fail.
                var rowsDel = new List<ORCVLogRow>( SelectedRows);

                foreach (var rowDel in rowsDel)
                {
                    _model.DeleteORCVLogRow(rowDel.Barcode, rowDel.TimeScan); 
                    this.LogRows.Remove(rowDel);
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
                _model.DeleteORCVLog();
                this.LogRows.Clear();

                ParentDlg.ReloadPKPage();
            }

            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);

            // Replaces the collection with fresh rows from the model, so row objects held
            // elsewhere no longer belong to the list.
            ReloadLog();
        }

        private void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                // Shows or hides the search box on each press.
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
            var mainData = _model.ORCVModel.ProcData;
            // Once the process is ended, deletion is hidden and the change button shows the view
            // image instead.
            this.btDelete.IsVisible = !mainData.IsEnded;
            this.btChange.ImageSource = mainData.IsEnded ? "View.png" : "Change.png";
        }

        public void ReloadLog()
        {
            this.LogRowsView.BeginRefresh();
            this.LogRows = new ObservableCollection<ORCVLogRow>(GetRows());
            this.LogRowsView.EndRefresh();
        }

        List<ORCVLogRow> GetRows()
        {
            return _model.GetLogRows();
        }

        void OnFind(object sender, System.EventArgs e)
        {
            if (String.IsNullOrEmpty (ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            FindInLog(ctrlFind.Text.Trim());
        }

        private void FindInLog(string findText)
        {
            if (String.IsNullOrEmpty(findText) || LogRows == null || LogRows.Count == 0)
            {
                return;
            }
            
            int i = 0;
            if (CurrentItem != null)
            {
                // The search starts just after the current row, wrapping to the first index. With 5
                // rows and row 4 current, i becomes 0. If the current row is not in the list,
                // IndexOf gives -1 and the search starts at 0.
                i = (LogRows.IndexOf(CurrentItem) + 1) % LogRows.Count;
            }

            // The first pass runs from the start index to the end. The second pass wraps to index
            // 0 and goes up to and including the start index, so the current row itself is checked
            // near the end. With 5 rows and row 2 current, indices 3, 4, 0, 1, 2, 3 are tried. If
            // nothing matches, CurrentItem is left unchanged.
            for (int j = i; j < LogRows.Count; j++)
            {
                if (IsFindInRow(findText, LogRows[j]))
                {
                    return;
                }
            }

            for (int j = 0; j <= i; j++)
            {
                if (IsFindInRow(findText, LogRows[j]))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The first matching row becomes current and is scrolled into view without animation.
        /// </summary>
        private bool IsFindInRow(string findText, ORCVLogRow row)
        {
            if (row.FindRow(findText))
            {
                CurrentItem = row;
                LogRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the scanned code to an article key through the main model and searches for that
        /// key; returns true whether or not a row matched.
        /// </summary>
        public bool FindInLogEAN(string b)
        {
            var barcode = this._model.MainModel.GetBCArticleKey(b);
            FindInLog(barcode);

            return true;
        }

        private void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        private void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count <= 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (_logDeleteDlg == null)
                {
                    // Receives the current row and the lazy checked-rows query. The callback
                    // closes the modal and clears the guard field first. Item1 of -1 means nothing
                    // is deleted; otherwise Item1 is the DeleteLog type and Item2 the document
                    // keys.
                    _logDeleteDlg = new PROCLogDelete(CurrentItem, SelectedRows, (sndr, selData) =>
                    {
                        base.Navigation.PopModalAsync();
                        _logDeleteDlg = null;

                        if (selData.Item1 != -1)
                        {
                            DeleteLog(selData.Item1, selData.Item2);
                        }
                    });

                    base.Navigation.PushModalAsync(_logDeleteDlg);
                }
            }
        }

        /// <summary>
        /// Switches between the normal bottom bar and the delete confirmation bar, and sets every
        /// row's check box visibility to match.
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
