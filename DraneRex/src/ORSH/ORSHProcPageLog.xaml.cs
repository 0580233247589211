/*
 * Code-behind for a scan log page: it shows the rows returned by the model's GetLogRows in a
 * fixed-height list and lets the user pick a current row, search it, open it in a row dialog and
 * delete rows. SetModel must run before any handler that touches the model, since each of them
 * reads the stored model. A row becomes current by tapping its cell or by a search hit, and the
 * edit and delete flows read that current row. Deletion first swaps the bottom bar to a
 * confirmation bar with row checkboxes, then opens a modal dialog whose callback passes the chosen
 * mode to DeleteLog. DeleteLog then writes through the model, asks the parent dialog to reload,
 * and rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Controls;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHProcPageLog : ContentPage
    {
        /// <summary>
        /// Lower bound for MaxRowShow; it wins unless more than 998 rows fit on screen.
        /// </summary>
        public const int MAXROWSSHOW = 1000;
        private ORSHProcModel _model;
        private ORSHLogRow _currentItem;
        private ORSHLogRowDlg _logDlg;
        private Dialogs.PROCLogDelete _logDeleteDlg;
        public ORSHLogRow CurrentItem
        {
            get { return _currentItem; }
            // The previous current row is released first, then ChangeCurrent is called on the new
            // row before it is stored.
            set { ResetCurrent(); if (value != null) value.ChangeCurrent(); _currentItem = value; }
        }

        /// <summary>
        /// Valid only while this page is hosted directly inside an ORSHProcDlg; otherwise the cast
        /// throws.
        /// </summary>
        public ORSHProcDlg ParentDlg { get { return (ORSHProcDlg)Parent; } }

        public ObservableCollection<ORSHLogRow> LogRows
        {
            get { return LogRowsView.ItemsSource as ObservableCollection<ORSHLogRow>; }
            set { LogRowsView.ItemsSource = value; }
        }

        /// <summary>
        /// Whole rows that fit in the list, never below 1: a height of 500 with RowHeight 48 gives
        /// floor(10.4) = 10.
        /// </summary>
        int VisibleRowsCount { get { return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight))); } }
        public int MaxRowShow { get { return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW); } }
        /// <summary>
        /// Lazy filter over the live collection, so it is re-evaluated on every enumeration and is
        /// null when no collection is bound.
        /// </summary>
        public IEnumerable<ORSHLogRow> SelectedRows { get { return LogRows?.Where(x => x.IsSelect); } }
        public ORSHProcPageLog()
        {
            InitializeComponent();

            CurrentItem = null;
            _logDlg = null;
            _logDeleteDlg = null;
        }

        public void SetModel(ORSHProcModel model)
        {
            _model = model;
            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            // Fixed row height scaled from the text height, for example 15 × 3.2 = 48; it is also
            // the divisor in VisibleRowsCount.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 3.2);
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            IEnumerable<ORSHLogRow> erows = SelectedRows;
        }

        /// <summary>
        /// Only clears the field when the row still reports IsCurrent; a non-current stored row
        /// stays in _currentItem.
        /// </summary>
        private void ResetCurrent()
        {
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
                    StackLayout stack = (StackLayout)sender;
                    if (stack != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell, whose binding
                        // context is the log row.
                        ViewCell cell = (ViewCell)stack.Parent.Parent;
                        if (cell.View != null)
                        {
                            ORSHLogRow item = cell.BindingContext as ORSHLogRow;
                            // Tapping the current row again only deselects it; tapping any other
                            // row makes that row current.
                            Boolean isfinded = item == _currentItem;
                            ResetCurrent();
                            if (!isfinded)
                                CurrentItem = item;
                        }
                    }
                }
            }
            catch (Exception exc)
            {

            }
        }

        private void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                Dialogs.MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            if (_currentItem == null)
            {
                Dialogs.MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            // A non-null _logDlg stops a second modal from being pushed; CloseLogRowDlg clears it
            // again.
            if (_logDlg == null)
            {
                _logDlg = new ORSHLogRowDlg(_model, _currentItem);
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
                // Deletion does not start here: it shows the confirm bar and row checkboxes, and
                // OnConfirmDel opens the actual dialog.
                ShowBottom(true);
            }
            else
                Dialogs.MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!",
                    Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// delLogType 0 deletes the current row and only the first entry of docsPK, 1 deletes every
        /// checked row and every docsPK entry, and 2 clears the whole log.
        /// </summary>
        public void DeleteLog(int delLogType, List<String> docsPK)
        {
            if (delLogType == 0)
            {
                // The row is captured before ResetCurrent, which can null _currentItem.
                ORSHLogRow item = _currentItem;
                ResetCurrent();
                _model.DeleteORSHLogRow(item.Barcode, item.TimeScan);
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
                // Copied into a list because SelectedRows enumerates LogRows, and removing from
                // LogRows during that enumeration would throw.
                List<ORSHLogRow> selRows = new List<ORSHLogRow>(SelectedRows);
                foreach (ORSHLogRow row in selRows)
                {
                    _model.DeleteORSHLogRow(row.Barcode, row.TimeScan);
                    LogRows.Remove(row);
                }
                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (String doc in docsPK)
                        _model.DeletePKDB(doc);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 2)
            {
                ResetCurrent();
                _model.DeleteORSHLog();
                LogRows.Clear();
                ParentDlg.ReloadPKPage();
            }
            // Every mode marks the parent for a spec reload, restores the normal bottom bar and
            // rebuilds the list from the model.
            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            ReloadLog();
        }

        private void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            }
            else
            {
                Dialogs.MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }

        public void EnableDisable()
        {
            Smt_ORSHJob proc = _model.ORSHModel.ProcData;
            btDelete.IsVisible = !proc.IsEnded;
            // For an ended job the delete button is hidden and the change button shows a view
            // icon, so the row dialog only views.
            btChange.ImageSource = proc.IsEnded ? "View.png" : "Change.png";
        }

        public void ReloadLog()
        {
            LogRowsView.BeginRefresh();

            // A new collection replaces the old one, so the current row and the checkbox flags set
            // on old row objects do not carry over.
            LogRows = new ObservableCollection<ORSHLogRow>(GetRows());

            LogRowsView.EndRefresh();
        }

        private List<ORSHLogRow> GetRows()
        {
            return _model.GetLogRows();
        }

        private void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                Dialogs.MessageBox.Show("Введите строку поиска", "Внимание!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
            }
            else
                FindInLog(ctrlFind.Text.Trim());
        }

        void FindInLog(String findText)
        {
            // The search starts just after the current row and wraps around: with 5 rows and the
            // current row at index 1, it checks 2..4 and then 0..2, so the current row is checked
            // last.
            int i = 0;
            if (_currentItem != null && LogRows.Count > 0)
                i = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;
            for (int k = i; k < LogRows.Count; k ++)
                if (IsFindInRow(findText, LogRows[k])) return;
            for (int k = 0; k <= i && k < LogRows.Count; k++)
                if (IsFindInRow(findText, LogRows[k])) return;
        }

        Boolean IsFindInRow(String findText, ORSHLogRow row)
        {
            if (row.FindRow(findText))
            {
                // The first match becomes current and is scrolled into view, which stops both
                // loops.
                CurrentItem = row;
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }

        public Boolean FindInLogEAN(String b)
        {
            // The barcode is first mapped to an article key, and that key is used as the search
            // text; the method returns true whether or not a row matched.
            String ARTICLEKEY = _model.MainModel.GetBCArticleKey(b);
            FindInLog(ARTICLEKEY);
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
                Dialogs.MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!",
                        Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
                return;
            }
            if (_logDeleteDlg == null)
            {
                // The dialog gets the current row and the checked rows, and its callback closes
                // the modal and clears the field. An Item1 of -1 leaves the log untouched; any
                // other value goes to DeleteLog with the document list in Item2.
                _logDeleteDlg = new Dialogs.PROCLogDelete(_currentItem, SelectedRows, (sndr, selData) =>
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
        /// The confirm-delete bar and the normal bar are shown one at a time, and every row's
        /// checkbox visibility follows the same flag.
        /// </summary>
        private void ShowBottom(Boolean isShowDel)
        {
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;
            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (ORSHLogRow row in LogRows)
                {
                    row.IsShowCheck = isShowDel;
                }
            }
        }
    }
}
