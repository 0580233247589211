/*
 * Processes one scanned code against the current and previous log rows. OnScan copies the current
 * row into PrevData, runs the marking check and resolves the article. A repeat of the same article
 * is then merged into the previous row. Otherwise the previous row is logged and a new current row
 * is built, then filled as an identified or unknown article. Current and Previose are typed views
 * of the base CurData and PrevData, which the constructor creates so that the first Copy has a row
 * to copy. Results come back through the OnGetBcData callback.
 */
using System;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Dialogs;

namespace DraneRex.INVTF
{
  public class INVT_FBCData : DraneRex.Objects.PROCBCData
  {
    private INVT_FModel INVT_FModel { get { return _model.INVT_FModel; } }
    private INVTProcModel _model;
    public INVT_FLogRow Current { get { return this.CurData as INVT_FLogRow; } }
    public INVT_FLogRow Previose { get { return this.PrevData as INVT_FLogRow; } }
    public INVT_FBCData(INVTProcModel model) : base(model)
    {
      _model = model;
      PrevData = new INVT_FLogRow();
      CurData = new INVT_FLogRow();
    }
    public void OnScan(string bCode, string comment, int qtyScan, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      bool isWeight = IsWeight(bCode);
      // The snapshot is taken before CurData.Empty below, so the previous row survives the
      // clearing; its reading count is replaced by qtyScan.
      PrevData = Current.Copy();
      PrevData.QuantityReading = qtyScan;
      bool isMark = false;
      bool isAlco = false;
      // When the marking check fails, the method stops here and CurData is left as it was.
      if (!OnScanMarked(bCode, out isMark, out isAlco, false, OnGetBcData))
        return;

      CurData.Empty();

      decimal qty;
      DateTime PeriodProd;
      string barcode = MainModel.GetArticleByBarcode(bCode, out qty, out PeriodProd);

      // A repeat of the same resolved barcode on the scan page is merged into the previous row,
      // except when that row is marked and marking mode is on.
      if (_model.IsFillScanPage && PrevData.Barcode == barcode && (!PrevData.IsMarked || !Droid.MainActivity.Instance.IsMark))
      {
        AddEqualPrevBC(isWeight, qtyScan, qty, comment, OnGetBcData);
        return;
      }

      // A different code closes the previous row: if it is persisted, it is written to the log
      // before the current row is rebuilt.
      if (_model.IsFillScanPage && !String.IsNullOrEmpty(PrevData.Barcode) && PrevData.IsPersist)
      {
        _model.AddLogRow(qtyScan, comment, false);
      }

      this.InitMainData(bCode, barcode, isWeight, qty, isMark);

      var artInfo = this.MainModel.GetBCDataDB(barcode);
      // An article missing from the database is looked up in the job's unknowns list; only if it
      // is not there either is it added as a new unknown.
      if (artInfo == null)
      {
        SmUnknownArticle unknown = this.INVT_FModel.Unknowns.Find(barcode);
        if (unknown != null)
        {
          this.AddUnknownArticleData(unknown, bCode, isWeight, isMark, isAlco, OnGetBcData);
        }
        else this.AddUnknownArticle(bCode, OnGetBcData);
      }
      else
      {
        this.AddIdentifiedArticle(bCode, barcode, isWeight, qty, artInfo, isMark, isAlco, OnGetBcData);
      }
    }

    private void AddEqualPrevBC(bool isWeight, int qtyScan, decimal quantity, string comment, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      // CurData was emptied in OnScan, so it is rebuilt from the previous copy, whose reading
      // count is already qtyScan (for example 3, which becomes 4 on a non-weight repeat).
      CurData = Previose.Copy();
      CurData.IsWeight = isWeight;

      // Weight scans are not merged: each one carries its own weight, so the previous row is
      // logged and the new weight replaces the quantity.
      if (isWeight)
      {
        if (!string.IsNullOrEmpty(PrevData.Barcode))
        {
          _model.AddLogRow(qtyScan, comment, false);
        }
        this.SetCurWeightQtyBC(quantity);
      }
      else
      {
        CurData.QuantityReading++;
      }

      OnGetBcData(this, new Tuple<bool, string>(true, string.Empty));
    }

    /// <summary>
    /// Resets the current row for a new code with one reading; the barcode quantity is 1 for piece
    /// goods or comes from the code for weight goods.
    /// </summary>
    protected override void InitMainData(string bCode, string barcode, bool isWeight, decimal quantity, bool isMark)
    {
      CurData.Barcode = barcode;
      CurData.IsWeight = isWeight;
      if (isWeight)
      {
        this.SetCurWeightQtyBC(quantity);
        CurData.QuantityReading = 1;
      }
      else
      {
        CurData.QuantityReading = 1;
        CurData.QuantityBarcode = 1;
      }

      // mark
      if (isMark)
      {
        // For marked goods, the full scanned code is kept as the mark and the barcode is left
        // empty.
        CurData.Mark = bCode;
        CurData.Barcode = String.Empty;
      }
    }

    private void AddIdentifiedArticle(string bCode, string barcode, bool isWeight, decimal quantity, SmtBarCodeData bdata, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      this.AddIdentifiedArticleData(bCode, barcode, isWeight, quantity, bdata, isMark, isAlco, OnGetBcData);
    }
  }
}
