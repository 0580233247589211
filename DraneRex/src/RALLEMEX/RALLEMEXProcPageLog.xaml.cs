/*
 * Code-behind for a page that lists log rows from a model in a ListView and lets the user view,
 * search, filter and delete them. SetModel must run first, because ReloadLog, DeleteLog and the
 * dialogs all use the stored model. ReloadLog rebuilds the list only when the model's
 * IsNeedReloadLog flag is set, and then clears that flag. Each modal dialog is kept in a field
 * while open, so a second tap cannot push a duplicate. The dialog's callback pops the dialog,
 * clears the field and can trigger a delete or reload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Core;

namespace DraneRex.RALLEMEX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXProcPageLog:ContentPage
    {
        private RALLEMEXProcModel _model = null;

        /// <summary>
        /// The row that was last tapped. Deleting with type 0 and the change dialogs act on this
        /// row.
        /// </summary>
        private RALLEMEXLogRow _currentItem = null;
        public RALLEMEXLogRow CurrentItem
        {
            get { return _currentItem; }
            // Clears IsCurrent on the previous row before flagging the new one, so at most one row
            // assigned through this property is marked current.
            set
            {
                if (_currentItem != null) _currentItem.IsCurrent = false;

                _currentItem = value;

                if (_currentItem != null) _currentItem.IsCurrent = true;
            }
        }

        /// <summary>
        /// Acts only while the stored row is still flagged current; otherwise the reference is kept
        /// as it is.
        /// </summary>
        private void ResetCurrent()
        {
            if (_currentItem != null && _currentItem.IsCurrent)
            {
                _currentItem.ChangeCurrent();
                _currentItem = null;
            }
        }


        public ObservableCollection<RALLEMEXLogRow> LogRows
        {
            // Returns null if ItemsSource was never set or holds a different collection type.
            get { return LogRowsView.ItemsSource as ObservableCollection<RALLEMEXLogRow>; }
            set
            {
                LogRowsView.ItemsSource = value;
            }
        }

        public IEnumerable<RALLEMEXLogRow> SelectedRows
        {
            // The query is lazy and reads LogRows each time it is enumerated. Callers that remove
            // rows while looping must copy it first.
            get
            {
                if (LogRows != null) return LogRows.Where(x => x.IsSelect);
                return null;
            }
        }


        public RALLEMEXProcPageLog()
        {
            InitializeComponent();
        }

        private PROCLogDelete _logDeleteDlg = null;

        public RALLEMEXInputQuantityDlg _qtyDlg = null;
        public RALLEMEXLogRowDlg _pcDlg = null;

        private RALLEMEXFilterDlg _filterDlg = null;

        public void SetModel(RALLEMEXProcModel model)
        {
            _model = model;

            FilterLayout.BackgroundColor = BaseControl.BtDisableColor;
            LogRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            LogRowsView.HasUnevenRows = false;
            // Fixed row height of six text lines; for example, a TextHeight of 20 gives 120.
            LogRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 6);

            ReloadLog();
        }

        public void ReloadLog()
        {
            if (_model.IsNeedReloadLog)
            {
                // Unflags the old current row before the collection is replaced, so no stale row
                // stays marked.
                CurrentItem = null;

                LogRowsView.BeginRefresh();

                // обновка списка
                bool isByOrdr, isByPriceCtrl;
                UserSettings.RALLEMEX.GetLogFilterData(out isByOrdr, out isByPriceCtrl);

                var caption = string.Empty;
                // Caption trace with both filters on: " заказ ", then " заказ и", then " заказ и
                // контроль цен ".
                if (isByOrdr) caption = " заказ ";
                if (isByPriceCtrl)
                {
                    if (!string.IsNullOrEmpty(caption)) caption += "и";
                    caption += " контроль цен ";
                }

                FilterComment.Text = caption;

                LogRows = new ObservableCollection<RALLEMEXLogRow>(GetRows(isByOrdr, isByPriceCtrl));

                LogRowsView.EndRefresh();


                // Cleared only after a rebuild, so later calls do nothing until the flag is set
                // again.
                _model.IsNeedReloadLog = false;
            }
        }

        private List<RALLEMEXLogRow> GetRows(bool isByOrdr, bool isByPriceCtrl)
        {
            return _model.GetLog(isByOrdr, isByPriceCtrl);
        }

        /// <summary>
        /// Type 0 deletes the current row, type 1 the checked rows, and type 2 every row matching
        /// the saved filter in the model. Any other value deletes nothing.
        /// </summary>
        public void DeleteLog(int delLogType)
        {
            if (delLogType == 0)
            {
                // Captured before ResetCurrent, which nulls _currentItem.
                var item = _currentItem;

                ResetCurrent();
                _model.DeleteRALLEMEXLogRow(item);
                LogRows.Remove(item);
            }
            else if (delLogType == 1)
            {
                ResetCurrent();

                // Copied into a list because removing from LogRows while enumerating the lazy
                // SelectedRows query would modify the collection being iterated.
                foreach (var item in new List<RALLEMEXLogRow>(SelectedRows))
                {
                    _model.DeleteRALLEMEXLogRow(item);
                    LogRows.Remove(item);
                }
            }
            else if (delLogType == 2)
            {
                ResetCurrent();

                bool isByOrdr, isByPriceCtrl;
                UserSettings.RALLEMEX.GetLogFilterData(out isByOrdr, out isByPriceCtrl);
                // Only the model is changed here. The visible list updates through the ReloadLog
                // call below only if IsNeedReloadLog is set by then.
                _model.DeleteRALLEMEXLogRow(isByOrdr, isByPriceCtrl);
            }

            ReloadLog();
        }


        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout grid = (StackLayout)sender;
                    if (grid != null)
                    {
                        // The tapped StackLayout sits two levels below the ViewCell, whose
                        // BindingContext is the row. Any cast or null failure along this path is
                        // caught below and ignored.
                        ViewCell view = (ViewCell)grid.Parent.Parent;
                        if (view.View != null)
                        {
                            var rr = (view.BindingContext as RALLEMEXLogRow);

                            CurrentItem = rr;
                            // Assigned only when different, so an already selected row does not
                            // raise another selection change.
                            if (LogRowsView.SelectedItem != rr) LogRowsView.SelectedItem = rr;

                            // выбор строки из списка
                            OnSelectListView();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        private bool OnSelectListView()
        {
            return false;
        }

        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {

        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
        }

        #region Верхняя панель
        // поиск
        private void OnFind(object sender, EventArgs e)
        {
            // A search text made only of spaces counts as empty.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Выберите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

           
        }


        private void OnChange(object sender, EventArgs e)
        {
            // проверка если записей в списке нет то
            if (LogRows == null || LogRows.Count==0)
            {
                MessageBox.Show("В журнале отсутствуют записи для просмотра", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (CurrentItem == null)
            {
                MessageBox.Show("Выберите запись в журнале для просмотра", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Order rows open the quantity dialog, and all other rows open the row dialog. Each
            // dialog's close callback pops it and clears its field, so it can be opened again.
            if (CurrentItem.IsOrder)
            {
                if (_qtyDlg == null && CurrentItem != null)
                {
                    _qtyDlg = new RALLEMEXInputQuantityDlg(_model, CurrentItem, (sndr, ev) => { Navigation.PopModalAsync(); this._qtyDlg = null; });
                    Navigation.PushModalAsync(_qtyDlg);
                }
            }
            else
            {
                if (_pcDlg == null)
                {
                    _pcDlg = new RALLEMEXLogRowDlg(_model, CurrentItem, (sndr, ev) => { Navigation.PopModalAsync(); this._pcDlg = null; });
                    Navigation.PushModalAsync(_pcDlg);
                }
                
            }
        }

        #endregion



        void OnBtFind(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count==0)
            {
                MessageBox.Show("В журнале отсутствуют записи для поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // Kept hidden when there is nothing to search, instead of toggling.
                ctrlFind.IsVisible = false;
            }
            else ctrlFind.IsVisible = !ctrlFind.IsVisible;
        }

        void OnDelete(object sender, EventArgs e)
        {
            if (LogRows != null && LogRows.Count > 0)
            {
                // Switches the page into delete mode rather than deleting at once.
                ShowBottom(true);
            }
            else
                MessageBox.Show("В журнале отсутствуют записи для удаления", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

        }

        void OnCancelDel(object sender, EventArgs e)
        {
            ShowBottom(false);
        }

        /// <summary>
        /// Swaps the normal and confirm-delete bottom panels and shows or hides the check box on
        /// every row, so SelectedRows can be built from the user's checks.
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

        void OnConfirmDel(object sender, EventArgs e)
        {
            if (LogRows == null || LogRows.Count == 0)
            {
                MessageBox.Show("Нет позиций журнала для удаления!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (_logDeleteDlg == null)
            {
                // The dialog receives the current row and the checked rows. A result Item1 of -1
                // means nothing is deleted; any other value is passed to DeleteLog as the delete
                // type.
                _logDeleteDlg = new PROCLogDelete(_currentItem, SelectedRows, (sndr, selData) => { Navigation.PopModalAsync(); _logDeleteDlg = null; if (selData.Item1 != -1) DeleteLog(selData.Item1); });
                Navigation.PushModalAsync(_logDeleteDlg);
            }
        }

        bool IsFilterOn
        {
            // The on/off state is read back from the button image's source text rather than stored
            // in a field.
            get { return this.btFilter.ImageSource.ToString().Contains("FilterOn.png"); }
            set { btFilter.ImageSource = value ? "FilterOn.png" : "FilterOff.png"; }
        }

        void OnOnOffFilter(object sender, EventArgs e)
        {
            IsFilterOn = !IsFilterOn; // меняем вкл/ выкл
            // Saves the new state to user settings, and the list is not reloaded here.
            UserSettings.RALLEMEX.SetIsGoodsFilterOn(IsFilterOn);
        }


        void OnSetFilter(object sender, EventArgs e)
        {
            if (_filterDlg == null)
            {
                _filterDlg = new RALLEMEXFilterDlg((sndr, res) =>
                {
                    Navigation.PopModalAsync();
                    this._filterDlg = null;
                    // Only a true result turns the filter on and forces a reload by setting the
                    // flag that ReloadLog checks.
                    if (res)
                    {
                        IsFilterOn = true;
                        _model.IsNeedReloadLog = true;
                        ReloadLog();
                    }
                });

                Navigation.PushModalAsync(_filterDlg);
            }
        }

    }
}
