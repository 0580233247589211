/*
 * Shows a scrollable window of goods rows from a GHLPProcModel inside a GHLPProcDlg, with search,
 * a stock filter and barcode-scan lookup. SetModel must run first, once the page has its parent
 * dialog, because it uses both the model and ParentDlg. The list never holds every row:
 * LoadGoodsList adds rows at one edge as the user scrolls to the other edge and can trim the far
 * side, with NumRow as the key that ties rows to model positions. Scans and searches reload or
 * move the window until the wanted row is in it, select it through CurrentItem, and then may
 * switch the dialog to its info page.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraneRex.GHLP
  {
    [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class GHLPProcPageGoods : ContentPage
    {
    /// <summary>
    /// Lower bound for the window size; MaxRowShow only exceeds it when more than 998 rows fit on
    /// screen.
    /// </summary>
    public const int MAXROWSSHOW = 1000;

    public GHLPProcPageGoods()
    {
      InitializeComponent();
      }

    /// <summary>
    /// Casts Parent, so it only works once the page has been placed in a GHLPProcDlg.
    /// </summary>
    public GHLPProcDlg ParentDlg { get { return (GHLPProcDlg)Parent; } }


    #region Model
    private GHLPProcModel _model;
    /// <summary>
    /// Applies list colours, sets a fixed row height, restores the saved filter state into the
    /// button image, shows the filter description and routes the scan button to the parent dialog's
    /// OnScan.
    /// </summary>
    public void SetModel(GHLPProcModel model)
      {
      _model = model;
      GoodsRowsView.SeparatorColor = BaseControl.BackGroundColor;
      BodyStack.BackgroundColor = BaseControl.BtDisableColor;
      FilterLayout.BackgroundColor = BaseControl.BtDisableColor;
      GoodsRowsView.HasUnevenRows = false;
      // The fixed row height feeds VisibleRowsCount; for example, TextHeight 20 gives rows 60
      // high.
      GoodsRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight*3);      
      IsFilterOn = UserSettings.GHLP.GetIsGoodsFilterOn();

      SetFilterStr();
      btScan.SetScanEvent(ParentDlg.OnScan);
      }

    private MainModel MainModel
      {
      get { return _model.MainModel; }
      }
    #endregion Model
    #region Управление
    void OnCellClicked(object sender, EventArgs e)
      {
      try
        {
        if (sender != null)
          {
          StackLayout sl = (StackLayout)sender;
          if (sl != null)
            {
            // Assumes the tapped StackLayout sits exactly two levels below its ViewCell in the
            // item template.
            var vc = (Xamarin.Forms.ViewCell)sl.Parent.Parent;
            if (vc.View != null)
              {
              var good = (vc.BindingContext as GHLPGoodRow);
              CurrentItem = good;
              // A first tap selects the row; a tap on the row that is already selected opens the
              // info page.
              if (GoodsRowsView.SelectedItem != good)
                GoodsRowsView.SelectedItem = good;
              else
                ParentDlg.CurrentPage = ParentDlg.InfoPage;
              OnSelectListView(null);
              }
            }
          }
        }
      catch (Exception )
        {
        }
      }

    /// <summary>
    /// Keeps the IsSelected flag on at most one row by clearing it on the old row before marking
    /// the new one.
    /// </summary>
    public GHLPGoodRow CurrentItem
      {
      get { return _currentItem; }
      set
        {
        if (_currentItem != null)
          {
          _currentItem.IsSelected = false;
          }
        _currentItem = value;
        if (_currentItem != null)          
          _currentItem.IsSelected = true;        
        }
      }

    private GHLPGoodRow _currentItem;

    bool OnSelectListView(SmtBarCodeData bcData)
      {
      return false;
      }

    GHLPGoodsFilterDlg _filterDlg;

    #endregion


    #region Код
    /// <summary>
    /// Returns null while ItemsSource is unset or holds another collection type.
    /// </summary>
    public ObservableCollection<GHLPGoodRow> GoodRows
      {
      get
        {
        return GoodsRowsView.ItemsSource as ObservableCollection<GHLPGoodRow>;
        }
      set
        {
        GoodsRowsView.ItemsSource = value;
        }
      }
    /// <summary>
    /// NumRow of the last row reported by ItemAppearing; the starting value of -1 makes the first
    /// appearance count as downward.
    /// </summary>
    private int _lastAppearedGoodNum = -1;

    private int VisibleRowsCount
      {
      get
        {
        // Rows that fit on screen, at least 1; for example, height 600 and row height 60 give 10.
        return Math.Max(1, Convert.ToInt32(Math.Floor(GoodsRowsView.Height / GoodsRowsView.RowHeight)));
        }
      }
    private bool IsWeight(string barcode)
      {
      return _model.MainModel.IsWeight(barcode);
      }

    /// <summary>
    /// Resolves the scanned code to an article barcode and looks it up locally; if it is missing,
    /// it asks the server and, in the callback, reads the local data again, fetching the article
    /// image first when ProcData.IsLoadImage is set.
    /// </summary>
    public void OnScan(string bCode)
      {
      IsWeight(bCode);
      decimal qty; DateTime dtShip;
      string barcode = _model.MainModel.GetArticleByBarcode(bCode, out qty, out dtShip);
      SmtBarCodeData bcData = _model.MainModel.GetBCDataDB(barcode);

      if (bcData == null)
      {
        this.MainModel.GetArticleByBarcodeSRV(barcode, _model.GHLPModel.BO, true, (sndr, res) =>
        {
          // The server result must have at least two non-null entries, otherwise nothing is shown.
          if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
          {
            bcData = _model.MainModel.GetBCDataDB(barcode);
            if (bcData != null && _model.GHLPModel.ProcData.IsLoadImage)
            {
              this.MainModel.GetArticleImage(_model.GHLPModel.BO, bcData.Article, (sndr1, res1) =>
              {
                ShowBarcodeData(bcData);
              });
              return;
            }
            bcData = this.MainModel.GetBCDataDB(barcode, true);
            ShowBarcodeData(bcData);
          }
        });
      }
      else ShowBarcodeData(bcData);
      }

    /// <summary>
    /// Selects the article's classifier, forces a full reload of the window with the filter icon
    /// switched off, finds the article and shows the info page, reloading it explicitly only when
    /// it is already the current page.
    /// </summary>
    private void ShowBarcodeData(SmtBarCodeData bcData)
      {
      ParentDlg.ClassifPage.SelectClassif(bcData.Article);        
      // Setting IsFilterOn here only changes the button image; unlike OnOnOffFilter, it is not
      // saved to UserSettings.
      _model.IsNeedReloadGoods = true; IsFilterOn=false;
      ReloadGoods();
      FindInGoodsList(bcData.Article);
      if (ParentDlg.CurrentPage == ParentDlg.InfoPage)
        ParentDlg.InfoPage.ReloadInfo();        
      ParentDlg.CurrentPage = ParentDlg.InfoPage;
      }

    /// <summary>
    /// Index of the last row in the model, clamped to 0; for example, 250 rows give 249.
    /// </summary>
    private int MaxRowNum
      {
      get { return Math.Max(0, _model.GetMaxGoodsListRowNum() - 1); }
      }
    #region List

    /// <summary>
    /// Reloads only when the model flag asks for it; ReloadAllWaysGoods reloads unconditionally.
    /// </summary>
    public void ReloadGoods()
      {
      if (_model.IsNeedReloadGoods) ReloadAllWaysGoods();
      }

    private void ReloadAllWaysGoods()
      {
      // Clears the selection, replaces the list with the first window from row 0, then clears the
      // reload flag.
      CurrentItem = null;
      GoodsRowsView.BeginRefresh();
      GoodRows = new ObservableCollection<GHLPGoodRow>(GetRows());
      GoodsRowsView.EndRefresh();
      _model.IsNeedReloadGoods = false;
      }

    private List<GHLPGoodRow> GetRows()
      {      
      return GetRows(0);      
      }

    private List<GHLPGoodRow> GetRows(int startRowNum)
      {
      List<GHLPGoodRow> ds = _model.GetGoodsRows(startRowNum, MaxRowNum, MaxRowShow);
      return ds;
      }

    private List<GHLPGoodRow> GetRows(int startRowNum, int countToRead)
      {
      List<GHLPGoodRow> ds = _model.GetGoodsRows(startRowNum, MaxRowNum, countToRead);
      return ds;
      }

    /// <summary>
    /// For example, 10 visible rows give Math.Max(12, 1000) = 1000.
    /// </summary>
    public int MaxRowShow
      {
      get
        {
        return Math.Max(VisibleRowsCount + 2, MAXROWSSHOW);
        }
      }

    /// <summary>
    /// Tells the scroll direction by comparing with the previous row: a higher NumRow means
    /// downward, an equal or lower one upward. Loading starts only when the appearing row is the
    /// window's last row while moving down, or its first row while moving up.
    /// </summary>
    private void OnItemAppearing(object sender, ItemVisibilityEventArgs e)
      {
      int rowNum = ((GHLPGoodRow)e.Item).NumRow;
      bool isToDown = true;
      if (_lastAppearedGoodNum >= rowNum)
        isToDown = false;
      _lastAppearedGoodNum = rowNum;
      if ((isToDown && rowNum == GoodRows[GoodRows.Count - 1].NumRow)
        || (!isToDown && rowNum == GoodRows[0].NumRow))
        LoadGoodsList(rowNum, isToDown);
    }

    private void LoadGoodsList(int appearRowNum, bool isToDown)
      {
      if (GoodRows != null)
        {
        int currentStart = GoodRows[0].NumRow;
        int currentEnd = GoodRows[GoodRows.Count - 1].NumRow;
        // Downward loading runs only when the model has rows past the current end. It reads a
        // window starting after the appearing row and appends copies of those rows. It first
        // removes as many rows from the front as it appends, but only if appearRowNum minus
        // MaxRowShow exceeds the batch size and the batch does not end at the last row; for
        // example, 2999 - 1000 > 1000 qualifies. It then scrolls to keep the appearing row at the
        // bottom.
        if (isToDown && (currentEnd <= appearRowNum))
          {
          int maxRow = MaxRowNum;
          if (maxRow > currentEnd)
            try
              {
              EnableDisableLoading(false);
              // чистим начало
              List<GHLPGoodRow> goods = GetRows(appearRowNum + 1);
              if (goods.Count > 0)
                {
                if (appearRowNum - MaxRowShow > goods.Count)
                  if (maxRow != goods[goods.Count - 1].NumRow)
                    for (int i = 0; i < goods.Count; i++)
                      GoodRows.Remove((GoodRows)[0]);
                foreach (var g in goods)
                  GoodRows.Add(g.Copy());
                  }
              ScrollToRowNum(appearRowNum, ScrollToPosition.End);
              }
            finally
              {
              EnableDisableLoading(true);
              }
          }
        else  if (!isToDown && (appearRowNum <= currentStart))
          if (((currentStart > 0)))
            {
            try
              {
              EnableDisableLoading(false);
              // Reads back up to MaxRowShow rows before the appearing row, clamped to row 0. For
              // example, with MaxRowShow 1000 and appearRowNum 1500, start is 499 and 1001 rows
              // are read. With appearRowNum 300, start becomes 0 and 300 rows are read.
              int start = appearRowNum - MaxRowShow - 1;
              if (start < 0) start = 0;
              int countToReadStart = appearRowNum - start;
              List<GHLPGoodRow> goods = GetRows(start, countToReadStart);
              // Inserting at index 0 from the batch's end keeps the rows in ascending NumRow
              // order.
              for (int i = goods.Count - 1; i >= 0; i--)
                GoodRows.Insert(0, goods[i]);
              // Drops as many rows from the end as were inserted when the window has grown past
              // the appearing row plus MaxRowShow.
              if (appearRowNum + MaxRowShow < GoodRows.Count - goods.Count)
                for (int i = 0; i < goods.Count; i++)
                  GoodRows.Remove(GoodRows[GoodRows.Count - 1]);
                // This loop runs whether or not the trim happened and inserts at the front any
                // fetched row whose NumRow is not already in the list.
                for (int i = goods.Count - 1; i >= 0; i--)
                  {
                  var row = GoodRows.SingleOrDefault(x => x.NumRow == goods[i].NumRow);
                  if (row == null)
                    GoodRows.Insert(0, goods[i]);
                  }
              ScrollToRowNum(appearRowNum, ScrollToPosition.Start);
              }
            finally
              {
              EnableDisableLoading(true);
              }
            }
        }
      }

    /// <summary>
    /// The list takes no input while its window is being changed; both loading branches re-enable
    /// it in a finally block.
    /// </summary>
    private void EnableDisableLoading(bool isEnable)
      {
      GoodsRowsView.IsEnabled = isEnable;
      }

    /// <summary>
    /// Does nothing when the row is outside the current window; scrolls without animation.
    /// </summary>
    private void ScrollToRowNum(int rowNum, ScrollToPosition scp)
      {
      var row = GoodRows.SingleOrDefault(x => x.NumRow == rowNum);
      if (row != null)
        GoodsRowsView.ScrollTo(row,
          scp, false);
      }

    void OnFind(object sender, EventArgs e)
      {
      if (string.IsNullOrEmpty(this.ctrlFind.Text.Trim()))
        {
        MessageBox.Show("Выберите строку поиска", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);        
        return;
        }
      // A partial-match search continues from the selected row, or from -1 when nothing is
      // selected; a miss turns the entry orange until OnFindTextChanged resets it on the next
      // edit.
      int startRow = _currentItem != null ? _currentItem.NumRow : -1;
      if (this.FindInGoodsList(this.ctrlFind.Text.Trim(), startRow, false) < 0)
        {        
        ctrlFind.EntryCtrl.BackgroundColor = Xamarin.Forms.Color.Orange;
        }
      }


    void OnFindTextChanged(object sender, EventArgs e)
      {
      ctrlFind.EntryCtrl.BackgroundColor = BaseControl.EditColor;
      }

    /// <summary>
    /// Asks the model for the matching row number, which is negative when none is found. If that
    /// row is outside the window, the window is reloaded to start one row before it, so the match
    /// becomes the second row, and then it is selected.
    /// </summary>
    private int FindInGoodsList(string findText, int startFindRow, bool isfull)
      {
      CurrentItem = null;
      int res = _model.FindInGoodsListGHLP(startFindRow, MaxRowShow, findText, isfull);
      if (res >= 0)
        {
        if (!SetFinded(res))
          {
          this.GoodRows.Clear();
          GoodsRowsView.BeginRefresh();
          GoodRows = new ObservableCollection<GHLPGoodRow>(GetRows(res - 1));
          GoodsRowsView.EndRefresh();
          SetFinded(res);
          }
        }
      return res;
      }

    public bool SetFinded(int findRowNum)
      {
      GHLPGoodRow article = GoodRows.SingleOrDefault(x => x.NumRow == findRowNum);
      if (article != null)
        {
        GoodsRowsView.ScrollTo(article,
          findRowNum < (MaxRowNum - VisibleRowsCount) ? ScrollToPosition.Start : ScrollToPosition.MakeVisible, 
          false);
        CurrentItem = article;
        return true;
        }
      return false;
      }

    public bool FindInGoodsList(string b)
      {
      // Converts the barcode to an article key and runs a full-match search from the start.
      string article = _model.GHLPModel.MainModel.GetBCArticleKey(b);

      bool isfull = true;
      FindInGoodsList(article, -1, isfull);      
      // The search clears CurrentItem first, so a null here means no match was selected.
      if (this.CurrentItem == null)
        {
        MessageBox.Show(string.Format("Товар с штрихкодом {0} не найден!", article), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);        
        return false;
        }
      return true;
      }


    /// <summary>
    /// The filter state is kept only in the button image and read back by checking the image source
    /// text.
    /// </summary>
    private bool IsFilterOn
      {
      get
        {
        return btFilter.ImageSource.ToString().Contains("FilterOn.png");      
        }
      set
        {
        btFilter.ImageSource =value ? "FilterOn.png":"FilterOff.png";
        }
      }
    void OnOnOffFilter(object sender, EventArgs e)
      {
      // Toggles the state, saves it and reloads the window.
      IsFilterOn = !IsFilterOn;
      UserSettings.GHLP.SetIsGoodsFilterOn(IsFilterOn);
      ReloadAllWaysGoods();
      }
    #endregion


    /// <summary>
    /// фильтр товаров
    /// </summary>
    void OnSetFilter(object sender, EventArgs e)
      {
      // The _filterDlg check opens only one dialog at a time; the callback clears it. On a
      // confirmed result, the description is refreshed, the filter is turned on and saved, and the
      // window is reloaded; on cancel, the dialog only closes.
      if (_filterDlg == null)
        {
        _filterDlg = new GHLPGoodsFilterDlg((sndr, res) =>
        {
          Navigation.PopModalAsync();
          _filterDlg = null;
          if (res)
            {
              SetFilterStr();
            IsFilterOn = true;
            UserSettings.GHLP.SetIsGoodsFilterOn(IsFilterOn);
            ReloadAllWaysGoods();
            }
          
        });        
        Navigation.PushModalAsync(_filterDlg);
        }
      }

      void SetFilterStr()
        {
        decimal? belowValue, overValue;
        // Code 0 means no filter, 1 negative stock, 2 positive stock and 3 a stock range with
        // optional bounds; for example, 3 with a lower bound of 5 only gives "остаток в
        // диапазоне\n от 5". Any other code leaves the text unchanged.
        int flt = UserSettings.GHLP.GetGoodsFilter(out belowValue, out overValue);
        if (flt==0)
          FilterComment.Text = "Не задан";
        else if (flt==1)
          FilterComment.Text = "с отрицательным остатком";        
        else if (flt == 2)
          FilterComment.Text = "с положительным остатком";
        else if (flt == 3)
          {
          FilterComment.Text = "остаток в диапазоне\n";
          if (belowValue.HasValue)
            FilterComment.Text += " от " + belowValue.ToString();
          if (overValue.HasValue)
            FilterComment.Text += " до " + overValue.ToString();
          }
        }
    #endregion
    }

  }
