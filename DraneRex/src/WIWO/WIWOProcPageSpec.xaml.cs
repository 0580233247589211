/*
 * A Xamarin.Forms page lists specification rows, keeps one row marked as current, and finds rows
 * by free text or by barcode. SetModel must run before ReloadSpec or any search, since both read
 * _model. ReloadSpec rebuilds the list from the model when the parent dialog asks for it, then
 * selects the row that matches the log page's current row. Text search wraps from the row after
 * the current one back to the start, then falls back to a barcode lookup that may turn the barcode
 * into an article.
 */
using System;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.WIWO
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WIWOProcPageSpec : ContentPage
    {
        /// <summary>
        /// Null until SetModel sets it.
        /// </summary>
        WIWOProcModel _model;

		public WIWOProcPageSpec ()
		{
			InitializeComponent();
		}
		public WIWOProcDlg ParentDlg
		{
			// The cast throws if the page's parent is not a WIWOProcDlg.
			get { return (WIWOProcDlg)Parent; }
		}
		WIWOSpecRow _currentItem;

        public WIWOSpecRow CurrentItem
		{
			get { return _currentItem; }
			// Clears IsSelected on the previous row before flagging the new one, so only the last
			// row assigned here stays flagged; assigning null just clears it.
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
        public ObservableCollection<WIWOSpecRow> SpecRows
        {
            // Yields null if ItemsSource is unset or holds another collection type.
            get { return SpecRowsView.ItemsSource as ObservableCollection<WIWOSpecRow>; }
            set { SpecRowsView.ItemsSource = value; }
        }

        public void SetModel ( WIWOProcModel model )
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Fixed row height scaled from text height, e.g. TextHeight 20 gives 56.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 2.8);
        }
		public void ReloadSpec()
		{
			// CurrentItem is cleared before the rebuild so the old row loses its flag.
			if (ParentDlg.IsNeedReloadSpec)
			{
			    CurrentItem = null;
			    SpecRows = new ObservableCollection<WIWOSpecRow>(_model.GetSpec());
			}


			// ищем текущую строку в строке лога
			WIWOLogRow logRow = ParentDlg.LogPage.CurrentItem;
			if (logRow != null && SpecRows != null)
			{
				foreach (WIWOSpecRow specRow in SpecRows)
				{
					// Matches when both GoodsID and Article equal the log row's Article, or when
					// GoodsID equals the log row's Barcode; the first match wins.
					if ((specRow.GoodsID == logRow.Article && specRow.Article == logRow.Article)
						|| specRow.GoodsID == logRow.Barcode)
					{
						SpecRowsView.SelectedItem = specRow;
						CurrentItem = specRow;
						return;
					}
				}
			}
		}

		/// <summary>Выбор строки спецификации</summary>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender == null) { return; }
                var stcSender = (StackLayout)sender;
                if (stcSender == null) { return; }
                // Assumes the tapped StackLayout sits two levels below its ViewCell; any other
                // layout throws, and the empty catch leaves the selection unchanged.
                var viewCell = (ViewCell)stcSender.Parent.Parent;
                if (viewCell.View == null) { return; }
                var spec = viewCell.BindingContext as WIWOSpecRow;
                CurrentItem = spec;
                SpecRowsView.SelectedItem = spec;
            }
            catch (Exception)
            {
            }
        }

        private void OnFind(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty.
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()) == true)
            {
                MessageBox.Show("Введите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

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
		private WIWOSpecRow FindInSpec()
		{
		    int startIndex = 0;
		    // With five rows and the current row at index 2, the loops check 3 and 4, then 0, 1
		    // and 2; if the current row is not in the list, IndexOf gives -1 and only the first
		    // loop runs, from 0.
		    if (_currentItem != null)
		        startIndex = SpecRows.IndexOf(_currentItem);
		    // Поиск до конца
		    string findStr = ctrlFind.Text.Trim();
		    for (int i = startIndex + 1; i < SpecRows.Count; i++)
		    {
		        WIWOSpecRow row = SpecRows[i];
		        if (row.FindRow(findStr))
		            return row;
		    }
		    // Поиск в начале с текущего
		    for (int i = 0; i <= startIndex && i < SpecRows.Count; i++)
		    {
		        WIWOSpecRow row = SpecRows[i];
		        if (row.FindRow(findStr))
		            return row;
		    }
		    // Поиск по строке в бд По ШК
		    if (FindInSpec(findStr, false))
		        return CurrentItem;

		    return null;
		}

		public bool FindInSpec(string b, bool isShowMess)
		{
			// ищем в бд по шк спецификации и определяем тип поиска
			string findStrName = "Штрихкод";
			string findStr = b;
			
			// A barcode known to the database switches the search to that barcode's article.
			SmtBarCodeData bcData = _model.WIWOModel.MainModel.GetBCDataDB(b);
			if (bcData != null)
			{
				findStrName = "Артикул";
				findStr = bcData.Article;
			}

			if (string.IsNullOrEmpty(findStr) == false)
			{
				for (int i = 0; i < this.SpecRows.Count; i++)
				{
					WIWOSpecRow row = this.SpecRows[i];
					if ((findStrName == "Штрихкод" && row.FindRowBarcode(findStr))
						|| (findStrName == "Артикул" && row.FindRowArticle(findStr)))
					{
						CurrentItem = row;
						SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.MakeVisible, false);
						return true;
					}
				}
			}

			// не нашлось
			if (isShowMess)
			{
				// Reached both when nothing matched and when the article or input was empty.
				MessageBox.Show(string.Format("Элемент спецификации с штрихкодом {0} не найден!", b), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return false;
		}

        public bool FindInSpec(string b)
        {
            return FindInSpec(b, true);
        }

		private bool IsNeededRow(WIWOSpecRow row, string typeFind, string findStr)
		{
			// по умолчанию ищем в нименовании
			string rowStr = row.ShortName;
			// Picks the compared field by search type, defaulting to ShortName, then matches it as
			// a substring through ServiceFunc.
			if (typeFind == "Штрихкод") { rowStr = row.GoodsID; }
			else if (typeFind == "Артикул") { rowStr = row.Article; }
			else if (typeFind == "Название") { rowStr = row.ShortName; }

			if (ServiceFunc.FindSubStrInStr(rowStr, findStr, true)) { return true; }
			return false;
		}

	}
}
