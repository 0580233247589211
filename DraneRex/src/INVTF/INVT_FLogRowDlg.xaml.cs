/*
 * Page that edits the quantity and comment of one log row. The constructor sets up the scan
 * control, labels and the enabled state from the row and the job. On OK, a changed quantity or
 * comment is written through the model, keyed by barcode and scan time. The in-memory row is
 * updated only while the parent log still lists it, and the parent is then told to reload the
 * specification. Every exit goes through the parent's CloseLogRowDlg. The hardware Enter key is
 * hooked up while the page is shown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Dialogs;

namespace DraneRex.INVTF
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class INVT_FLogRowDlg : ContentPage
  {
    private INVT_FProcPageLog _parent;
    private INVTProcModel _model;
    private INVT_FLogRow _current;
    public INVT_FLogRowDlg(INVTProcModel model, INVT_FLogRow current)
    {
      _model = model;
      _parent = (INVT_FProcPageLog)_model.LogPageDlg;

      _current = current;
      Smt_INVTFJob jobInfo = _model.INVT_FModel.ProcData;

      InitializeComponent();

      bool isWeight = _model.INVT_FModel.MainModel.IsWeight(_current.Barcode, true);
      string bCode = _current.IsByPK ? _current.DocPKBC : _current.Barcode;
      // Quantity can be edited only for rows that are not by PK and not weight, when the job is
      // still open and the model allows changes; the next line also disables it when the process
      // model forbids changes or is in weight mode.
      bool isEnabledQty = !_current.IsByPK && !jobInfo.IsEnded && _model.INVT_FModel.IsCanChangeQuantity && !isWeight;
      if (!_model.IsCanChangeQuantity || _model.IsWeight) { isEnabledQty = false; }

      // Chooses the article label when the barcode equals the article ignoring case, and the
      // barcode label otherwise.
      string lblBC = _current.Barcode.ToUpper() == _current.Article.ToUpper() ? "Артикул:" : "Штриховой код:";
      this.ScanControl.SetDataLog(bCode, _current.QuantityBarcode, _current.QuantityReading, isEnabledQty, lblBC);
      if(_current.IsByPK) this.CommentEB.IsEnabled = false;

      this.ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, false);
      this.CommentEB.Text = _current.Comment;
      this.CommentEB.IsEnabled = !jobInfo.IsEnded;

      DateTimeLB.Text = _current.DateTimeOutStr;

      this.ArticleLB.BackgroundColor = String.IsNullOrEmpty(_current.Article) ? Controls.BaseControl.ErrorColor : Controls.BaseControl.BtDisableColor;

      this.SumQtyLB.Text = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle).ToString();
      // The comment area is shown only for rows with no article, that is, unknown goods.
      this.CommentLayout.IsVisible = String.IsNullOrEmpty(_current.Article);
    }

    private void OnOK(object sender, EventArgs e)
    {
      this.OnOK();
    }

    private void OnOK()
    {
      try
      {
        bool upd = false;
        decimal qty = _current.QuantityReading;
        string comment = _current.Comment;

        int res = -1;
        // If the control rejects the entered quantity, the page stays open and nothing is saved.
        if (!ScanControl.GetQtyScanLog(out res)) return;

        qty = res;
        if (qty != _current.QuantityReading) upd = true;

        comment = this.CommentEB.Text.Trim();
        if (comment != _current.Comment) upd = true;


        if (upd)
        {
          // The stored row is updated first; the in-memory copy is changed only when the parent's
          // log still contains it.
          this._model.UpdateINVT_FLogRow(_current.Barcode, _current.TimeScan, qty, comment);

          if (_parent.LogRows.IndexOf(_current) >= 0)
          {
            _current.QuantityReading = qty;
            _current.Comment = comment;

            // Title and QuantityReadingStr are blanked after the values change.
            _current.Title = "";
            _current.QuantityReadingStr = "";

            _parent.ParentDlg.IsNeedReloadSpec = true;
          }
        }
      }
      catch (Exception ex)
      {
        // On an error the alert is shown and the page stays open.
        DisplayAlert("Ошибка", ex.Message, "OK");
        return;
      }

      _parent.CloseLogRowDlg();
    }

    protected override bool OnBackButtonPressed()
    {
      _parent.CloseLogRowDlg();
      // Returning true stops the default back navigation; the parent closes the page instead.
      return true;
    }

    protected override void OnAppearing()
    {
      base.OnAppearing();
      if (Droid.MainActivity.Instance.IsHardwareKeys) this.btOK.Focus();
      // This subscription is paired with the removal in OnDisappearing, so Enter does not reach a
      // hidden page.
      Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
    }

    protected override void OnDisappearing()
    {
      base.OnDisappearing();
      Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
    }

    public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
    {
      if (keyCode == Android.Views.Keycode.Enter)
      {
        if (Droid.MainActivity.Instance.IsHardwareKeys) this.OnOK();
      }
    }

  }
}
