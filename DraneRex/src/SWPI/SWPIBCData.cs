/*
 * Turns each scanned barcode into the current log row of the selection job and keeps the row
 * before it as PrevData. OnScan first moves a filled current row into PrevData and lets
 * marked-code handling stop the flow. It then either repeats the previous row for the same
 * article, or resolves the barcode from the local barcode table, the unknown-article list or the
 * server. A previous persisted row is written with _model.AddLogRow only when a different article
 * starts or a weight scan repeats. Most branches report back through OnGetBcData, usually via
 * TryAddQty.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using System;

namespace DraneRex.SWPI
{
  // Штрихкодовые данные, полученные на СТЗ
  public class SWPIBCData : PROCBCData
  {
    /// <summary>
    /// Owning process model. It supplies SWPIModel, the scan-page flag, the local barcode lookups
    /// (GetBCDataDB) and log storage (AddLogRow).
    /// </summary>
    SWPIProcModel _model;

    #region Properties
    SWPIModel SWPIModel { get { return _model.SWPIModel; } }

    /// <summary>
    /// Hides the base member and casts CurData with 'as', so it yields null if CurData holds a row
    /// of another type.
    /// </summary>
    public new SWPILogRow Current            // текущие данные (полученные из БД или сервера)
    {
      get { return CurData as SWPILogRow; }
    }
    public new SWPILogRow Previose            // предыдущие данные (полученные из БД или сервера)
    {
      get { return PrevData as SWPILogRow; }
    }
    #endregion

    // служебные
    public SWPIBCData(SWPIProcModel model) : base(model)
    {
      _model = model;
      // Both rows exist from construction because OnScan reads CurData.IsFilled and
      // PrevData.Barcode before anything else sets them.
      PrevData = new SWPILogRow();
      CurData = new SWPILogRow(); ;
    }

    #region Methods
    // Новый штрихкод
    public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      bool IsWeight = this.IsWeight(bCode);              // Весовой
      if (CurData.IsFilled)
      {
        // The copy must be taken before CurData.Empty() further down, or the finished row would be
        // lost. Its reading count is replaced by the caller's qtyScan.
        PrevData = Current.Copy();                      // Сообщение (завершение) о новом сканировании
        PrevData.QuantityReading = qtyScan;
      }

      bool IsPackMark; bool IsAlco;
      // Returning here leaves PrevData updated but CurData unchanged.
      if (!OnScanMarked(bCode, out IsPackMark, out IsAlco, OnGetBcData)) { return; }

      if (CurData.IsFilled) { CurData.Empty(); }
      decimal masurementId; DateTime fitnessDate;
      // The returned barcode, not the raw bCode, is used for every comparison and table lookup
      // below. The raw bCode is what reaches TryAddQty.
      var barcode = MainModel.GetArticleByBarcode(bCode, out masurementId, out fitnessDate);
      // Repeats the previous row only when all of these hold: the scan page is active, the barcode
      // matches the previous one, the previous row is not marked while the device is in mark mode,
      // and the previous article is not weighed. For example, scanning the same piece EAN twice
      // raises the copied row's QuantityReading instead of starting a new row.
      if (_model.IsFillScanPage && PrevData.Barcode == barcode && !(PrevData.IsMarked && Droid.MainActivity.Instance.IsMark) && !this.SWPIModel.MainModel.IsWeight(PrevData.Barcode, true))
        AddEqualPrevBC(bCode, barcode, IsWeight, masurementId, fitnessDate, IsPackMark, IsAlco, OnGetBcData);      // из предыдущих данных
      else
      {
        // The finished previous row is logged only if it had a barcode and is persistent, before
        // CurData is refilled for the new article.
        if (!(string.IsNullOrEmpty(PrevData.Barcode)) && PrevData.IsPersist && _model.IsFillScanPage) { _model.AddLogRow(Previose); }
        // PK barcodes are checked on the server and leave before CurData is initialised.
        if (MainModel.IsBarcodePK(bCode)) { GetAndCheckPKSRV1(_model.ParentDlg, SWPIModel.BO, bCode, SWPIModel.ProcData.GUID, "SWPI", OnGetBcData); return; }

        CurData.TimeFitness = fitnessDate;
        InitMainData(bCode, barcode, IsWeight, masurementId, IsPackMark);

        // По значению 
        SmtBarCodeDataSWPI bdata = _model.GetBCDataDB(barcode);

        // НЕ Найдена
        if (bdata == null)
        {
          // Falls back to the list of unknown articles. A marked pack whose unknown entry has no
          // article prompts for the product EAN and reports true with an empty message.
          SmUnknownArticle data = SWPIModel.Unknowns.Find(barcode);
          if (data != null)
          {
            // Это марка но ввели неизвестный погашенный штрихкод
            if (IsPackMark && string.IsNullOrEmpty(data.Article))
            {
              MessageBox.Show("Не найден Товар для марки. Введите EAN маркированного товара!", "Внимание!",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                (sndr1, ev1) => { OnGetBcData(this, new Tuple<bool, string>(true, string.Empty)); });
            }
            else
              AddUnknownArticleData(data, bCode, IsWeight, IsPackMark, IsAlco, OnGetBcData);
          }
          else
            GetArticleByBarcodeSRV(bCode, barcode, IsWeight, masurementId, IsPackMark, IsAlco, OnGetBcData);
        }
        else
          AddIdentifiedArticle(bCode, barcode, IsWeight, masurementId, bdata, IsPackMark, IsAlco, OnGetBcData);
      }
    }

    // штрихкоды совпали
    void AddEqualPrevBC(string bCode, string barcode, bool isWeight, decimal quantity, DateTime fitnessDate, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      // Starts from a copy of the previous row. For weighed goods the previous row is logged as
      // its own entry and the quantity comes from the weight; otherwise the count goes up by one,
      // e.g. 3 becomes 4.
      CurData = Previose.Copy();
      CurData.TimeFitness = fitnessDate;
      CurData.IsWeight = isWeight;
      if (isWeight)
      {
        if (!string.IsNullOrEmpty(PrevData.Barcode)) { _model.AddLogRow(Previose); }
        SetCurWeightQtyBC(quantity);
      }
      else CurData.QuantityReading++;

      SmtBarCodeDataSWPI bdata = _model.GetBCDataDB(barcode);
      // A barcode missing from the local table adds quantity 0.
      var qty = bdata == null ? 0 : bdata.Quantity; 

      TryAddQty(bCode, qty, isMark, isAlco,
        (sndr1, result) => { OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)); });
    }

    // Получение номенклатуры по штрихкоду с сервера
    void GetArticleByBarcodeSRV(string bCode, string barcode, bool isWeight, decimal quantity, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      // Asks whether to check the server. Yes queries it and re-reads the local table afterwards.
      // No re-reads the local table directly with the second argument set to true.
      MessageBox.Show($"Не найден товар со штрихкодом \"{barcode}\" в требовании на отбор \"{SWPIModel.ProcData.DocID}\".\n" +
        "Проверить принадлежность штрихкода товару требованию на отбор на сервере? ", "Внимание!",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
      {
        if (ev1 == DialogResult.Yes)
        {
          MainModel.GetArticleByBarcodeSRV(barcode, SWPIModel.BO, true,
            (object sndr, object[] res) =>
            {
              try
              {
                AddArticleDataFromSRV(res, isWeight);
                // Сканировали Маркированная упаковка, но справочникам не маркированная => 
                // Добавляем штрихкод упаковки в список штрихкодов (новых без кэша)
                if (isMark && !string.IsNullOrEmpty(CurData.Article)) { CurData.Barcode = barcode; }

                SmtBarCodeDataSWPI bdata = _model.GetBCDataDB(barcode);
                if (bdata == null) { AddUnknownArticle(bCode, OnGetBcData); }
                else AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, isMark, isAlco, OnGetBcData);
              }
              catch
              {
                // Runs only if handling the server reply throws, so OnGetBcData is still called
                // and the scan flow is not left waiting.
                var bdata = _model.GetBCDataDB(barcode, true); 
                // The fallback quantity here is 1 when the barcode is still not found.
                var qty = bdata == null ? 1 : bdata.Quantity;
                TryAddQty(bCode, qty, isMark, isAlco,
                  (sndr2, result) => { OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)); });
                throw;
              }
            });
        }
        else
        {
          SmtBarCodeDataSWPI bdata = _model.GetBCDataDB(barcode, true);
          if (bdata == null) { AddUnknownArticle(bCode, OnGetBcData); }
          else AddIdentifiedArticle(bCode, barcode, isWeight, quantity, bdata, isMark, isAlco, OnGetBcData);
        }
      });
    }

    // Найденн штрихкод в табл. BarCodes
    void AddIdentifiedArticle(string bCode, string barcode, bool isWeight, decimal quantity, SmtBarCodeDataSWPI bdata, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
    {
      // Copies the table row into CurData. For marked goods the lookup barcode is stored and
      // passed to TryAddQty in place of the raw scan.
      CurData.IsMarked = bdata.IsMarked;
      CurData.IsOSU = bdata.IsOSU;

      if (CurData.IsMarked)
      {
        CurData.Barcode = barcode;
      }

      CurData.Article = bdata.Article;
      CurData.SubArticle = bdata.SubArticle;
      CurData.ShortName = bdata.ShortName;
      CurData.QuantityBarcode = bdata.Quantity;
      // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the even
      // value.
      CurData.MasurementId = Convert.ToInt32(bdata.MasurementId);

      TryAddQty(CurData.IsMarked ? barcode : bCode, bdata.Quantity, isMark, isAlco,
        (sndr1, result) => { OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)); });
    }

    #endregion
  }
}
