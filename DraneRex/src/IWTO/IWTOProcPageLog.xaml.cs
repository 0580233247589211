/*
 * Shows a scan log as a bound list, tracking one current row and a set of checked rows, and lets
 * the user view or edit an entry, search the log and delete entries. SetModel must run before the
 * other members, because row height, editing, deleting and reloading all go through the stored
 * model. Deleting takes two steps. OnDelete reveals the confirm panel and the row checkboxes
 * through ShowBottom. OnConfirmDel then opens a modal choice dialog whose callback calls
 * DeleteLog, which updates the model and the bound collection and rebuilds the list. The two
 * dialog fields also serve as guards, so at most one edit modal and one delete modal are pushed at
 * a time.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.IWTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOProcPageLog : ContentPage
    {
        public const int MAXROWSSHOW = 1000;
        IWTOProcModel _model;

        IWTOLogRow _currentItem;
        /// <summary>
        /// Assigning clears the previous row's current flag through ResetCurrent, then toggles the
        /// new row's flag with ChangeCurrent. Assigning null just clears the current row.
        /// </summary>
        public IWTOLogRow CurrentItem
        {
            get { return _currentItem; }
            set
            {
                ResetCurrent();
                if (value!=null) value.ChangeCurrent();
                _currentItem = value;
            }
        }
        IWTOLogRowDlg _logDlg;

        DraneRex.Dialogs.PROCLogDelete _logDeleteDlg;


        /// <summary>
        /// The cast throws InvalidCastException if the page's Parent is anything other than an
        /// IWTOProcDlg.
        /// </summary>
        public IWTOProcDlg ParentDlg { get { return (IWTOProcDlg)Parent; } }

        public ObservableCollection<IWTOLogRow> LogRows
        {
            get { return LogRowsView.ItemsSource as ObservableCollection<IWTOLogRow>; }
            set { LogRowsView.ItemsSource = value; }
        }

        int VisibleRowsCount
        {
            // Floors list height divided by row height, never below 1. For example, a height of
            // 500 with rows of 64 gives 7. Before layout the height is -1, which floors negative,
            // so the Max keeps the result at 1.
            get { return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight))); }
        }

        public int MaxRowShow
        {
            // The result is never below MAXROWSSHOW. For example, 7 visible rows give max(9, 1000)
            // = 1000, so only a list taller than 997 rows raises it.
            get { return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW); }
        }

        public IEnumerable<IWTOLogRow> SelectedRows
        {
            // The Where query runs lazily, so callers that change LogRows must copy it first. When
            // there is no collection, null is returned rather than an empty sequence.
            get
            {
                if (LogRows != null)
                    return LogRows.Where(x => x.IsSelect);
                return null;
            }
        }


        public IWTOProcPageLog()
        {
            InitializeComponent();

            CurrentItem = null;
            _logDlg = null;
            _logDeleteDlg = null;
        }
        public void SetModel(IWTOProcModel model)
        {
            _model = model;
            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            LogRowsView.HasUnevenRows = false;
            // Rows get a fixed height of 3.2 text heights. For example, a TextHeight of 20 gives
            // 64.
            LogRowsView.RowHeight =Convert.ToInt32(model.BaseControl.TextHeight * 3.2);
        }


        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
        }

        void ResetCurrent()
        {
            // The flag and the field are cleared only when the row is still marked current.
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }

        void OnCellClicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var item = (StackLayout)sender;
                    if (item != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell in the item
                        // template. A different template makes this cast throw, and the empty
                        // catch swallows the exception.
                        var cell = (ViewCell)((Element)item).Parent.Parent;
                        if (cell.View != null)
                        {
                            var row = cell.BindingContext as IWTOLogRow;
                            // Tapping the row that is already current deselects it: ResetCurrent
                            // clears it, and nothing is assigned afterwards.
                            bool isNeedReslect = row == _currentItem;

                            ResetCurrent();

                            if (!isNeedReslect)
                                CurrentItem = row;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #region Click
        void OnChange(object sender, System.EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                return;
            }
            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!", MessageBoxButtons.OK,
                                       MessageBoxIcon.Exclamation);
                return;
            }
            // The field stays set until CloseLogRowDlg runs, so repeated taps don't push a second
            // edit modal.
            if (_logDlg == null)
            {
                _logDlg = new IWTOLogRowDlg(_model, _currentItem);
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

        void OnDelete(object sender, System.EventArgs e)
        {

            if (LogRows != null && LogRows.Count > 0)
            {
                ShowBottom(true);
                return;
            }

            MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);

        }

        /// <summary>
        /// delLogType 0 removes the current row, 1 removes the checked rows and 2 clears the whole
        /// log. Each branch deletes in the model and in the bound collection, and the tail then
        /// rebuilds the list from the model.
        /// </summary>
        public void DeleteLog(int delLogType, List<string> docsPK)
        {
            if (delLogType == 0)
            {
                // The row is captured before ResetCurrent, because ResetCurrent nulls
                // _currentItem.
                var delrow = _currentItem;
                ResetCurrent();
                _model.DeleteIWTOLogRow(delrow.Barcode, delrow.TimeScan);
                LogRows.Remove(delrow);

                if (docsPK != null && docsPK.Count > 0)
                {
                    // Only the first document key is deleted for a single-row delete.
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 1)
            {
                ResetCurrent();
                // SelectedRows is copied into a list first, because removing from LogRows while
                // the lazy query enumerates it would throw.
                foreach (var row in new List<IWTOLogRow>(SelectedRows))
                {
                    _model.DeleteIWTOLogRow(row.Barcode, row.TimeScan);
                    LogRows.Remove(row);
                }

                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (var docPK in docsPK)
                        _model.DeletePKDB(docPK);

                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 2)
            {
                ResetCurrent();
                _model.DeleteIWTOLog();
                LogRows.Clear();
                ParentDlg.ReloadPKPage();
            }
            // Every branch ends by flagging the spec page for reload, hiding the confirm panel and
            // reloading the log.
            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            ReloadLog();

        }

        void OnBtFind(object sender, System.EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
                return;
            }

            MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
            ctrlFind.IsVisible = false;
        }


        #endregion
        public void EnableDisable()
        {
          
            Smt_IWTOJob procData = _model.IWTOModel.ProcData;
            // Once the job is ended, deleting is hidden and the change button switches to a view
            // icon.
            btDelete.IsVisible =!procData.IsEnded;


            btChange.ImageSource = procData.IsEnded ? @"View.png" : @"Change.png";

            
        }
        public void ReloadLog()
        {
            LogRowsView.BeginRefresh();
            // A fresh collection replaces ItemsSource, so the list always shows what the model
            // currently holds.
            LogRows = new ObservableCollection<IWTOLogRow>(GetRows());
            LogRowsView.EndRefresh();


        }

        #region Источник данных

        List<IWTOLogRow> GetRows()
        {
             return _model.GetLogRows();
        }


        #endregion


        void OnFind(object sender, System.EventArgs e)
        {

            if (String.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                return;
            }
            FindInLog(ctrlFind.Text.Trim());
        }


        private void FindInLog(string findText)
        {
            if (String.IsNullOrEmpty(findText) || LogRows == null || LogRows.Count == 0)
                return;

            // The search starts just after the current row and wraps around. With 5 rows and the
            // current row at index 1, it scans indexes 2 to 4 and then 0 to 2. With the current
            // row at index 4, (4+1) % 5 = 0, so it scans 0 to 4. A current row that isn't in the
            // list gives IndexOf -1, so the search starts at 0.
            int startIndex = 0;
            if (_currentItem != null)
                startIndex = (LogRows.IndexOf(_currentItem)+1) % LogRows.Count;

            for (int i = startIndex; i < LogRows.Count; i++)
                if (IsFindInRow(findText, LogRows[i]))
                    return;

            for (int i = 0; i <= startIndex; i++)
                if (IsFindInRow(findText, LogRows[i]))
                    return;

        }

        bool IsFindInRow(string findText, IWTOLogRow row)
        {
            // A match becomes the current row and is scrolled into view without animation, which
            // also ends both search loops.
            if (row.FindRow(findText))
            {
                CurrentItem = row;
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }
            else
                return false;
        }


        public bool FindInLogEAN(string b)
        {
            // The scanned barcode is turned into an article key by the model, and that key is
            // searched as text. The method returns true whether or not a row matched.
            string bcArticle = _model.MainModel.GetBCArticleKey(b);
            FindInLog(bcArticle);

            return true;
        }

        #region Pnl

        private void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        private void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                return;
            }

            {
                // The null check keeps a second delete dialog from being pushed while one is open.
                if (_logDeleteDlg == null)
                {
                    _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (sndr, selData) =>
                   {
                       // The callback pops the modal and clears the guard. An Item1 of -1 means no
                       // delete was chosen. Otherwise the type and the document keys go to
                       // DeleteLog.
                       Navigation.PopModalAsync();

                            _logDeleteDlg = null;
                       if (selData.Item1 != -1)
                           DeleteLog(selData.Item1, selData.Item2);
                   });
                    Navigation.PushModalAsync(_logDeleteDlg);
                }

            }

        }

        /// <summary>
        /// Switches between the confirm-delete panel and the normal button bar, and shows or hides
        /// the checkbox on every row to match.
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
        #endregion
    }
}
