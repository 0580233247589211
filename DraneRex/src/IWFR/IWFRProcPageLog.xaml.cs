/*
 * Runs a scan-log page: rows come from the model into a fixed-height list view, one row at a time
 * is made current by tapping or by text search, and rows are removed through a bottom confirm bar
 * plus a modal delete dialog. OnDelete switches the bottom bar to delete mode with row checkboxes,
 * OnConfirmDel opens the dialog, and the dialog's callback pops it and calls DeleteLog, which
 * updates the model, tells the parent to reload, and rebuilds the list. SetModel must run before
 * any member that uses _model. The two dialog fields stay non-null while their modal is open,
 * which blocks a second copy.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRProcPageLog : ContentPage
    {
        #region Свойства
        /// <summary>
        /// Setting the property resets the old row, calls ChangeCurrent on the new one (skipped for
        /// null) and only then stores it.
        /// </summary>
        public IWFRLogRow CurrentItem
        {
            get => _currentItem;
            set
            {
                // ResetCurrent reads _currentItem, so it has to run before the field is
                // overwritten.
                ResetCurrent();
                value?.ChangeCurrent();
                _currentItem = value;
            }
        }

        //Родительское окно
        public IWFRProcDlg ParentDlg => (IWFRProcDlg)Parent;

        //Список строк журнала
        public ObservableCollection<IWFRLogRow> LogRows
        {
            // The getter gives null while ItemsSource is unset or is another collection type,
            // which is why callers check LogRows for null.
            get => LogRowsView.ItemsSource as ObservableCollection<IWFRLogRow>;
            set => LogRowsView.ItemsSource = value;
        }

        //Количество строк в журнале, которые помещаются на экране
        int VisibleRowsCount => Math.Max(1, Convert.ToInt32(Math.Floor(LogRowsView.Height / LogRowsView.RowHeight)));

        //Максимальное кол-во строк, которые выводятся на экран, всегда > количества помещающихся на экране
        public int MaxRowShow => Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);

        //Выделенные строки журнала
        public IEnumerable<IWFRLogRow> SelectedRows => LogRows?.Where(x => x.IsSelect);
        #endregion

        #region Переменные
        /// <summary>
        /// MaxRowShow takes the larger of this and the visible rows plus 2; with 10 rows on screen
        /// that is Max(12, 1000) = 1000.
        /// </summary>
        public const int MAXROWSSHOW = 1000; //Максимальное кол-во строк журнала, выводимых на экран

        IWFRProcModel _model;
        IWFRLogRow _currentItem;
        /// <summary>
        /// Set in OnChange and cleared in CloseLogRowDlg; while non-null, further taps on the
        /// change button open nothing.
        /// </summary>
        IWFRLogRowDlg _logDlg;
        /// <summary>
        /// Set in OnConfirmDel and cleared in the dialog's own callback before any deletion runs.
        /// </summary>
        PROCLogDelete _logDeleteDlg;
        #endregion

        #region Создание и настройка формы
        /// <summary>
        /// Leaves _model null, so SetModel has to follow before the log is loaded or searched.
        /// </summary>
        public IWFRProcPageLog()
        {
            InitializeComponent();
            CurrentItem = null;
            _logDlg = null;
            _logDeleteDlg = null;
        }

        //Передать контейнер с данными и функциями
        public void SetModel(IWFRProcModel model)
        {
            _model = model;
            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.HasUnevenRows = false;
            // With uneven rows off, every row gets this height. For example, TextHeight 15 gives
            // 15 × 3.2 = 48. VisibleRowsCount divides the view height by this same value.
            LogRowsView.RowHeight = Convert.ToInt32(_model.BaseControl.TextHeight * 3.2);
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var rows = SelectedRows;
        }
        #endregion

        #region Работа с журналом + сохранение и сортировка журнала
        public void ReloadLog()
        {
            // The whole collection is swapped for a fresh list from the model rather than edited
            // in place, so the view always mirrors what the model now holds.
            LogRowsView.BeginRefresh();
            LogRows = new ObservableCollection<IWFRLogRow>(GetRows());
            LogRowsView.EndRefresh();
        }

        private List<IWFRLogRow> GetRows()
        {
            return _model.GetLogRows();
        }

        //Сбросить выбор строки журнала
        void ResetCurrent()
        {
            // The reference is dropped only while the row is still flagged current; otherwise
            // _currentItem keeps pointing at it.
            if (_currentItem != null)
                if (_currentItem.IsCurrent)
                {
                    _currentItem.ChangeCurrent();
                    _currentItem = null;
                }
        }

        //Выбрать строку журнала
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // The sender is the tapped layout inside the cell template, and two Parent
                    // steps up must reach the ViewCell. If the XAML nesting differs, the cast
                    // throws and the empty catch leaves the selection as it was.
                    var mas = (StackLayout)sender;
                    if (mas != null)
                    {
                        var cell = (ViewCell)mas.Parent.Parent;
                        if (cell.View != null)
                        {
                            var rowItem = cell.BindingContext as IWFRLogRow;

                            // Tapping the current row again clears it without choosing a new one.
                            // Tapping another row resets the old one and makes the tapped one
                            // current.
                            var select = (rowItem == _currentItem);
                            ResetCurrent();
                            if (!select) //Просто указание на строку
                                CurrentItem = rowItem; //Установка новой выбранной строки журнала
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        //Информация о строке - вызов окна
        void OnChange(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра/изменения", "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }

            if (_currentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра/изменения", "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }

            // This check stops repeated taps from pushing a second row dialog.
            if (_logDlg == null)
            {
                _logDlg = new IWFRLogRowDlg(_model, _currentItem);
                Navigation.PushModalAsync(_logDlg);
            }
        }

        //Закрыть окно информации о строке журнала
        public void CloseLogRowDlg()
        {
            if (_logDlg != null)
            {
                Navigation.PopModalAsync();
                _logDlg = null;
            }
        }

        //Удаление журнала - показ
        private void OnDelete(object sender, EventArgs e)
        {
            // Nothing is deleted here. The page only switches to the delete bar and shows the row
            // checkboxes.
            if (LogRows != null && LogRows.Count > 0)
            {
                ShowBottom(true);
            }
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
            }
        }

        //Удалить указанную строку журнала
        public void DeleteLog(int delLogType, List<string> docsPK)
        {
            // Type 0 is the current row, 1 the checked rows, and 2 the whole log. Any other value
            // skips to the shared tail below. For type 0, only the first key in docsPK is deleted.
            if (delLogType == 0) //текущая строка
            {
                // The row is held in a local because ResetCurrent may null _currentItem. The model
                // row is found by its Barcode and TimeScan pair.
                var txt = _currentItem;
                ResetCurrent();

                _model.DeleteIWFRLogRow(txt.Barcode, txt.TimeScan);
                LogRows.Remove(txt);

                //Если есть ПЗ, удаленные автоматически, удаляем их
                if (docsPK != null && docsPK.Count > 0)
                {
                    _model.DeletePKDB(docsPK[0]);
                    ParentDlg.ReloadPKPage();
                }
            }

            else if (delLogType == 1) //Выделенные
            {
                ResetCurrent();

                // SelectedRows is a lazy filter over LogRows. Removing rows while enumerating it
                // directly would modify the collection under the enumerator, so it is copied
                // first.
                var TemlRows = new List<IWFRLogRow>(SelectedRows); //Чтобы не было ошибки при удалении
                foreach (var row in TemlRows)
                {
                    _model.DeleteIWFRLogRow(row.Barcode, row.TimeScan);
                    LogRows.Remove(row);
                }

                //Если есть ПЗ, удаленные автоматически, удаляем их
                if (docsPK != null && docsPK.Count > 0)
                {
                    foreach (var txt in docsPK)
                        _model.DeletePKDB(txt);
                    ParentDlg.ReloadPKPage();
                }
            }

            else if (delLogType == 2) //Всё
            {
                ResetCurrent();
                // A single model call clears the entire log. The PK page reloads even though no
                // keys were passed in.
                _model.DeleteIWFRLog();
                LogRows.Clear();
                ParentDlg.ReloadPKPage();
            }

            // The shared tail flags the spec for reload, restores the main bar, hides the
            // checkboxes and rebuilds LogRows from the model, replacing the collection edited
            // above.
            ParentDlg.IsNeedReloadSpec = true;
            ShowBottom(false);
            ReloadLog(); //Перерасчет журнала
        }
        #endregion

        #region Вкладки журнала
        //Вывод строки для поиска по содержанию
        private void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                // Each press toggles the search entry. With an empty log, the entry is forced
                // hidden.
                ctrlFind.IsVisible = !ctrlFind.IsVisible;
            }
            else
            {
                MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                ctrlFind.IsVisible = false;
            }
        }

        public void EnableDisable()
        {
            // For an ended job, the delete button is hidden and the change button shows a view
            // icon.
            Smt_IWFRJob job = _model.IWFRModel.ProcData;
            btDelete.IsVisible = !job.IsEnded;
            btChange.ImageSource = (job.IsEnded) ? "View.png" : "Change.png";
        }
        #endregion

        #region Поиск
        void OnFind(object sender, EventArgs e)
        {
            // Input made only of spaces counts as empty, and the trimmed text is what gets
            // searched.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!",
                    DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return;
            }

            FindInLog(ctrlFind.Text.Trim());
        }

        void FindInLog(string findText)
        {
            if (string.IsNullOrEmpty(findText) || LogRows == null || LogRows.Count == 0)
                return;

            // The search is circular: it runs from the row after the current one to the end, then
            // wraps from the top. With 10 rows and the current row at index 3, rows 4..9 are
            // checked, then 0..4. If the current row is last, sStart wraps to 0.
            int sStart = 0;
            if (_currentItem != null)
                sStart = (LogRows.IndexOf(_currentItem) + 1) % LogRows.Count;

            //От текущего положения до конца
            for (int i = sStart; i < LogRows.Count; i++)
                if (IsFindInRow(findText, LogRows[i]))
                    return;

            //От начала до текущего положения
            for (int i = 0; i <= sStart; i++)
                if (IsFindInRow(findText, LogRows[i]))
                    return;
        }

        private bool IsFindInRow(string findText, IWFRLogRow row)
        {
            // The first matching row becomes current and is scrolled into view without animation.
            // The search stops there, so pressing Find again starts after that row and moves on to
            // the next match.
            if (row.FindRow(findText))
            {
                CurrentItem = row; //Обозначить по ходу выделить строку
                LogRowsView.ScrollTo(_currentItem, ScrollToPosition.MakeVisible, false);
                return true;
            }
            return false;
        }

        public bool FindInLogEAN(string b)
        {
            // The scanned code is turned into an article key by the main model, and that key is
            // searched as row text. A null or empty key makes FindInLog return at once.
            var found = _model.MainModel.GetBCArticleKey(b);
            FindInLog(found);
            return true;
        }
        #endregion

        #region Удаление записей
        /// <summary>
        /// Returns to the main bar without deleting. The checkboxes are hidden but their values are
        /// left as they are.
        /// </summary>
        private void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        private void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
                return;
            }

            if (_logDeleteDlg == null)
            {
                // The dialog gets the current row and the lazy SelectedRows, so the checked state
                // is read whenever the dialog enumerates it. In the callback, Item1 of -1 means
                // cancel. Otherwise Item1 is the DeleteLog type and Item2 holds the document keys.
                _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, delegate (object sndr, Tuple<int, List<string>> selData)
                {
                    Navigation.PopModalAsync();
                    _logDeleteDlg = null;

                    if (selData.Item1 != -1) //Не отмена
                        DeleteLog(selData.Item1, selData.Item2);
                });
                Navigation.PushModalAsync(_logDeleteDlg);
            }
        }

        //Нижнее меню - главное меню или меню удаления - перевод к удалению
        void ShowBottom(bool isShowDel)
        {
            // The two bars are never visible together, and every row's checkbox follows the delete
            // mode.
            BottomStackConfirmDel.IsVisible = isShowDel;
            BottomStack.IsVisible = !isShowDel;

            if (LogRows != null && LogRows.Count > 0)
                foreach (var row in LogRows)
                    row.IsShowCheck = isShowDel;
        }
        #endregion
    }
}
