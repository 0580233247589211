/*
 * Shows a document's specification rows in a list, keeps one row marked as current, and lets the
 * user find rows by search text. SetModel must run before the other methods, because it stores the
 * model that ReloadSpec and the searches read, and it sizes the list rows. ReloadSpec loads rows
 * from the model when the parent dialog asks for it, then marks the row that matches the log
 * page's current item. OnFind and the cell tap handler change the current row through CurrentItem,
 * which keeps each row's IsSelected flag in step.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.DISC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCProcPageSpec : ContentPage
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// Модель представления
        /// </summary>
        private DISCProcModel _model = null;

        /// <summary>
        /// Текущий выбранный элемент спецификации
        /// </summary>
        private DISCSpecRow _currentItem = null;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Родительский диалог обработки документа
        /// </summary>
        public DISCProcDlg ParentDlg
        {
            // The cast throws if the page sits in a parent of another type; ReloadSpec relies on
            // this parent for its reload flag and log page.
            get => (DISCProcDlg)base.Parent;
        }

        /// <summary>
        /// Текущий выделенный элемент спецификации
        /// </summary>
        public DISCSpecRow CurrentItem
        {
            get => _currentItem;
            // The old row's flag is cleared before the new one is flagged, so at most one row is
            // marked through this property; assigning null only clears the old flag.
            set
            {
                if (_currentItem != null)
                {
                    _currentItem.IsSelected = false;
                }
                _currentItem = value;
                if (_currentItem != null)
                {
                    _currentItem.IsSelected = true;
                }
            }                
        }

        /// <summary>
        /// Коллекция элементов спецификации
        /// </summary>
        public ObservableCollection<DISCSpecRow> SpecRows
        {
            // Returns whatever collection is bound to the list, so it is null until ReloadSpec
            // first loads rows.
            get => (SpecRowsView.ItemsSource as ObservableCollection<DISCSpecRow>);
            set => SpecRowsView.ItemsSource = value;
        }
            
        #endregion
       
        #region CONSTRUCTOR

        public DISCProcPageSpec()
        {
            InitializeComponent();
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Инициализация формы
        /// </summary>
        /// <param name="model"></param>
        public void SetModel(DISCProcModel model)
        {
            _model = model;

            SpecRowsView.SeparatorColor = Controls.BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            // Uneven rows are off so that the fixed RowHeight below applies to every row; for
            // example, a TextHeight of 20 gives rows 70 high.
            SpecRowsView.HasUnevenRows = false;
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 3.5);
        }

        /// <summary>
        /// Перезагрузка спецификации
        /// </summary>
        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // Clearing the current item first drops the IsSelected flag of a row in the
                // collection that is about to be replaced.
                CurrentItem = null;
                SpecRows = new ObservableCollection<DISCSpecRow>(_model.GetSpec());
            }

            // установка текущей строки
            var logCurrentItem = ParentDlg.LogPage.CurrentItem;
            if (logCurrentItem != null && SpecRows != null)
            {
                foreach (var spc in SpecRows)
                {
                    // Because && binds tighter than ||, a row matches in two cases: its GoodsID
                    // and its Article both equal the log item's Article, or its GoodsID equals the
                    // log item's Barcode. The first match wins.
                    if (spc.GoodsID == logCurrentItem.Article
                        && spc.Article == logCurrentItem.Article
                        || spc.GoodsID == logCurrentItem.Barcode)
                    {
                        SpecRowsView.SelectedItem = spc;
                        CurrentItem = spc;
                        return;
                    }
                }
            }
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Нажатие в режиме просмотра
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var grid = (StackLayout)sender;
                    if (grid != null)
                    {
                        // The tapped layout is expected two levels below the ViewCell. Any
                        // exception here, such as a failed cast when that nesting differs, is
                        // caught and ignored, and the current row stays as it was.
                        var viewCell = (ViewCell)grid.Parent.Parent;
                        if (viewCell.View != null)
                        {
                            var spc = viewCell.BindingContext as DISCSpecRow;
                            CurrentItem = spc;
                            SpecRowsView.SelectedItem = spc;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Обработка нажатия кнопки ПОИСК
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFind(object sender, EventArgs e)
        {
            // Input made only of whitespace counts as empty and stops the search with a warning.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK,
                   MessageBoxIcon.Exclamation);
                return;
            }

            // When nothing is found this assigns null, which also clears the flag on the
            // previously current row.
            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
                return;
            }

            MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!",
                "Внимание!", MessageBoxButtons.OK,
                 MessageBoxIcon.Asterisk);
        }        

        /// <summary>
        /// Поиск в спецификации по строке поиска
        /// </summary>
        /// <returns></returns>
        private DISCSpecRow FindInSpec()
        {
            // The search is circular and starts just after the current row. With five rows and the
            // current one at index 2, it checks rows 3 and 4, then 0, 1 and finally 2 itself. With
            // no current row, it checks index 1 onward first and index 0 last.
            int currInd = 0;
            if (_currentItem != null)
            {
                currInd = SpecRows.IndexOf(_currentItem);
            }            

            string item = ctrlFind.Text.Trim();
            for (int i = currInd + 1; i < SpecRows.Count; i++)
            {
                var disc = SpecRows[i];
                if (disc.FindRow(item))
                {
                    return disc;
                }
            }

            for (int i = 0; i <= currInd && i < SpecRows.Count; i++)
            {
                var disc = SpecRows[i];
                if (disc.FindRow(item))
                {
                    return disc;
                }
            }

            // Проверка поиска по штрихкоду или артикулу из справочника
            if (FindInSpec(item, false))
            {
                // On success the barcode/article lookup has already set CurrentItem and scrolled
                // to it, so that row is returned.
                return CurrentItem;
            }

            return null;
        }

        /// <summary>
        /// Поиск ДИСК строки
        /// </summary>
        /// <param name="b">объект</param>
        /// <param name="isShowMess">показывать ли сообщение об ошибке</param>
        /// <returns></returns>
        public bool FindInSpec(string b, bool isShowMess)
        {
            string typeSearchDesc = "Штрихкод";
            // Получаем ключ штрихкода
            string bcKey = _model.DISCModel.MainModel.GetBCArticleKey(b);
            // The key is searched as a barcode unless the database knows it; in that case its
            // article is searched instead.
            string bcSrc = bcKey;
            // Определение артикула
            SmtBarCodeData bcDesc = _model.DISCModel.MainModel.GetBCDataDB(bcKey);
            if (bcDesc != null)
            {
                typeSearchDesc = "Артикул";
                bcSrc = bcDesc.Article;
            }

            // An empty key or article skips the scan and goes straight to the not-found path.
            if (!string.IsNullOrEmpty(bcSrc))
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    var disc = SpecRows[i];
                    if (typeSearchDesc == "Штрихкод" && disc.FindRowBarcode(bcSrc) || typeSearchDesc == "Артикул" && disc.FindRowArticle(bcSrc))
                    {
                        // Only CurrentItem is set here, not the list's SelectedItem, so the row is
                        // flagged and scrolled into view but not selected in the list.
                        this.CurrentItem = disc;
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
                        return true;
                    }
                }
            }

            if (isShowMess)
            {
                // The message names the barcode key even when the search was by article.
                MessageBox.Show($"Элемент спецификации с штрихкодом {bcKey} не найден!",
                    "Внимание!", MessageBoxButtons.OK,
                     MessageBoxIcon.Asterisk);
            }

            return false;
        }

        /// <summary>
        /// Поиск ДИСК строки
        /// </summary>
        /// <param name="b">объект</param>
        /// <returns></returns>
        public bool FindInSpec(string b)
        {
            // This overload always tells the user when no row is found.
            return FindInSpec(b, true);
        }

        #endregion
    }
}
