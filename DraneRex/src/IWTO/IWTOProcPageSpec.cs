/*
 * A Xamarin.Forms page that lists the specification rows of its parent processing dialog and lets
 * the user pick, search and sort them. SetModel has to run before ReloadSpec or any search,
 * because those read the model it stores. ReloadSpec refills the list only when the parent dialog
 * has raised its reload flag, then reapplies the current sort and clears the flag. Tapping a row
 * selects it and opens a barcode or quantity dialog, depending on how many barcodes its article
 * has. Each dialog's callback closes it and either hands the barcode to the parent's scan page or
 * reloads the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOProcPageSpec : ContentPage
    {
        #region Свойства

        /// <summary>
        /// Родительский диалог
        /// </summary>
        public IWTOProcDlg ParentDlg { get { return (IWTOProcDlg)Parent; } }

        /// <summary>
        /// Stored by SetModel and null until then, so ReloadSpec, the row tap handler and the
        /// searches fail with NullReferenceException if called earlier.
        /// </summary>
        private IWTOProcModel _model;

        /// <summary>
        /// Текущий элемент
        /// </summary>
        IWTOSpecRow _currentItem;
        /// <summary>
        /// The setter keeps at most one row flagged IsSelected by clearing the flag on the old row
        /// before setting it on the new one; assigning null just clears the old flag.
        /// </summary>
        public IWTOSpecRow CurrentItem
        {
            get { return _currentItem; }
            set
            {
                if(_currentItem != null)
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
        /// Список строк
        /// </summary>
        public ObservableCollection<IWTOSpecRow> SpecRows
        {
            // Yields null while ItemsSource is unset or holds another collection type, which is
            // why SortSpec checks for null first.
            get { return SpecRowsView.ItemsSource is ObservableCollection<IWTOSpecRow> ? (ObservableCollection<IWTOSpecRow>)SpecRowsView.ItemsSource : null; }
            set
            {
                SpecRowsView.ItemsSource = value;
                // The count is copied only at assignment, so rows added to the same collection
                // later do not update lSort.Positions.
                lSort.Positions = value == null ? 0 : value.Count;
            }
        }
        #endregion Свойства

        #region Поля
        /// <summary>
        /// Each field is non-null only while its modal dialog is open; OnSelectListView checks them
        /// so repeated taps cannot push a second dialog.
        /// </summary>
        IWTOSelectBarcodeDlg _selBCDlg;
        IWTOSelectQuantityDlg _selQtyDlg;
        #endregion Поля

        #region Конструктор
        /// <summary>
        /// Конструктор
        /// </summary>
        public IWTOProcPageSpec()
        {
            InitializeComponent();
        }
        #endregion Конструктор

        #region Методы
        /// <summary>
        /// Установка модели
        /// </summary>
        /// <param name="model"></param>
        public void SetModel(IWTOProcModel model)
        {
            _model = model;

            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Row height is four text heights, rounded by Convert.ToInt32; for example TextHeight
            // 12.3 gives 49.2, so rows are 49 units high.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 4);
        }

        /// <summary>
        /// Перезагрузить спецификацию
        /// </summary>
        public void ReloadSpec()
        {
            // Without the flag the current rows and selection are kept, so calling this on every
            // page appearance is cheap.
            if (ParentDlg.IsNeedReloadSpec)
            {
                // Cleared first so the old row loses its IsSelected flag and no reference to a row
                // from the discarded list survives.
                CurrentItem = null;
                var list = _model.GetSpec();
                SpecRows = new ObservableCollection<IWTOSpecRow>(list);
                // The freshly loaded rows are re-sorted by the label the sort control currently
                // shows, so a reload keeps the user's chosen order.
                SortSpec(lSort.SortString);
                ParentDlg.IsNeedReloadSpec = false;
            }
        }

        /// <summary>
        /// Обработчик события при нажатии на область ячейки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // Any exception from these casts, including a sender that is not a
                    // StackLayout, is swallowed by the empty catch, so the tap is simply ignored.
                    var box = (StackLayout)sender;
                    if (box != null)
                    {

                        // Relies on the tapped layout sitting exactly two levels below its
                        // ViewCell in the row template.
                        var cell = (ViewCell)box.Parent.Parent;
                        if (cell.View != null)
                        {
                            var row = cell.BindingContext as IWTOSpecRow;
                            CurrentItem = row;
                            // Keeps the ListView's own selection in step with CurrentItem so the
                            // highlighted row matches the row acted on.
                            if (SpecRowsView.SelectedItem != row)
                                SpecRowsView.SelectedItem = row;
                            OnSelectListView();
                        }
                    }
                }
                return;
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Обработка выбора позиции спецификации
        /// </summary>
        private bool OnSelectListView()
        {
            // Acts only when no barcode dialog is open, a row is chosen and the process is not
            // ended; the method returns false in every case.
            if (_selBCDlg == null && CurrentItem != null && !_model.ProcData.IsEnded)
            {
                ServiceFunc.PlayButtonClick();
                // The number of barcodes found picks the branch: several open a barcode chooser,
                // exactly one opens the quantity dialog for it, and none fall back to the article
                // itself.
                var smts = _model.IWTOModel.MainModel.GetArticleBarcodesBD(CurrentItem.Article, string.Empty, false);
                if(smts != null && smts.Count > 1)
                {
                    _selBCDlg = new IWTOSelectBarcodeDlg(_model, CurrentItem, smts,
                    (object sndr, Smt_Barcode ev) =>
                    {
                        // Closing the dialog and clearing the field first lets the next tap open a
                        // new one.
                        Navigation.PopModalAsync();
                        _selBCDlg = null;
                        // For a marked row that is not OSU, while marked goods are being moved,
                        // the chosen barcode goes to the scan page instead of reloading the list.
                        if (ev != null && MainActivity.Instance.IsMarkMoving && CurrentItem.IsMarked && !CurrentItem.IsOSU)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, ev.Barcode);
                            return;
                        }

                        if (ev != null)
                        {
                            ReloadSpec();
                        }
                        return;

                    });

                    Navigation.PushModalAsync(_selBCDlg);
                }
                else if (smts != null && smts.Count == 1 && _selQtyDlg == null)
                {
                    _selQtyDlg = new IWTOSelectQuantityDlg(_model, CurrentItem, smts[0],
                    (object sndr, Smt_Barcode ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selQtyDlg = null;
                        if (ev != null && MainActivity.Instance.IsMarkMoving && CurrentItem.IsMarked && !CurrentItem.IsOSU)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, ev.Barcode);
                            return;
                        }

                        if (ev != null)
                        {
                            ReloadSpec();
                        }
                        return;

                    });

                    Navigation.PushModalAsync(_selQtyDlg);
                }
                else if (smts == null || smts.Count == 0)
                {
                    if (_selQtyDlg == null)
                    {
                        // With no barcodes, a marked row in marking mode sends the article text to
                        // the scan page as if it had been scanned.
                        if (MainActivity.Instance.IsMarkMoving && CurrentItem.IsMarked)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, CurrentItem.Article);
                        }
                        else
                        {
                            // Otherwise a barcode is built from the article with quantity 1, so
                            // the quantity dialog can still be used.
                            Smt_Barcode bc = new Smt_Barcode
                            {
                                Type = 0,
                                Barcode = CurrentItem.Article,
                                Quantity = 1,
                            };
                            _selQtyDlg = new IWTOSelectQuantityDlg(_model, CurrentItem, bc,
                            (object sndr, Smt_Barcode ev) =>
                            {
                                Navigation.PopModalAsync();
                                _selQtyDlg = null;
                                if (ev != null)
                                {
                                    ReloadSpec();
                                }
                                return;
                            });

                            Navigation.PushModalAsync(_selQtyDlg);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Обработка нажатия на кнопку поиска
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //Обработка нажатия на кнопку поиска по спецификации (прокручивает выделенную строку на позицию с заданным артикулом (или кодом ШК))
            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
            }
            else
            {
                MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Найти строку в спецификации по введенной строке посика
        /// </summary>
        /// <returns></returns>
        private IWTOSpecRow FindInSpec()
        {
            // Searching resumes after the current row and wraps round; with five rows and the
            // current one at index 2 it checks 3, 4, then 0, 1, 2. When nothing is selected, from
            // stays 0, so index 0 is checked only in the second loop.
            int from = 0;
            if (_currentItem != null)
            {
                from = SpecRows.IndexOf(_currentItem);
            }

            string str = ctrlFind.Text.Trim();
            // The text is also treated as a barcode, and each row is tested both against the raw
            // text and against the article that barcode maps to.
            string art = _model.IWTOModel.MainModel.GetArticleByBarcodeBD(str);
            for (int i = from + 1; i < SpecRows.Count; i++)
            {
                var row = SpecRows[i];
                if (row.FindRow(str))
                {
                    return row;
                }

                if (!string.IsNullOrEmpty(art) && row.FindRow(art))
                {
                    return row;
                }
            }

            for (int i = 0; i <= from && i < SpecRows.Count; i++)
            {
                var row = SpecRows[i];
                if (row.FindRow(str))
                {
                    return row;
                }

                if (!string.IsNullOrEmpty(art) && row.FindRow(art))
                {
                    return row;
                }
            }
            // The last resort is the barcode-key lookup without a message; when it succeeds it has
            // already set CurrentItem and scrolled to it.
            if (FindInSpec(str, false)) return CurrentItem;
            return null;
        }

        /// <summary>
        /// Найти строку в спецификации по введенному штрихкоду с возможным выводом сообщения о ненайденном коде штрихкода к артикулу
        /// </summary>
        /// <param name="b">Штрихкод</param>
        /// <param name="isShowMess">Выводить ли сообщение</param>
        /// <returns></returns>
        public bool FindInSpec(string b, bool isShowMess)
        {
            // The input is first reduced to an article key, and the specification is searched only
            // when barcode data exists for that key; the row is matched against the article from
            // that data.
            string art = _model.MainModel.GetBCArticleKey(b);
            string artKey = art;
            SmtBarCodeData bcData = _model.IWTOModel.MainModel.GetBCDataDB(art);
            if (bcData != null)
            {
                artKey = bcData.Article;
                // Unlike the text search, this scan always starts at the first row and stops at
                // the first match.
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    var row = SpecRows[i];
                    if (row.FindRow(artKey))
                    {
                        CurrentItem = row;
                        SpecRowsView.ScrollTo(row, ScrollToPosition.MakeVisible, false);
                        return true;
                    }
                }
            }
            if (isShowMess)
                MessageBox.Show($"Элемент спецификации с штрихкодом {art} не найден!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// A shortcut that always shows the not-found message.
        /// </summary>
        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }

        /// <summary>
        /// Сортировка списка разделов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        private void OnSort(object sender, string value)
        {
            SortSpec(value);
        }

        /// <summary>
        /// Сортировка спецификации
        /// </summary>
        private void SortSpec(string valueSort)
        {
            if (SpecRows != null)
            {
                // The labels must match the sort control's strings exactly; any other value leaves
                // the order unchanged.
                if (valueSort == "№ п/п")
                {
                    // Each branch replaces the collection, which rebinds the list and refreshes
                    // the position count; OrderBy is stable, so rows with equal keys keep their
                    // previous relative order.
                    SpecRows = new ObservableCollection<IWTOSpecRow>(SpecRows.OrderBy(x => x.NumRow));
                }
                if (valueSort == "артикул")
                {
                    SpecRows = new ObservableCollection<IWTOSpecRow>(SpecRows.OrderBy(x => x.Article));
                }
                if (valueSort == "название")
                {
                    SpecRows = new ObservableCollection<IWTOSpecRow>(SpecRows.OrderBy(x => x.Title));
                }
            }
        }

        #endregion Методы
    }
}
