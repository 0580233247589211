/*
 * A page that lists an order's goods rows from an ORDZProcModel, lets the user pick a row by tap,
 * text search or barcode scan, and opens a modal quantity dialog for the chosen row. SetModel must
 * run first, once the page sits inside its ORDZProcDlg, because it stores the model and loads the
 * list. The list holds only a window of rows: OnItemAppearing watches the scroll direction and
 * LoadGoodsList fetches the next or previous block at either edge, trimming the far end.
 * CurrentItem, _selQtyDlg and _lastAppearedGoodNum are the state shared across taps, scans,
 * searches and scrolling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORDZ
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZProcPageGoods : ContentPage
    {
        /// <summary>
        /// Direct cast: reading this throws unless Parent is an ORDZProcDlg, so it only works after
        /// the page has been added to that dialog.
        /// </summary>
        public ORDZProcDlg ParentDlg => (ORDZProcDlg)Parent;

        /// <summary>
        /// Floor for the window size used by MaxRowShow; the window is never smaller than this.
        /// </summary>
        public const int MAXROWSSHOW = 1000;

        public ORDZProcPageGoods()
        {
            InitializeComponent();
        }

        private ORDZProcModel _model;



        private ORDZGoodRow _currentItem;
        /// <summary>
        /// Keeps the IsSelected flag on at most one row: the old row is cleared before the new one
        /// is flagged, and null just clears the selection.
        /// </summary>
        public ORDZGoodRow CurrentItem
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

        /// <summary>
        /// Reads back the list's ItemsSource, so it is null until ReloadGoodsList or a search has
        /// assigned a collection.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ORDZGoodRow> GoodRows
        {
            get
            {
                return GoodsRowsView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<ORDZGoodRow>;
            }
            set
            {
                GoodsRowsView.ItemsSource = value;
            }
        }


        /// <summary>
        /// _model must be set before ReloadGoodsList, which reads it through GetRows; RowHeight is
        /// fixed at six text heights (TextHeight 10 gives 60) and feeds VisibleRowsCount.
        /// </summary>
        public void SetModel(ORDZProcModel model)
        {
            _model = model;
            GoodsRowsView.SeparatorColor = DraneRex.Controls.BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = DraneRex.Controls.BaseControl.BtDisableColor;
            GoodsRowsView.HasUnevenRows = false;
            GoodsRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 6);
            ReloadGoodsList();
            btScan.SetScanEvent(ParentDlg.OnScan);
        }


        #region Выбор строки
        
        /// <summary>
        /// The sender is a StackLayout two Parent levels below its ViewCell in the template; any
        /// exception from that layout walk is swallowed, so an unexpected tap simply does nothing.
        /// </summary>
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    StackLayout sl = (StackLayout)sender;
                   
                    if (sl != null)
                    {
                        ViewCell vc = (ViewCell)sl.Parent.Parent;
                        if (vc.View != null)
                        {
                            var item = vc.BindingContext as ORDZGoodRow;
                            CurrentItem = item;
                            if (GoodsRowsView.SelectedItem != item)
                                GoodsRowsView.SelectedItem = item;
                            OnSelectListView();
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Non-null while a quantity dialog is open; the dialog's close callback pops it and resets
        /// this field.
        /// </summary>
        ORDZInputQuantityDlg _selQtyDlg;
        /// <summary>
        /// Opens at most one dialog at a time and only for a selected row; the return value is
        /// always false.
        /// </summary>
        private bool OnSelectListView(SmtBarCodeData bcData = null)
        {

            if (_selQtyDlg == null)
            {
                if (CurrentItem != null)
                {
                    _selQtyDlg = new ORDZInputQuantityDlg(_model, CurrentItem, bcData, (object sndr, bool ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selQtyDlg = null;
                    });
                    Navigation.PushModalAsync(_selQtyDlg);
                }
            }
            return false;
        }
        #endregion

        #region scan
        private bool IsWeight(string barcode)
        {
            return _model.MainModel.IsWeight(barcode);
        }

        /// <summary>
        /// Resolves the scanned code to an article and its barcode data, with Quantity reset to 0.
        /// If a dialog is open, the scan is only acted on when TryInputQty returns true: the found
        /// row refills the dialog, otherwise the dialog closes. With no dialog, a found row opens
        /// one preloaded with the barcode data.
        /// </summary>
        public void OnScan(string bCode)
        {
            IsWeight(bCode);
            decimal weight;
            DateTime date;
            string artF = _model.MainModel.GetArticleByBarcode(bCode, out weight, out date);
            SmtBarCodeData bcData = _model.MainModel.GetBCDataDB(artF, true);
            if (bcData != null)
                bcData.Quantity = 0;

            if (_selQtyDlg != null)
            {
                if (_selQtyDlg.TryInputQty())
                {
                    if (CheckBarCode(artF, bcData))
                    {
                        FindInGoodsList(artF, 0, true);
                        // The article is known but no row matched, so the warning is shown with
                        // the raw scanned code.
                        if (CurrentItem == null)
                        {
                            CheckBarCode(bCode, null);
                            _selQtyDlg.CloseDlg();
                        }
                        else
                        {
                            _selQtyDlg.FillData(CurrentItem, bcData);

                        }
                    }
                    else
                    {
                        _selQtyDlg.CloseDlg();
                    }

                    
                }
            }
            else
            {
                if (CheckBarCode(artF, bcData))
                {
                    FindInGoodsList(artF, 0, true);
                    if (CurrentItem == null)
                    {
                        CheckBarCode(bCode, null);
                    }
                    else
                    {
                        OnSelectListView(bcData);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the "not in task" warning and returns false when bcData is null; OnScan passes
        /// null on purpose just to show that message.
        /// </summary>
        private bool CheckBarCode(string bCode, SmtBarCodeData bcData)
        {
            if (bcData == null)
            {
                MessageBox.Show(string.Format("Штрихкод {0} отсутствует в задании", bCode), "Внимание!",
                      MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        #endregion

        #region GoodList methotds
        /// <summary>
        /// One less than the model's maximum row number, clamped at 0, so a model reporting 0 gives
        /// 0.
        /// </summary>
        private int MaxRowNum
        {
            get { return Math.Max(0, _model.GetMaxGoodsListRowNum() - 1); }
        }

        /// <summary>
        /// Clears the selection and replaces the whole collection with the first window starting at
        /// row 0.
        /// </summary>
        public void ReloadGoodsList()
        {
            
            CurrentItem = null;
            GoodsRowsView.BeginRefresh();
            GoodRows = new System.Collections.ObjectModel.ObservableCollection<ORDZGoodRow>(GetRows());
            GoodsRowsView.EndRefresh();
        }

        private List<ORDZGoodRow> GetRows()
        {
            return GetRows(0);
        }

        private List<ORDZGoodRow> GetRows(int startRowNum)
        {
            return _model.GetGoodsRows(startRowNum, MaxRowNum, MaxRowShow);
        }

        private List<ORDZGoodRow> GetRows(int startRowNum, int countToRead)
        {
            return _model.GetGoodsRows(startRowNum, MaxRowNum, countToRead);
        }

        /// <summary>
        /// Last row number seen appearing; starting at -1 makes the first appearance count as
        /// downward.
        /// </summary>
        int _lastAppearedGoodNum = -1;

        /// <summary>
        /// Whole rows that fit in the list, at least 1: a height of 600 with RowHeight 60 gives 10.
        /// </summary>
        private int VisibleRowsCount
        {
            get { return Math.Max(1, Convert.ToInt32(Math.Floor(GoodsRowsView.Height / GoodsRowsView.RowHeight))); } 
            }

        /// <summary>
        /// Usually MAXROWSSHOW; it only grows when more than 998 rows fit on screen.
        /// </summary>
        public int MaxRowShow
        {
            get { return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW); }
        }

        /// <summary>
        /// A row number not greater than the previous one means scrolling up. Loading starts only
        /// when the appearing row is the window's last row going down or its first row going up,
        /// e.g. row 1000 of 1..1000 after row 999.
        /// </summary>
        private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            int num = ((ORDZGoodRow)e.Item).NumRow;
            bool isToDown = true;
            if (_lastAppearedGoodNum >= num)
                isToDown = false;
            _lastAppearedGoodNum = num;

            if ((isToDown == true && num == GoodRows[GoodRows.Count - 1].NumRow) || (isToDown == false && num == GoodRows[0].NumRow))
                LoadGoodsList(num, isToDown);

        }

        private void LoadGoodsList(int appearRowNum, bool isToDown)
        {
            if (GoodRows != null)
            {
                int minNum = GoodRows[0].NumRow;
                int maxNum = GoodRows[GoodRows.Count - 1].NumRow;


                if ((isToDown == true) && (maxNum <= appearRowNum))
                {
                    // Loads only when the model has rows beyond the last one held.
                    int mnum = MaxRowNum;
                    if (mnum > maxNum)
                    {
                        try
                        {
                            // The list is disabled while the collection changes, and the finally
                            // block re-enables it even if loading throws.
                            EnableDisableLoading(false);
                            int sRow = appearRowNum + 1;
                            List<ORDZGoodRow> goods = GetRows(sRow);
                            if (goods.Count > 0)
                            {
                                // Drops as many rows from the top as were fetched, when
                                // appearRowNum minus MaxRowShow exceeds the fetched count and the
                                // last fetched row is not MaxRowNum: 2500 - 1000 > 1000 trims 1000
                                // rows.
                                if ((appearRowNum - MaxRowShow > goods.Count) && (mnum != goods[goods.Count - 1].NumRow))
                                {
                                    for (int i = 0; i < goods.Count; i++)
                                        GoodRows.Remove(GoodRows[0]);
                                }
                                // Appended rows are copies made by Copy, not the objects the model
                                // returned.
                                foreach (ORDZGoodRow g in goods)
                                    GoodRows.Add(g.Copy());
                            }
                            // Puts the row that triggered the load back at the top after the
                            // collection changed.
                            ScrollToRowNum(appearRowNum, ScrollToPosition.Start);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
                    }
                }
                else if (isToDown == false)
                {
                    // minNum > 1 means there are rows above the window; row numbers here start at
                    // 1.
                    if ((appearRowNum <= minNum) && (minNum > 1))
                    {
                        try
                        {
                            EnableDisableLoading(false);

                            // Worked example: appearRowNum 1500 with MaxRowShow 1000 gives sRow
                            // 499 and cnt 1001; appearRowNum 300 gives sRow 1 and cnt 299.
                            int sRow = appearRowNum - MaxRowShow - 1;
                            if (sRow <= 0)
                                sRow = 1;
                            int cnt = appearRowNum - sRow;
                            List<ORDZGoodRow> goods = GetRows(sRow, cnt);
                            // Inserting at index 0 from the last item back keeps the prepended
                            // block in ascending order.
                            for (int i = goods.Count - 1; i >= 0; i--)
                            {
                                GoodRows.Insert(0, goods[i]);
                            }
                            // Trims the same number of rows from the bottom when the window has
                            // grown well past the appearing row.
                            if (appearRowNum + MaxRowShow < GoodRows.Count - goods.Count)
                            {
                                for (int i = 0; i < goods.Count; i++)
                                    GoodRows.Remove(GoodRows[GoodRows.Count - 1]);
                            }

                            // Re-inserts at the top any fetched row whose NumRow is no longer in
                            // the collection after the trim.
                            for (int i = goods.Count - 1; i >= 0; i--)
                                if (GoodRows.SingleOrDefault(x => x.NumRow == goods[i].NumRow) == null)
                                    GoodRows.Insert(0, goods[i]);

                            ScrollToRowNum(appearRowNum, ScrollToPosition.MakeVisible);
                        }
                        finally
                        {
                            EnableDisableLoading(true);
                        }
                    }
                }
            }
        }

        private void EnableDisableLoading(bool isEnable)
        {
            GoodsRowsView.IsEnabled = isEnable;
        }

       

        /// <summary>
        /// No-op when the row is not in the current window; scrolls without animation.
        /// </summary>
        private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
        {
            ORDZGoodRow trr = GoodRows.SingleOrDefault(x => x.NumRow == rowNum);
            if (trr != null)
            {
                GoodsRowsView.ScrollTo(trr, scp, false);
            }
        }
        #endregion
        #region find

        /// <summary>
        /// The search continues after the selected row, or from -1 when nothing is selected.
        /// </summary>
        private void OnFind(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
            {
                Dialogs.MessageBox.Show("Выберите строку поиска", "Внимание!",
                         Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                return;
            }
            int startFindRow = _currentItem != null ? _currentItem.NumRow : -1;
            FindInGoodsList(ctrlFind.Text.Trim(), startFindRow, false);
        }


        /// <summary>
        /// The model returns a row number, or a negative value when nothing matches, which leaves
        /// the selection cleared. A match outside the loaded window makes the collection rebuild
        /// from the row before it, then selection is retried.
        /// </summary>
        private void FindInGoodsList(string findText, int startFindRow, bool isfull)
        {
            CurrentItem = null;
            int findRowNum = _model.FindInGoodsListORDZ(startFindRow, findText, isfull);
            if (findRowNum >= 0)
            {
                if (!SetFinded(findRowNum))
                {
                    GoodRows.Clear();
                    GoodsRowsView.BeginRefresh();
                    GoodRows = new System.Collections.ObjectModel.ObservableCollection<ORDZGoodRow>(GetRows(findRowNum - 1));
                    GoodsRowsView.EndRefresh();
                    SetFinded(findRowNum);
                }
            }
        }

        /// <summary>
        /// Returns false when the row is not loaded; otherwise it scrolls the row into view and
        /// makes it CurrentItem.
        /// </summary>
        public bool SetFinded(int findRowNum)
        {
            ORDZGoodRow trr = GoodRows.SingleOrDefault(x => x.NumRow == findRowNum);
            if (trr != null)
            {
                GoodsRowsView.ScrollTo(trr, (findRowNum < MaxRowNum - VisibleRowsCount) ? ScrollToPosition.MakeVisible : ScrollToPosition.MakeVisible - 1 + 0 == ScrollToPosition.MakeVisible ? ScrollToPosition.MakeVisible : ScrollToPosition.MakeVisible, false);
                CurrentItem = trr; 
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the barcode to an article key and searches from row 0 with isfull true; the message
        /// shows the article key, and the result tells whether a row was selected.
        /// </summary>
        public bool FindInGoodsList(string barcode)
        {
            var articleKey = _model.ORDZModel.MainModel.GetBCArticleKey(barcode);
            FindInGoodsList(articleKey, 0, true);
            if (_currentItem == null)
            {
                MessageBox.Show(string.Format("Товар с штрихкодом {0} не найден!", articleKey), "Внимание!",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        #endregion

    
        
    }
}
