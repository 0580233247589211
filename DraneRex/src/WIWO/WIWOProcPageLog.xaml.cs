/*
 * Shows a scan log as a scrolling list that holds only a window of rows read from the model, and
 * lets the user pick, view or edit, delete and search those rows. SetModel must run first: it
 * stores the model and fixes the row height that the visible-row count is based on. ReloadLog
 * fills LogRows from the start of the log, and OnItemAppearing calls LoadLog to fetch the next or
 * previous chunk when scrolling reaches an edge of the window. A delete goes from the confirm bar
 * to a PROCLogDelete modal, whose callback runs DeleteLog to update the model, the list and the
 * parent dialog. At most one row is current at a time, tracked by _currentItem and toggled through
 * ChangeCurrent, and the two dialog fields stop a second copy of a modal from opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;

namespace DraneRex.WIWO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOProcPageLog : ContentPage
    {
        //Максимальное кол-во на приход/возврат
        public const int MAXROWSSHOW = 1000;

        #region -- private --
        //Кол-во видимых строк
        int _VisibleRowsCount
        {
            get
            {
                // Number of whole rows that fit in the list, never below 1. For example, a height
                // of 500 and a RowHeight of 56 give floor(8.93) = 8. A zero or negative height
                // before layout gives 1.
                return Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / (double)LogRowsView.RowHeight)));
            }
        }

        /// <summary>
        /// Set by SetModel; almost every other method reads it, so it must not be null when they
        /// run.
        /// </summary>
        WIWOProcModel _model;
        WIWOLogRow _currentItem;
        /// <summary>
        /// Non-null while the edit modal is open; OnChange checks it so a second modal is not
        /// pushed.
        /// </summary>
        WIWOLogRowDlg _logDlg;
        PROCLogDelete _logDeleteDlg;

        /// <summary>
        /// Starts at -1, so the first row that appears, even row 0, counts as a downward move.
        /// </summary>
        int _lastAppearedLogNum = -1;
        #endregion
        //Макс. видимое кол-во строк
        public int MaxRowShow { get { return Math.Max(_VisibleRowsCount + 2, MAXROWSSHOW); } }
        //Текущий элемент
        public WIWOLogRow CurrentItem { get { return _currentItem; } }

        /// <summary>
        /// Cast fails if the page sits under a parent of another type.
        /// </summary>
        public WIWOProcDlg ParentDlg { get { return (WIWOProcDlg)Parent; } }

        //Список строк в журнале
        public System.Collections.ObjectModel.ObservableCollection<WIWOLogRow> LogRows {
            // Gives null if ItemsSource holds some other collection type. The setter replaces the
            // whole source.
            get { return LogRowsView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<WIWOLogRow>; }
            set { LogRowsView.ItemsSource = value; }
        }
        //Выбранные строки
        public IEnumerable<WIWOLogRow> SelectedRows
        {
            // Null when there is no list. The filter runs again on each enumeration, which is why
            // DeleteLog copies it before removing rows.
            get { return LogRows?.Where(x => x.IsSelect); }
        }

        public WIWOProcPageLog()
        {
            InitializeComponent();
            _currentItem = null;
            // Does nothing here, since there is no current row yet.
            ResetCurrent();
            _logDlg = null;
            _logDeleteDlg = null;
        }

        #region -- SetModel --

        public void SetModel(WIWOProcModel model) {
            _model = model;
            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            // Fixed row height of 2.8 text heights, for example 20 → 56. Turning uneven rows off
            // keeps the height division in _VisibleRowsCount exact.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);

        }
        #endregion

        #region -- EditLog --

        //Выбрана строка журнала
        void OnSelectItem(object sender, SelectedItemChangedEventArgs e) {
        }

        void ResetCurrent()
        {
            // Only clears a row that still reports IsCurrent. ChangeCurrent toggles the flag, so
            // calling it on a row that is not current would mark that row instead.
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }

        //Задание текущей строки
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    //Определяем объект, на котором произошло событие и поднимаемся к контексту данных (Конкретная строка грида с данными)
                    StackLayout Item = (StackLayout)sender;
                    ViewCell vc;
                    WIWOLogRow itm;
                    if (Item != null)
                    {
                        // Climbs two parents from the tapped StackLayout to its ViewCell, so this
                        // depends on how the cell template is nested. Any cast failure is caught
                        // and ignored below.
                        vc = (ViewCell)Item.Parent.Parent;
                        if (vc.View != null)
                        {
                            itm = vc.BindingContext as WIWOLogRow;
                            // Tapping the current row again clears it: ResetCurrent drops the mark
                            // and the row is not marked again.
                            bool prevIsCurrent = itm == _currentItem;
                            ResetCurrent();
                            if (!prevIsCurrent)
                            {
                                itm.ChangeCurrent();
                                _currentItem = itm;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void OnChange(object sender, EventArgs e) {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (_currentItem != null)
            {
                // The field is cleared only by CloseLogRowDlg, so the edit dialog must call it, or
                // the button stays dead.
                if (_logDlg == null)
                {
                    _logDlg = new WIWOLogRowDlg(_model, _currentItem);
                    Navigation.PushModalAsync(_logDlg);
                }
            }
            else
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!",
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        public void CloseLogRowDlg() {
            if (_logDlg != null)
            {
                // The pop is not awaited, and the field is cleared right away.
                Navigation.PopModalAsync();
                _logDlg = null;
            }
        }

        void OnDelete(object sender, EventArgs e) {
            if (LogRows != null && LogRows.Count > 0)
            {
                ShowBottom(true);
            }
            else
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// delLogType 0 deletes the current row, 1 the checked rows, and 2 the whole log. docsPK
        /// holds keys passed to DeletePKDB; type 0 uses only the first one. Every type then marks
        /// the spec for reload, hides the confirm bar and forces a reload of the log.
        /// </summary>
        public void DeleteLog(int delLogType, List<string> docsPK) {
            if (delLogType == 0)
            {//По позиции
                // Kept before ResetCurrent, which sets _currentItem to null.
                var updRow = _currentItem;
                ResetCurrent();
                _model.DeleteWIWOLogRow(updRow.Barcode, updRow.TimeScan);
                LogRows.Remove(updRow);
                if (docsPK != null && docsPK.Count > 0)
                {
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 1)
            {//По отмеченным записям
                ResetCurrent();

                // A copy, because removing from LogRows while the lazy SelectedRows filter is
                // enumerating it would throw.
                var sr = new List<WIWOLogRow>(SelectedRows);
                foreach (WIWOLogRow itm in sr)
                {
                    _model.DeleteWIWOLogRow(itm.Barcode, itm.TimeScan);
                    LogRows.Remove(itm);
                }

                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (string pkStr in docsPK)
                        _model.DeletePKDB(pkStr);
                    ParentDlg.ReloadPKPage();
                }
            }
            else if (delLogType == 2) {
                ResetCurrent();
                _model.DeleteLog();
                LogRows.Clear();
                ParentDlg.ReloadPKPage();
            }

            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            // A forced reload rebuilds the window from row 0, whatever the scroll position was.
            ReloadLog(true);
        }

        void OnBtFind(object sender, EventArgs e) {
            // Each press shows or hides the search box.
            if (LogRows != null && LogRows.Count > 0)
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!",
                                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }

        //Проверить доступность редактирования журнала
        public void EnableDisable()
        {
            var job = _model.WIWOModel.ProcData;
            // Once the job has ended, delete is hidden and the change button only views rows.
            btDelete.IsVisible = !job.IsEnded;
            btChange.ImageSource = job.IsEnded ? "View.png" : "Change.png";
        }

        #endregion

        #region -- LoadLog --
        //Максимальный номер строки
        int _maxRowNum
        {
            get
            {
                // Highest row number, one less than the model's value and at least 0. For example,
                // 250 gives 249, and 0 gives 0.
                return Math.Max(0, _model.GetMaxLogRowNum() - 1);
            }
        }

        public void ReloadLog()
        {
            ReloadLog(false);
        }

        public void ReloadLog(bool reloadByModel)
        {
            // Reloads only when the model asks for it or the caller forces it.
            if (_model.IsReloadLog || reloadByModel)
            {
                LogRowsView.BeginRefresh();
                LogRows = new System.Collections.ObjectModel.ObservableCollection<WIWOLogRow>(GetRows());
                LogRowsView.EndRefresh();
                // The scan page's totals are refreshed after each real reload.
                ParentDlg.ScanPage.ShowPriceAll();
            }
        }

        List<WIWOLogRow> GetRows() {
            return GetRows(0);
        }

        List<WIWOLogRow> GetRows(int startRowNum)
        {
            // Reads at most MaxRowShow rows from startRowNum, bounded by the highest row number.
            return _model.GetLogRows(startRowNum, _maxRowNum, MaxRowShow);
        }

        List<WIWOLogRow> GetRows(int startRowNum, int countToRead)
        {
            return _model.GetLogRows(startRowNum, _maxRowNum, countToRead);
        }

        void OnItemAppearing(object sender, ItemVisibilityEventArgs e) {
            // Compares with the last row that appeared: after 40, row 39 means scrolling up and
            // row 41 means scrolling down. The same number counts as up.
            int rowNum = ((WIWOLogRow)e.Item).NumRow;
            //Определяем в какую сторону идет перемещение
            bool toDown = true;
            if (_lastAppearedLogNum >= rowNum)
                toDown = false;
            // A chunk loads only when the row that appears is the first or last row in the window.
            _lastAppearedLogNum = rowNum;
            //Если добрались до одной из границ, то надо грузить еще запись
            if ((toDown && rowNum == LogRows[LogRows.Count - 1].NumRow) ||
                                        (!toDown && rowNum == LogRows[0].NumRow))
                LoadLog(rowNum, toDown);
        }


        //Подгрузка записей в журнал
        void LoadLog(int appearRowNum, bool isToDown) {
            if (LogRows != null)
            {
                // Row numbers at the edges of the window.
                int topInLogRow = LogRows[0].NumRow;
                int bottomInLogRow = LogRows[LogRows.Count - 1].NumRow;

                // The downward branch also needs rows after the bottom of the window; otherwise
                // nothing loads.
                if (isToDown && bottomInLogRow <= appearRowNum)
                {//Если мы скроллом уперлись в самый низ, то надо подгружать(Приход)
                    //Определяем последнюю строку из тех что есть в базе
                    int maxRowNum = _maxRowNum;
                    //Если в журнале не все записи и мы уперлись в низ
                    if (maxRowNum > bottomInLogRow)
                    {//Необходимо догрузить требуемый объём данных
                        try
                        {
                            EnableDisableLoading(false);
                            // Reads rows after the one that appeared, up to MaxRowShow of them.
                            var rows = GetRows(appearRowNum + 1);
                            if (rows.Count > 0)
                            {
                                // Drops as many rows from the top as were read when appearRowNum -
                                // MaxRowShow is larger than the batch and the batch does not end
                                // at the last row. For example, appear 2500, MaxRowShow 1000 and
                                // 1000 rows read: 1500 > 1000, so 1000 top rows go.
                                if (appearRowNum - MaxRowShow > rows.Count)
                                {
                                    if (maxRowNum != rows[rows.Count - 1].NumRow)
                                    {//Если последняя строка не в самом конце, то оставляем последнюю в списке
                                        for (int i = 0; i < rows.Count; i++)
                                        {
                                            LogRows.Remove(LogRows[0]);
                                        }
                                    }
                                }

                                foreach (WIWOLogRow row in rows)
                                    LogRows.Add(row.Copy());
                            }

                            // Keeps the row that appeared at the bottom of the view, so the list
                            // does not jump.
                            ScrollToRowNum(appearRowNum, ScrollToPosition.End);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
                    }
                }
                else if (!isToDown && appearRowNum <= topInLogRow && topInLogRow > 0)
                {//Если мы скроллом уперлись в самый верх, то надо подгружать(Расход)
                    try
                    {
                        //Выключаем отображение журнала
                        EnableDisableLoading(false);
                        //Определяем до какой строки делать запись
                        int startRow = appearRowNum - MaxRowShow - 1;
                        // Start row for the batch, clamped to 0. For example, appear 300 with
                        // MaxRowShow 1000 gives -701 → 0, so 300 rows are read. Appear 1500 gives
                        // 499 and 1001 rows.
                        if (startRow < 0)
                            startRow = 0;
                        int needLoadCount = appearRowNum - startRow;
                        var rows = GetRows(startRow, needLoadCount);

                        // Inserting from the end of the batch at index 0 keeps the rows in
                        // ascending order.
                        for (int i = rows.Count - 1; i >= 0; i--)
                        {
                            LogRows.Insert(0, rows[i]);
                        }

                        // Drops as many rows from the bottom as were added when the rows held
                        // before the insert exceed appearRowNum + MaxRowShow.
                        if (( appearRowNum + MaxRowShow ) < ( LogRows.Count - rows.Count ))
                        {
                            for (int i = 0; i < rows.Count; i++)
                            {
                                LogRows.Remove(LogRows[LogRows.Count - 1]);
                            }
                        }

                        // Keeps the row that appeared at the top of the view.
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
        /// While false, the list ignores input and the spinner runs. Callers put the true call in a
        /// finally block so an exception cannot leave the list locked.
        /// </summary>
        void EnableDisableLoading(bool isEnable)
        {
            LogRowsView.IsEnabled = isEnable;
            LoadingIndicator.IsVisible = !isEnable;
            LoadingIndicator.IsRunning = !isEnable;
        }

        void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            try
            {
                // SingleOrDefault throws if two rows share a number; the catch then skips the
                // scroll.
                WIWOLogRow findRow = LogRows.SingleOrDefault(x => x.NumRow == rowNum);
                if (findRow != null)
                {
                    LogRowsView.ScrollTo(findRow, scp, false);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region -- Find --
        void OnFind(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Выберите строку поиска", "Внимание!",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Определяем с какой строки начать поиск
            int startFindRow = -1;
            // The search starts after the current row, or with -1 when no row is current.
            if (_currentItem != null)
                startFindRow = _currentItem.NumRow;

            FindInLog(ctrlFind.Text.Trim(), startFindRow);
        }

        // Поиск
        void FindInLog(string findText, int startFindRow)
        {
            // The current row is cleared first, so a failed search leaves no current row.
            // FindInLog(bc) uses this to detect failure.
            ResetCurrent();

            int findRowNum = _model.FindInLogWIWO(findText, startFindRow, _maxRowNum, MaxRowShow);
            if (findRowNum >= 0)
            {
                // If the found row is outside the window, the window is rebuilt from the row
                // before it, and the row is marked again.
                if (!SetFinded(findRowNum))
                {//Загружаем данные в виде пачки для перехода на строку найденную
                    LogRows.Clear();
                    LogRows = new System.Collections.ObjectModel.ObservableCollection<WIWOLogRow>(GetRows(findRowNum - 1));
                    SetFinded(findRowNum);
                }
            }
        }

        //Выделить найденную строку
        bool SetFinded(int findRowNum) {
            // Marks the row and scrolls it to the top, unless it lies among the last
            // visible-rows-count rows. For example, with a max of 249 and 8 visible rows, row 240
            // goes to the top, and row 241 is only made visible.
            var findRow = LogRows.SingleOrDefault(x => x.NumRow == findRowNum);
            if (findRow != null)
            {
                if (!findRow.IsCurrent)
                    findRow.ChangeCurrent();
                _currentItem = findRow;
                //Отображаем запись
                LogRowsView.ScrollTo(findRow, findRowNum < (_maxRowNum - _VisibleRowsCount) ?
                                                                            ScrollToPosition.Start :
                                                                            ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }
        #endregion

        #region -- OvnerInterface --

        //Поиск по штрихкоду заново
        public bool FindInLog(string bc)
        {
            // The barcode is turned into an article key and searched from the start of the log.
            var keyBC = _model.WIWOModel.MainModel.GetBCArticleKey(bc);
            FindInLog(keyBC, -1);
            // Success means the search left a current row, which only SetFinded sets.
            if (_currentItem == null || !_currentItem.IsCurrent)
            { //Error - штрихкод не найден
                MessageBox.Show(string.Format("Элемент журнала с штрихкодом {0} не найден!", keyBC), "Внимание!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        #endregion

        #region -- Кнопки дополнительного окна --

        /// <summary>
        /// Hides the confirm bar and the row checkboxes again.
        /// </summary>
        void OnCancelDel(object sender, EventArgs e) {
            ShowBottom(false);
        }

        //Удаление строк
        void OnConfirmDel(object sender, EventArgs e) {
            if (LogRows == null || LogRows.Count == 0)
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!",
                                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
            {
                if (_logDeleteDlg == null)
                {
                    // The dialog gets the current row and the checked rows. Its callback closes
                    // the modal, frees the field, and runs DeleteLog unless Item1 is -1. Item1 is
                    // the delete type and Item2 the document keys.
                    _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (sndr, selData) =>
                    {
                        Navigation.PopModalAsync();
                        _logDeleteDlg = null;
                        //Определили способ удаления
                        if (selData.Item1 != -1)
                            DeleteLog(selData.Item1, selData.Item2);
                    });
                    // Not awaited; the field guard above stops a second dialog.
                    Navigation.PushModalAsync(_logDeleteDlg);
                }
            }
        }


        //Отобразить нижние кнопки
        void ShowBottom(bool isShowDel)
        {
            // The confirm bar and the normal buttons are shown in turn, and the checkboxes show
            // only while the confirm bar does.
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;
            //Если нижние кнопки показываем - это значит мы хотим удалять записи в журнале
            //Поэтому должны отобразить чекбоксы для пометки на удаление
            if (LogRows != null && LogRows.Count > 0)
            {
                foreach (WIWOLogRow itm in LogRows)
                    itm.IsShowCheck = isShowDel;
            }
        }
        #endregion
    }
}
