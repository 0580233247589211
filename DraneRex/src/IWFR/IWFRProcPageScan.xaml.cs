/*
 * Drives the scan page of a dialog that hosts it. A barcode reaches the parent dialog either from
 * the scan button or as typed text, and comes back through OnScan to the model with a quantity.
 * Once the model is in fill mode, entering again adds a log row with the entered quantity, and
 * success returns the page to scanning. ShowHideItems rebuilds every visible part from the model's
 * state and runs after each change. SetModel must come first, after the page is attached to its
 * dialog.
 */
using Android.Views;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class IWFRProcPageScan : ContentPage
  {
    LayoutCtrl _layoutInfo;
    IWFRProcModel _model;

    /// <summary>
    /// Casts Parent on every access, so it only works once the page sits inside an IWFRProcDlg.
    /// </summary>
    public IWFRProcDlg ParentDlg => (IWFRProcDlg)Parent;

    public IWFRProcPageScan()
    {
      InitializeComponent();
      SizeChanged += OnSizeChanged;

      _layoutInfo = new LayoutCtrl();
      layoutBC.AddContain(_layoutInfo);
    }
    private void OnSizeChanged(object sender, EventArgs e)
    {
      // This is reapplied on every size change, so the edit box stays three minimum edit heights
      // tall.
      BarcodeMARKEB.HeightRequest = Droid.MainActivity.BaseControl.MinSizeEdit * 3;
    }

    public void SetModel(IWFRProcModel model)
    {
      _model = model;
      BindingContext = _model;
      ScanControl.SetModel(model);
      MarkErrCtrl.Model = _model;
      ShowHideItems();
      // This reads ParentDlg, so the page must already be attached when SetModel runs.
      btScan.SetScanEvent(ParentDlg.OnScan);
    }

    public void OnScan(string bCode, EventHandler<Tuple<bool, string>> onGetBcData)
    {
      // This marks this page as the one whose scan is in progress before the model is called.
      ParentDlg.CurrentPage = this;
      // An empty quantity, or one holding only dots, commas and spaces, counts as 1. Other
      // text is parsed after the same trim, and text that is not a whole number also counts as 1.
      string qtyTxt = ScanControl.ScaningQtyTxt.Trim(new char[] { '.', ',', ' ' });
      int sq = string.IsNullOrEmpty(qtyTxt) || !int.TryParse(qtyTxt, out int parsedQty) ? 1 : parsedQty;
      _model.OnScan(bCode, sq, onGetBcData);
    }

    private void OnInput(object sender, EventArgs e)
    {
      OnInput();
    }

    private void OnInput()
    {
      string txt = ScanControl.BarCodeTxt;

      // Outside fill mode, the text is treated as a barcode to look up, not as a quantity to add.
      if (!_model.IsFillScanPage)
      {
        if (string.IsNullOrEmpty(txt))
        { MessageBox.Show("Введите штрихкод (артикул)!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return; }
        else
        {
          ParentDlg.OnScan(this, txt);
          return;
        }
      }

      // The result is ignored here, and the model still updates the page on success.
      TryInput((sndr, ev) => { });
    }
    public void TryInput(EventHandler<bool> resAdd)
    {
      int x = -1;
      ServiceFunc.TryParseInt(ScanControl.ScaningQtyTxt, out x);
      // A value of zero or less is rejected, for example "0" or "-2", and the callback gets false.
      if (x <= 0)
      {
        MessageBox.Show($" Ошибка добавления товара в журнал!\n\rКоличество упаковок/единиц должно быть целым положительным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        { resAdd.Invoke(null, false); return; };
      }

      _model.AddLogRow(x, (sndr, ev) =>
      {
        if (ev)
        {
          // Leaving fill mode hides the info, quantity and mark sections again on the next
          // refresh.
          _model.IsFillScanPage = false;
          ShowHideItems();
          resAdd.Invoke(null, true);
          return;
        }
        resAdd.Invoke(null, false);
      });
    }

    private void OnCancel(object sender, EventArgs e)
    {
      // Cancel first steps back from fill mode to scanning, and only a second cancel closes the
      // dialog.
      if (_model.IsFillScanPage)
      {
        _model.IsFillScanPage = false;
        ShowHideItems();
      }
      else
        ParentDlg.Exit();
    }

    public void FIllData()
    {
      ScanControl.FIllData();
      _model.AnalyzeArticleData();
      ShowHideItems();
    }
    public void ShowHideItems()
    {
      ScanControl.ShowHideItems();
      InfoLayout.IsVisible = _model.IsFillScanPage;
      AllQtyLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;
      BillLayout.IsVisible = _model.IsFillScanPage && !_model.IsArticleEmpty;
      ArticleLB.FormattedText = _model.ArticleLBText;
      ArticleLB.BackgroundColor = _model.ArticleLBColor;
      SumQtyLB.Text = _model.SumQtyLBText;
      IWLB.Text = _model.QtyDoc;
      btNo.IsVisible = _model.IsFillScanPage;
      // The mark section needs fill mode, mark moving enabled on the activity and a marked
      // article.
      MarkLayout.IsVisible = _model.IsFillScanPage && Droid.MainActivity.Instance.IsMarkMoving && _model.IsMarked;
      BarcodeMARKEB.Text = _model.Mark;

      var info = _model.MainModel.GetLayout(_model.Article);
      _layoutInfo.SetText(info);
      // An empty or null layout text hides the block instead of showing a blank frame.
      layoutBC.IsVisible = !string.IsNullOrEmpty(info);
      MarkErrCtrl.CheckMark();
    }

    protected override void OnAppearing()
    {
      base.OnAppearing();
      ScanControl.OnAppearing();
      // This is paired with the removal in OnDisappearing, so a hidden page does not react to
      // Enter.
      Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
    }
    protected override void OnDisappearing()
    {
      ScanControl.OnDisappearing();
      base.OnDisappearing();
      Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
    }
    public void OnKeyDown(object sender, Keycode keyCode)
    {
      // Only Enter from an input keyboard device counts, so other keys do not trigger input.
      if (keyCode == Keycode.Enter && Droid.MainActivity.IsInputKeybDev)
        OnInput();
    }

    private void OnBarcodeChanged(object sender, EventArgs e)
    {
      OnInput();
    }
  }
}
