/*
 * Shows a specification as a window of rows read from the model, widens that window when its first
 * or last loaded row scrolls into view, and finds rows by typed text or a scanned code. SetModel
 * must run first: it stores the model, gives every row one fixed height and hooks the scan button
 * to the parent dialog. ReloadSpec fills the list from row 0. OnItemAppearing works out the scroll
 * direction and calls LoadLog, which reads the next or previous block, may trim the other end, and
 * scrolls back to the row that triggered it. Searches set CurrentItem, which moves the IsSelected
 * flag, and scroll to the match.
 */
namespace DraneRex.OINV
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using DraneRex.Controls;
    using DraneRex.Dialogs;
    using DraneRex.Objects;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVProcPageSpec : ContentPage
    {
        public const int MAXROWSSHOW = 1000;
        OINVProcModel _model;

        /// <summary>
        /// Backing field for CurrentItem; FindInSpec reads it directly to choose where the next
        /// search starts.
        /// </summary>
        private OINVSpecRow _currentItem;

        /// <summary>
        /// Cast at each use, so it only works once the page has been added to an OINVProcDlg.
        /// </summary>
        public OINVProcDlg ParentDlg => (OINVProcDlg)Parent;

        /// <summary>
        /// Negative values from the model are clamped to 0, so an empty specification gives 0
        /// rather than a negative row number.
        /// </summary>
        private int MaxRowNum => Math.Max(0, _model.GetMaxSpecRowNum());

        public OINVSpecRow CurrentItem
        {
            get { return _currentItem; }
            set
            {
                // Clears the flag on the old row before setting it on the new one, so rows chosen
                // through this setter never stay flagged together.
                if (_currentItem != null) _currentItem.IsSelected = false;
                _currentItem = value;
                if (_currentItem != null) _currentItem.IsSelected = true;
            }
        }
        /// <summary>
        /// Needs the fixed RowHeight set in SetModel; e.g. a height of 600 with rows of 40 gives
        /// 15, and any result of 0 is raised to 1.
        /// </summary>
        private int VisibleRowsCount => Math.Max(1, Convert.ToInt32(Math.Floor(SpecRowsView.Height / SpecRowsView.RowHeight)));

        /// <summary>
        /// The window size is the larger of 1000 and the visible rows plus 2, so it stays at 1000
        /// unless the screen shows more than 998 rows.
        /// </summary>
        public int MaxRowShow => Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);

        public ObservableCollection<OINVSpecRow> SpecRows
        {
            get { return SpecRowsView.ItemsSource as ObservableCollection<OINVSpecRow>; }
            set { SpecRowsView.ItemsSource = value; }
        }

        /// <summary>
        /// Starts at -1, so the first row to appear, with NumRow 0 or more, counts as a downward
        /// scroll.
        /// </summary>
        int _lastAppearedLogNum = -1;

        public OINVProcPageSpec()
        {
            InitializeComponent();
        }

        public void SetModel(OINVProcModel model)
        {
            _model = model;

            // Настройка размера строки
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            // Even rows are needed so RowHeight applies and VisibleRowsCount can divide by it.
            SpecRowsView.HasUnevenRows = false;
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 4);
            btScan.SetScanEvent(ParentDlg.OnScan);

        }

        public void ReloadSpec(bool reloadByModel)
        {
            // Rebuilds only when the model flags a reload or the caller forces one; the new
            // collection always starts at row 0 and holds at most MaxRowShow rows.
            if (_model.IsReloadLog || reloadByModel)
            {
                SpecRowsView.BeginRefresh();
                SpecRows = new ObservableCollection<OINVSpecRow>(GetRows());
                SpecRowsView.EndRefresh();

            }
        }

        private List<OINVSpecRow> GetRows()
        {
            return GetRows(0);
        }

        private List<OINVSpecRow> GetRows(int startRowNum)
        {
            // Reads a full window of MaxRowShow rows starting at startRowNum.
            return _model.GetSpec(startRowNum, MaxRowNum, MaxRowShow);
        }
        // Прочитать указанное колчиество элементов начиная со startRowNum
        private List<OINVSpecRow> GetRows(int startRowNum, int countToRead)
        {
            return _model.GetSpec(startRowNum, MaxRowNum, countToRead);
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            int iAppearIndex = ((OINVSpecRow)e.Item).NumRow;
            bool isToDown = true;
            // A row whose number is not above the last one that appeared means the user is
            // scrolling up.
            if (_lastAppearedLogNum >= iAppearIndex) isToDown = false;
            _lastAppearedLogNum = iAppearIndex;

            // More rows load only when the row that appears is the current edge of the window in
            // the direction of scrolling.
            if ((isToDown && iAppearIndex == SpecRows[SpecRows.Count - 1].NumRow) || (!isToDown && iAppearIndex == SpecRows[0].NumRow)) LoadLog(iAppearIndex, isToDown);
        }
        private void LoadLog(int appearRowNum, bool isToDown)
        {
            if (SpecRows == null) return;

            int iFirstSpecRowNum = SpecRows[0].NumRow;

            int iLastSpecRowNum = SpecRows[SpecRows.Count - 1].NumRow;

            // Going down, rows are added only while the model reports more rows than the last one
            // held.
            if (isToDown && (iLastSpecRowNum <= appearRowNum))
            {
                int iMaxSpecRowNum = MaxRowNum;
                if (iMaxSpecRowNum > iLastSpecRowNum)
                {
                    try
                    {
                        EnableDisableLoading(false);
                        List<OINVSpecRow> newRows = GetRows(appearRowNum + 1);
                        if (newRows.Count > 0)
                        {
                            // Trims from the front only when the appearing row number is far
                            // enough past a window; e.g. appearing row 2500 with a window of 1000
                            // and 1000 new rows gives 1500 > 1000, so 1000 rows are dropped from
                            // the front unless the block reaches the last row.
                            if ((appearRowNum - MaxRowShow) > newRows.Count) // все добавляемые строки видимы
                            {
                                if (iMaxSpecRowNum != newRows[newRows.Count - 1].NumRow) // не самый конец таблицы 
                                {
                                    for (int i = 0; i < newRows.Count; i++)
                                    {
                                        SpecRows.Remove(SpecRows[0]);
                                    }
                                }
                            }
                            foreach (OINVSpecRow newRow in newRows) SpecRows.Add(newRow.Copy());
                        }
                        // Keeps the row that triggered the load at the bottom, so adding or
                        // removing rows does not move the user's view.
                        ScrollToRowNum(appearRowNum, ScrollToPosition.End);
                    }
                    finally
                    {
                        EnableDisableLoading(true);
                    }
                }
            }

            else if (!isToDown && (appearRowNum <= iFirstSpecRowNum) && (iFirstSpecRowNum > 0))
            {
                try
                {
                    EnableDisableLoading(false);
                    // E.g. appearing row 1500 with a window of 1000 starts reading at 499 for 1001
                    // rows; near the top the start is clamped to 0.
                    int iStartRowNum = appearRowNum - MaxRowShow - 1;
                    if (iStartRowNum < 0) iStartRowNum = 0;
                    int countToRead = appearRowNum - iStartRowNum;

                    List<OINVSpecRow> newRows = GetRows(iStartRowNum, countToRead);
                    // Inserts from the end of the block backwards so the rows keep ascending order
                    // at the front.
                    for (int i = newRows.Count - 1; i >= 0; i--)
                        SpecRows.Insert(0, newRows[i]);
                    // Drops as many rows from the end as were added, but only when the window had
                    // grown beyond appearRowNum plus MaxRowShow before the insert.
                    if ((appearRowNum + MaxRowShow) < (SpecRows.Count - newRows.Count))
                    {
                        for (int i = 0; i < newRows.Count; i++)
                        {
                            SpecRows.Remove(SpecRows[SpecRows.Count - 1]);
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

        /// <summary>
		/// Включение или выключение индикации обработки
		/// </summary>
		/// <param name="isEnable"></param>
		private void EnableDisableLoading(bool isEnable)
        {
            // Disabling the list blocks user input while the window is being changed; callers
            // re-enable it in a finally block.
            SpecRowsView.IsEnabled = isEnable;

        }

        private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            try
            {
                // SingleOrDefault throws if two rows share a NumRow; the empty catch then skips
                // the scroll.
                OINVSpecRow specRow = SpecRows.SingleOrDefault(x => x.NumRow == rowNum);
                if (specRow != null)
                    SpecRowsView.ScrollTo(specRow, scp, false);
            }
            catch { }
        }

        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout w1 = (StackLayout)sender;
                    if (w1 != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell, whose binding
                        // context is the row; any cast failure is swallowed, so nothing is
                        // selected.
                        ViewCell grid = (ViewCell)w1.Parent.Parent;
                        if (grid.View != null)
                        {
                            OINVSpecRow row = grid.BindingContext as OINVSpecRow;
                            CurrentItem = row;
                            SpecRowsView.SelectedItem = row;

                        }
                    }
                }

            }
            catch (Exception) { }
        }

        void OnFind(object sender, EventArgs e)
        {
            // Only the find box text drives this search; blank or whitespace input just shows a
            // warning.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {

                CurrentItem = FindInSpec();
                if (CurrentItem != null)
                {
                    SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                }
                else
                {

                    MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private OINVSpecRow FindInSpec()
        {
            int startVal = 0;
            // If the current row is no longer in the window, IndexOf gives -1 and the search
            // starts from row 0.
            if (_currentItem != null) startVal = SpecRows.IndexOf(_currentItem);
            string valStr = ctrlFind.Text.Trim();
            for (int i = startVal + 1; i < SpecRows.Count; i++)
            {
                OINVSpecRow row = SpecRows[i];
                if (row.FindRow(valStr)) return row;
            }
            // Wraps around from the top through the current row, so a lone match that is the
            // current row is found again.
            for (int i = 0; i <= startVal && i < SpecRows.Count; i++)
            {
                OINVSpecRow row = SpecRows[i];
                if (row.FindRow(valStr)) return row;
            }
            // Falls back to the barcode or article search without its message; a match there has
            // already set CurrentItem.
            if (FindInSpec(valStr,false)) return CurrentItem;
            return null;
        }
        /// <summary>
        /// Функция поиска в спецификации
        /// </summary>
        /// <param name="b">Искомое значение штрихкода</param>
        /// <returns>найдено позиция справочника или нет (сделано для сканера чтобы возвращать значение скан-код это или сообщение</returns>
        public Boolean FindInSpec(string b, Boolean isShowMess)
        {
            string findKeyType = "Штрихкод"; // По чему ищем сначала сканированный штрихкод Штрихкод или артикул
            // Converts the scanned value into a lookup key before it is compared with the rows.
            string valStr = _model.OINVModel.MainModel.GetBCArticleKey(b); // value должна быть проработана чтобы сравнить c b
            // (может в b щтрихкод {GS}WP15120{GS}97000000164473 из него выделим артикул WP15120
            string findStr = valStr; // По чему ищем: штрихкод или артикул
            SmtBarCodeData bcd = _model.OINVModel.MainModel.GetBCDataDB(valStr); // Считали из базы данных соответствие штрихкода артикулу по которому делать

            // When the database maps the key to an article, rows are matched by that article;
            // otherwise they are matched by the key as a barcode.
            if (bcd != null)
            {
                findKeyType = "Артикул";
                findStr = bcd.Article;
            }
            // An empty key skips the scan of the rows and goes straight to the failure result.
            if (!string.IsNullOrEmpty(findStr))
            {
                // Searches only the rows now loaded in the window, from the top, and stops at the
                // first match.
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    OINVSpecRow row = SpecRows[i];
                    if ((findKeyType == "Штрихкод" && row.FindRowBarcode(findStr)) ||
                        (findKeyType == "Артикул" && row.FindRowArticle(findStr)))
                    {
                        CurrentItem = row;
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                        return true;
                    }
                }
            }
            // The message names the converted key, not the raw input.
            if (isShowMess) MessageBox.Show($"Элемент спецификации с штрихкодом {valStr} не найден!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
        /// <summary>
        /// Shows the not-found message, for callers such as the scanner that need both the result
        /// and the message.
        /// </summary>
        public Boolean FindInSpec(string b) // Отображаем сообщение
        {
            return FindInSpec(b, true);
        }
    }
}
