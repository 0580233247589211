/*
 * A Xamarin.Forms page that lists the rows of an operation's specification in SpecRowsView and
 * lets the user pick, search and sort them. SetModel must run before ReloadSpec, tapping or
 * searching, since they all read _model. ReloadSpec rebuilds the rows only when the parent
 * SWPIProcDlg has raised IsNeedReloadSpec, then reapplies the sort chosen in lSort. Tapping a row
 * opens a barcode-choice or quantity dialog, or hands the row to the parent's scan page, depending
 * on how many barcodes the article has and whether it is marked. Text search walks the rows
 * cyclically from the current one, then falls back to a barcode or mark lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using DraneRex.Droid;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Страница спецификации операций разгрузка-погрузка
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPIProcPageSpec : ContentPage
    {
        /// <summary>
        /// Stays null until SetModel is called.
        /// </summary>
        private SWPIProcModel _model;
        private SWPISpecRow _currentItem;
        /// <summary>
        /// The two dialog fields double as "dialog open" flags: they are set when a dialog is
        /// pushed and reset to null in its callback, so OnSelectListView will not stack a second
        /// copy of the same dialog.
        /// </summary>
        private SWPISelectBarcodeDlg _selBCDlg = null;
        private SWPISelectQuantityDlg _selQtyDlg = null;

        /// <summary>
        /// This cast assumes the page is hosted directly in an SWPIProcDlg; any other parent throws
        /// InvalidCastException.
        /// </summary>
        public SWPIProcDlg ParentDlg => (SWPIProcDlg)Parent;
        /// <summary>
        /// Выбранный элемент спецификации
        /// </summary>
        public SWPISpecRow CurrentItem
        {
            get => _currentItem;
            // As long as every change goes through this setter, at most one row has IsSelected
            // set, because the previous row is cleared before the new one is marked.
            set
            {
                if (_currentItem != null)
                    _currentItem.IsSelected = false;
                _currentItem = value;
                if (_currentItem != null)
                    _currentItem.IsSelected = true;
            }
        }

        public ObservableCollection<SWPISpecRow> SpecRows
        {
            get => SpecRowsView.ItemsSource as ObservableCollection<SWPISpecRow>;
            // Replacing the collection also refreshes the position count in lSort; a null
            // collection shows 0.
            set
            {
                SpecRowsView.ItemsSource = value;
                lSort.Positions = value == null ? 0 : value.Count;
            }
        }

        public SWPIProcPageSpec()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Модель страницы
        /// </summary>
        public void SetModel(SWPIProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Row height is four text heights, e.g. a TextHeight of 20 gives 80, converted to int
            // by Convert.ToInt32.
            SpecRowsView.RowHeight = Convert.ToInt32(_model.BaseControl.TextHeight * 4);
        }

        /// <summary>
        /// Пересоздать (перезагрузить) спецификацию операции
        /// </summary>
        public void ReloadSpec()
        {
            // The flag is reset after rebuilding, so repeated calls do nothing until the parent
            // sets it again.
            if (ParentDlg.IsNeedReloadSpec)
            {
                // The selection is cleared first so the old row object does not keep IsSelected
                // after the list is replaced.
                CurrentItem = null;
                SpecRows = new ObservableCollection<SWPISpecRow>(_model.GetSpec());
                // SortSpec replaces SpecRows once more with the ordered copy.
                SortSpec(lSort.SortString);
                ParentDlg.IsNeedReloadSpec = false;
            }
        }

        /// <summary>
        /// Реакция на выбор строки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // The tapped StackLayout is expected to sit two levels below its ViewCell in
                    // the item template; if that nesting changes, the cast fails and the catch
                    // silently ignores the tap.
                    StackLayout sl = (StackLayout)sender;
                    if (sl != null)
                    {
                        ViewCell vc = (ViewCell)sl.Parent.Parent;
                        if (vc.View != null)
                        {
                            SWPISpecRow item = vc.BindingContext as SWPISpecRow;
                            // CurrentItem must be set before OnSelectListView, which reads it.
                            CurrentItem = item;
                            if (SpecRowsView.SelectedItem != item)
                                SpecRowsView.SelectedItem = item;
                            OnSelectListView();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Обработка выбора строки спецификации
        /// </summary>
        /// <returns></returns>
        private bool OnSelectListView()
        {
            // Nothing happens while the barcode dialog is open, when no row is selected or when
            // the operation has ended; the method returns false on every path.
            if (_selBCDlg == null && CurrentItem != null && !_model.ProcData.IsEnded)
            {
                // Marked rows cannot have their quantity changed by hand unless OpCode is 4 or 5.
                if ((_model.ProcData.OpCode != 4 && _model.ProcData.OpCode != 5) && CurrentItem.IsMarked)
                {
                    MessageBox.Show("Запрещено изменять количество маркированного товара без ввода КИЗ, для операций отличных от перемещения!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                ServiceFunc.PlayButtonClick();

                // Получить штрихкоды артикула
                List<Smt_Barcode> artbcs = _model.SWPIModel.MainModel.GetArticleBarcodesBD(CurrentItem.Article ,string.Empty, false);
                // Branches on the article's barcode count: more than one opens a barcode-choice
                // dialog, exactly one opens a quantity dialog for that barcode, none falls through
                // to the article-only case below.
                if (artbcs != null && artbcs.Count > 1)
                {
                    // если больше одного
                    _selBCDlg = new SWPISelectBarcodeDlg(_model, CurrentItem, artbcs, new EventHandler<Smt_Barcode>((object sndr, Smt_Barcode ev) =>
                    {
                        // The callback closes the dialog and clears the flag. A non-null result
                        // for a marked row while IsMark is on is sent to the parent's scan page;
                        // any other non-null result triggers ReloadSpec, and a null result only
                        // closes the dialog. CurrentItem is read when the dialog returns, not when
                        // it opened.
                        Navigation.PopModalAsync();
                        _selBCDlg = null;
                        if (ev != null && MainActivity.Instance.IsMark && CurrentItem.IsMarked)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, ev.Barcode);
                        }
                        else if (ev != null)
                        {
                            // ReloadSpec rebuilds the list only if the parent's IsNeedReloadSpec
                            // is set at this point.
                            ReloadSpec();
                        }
                    }));

                    Navigation.PushModalAsync(_selBCDlg);
                }
                else if (artbcs != null && artbcs.Count == 1 && _selQtyDlg == null)
                {
                    // если один
                    _selQtyDlg = new SWPISelectQuantityDlg(_model, CurrentItem, artbcs[0], new EventHandler<Smt_Barcode>((object sndr, Smt_Barcode ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selQtyDlg = null;
                        if (ev != null && MainActivity.Instance.IsMark && CurrentItem.IsMarked)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, ev.Barcode);
                        }
                        else if (ev != null)
                        {
                            ReloadSpec();
                        }
                    }));

                    Navigation.PushModalAsync(_selQtyDlg);
                }
                else if (artbcs == null || artbcs.Count == 0)
                {
                    // The quantity-dialog guard is checked here too, so a second tap while it is
                    // open does nothing.
                    if (_selQtyDlg == null)
                    {
                        // Если штрихкоды не найдены
                        if (MainActivity.Instance.IsMark && CurrentItem.IsMarked)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            // With no barcodes known, the article itself is passed to the scan
                            // page as the scanned value.
                            ParentDlg.OnScan(this, CurrentItem.Article);
                        }
                        else
                        {
                            // A barcode record is built from the article with Type 0 and Quantity
                            // 1, so the quantity dialog can work without a real barcode.
                            Smt_Barcode data = new Smt_Barcode { Type = 0, Barcode = CurrentItem.Article, Quantity = 1 };

                            // если только артикул
                            _selQtyDlg = new SWPISelectQuantityDlg(_model, CurrentItem, data, new EventHandler<Smt_Barcode>((object sndr, Smt_Barcode ev) =>
                            {
                                Navigation.PopModalAsync();
                                _selQtyDlg = null;
                                if (ev != null)
                                {
                                    ReloadSpec();
                                }
                            }));

                            Navigation.PushModalAsync(_selQtyDlg);
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// реакция на кнопку поиска
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFind(object sender, EventArgs e)
        {
            // Text made only of whitespace counts as empty.
            if (String.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // When nothing matches, this assignment leaves CurrentItem null, so the previous
            // selection is cleared as well as the message shown.
            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
            }
            else
                MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Поиск во внутренней спецификации с учетом текущего индекса
        /// </summary>
        /// <returns></returns>
        private SWPISpecRow FindInSpec()
        {
            // The search starts just after the current row and wraps around, checking the current
            // row last, so repeated searches step through all matches. With 5 rows and the current
            // row at index 2, rows 3, 4, 0, 1, 2 are checked in that order. IndexOf returns -1 for
            // a row not in the list, making the search start at 0.
            int index = 0;

            if (_currentItem != null)
            {
                index = SpecRows.IndexOf(_currentItem);
            }

            string find = ctrlFind.Text.Trim();
            // The text is also resolved as a barcode to an article, so each row is tested against
            // both the raw text and that article.
            string find2 = _model.SWPIModel.MainModel.GetArticleByBarcodeBD(find);

            for (int i = index + 1; i < SpecRows.Count; i++)
            {
                var row = SpecRows[i];

                if(row.FindRow(find))
                    return row;
                if (!string.IsNullOrEmpty(find2) && row.FindRow(find2))
                    return row;
            }

            // The bound on Count keeps this loop from reading index 0 when the list has no rows.
            for (int i = 0; i <= index && i < SpecRows.Count; i++)
            {
                var row = SpecRows[i];

                if (row.FindRow(find))
                    return row;
                if (!string.IsNullOrEmpty(find2) && row.FindRow(find2))
                    return row;
            }

            // As a last resort the text is treated as a barcode or mark; that overload sets
            // CurrentItem itself and shows no message here.
            if (FindInSpec(find, false))
                return CurrentItem;

            return null;
        }

        /// <summary>
        /// Поиск по набранному штрихкоду в спецификации
        /// </summary>
        /// <param name="bc"></param>
        /// <param name="isShowMess"></param>
        /// <returns></returns>
        public bool FindInSpec(string bc, bool isShowMess)
        {
            string barcode = bc;

            bool isMark;
            bool isParty;
            string partyBarcode;
            decimal markQuantity;
            SMBarcodeType barcodeType;

            // An invalid barcode returns false without a message, even when isShowMess is true; of
            // the out values, only isMark is used below.
            if (!_model.IsValidBarcode(bc, out isMark, out isParty, out partyBarcode, out markQuantity, out barcodeType))
                return false;

            if (isMark)
            {
                // For a mark, the article comes from the mark data and the first row in list order
                // whose FindRow accepts it is selected and scrolled to.
                SmtBarCodeData markData = _model.SWPIModel.GetMarkDataDB(barcode);
                if (markData != null)
                {
                    string art = markData.Article;

                    for (int i = 0; i < SpecRows.Count; i++)
                    {
                        var row = SpecRows[i];

                        if (row.FindRow(art))
                        {
                            CurrentItem = row;
                            SpecRowsView.ScrollTo(row, ScrollToPosition.Start, false);
                            return true;
                        }
                    }
                }
            }
            else
            {
                // For an ordinary barcode, the typed value is first converted by GetBCArticleKey
                // before looking up its article.
                barcode = _model.MainModel.GetBCArticleKey(bc);

                SmtBarCodeData bcData = _model.SWPIModel.MainModel.GetBCDataDB(barcode);

                if (bcData != null)
                {
                    string art = bcData.Article;

                    for (int i = 0; i < SpecRows.Count; i++)
                    {
                        var row = SpecRows[i];

                        if (row.FindRow(art))
                        {
                            CurrentItem = row;
                            SpecRowsView.ScrollTo(row, ScrollToPosition.Start, false);
                            return true;
                        }
                    }
                }
            }

            // For a non-mark, the message shows the converted key rather than the text the user
            // entered.
            if (isShowMess)
                MessageBox.Show(String.Format("Элемент спецификации с штрихкодом (маркой) {0} не найден!", barcode), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// Поиск по набранному штрихкоду в спецификации
        /// </summary>
        /// <param name="bc"></param>
        /// <returns></returns>
        public bool FindInSpec(string bc)
        {
            // This overload always shows the "not found" message.
            return FindInSpec(bc, true);
        }

        /// <summary>
        /// Выбрана сортировка
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        private void OnSort(object sender, string value)
        {
            SortSpec(value);
        }

        /// <summary>
        /// Отсортировать спецификацию
        /// </summary>
        private void SortSpec(string valueSort)
        {
            if (SpecRows != null)
            {
                // The sort value must match one of these labels exactly; any other value leaves
                // the order unchanged. Each branch puts an ordered copy into SpecRows, which
                // resets ItemsSource, while the row objects and their IsSelected flags stay the
                // same.
                if (valueSort == "№ п/п")
                {
                    SpecRows = new ObservableCollection<SWPISpecRow>(SpecRows.OrderBy(x => x.NumRow));
                    return;
                }
                if (valueSort == "артикул")
                {
                    SpecRows = new ObservableCollection<SWPISpecRow>(SpecRows.OrderBy(x => x.Article));
                    return;
                }
                if (valueSort == "название")
                {
                    SpecRows = new ObservableCollection<SWPISpecRow>(SpecRows.OrderBy(x => x.Title));
                    return;
                }
            }
        }
    }
}
