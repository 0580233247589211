/*
 * A Xamarin.Forms page that lists specification rows in a list view, tracks one current row and
 * searches the rows by typed text or barcode. SetModel must run first: it stores the model that
 * every other member reads and styles the list. ReloadSpecOR swaps in fresh rows from the model
 * when the process is by OR and the parent dialog asks for a reload. Tapping a cell, a search hit
 * or a reload moves the selection through CurrentItem.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraneRex.ALCC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCProcPageOR : ContentPage
    {
        ALCCProcModel _model;

        /// <summary>
        /// A hard cast, so it throws InvalidCastException if the page's parent is not an
        /// ALCCProcDlg.
        /// </summary>
        public ALCCProcDlg ParentDlg => (ALCCProcDlg)Parent;

        public ALCCProcPageOR()
        {
            InitializeComponent();
        }

        MainModel MainModel => _model.MainModel;

        ALCCORRow _currentItem;
        /// <summary>
        /// The setter clears IsSelected on the previous row before setting it on the new one, so
        /// the highlight moves rather than accumulates; null just clears it.
        /// </summary>
        public ALCCORRow CurrentItem
        {
            get
            {
                return _currentItem;
            }
            set
            {
                if (_currentItem != null)
                    _currentItem.IsSelected = false;

                _currentItem = value;

                if (_currentItem != null)
                    _currentItem.IsSelected = true;
            }
        }

        Controls.BaseControl BaseControl => DraneRex.Droid.MainActivity.BaseControl;

        public void SetModel(ALCCProcModel model)
        {
            _model = model;
            BindingContext = _model;

            SpecRowsView.SeparatorColor = Controls.BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;

            SpecRowsView.HasUnevenRows = false;
            // Rows have a fixed height of six text heights because uneven rows are turned off on
            // the line above.
            SpecRowsView.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 6);
        }

        public ObservableCollection<ALCCORRow> SpecRows
        {
            // Yields null when ItemsSource is unset or is not an ObservableCollection of
            // ALCCORRow.
            get => SpecRowsView.ItemsSource as ObservableCollection<ALCCORRow>;
            set => SpecRowsView.ItemsSource = value;
        }


        public void ReloadSpecOR()
        {
            if (_model.ProcData.IsByOR && ParentDlg.IsNeedReloadSpecOR)
            {
                // Clearing the current row first deselects it and makes the next search start from
                // the top of the new list.
                CurrentItem = null;
                SpecRows = new ObservableCollection<ALCCORRow>(_model.GetORSpecBD());
            }
        }

        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var stackLayout = (StackLayout)sender;
                    if (stackLayout != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell in the item
                        // template; any exception from this walk or the casts is ignored.
                        var viewCell = (ViewCell)stackLayout.Parent.Parent;
                        if (viewCell.View != null)
                        {
                            var currentItem = viewCell.BindingContext as ALCCORRow;
                            CurrentItem = currentItem;
                            if (SpecRowsView.SelectedItem != currentItem)
                                SpecRowsView.SelectedItem = currentItem;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void OnFind(object sender, System.EventArgs e)
        {
            var item = FindInSpec();
            // Assigned even when nothing is found, which clears the current selection.
            CurrentItem = item;
            if (item != null)
                SpecRowsView.ScrollTo(item, ScrollToPosition.MakeVisible, false); // с учетом поиска
            else
            {
                Dialogs.MessageBox.Show
                (
                   "Элемент спецификации с установленными параметрами поиска не найден!",
                   "Внимание!",
                   Dialogs.MessageBoxButtons.OK,
                   Dialogs.MessageBoxIcon.Asterisk
               );
            }

        }


        /// <summary>
        /// Cyclic text search starting after the current row. Example: with five rows and the
        /// current row at index 2, it checks 3 and 4, then 0, 1 and 2; with no current row, it
        /// checks 1 to 4, then 0.
        /// </summary>
        ALCCORRow FindInSpec()
        {
            int currentIndex = 0;
            if (_currentItem != null)
            {
                currentIndex = SpecRows.IndexOf(_currentItem);
            }
            var s = ctrlFind.Text.Trim();
            var mat1 = _model.ALCCModel.MainModel.GetArticleByBarcodeBD(s);

            for (int i = currentIndex + 1; i < SpecRows.Count; i++)
            {
                var item = SpecRows[i];
                bool isFind = item.FindRow(s);
                if (isFind)
                    return item;
            }
            for (int i = 0; i <= currentIndex && i < SpecRows.Count; i++)
            {
                ALCCORRow item = SpecRows[i];
                bool isFind = item.FindRow(s);
                if (isFind)
                    return item;
            }

            // If no row matches the text, it retries treating the text as a barcode, silently;
            // that overload sets CurrentItem on success.
            if (FindInSpec(s, false))
                return CurrentItem;

            return null;
       }

        /// <summary>
        /// Resolves the barcode to an article, preferring the article from GetBCDataDB when that
        /// returns data. It then selects and scrolls to the first row matching that article.
        /// Returns false, and optionally shows a message, when there is no article or no match.
        /// </summary>
        public bool FindInSpec(string b, bool isShowMess)
        {
            var matrix = MainModel.GetArticleByBarcode(b, out decimal ser1, out DateTime dt1);

            var art = matrix;

            var bc = _model.ALCCModel.MainModel.GetBCDataDB(matrix);
            if (bc != null)
                art = bc.Article;

            //Ищем по материалу
            if (!string.IsNullOrEmpty(art))
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    var item = SpecRows[i];
                    bool isFind = item.FindRow(art);
                    if (isFind)
                    {
                        CurrentItem = item;
                        SpecRowsView.ScrollTo(item, ScrollToPosition.MakeVisible, false); // с учетом поиска
                        return true;
                    }
                }
            }

            if (isShowMess)
                Dialogs.MessageBox.Show
                (
                   $"Элемент спецификации с штрихкодом {matrix} не найден!",
                   "Внимание!",
                   Dialogs.MessageBoxButtons.OK,
                   Dialogs.MessageBoxIcon.Asterisk
               );


            return false;
        }

        /// <summary>
        /// Barcode search that always shows the not-found message.
        /// </summary>
        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }

    }
}
