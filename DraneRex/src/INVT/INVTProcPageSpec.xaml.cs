/*
 * Shows an inventory specification list on a Xamarin.Forms page, keeps one row selected and
 * searches the rows. SetModel needs the page already hosted by its dialog, because it reaches
 * ParentDlg to wire the scan button. ReloadSpec refills the rows from the model when the dialog
 * asks, then selects the row matching the log page's current row. Text search walks the rows in a
 * loop starting after the current row, then falls back to a barcode or article lookup through the
 * main model. CurrentItem is the shared selection, and its setter moves the IsSelected flag from
 * the old row to the new one.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;

using DraneRex.Dialogs;
using DraneRex.Interfaces;
using DraneRex.Objects;


namespace DraneRex.INVT
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTProcPageSpec : ContentPage
    {
        INVTProcModel _model;
        /// <summary>
        /// A direct cast of Parent, so the page must sit inside an INVTProcDlg.
        /// </summary>
        public INVTProcDlg ParentDlg {get { return (INVTProcDlg)Parent; }}

        INVTSpecRow _currentItem;
        public INVTSpecRow CurrentItem { 
            get {return _currentItem;}
            set { 
                // The old row is cleared before the swap, so this setter leaves at most one row
                // flagged.
                if (_currentItem != null) { _currentItem.IsSelected = false; } 
                _currentItem = value;
                if (_currentItem != null) { _currentItem.IsSelected = true; } 
            } 
        }

        public ObservableCollection<INVTSpecRow> SpecRows {
            // Gives null while ItemsSource is unset or holds another collection type.
            get { return SpecRowsView.ItemsSource as ObservableCollection<INVTSpecRow>; } 
            set {SpecRowsView.ItemsSource = value;}}

        public INVTProcPageSpec ()
		{
			InitializeComponent ();
        }

        public void SetModel(INVTProcModel model) 
        {
            _model = model;

            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;  // линия раздела строк таблицы

            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // задаем высоту строки и некоторые другие параметры грида
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);

            // Throws if the page has no parent yet, since ParentDlg is then null.
            btScan.SetScanEvent(ParentDlg.OnScan);  // событие сканера
        }

        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // The selection is cleared before the collection is replaced, so the old row loses
                // its IsSelected flag.
                CurrentItem = null;
                SpecRows = new ObservableCollection<INVTSpecRow>(_model.GetSpec());
            }

            INVTLogRow logRow = ParentDlg.LogPage.CurrentItem;
            if (logRow != null && SpecRows != null)
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    INVTSpecRow row = SpecRows[i];
                    // A row matches when GoodsID and Article both equal the log row's article, or
                    // GoodsID equals its barcode. The first match wins, and with no match the
                    // current selection stays.
                    if ((row.GoodsID == logRow.Article && row.Article == logRow.Article) || row.GoodsID == logRow.Barcode)
                    {
                        SpecRowsView.SelectedItem = row;
                        CurrentItem = row;
                        return;
                    }
                }
            } 
        }

        // обработка нажатия на строку спецификации
        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout grid = (StackLayout)sender;
                    if (grid != null)
                    {
                        // Assumes the tapped StackLayout sits two levels below its ViewCell. Any
                        // failed cast is swallowed by the empty catch, leaving the selection
                        // unchanged.
                        ViewCell parent = (ViewCell)grid.Parent.Parent;
                        if (parent.View != null)
                        {
                            INVTSpecRow row = parent.BindingContext as INVTSpecRow;
                            CurrentItem = row;
                            SpecRowsView.SelectedItem = row;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void OnFind(object sender, EventArgs e)
        {
            // A null, empty or blank text only shows the prompt.
            if (string.IsNullOrWhiteSpace(ctrlFind.Text))
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                // Puts the found row at the top without animation.
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
            }
            else
            {
                MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        INVTSpecRow FindInSpec()
        {
            // находим элемент спецификации
            // исчем после закладки

            int i = 0;
            // With 5 rows and the current row at index 2, the loops check 3, 4, then 0, 1, 2. With
            // no selection the search starts at index 1 and checks index 0 last.
            if (_currentItem != null) { i = SpecRows.IndexOf(_currentItem); }

            string str = ctrlFind.Text.Trim();

            for (int n = i + 1; n < SpecRows.Count; n++)
            {
                INVTSpecRow row = SpecRows[n];
                if (row.FindRow(str)) { return row; }
            }
            // если в конце спецификации не нашли - ищем с начала
            for (int n = 0; n <= i; n++)
            {
                INVTSpecRow row = SpecRows[n];
                if (row.FindRow(str)) { return row; }
            }

            // если в спецификации не нашли - поисто по штрихкоду в базе штрихкодов
           if (FindInSpec(str, false)) { return CurrentItem; };

            return null;
        }

        public bool FindInSpec(string b, bool isShowMess)
        {
            string mess = "Штрихкод";

            // The input is reduced to a key. If the barcode database knows that key, the search
            // switches to the stored article.
            string bc = _model.INVTModel.MainModel.GetBCArticleKey(b);
            string findBy = bc;
            SmtBarCodeData data = _model.INVTModel.MainModel.GetBCDataDB(bc);
            if (data != null)
            {
                mess = "Артикул";
                findBy = data.Article;
            }

            if (!string.IsNullOrEmpty(findBy))
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    INVTSpecRow row = SpecRows[i];
                    // The mess text also acts as the mode flag choosing barcode or article
                    // matching.
                    if ((mess == "Штрихкод" && row.FindRowBarcode(findBy)) ||
                        (mess == "Артикул" && row.FindRowArticle(findBy)))
                    {
                        CurrentItem = row;
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
                        return true;
                    }
                }
            }

            if (isShowMess)
            {
                // The message shows the derived key, not the raw input.
                MessageBox.Show(string.Format("Элемент спецификации с штрихкодом {0} не найден!", bc),
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return false;
        }

        public bool FindInSpec(string b)
        {
            // The one-argument form always shows the not-found message.
            return FindInSpec(b, true);
        }
    } // class
} // namespace
