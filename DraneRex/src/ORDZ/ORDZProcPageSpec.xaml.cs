/*
 * Shows an order's specification rows in a list view. The user can pick a row to edit its quantity
 * in a modal dialog, or search the rows by text or by barcode. SetModel must run before any other
 * member, since they all read _model. Taps and searches select a row through CurrentItem, which
 * moves the IsSelected flag from the old row to the new one. When the quantity dialog closes, the
 * new quantity is copied to the row with the same NumRow on the parent dialog's goods page, and
 * that row is highlighted there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORDZ
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZProcPageSpec : ContentPage
    {
        #region Data
        /// <summary>Модель данных</summary>
        private ORDZProcModel _model;
        /// <summary>Текущая строка товара</summary>
        private ORDZGoodRow _currentItem;
        /// <summary>Диалог количества заказа</summary>
        private ORDZInputQuantityDlg _selQtyDlg;
        #endregion

        #region Properties
        /// <summary>Возвращает основной диалог</summary>
        public ORDZProcDlg ParentDlg { get { return (ORDZProcDlg)Parent; } }

        /// <summary>Текущая строка товара</summary>
        public ORDZGoodRow CurrentItem
        {
            get
            {
                return _currentItem;
            }
            set
            {
                // Clears the flag on the previous row before switching, so only the row held here
                // is flagged through this setter. Assigning null just deselects.
                if (_currentItem != null)
                    _currentItem.IsSelected = false;
                _currentItem = value;
                if (_currentItem != null)
                    _currentItem.IsSelected = true;
            }
        }

        /// <summary>Строки спецификации</summary>
        public ObservableCollection<ORDZGoodRow> SpecRows
        {
            // Yields null when ItemsSource is not an ObservableCollection of rows.
            get { return SpecRowsView.ItemsSource as ObservableCollection<ORDZGoodRow>; }
            set { SpecRowsView.ItemsSource = value; }
        }
        #endregion

        #region Constructor
        /// <summary>Конструктор</summary>
        public ORDZProcPageSpec()
        {
            InitializeComponent();
        }

        /// <summary>Установить модель и настроить контролы</summary>
        public void SetModel(ORDZProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            // Uneven rows are turned off so every cell uses the fixed height below, four text
            // heights. For example, a TextHeight of 20 gives rows 80 high.
            SpecRowsView.HasUnevenRows = false;
            SpecRowsView.RowHeight = System.Convert.ToInt32(model.BaseControl.TextHeight * 4);
        }
        #endregion

        #region Events
        /// <summary>Нажата строка спецификации</summary>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var stackLayout = (StackLayout)sender;
                    if (stackLayout != null)
                    {
                        // Expects the tapped StackLayout to sit two levels below its ViewCell. If
                        // the template differs, the cast throws and the empty catch turns the tap
                        // into a no-op.
                        var viewCell = (ViewCell)stackLayout.Parent.Parent;
                        if (viewCell.View != null)
                        {
                            var goodRow = viewCell.BindingContext as ORDZGoodRow;
                            CurrentItem = goodRow;
                            // Keeps the list view's own selection in step with CurrentItem.
                            if (SpecRowsView.SelectedItem != goodRow)
                                SpecRowsView.SelectedItem = goodRow;
                            // A tap has no barcode, so the dialog gets null scan data.
                            OnSelectListView(null);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Выбрали строку вызываем диалог ввода количества</summary>
        /// <param name="bcData">Данные штрих-кода</param>
        private bool OnSelectListView(SmtBarCodeData bcData)
        {
            // The non-null dialog field blocks a second dialog while one is open. The close
            // callback clears it.
            if (_selQtyDlg == null && CurrentItem != null)
            {
                _selQtyDlg = new ORDZInputQuantityDlg(_model, CurrentItem, bcData, (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    _selQtyDlg = null;
                    // Runs when the dialog closes. It finds the goods page row by NumRow.
                    // SingleOrDefault throws if two rows share a number.
                    var importRow = ParentDlg.GoodsPage.GoodRows.SingleOrDefault(x => x.NumRow == CurrentItem.NumRow);
                    if (importRow != null)
                    {
                        importRow.Quantity = CurrentItem.Quantity;
                        importRow.OnPropertyChanged(nameof(ORDZGoodRow.QuantityStrVal));
  
                        ParentDlg.GoodsPage.SetFinded(importRow.NumRow);
                         
                    }

                    // A zero quantity asks for a reload, but ReloadSpecList rebuilds only if the
                    // model has set IsNeedReloadSpec.
                    if (CurrentItem.Quantity == decimal.Zero)
                    {
                        ReloadSpecList();
                    }
                });
                Navigation.PushModalAsync(_selQtyDlg);
            }
            // The result is false on every path.
            return false;
        }

        /// <summary>Весовой штрих-код</summary>
        /// <param name="barcode">Штрих-код</param>
        /// <returns>Истина - если это весовой штрих-код</returns>
        private bool IsWeight(string barcode)
        {
            return _model.MainModel.IsWeight(barcode);
        }
        #endregion

        #region Functions
        /// <summary>Загрузить строки спецификации</summary>
        public void ReloadSpecList()
        {
            // The model's flag gates the rebuild and is reset afterwards, so repeated calls do
            // nothing until the model sets it again.
            if (_model.IsNeedReloadSpec)
            {
                CurrentItem = null;
                SpecRowsView.BeginRefresh();
                SpecRows = new ObservableCollection<ORDZGoodRow>(GetRows());
                SpecRowsView.EndRefresh();
                _model.IsNeedReloadSpec = false;
                // Restores the selection to the row that is current on the goods page, if that row
                // is in the new list.
                if (ParentDlg.GoodsPage.CurrentItem != null)
                {
                    var goodRow = SpecRows.SingleOrDefault(x => x.NumRow == ParentDlg.GoodsPage.CurrentItem.NumRow);
                    if (goodRow != null)
                        SetFinded(goodRow.NumRow);
                }
            }
        }

        /// <summary>Список строк заказа</summary>
        private List<ORDZGoodRow> GetRows()
        {
            return _model.GetSpec();
        }

        /// <summary>Выбрали поиск в списке спецификации</summary>
        private void OnFind(object sender, EventArgs e)
        {
            // A query of only spaces counts as empty.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Выберите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The search starts from the current row's number, or -1 when nothing is selected. The
            // model decides how startRow is used.
            var startRow = _currentItem != null ? _currentItem.NumRow : -1;
            FindInSpecList(ctrlFind.Text.Trim(), startRow, false);
        }

        /// <summary>Поиск в списке спецификации</summary>
        /// <param name="findText">Искать</param>
        /// <param name="startRow">Номер стартовой строки</param>
        /// <param name="isfull">Полное совпадение</param>
        private void FindInSpecList(string findText, int startRow, bool isfull)
        {
            // Clearing first means a failed search leaves nothing selected. The barcode overload
            // relies on this.
            CurrentItem = null;
            var findrow = _model.FindInSpecORDZ(startRow, findText, isfull);
            if (findrow >= 0)
            {
                // The row the model found may be missing from the displayed collection. In that
                // case the list is rebuilt from the model and the lookup is tried once more.
                if (!SetFinded(findrow))
                {
                    SpecRows.Clear();
                    SpecRowsView.BeginRefresh();
                    SpecRows = new ObservableCollection<ORDZGoodRow>(GetRows());
                    SpecRowsView.EndRefresh();
                    SetFinded(findrow);
                }
            }
        }

        /// <summary>Поиск строки в спецификации и программиуем выдиление</summary>
        /// <param name="findRowNum">Строка товара</param>
        /// <returns>Истина - если нашли строку</returns>
        private bool SetFinded(int findRowNum)
        {
            // SingleOrDefault throws if two rows share a NumRow.
            var goodRow = SpecRows.SingleOrDefault(x => x.NumRow == findRowNum);
            if (goodRow != null)
            {
                // Scrolls without animation until the row is visible, then selects it.
                SpecRowsView.ScrollTo(goodRow, ScrollToPosition.MakeVisible, false);
                CurrentItem = goodRow;
                return true;
            }
            return false;
        }

        /// <summary>Поиск в списке спецификации</summary>
        public bool FindInSpecList(string barcode)
        {
            var articleKey = _model.ORDZModel.MainModel.GetBCArticleKey(barcode);
            // Looks for an exact match on the article key taken from the barcode, starting at row
            // 0. Success is judged only by whether CurrentItem ended up set.
            FindInSpecList(articleKey, 0, true);
            if (_currentItem == null)
            {
                // The message shows the article key, not the raw barcode.
                MessageBox.Show(string.Format("Товар с штрихкодом {0} не найден!", articleKey), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            } 
            return true;
        }
        #endregion
    }
}
