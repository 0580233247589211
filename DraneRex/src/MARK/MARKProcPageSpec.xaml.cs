/*
 * Shows the specification rows of a model in a list view and lets the user pick one by tapping, by
 * matching the current row of the parent dialog's log page, or by text or barcode search. SetModel
 * must run before ReloadSpec or any search, since they read _model. The CurrentItem setter clears
 * IsSelected on the previous row before setting it on the new one. Text search wraps around from
 * the row after the current one and then falls back to a barcode or article lookup through the
 * main model.
 */
using DraneRex.Controls;
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.MARK
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKProcPageSpec : ContentPage
    {
        MARKProcModel _model;

        public MARKProcDlg ParentDlg
        {
            // The cast throws InvalidCastException if the page's parent is not a MARKProcDlg.
            get { return (MARKProcDlg)Parent; }
        }

        public MARKProcPageSpec()
        {
			InitializeComponent();
		}

        public void SetModel(MARKProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Row height scales with text height, e.g. TextHeight 20 gives 20 × 2.8 = 56.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }

        MARKSpecRow _currentItem;
        public MARKSpecRow CurrentItem
        {
            get { return _currentItem; }
            set
            {
                if (_currentItem != null)
                    _currentItem.IsSelected = false;
                _currentItem = value;
                if (_currentItem != null)
                    _currentItem.IsSelected = true;
            }
        }

		public void ReloadSpec()
		{
			if (ParentDlg.IsNeedReloadSpec)
			{
				// The selection is cleared before the collection is replaced, so the old row's
				// IsSelected flag is reset.
				CurrentItem = null;
				SpecRows = new ObservableCollection<MARKSpecRow>(_model.GetSpec());
			}

			MARKLogRow logRow = ParentDlg.LogPage.CurrentItem;
			if (logRow != null && SpecRows != null)
			{
				foreach (MARKSpecRow specRow in SpecRows)
				{
					// A row matches when both GoodsID and Article equal the log row's Article, or
					// when GoodsID equals its Barcode. The first match wins.
					if ((specRow.GoodsID == logRow.Article && specRow.Article == logRow.Article) || (specRow.GoodsID == logRow.Barcode))
					{
						SpecRowsView.SelectedItem = specRow;
						CurrentItem = specRow;
						return;
					}
				}
			}
		}

        void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout sl = (StackLayout)sender;
                    if (sl != null)
                    {
                        // The ViewCell is taken as the tapped StackLayout's grandparent, so this
                        // relies on the cell's layout nesting. Any exception here is swallowed.
                        ViewCell vc = (ViewCell)sl.Parent.Parent;
                        if (vc.View != null)
                        {
                            MARKSpecRow specRow = vc.BindingContext as MARKSpecRow;
							CurrentItem = specRow;
							SpecRowsView.SelectedItem = specRow;
						}
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

		public ObservableCollection<MARKSpecRow> SpecRows
		{
			// Yields null when ItemsSource is unset or is not an ObservableCollection of
			// MARKSpecRow.
			get { return SpecRowsView.ItemsSource as ObservableCollection<MARKSpecRow>; }
			set { SpecRowsView.ItemsSource = value; }
		}

		private void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                Dialogs.MessageBox.Show("Введите строку поиска", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                return;
            }

            CurrentItem = FindInSpec();
            if (CurrentItem != null)
            {
                SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
            }
            else
            {
                Dialogs.MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
            }
        }

        private MARKSpecRow FindInSpec()
        {
            int startPos = 0;

            // IndexOf returns -1 for a row no longer in the list, so the first pass then starts at
            // index 0.
            if (_currentItem != null)
                startPos = SpecRows.IndexOf(_currentItem);

            string s = ctrlFind.Text.Trim();

            // Wraparound order, e.g. 5 rows with the current row at index 2: checks 3 and 4, then
            // 0, 1 and 2. With no current row, startPos is 0, so row 0 is checked only in the
            // second pass.
            for (int i = startPos + 1; i < SpecRows.Count; i++)
            {
                MARKSpecRow specRow = SpecRows[i];
                if (specRow.FindRow(s))
                {
                    return specRow;
                }
            }

            for (int i = 0; i <= startPos && i < SpecRows.Count; i++)
            {
                MARKSpecRow specRow = SpecRows[i];
                if (specRow.FindRow(s))
                {
                    return specRow;
                }
            }

			// Falls back to barcode or article lookup without a message. On success that overload
			// has already set CurrentItem.
			if (FindInSpec(s, false))
				return CurrentItem;

            return null;
        }

        public bool FindInSpec(string b, bool isShowMess)
        {
            string str = "Штрихкод";
            // If the barcode key has a database record, its article is searched. Otherwise the key
            // itself is matched as a barcode.
            string brCode = _model.MARKModel.MainModel.GetBCArticleKey(b);

            string search = brCode;
            SmtBarCodeData barcodeData = _model.MARKModel.MainModel.GetBCDataDB(brCode);

            if (barcodeData != null)
            {
                str = "Артикул";
                search = barcodeData.Article;
            }

            if (!string.IsNullOrEmpty(search))
            {
                for (int i = 0; i < SpecRows.Count; i++)
                {
                    MARKSpecRow row = SpecRows[i];
                    if ((str.Equals("Штрихкод") && row.FindRowBarcode(search)) ||
                        (str.Equals("Артикул") && row.FindRowArticle(search)))
                    {
                        CurrentItem = row;
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
                        return true;
                    }
                }
            }

            // The message names the resolved key, not the raw input.
            if (isShowMess)
                Dialogs.MessageBox.Show(string.Format("Элемент спецификации с штрихкодом {0} не найден!", brCode), "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);

            return false;
        }

        /// <summary>
        /// Same lookup, but shows a message when nothing is found.
        /// </summary>
        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }
    }
}
