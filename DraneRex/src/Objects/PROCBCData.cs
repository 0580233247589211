using System;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Scanner;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Barcode → article resolution shared by the processes' XBCData: the row being built for the
    /// current scan (CurData) and the previous one (PrevData), weight barcodes, marking codes,
    /// packing lists, unknown articles and the quantity of the scan.
    /// </summary>
    public class PROCBCData
    {
        private PROCProcModel _procModel;
        /// <summary>Вес из последнего весового штрихкода (кг)</summary>
        private decimal _weight;

        public PROCLogRow CurData { get; set; }
        public PROCLogRow PrevData { get; set; }
        public PROCLogRow Current { get { return CurData; } }
        public PROCLogRow Previose { get { return PrevData; } }

        public MainModel MainModel { get { return _procModel.MainModel; } }

        public PROCBCData(PROCProcModel model)
        {
            _procModel = model;
            CurData = new PROCLogRow();
            PrevData = new PROCLogRow();
        }

        public void Empty()
        {
            CurData.Empty();
            PrevData.Empty();
        }

        /// <summary>Весовой штрихкод (по префиксам весовых штрихкодов STSysInfo)</summary>
        public bool IsWeight(string bCode)
        {
            return MainModel.IsWeight(bCode);
        }

        /// <summary>
        /// A weight barcode holds kilograms: goods counted in pieces (MasurementId 0) take it in
        /// grams, e.g. 0.250 gives 250; others take the weight as it is.
        /// </summary>
        public void SetCurWeightQtyBC(decimal quantity)
        {
            _weight = quantity;
            CurData.IsWeight = true;
            if (CurData.MasurementId == 0)
                CurData.QuantityBarcode = Math.Round(quantity * 1000);
            else
                CurData.QuantityBarcode = quantity;
        }

        /// <summary>
        /// Re-applies the weight once the article's measurement is known (after the card came).
        /// </summary>
        public void CheckInputArticleWeight()
        {
            if (CurData.IsWeight)
                SetCurWeightQtyBC(_weight);
        }

        /// <summary>
        /// Fills the new current row from the scan: one reading, the barcode's own quantity or
        /// its weight, and the marking code when one was read.
        /// </summary>
        protected virtual void InitMainData(string bCode, string barcode, bool isWeight, decimal quantity, bool isMark)
        {
            CurData.Barcode = barcode;
            CurData.IsWeight = isWeight;
            CurData.QuantityReading = 1;
            CurData.TimeScan = DateTime.Now;
            if (isWeight)
                SetCurWeightQtyBC(quantity);
            else
                CurData.QuantityBarcode = 1;
            if (isMark)
            {
                CurData.Mark = bCode;
                CurData.IsMarked = true;
            }
        }

        /// <summary>
        /// Marking codes: tells whether the scan is a mark (and an alcohol one). A mark already in
        /// the log is refused with a message; then OnGetBcData is told and false returned, and the
        /// caller stops. Marks count only while marking is switched on.
        /// </summary>
        public bool OnScanMarked(string bCode, out bool isMark, out bool isAlco, bool isCheckPersist, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            isMark = false;
            isAlco = false;
            if (!MainActivity.Instance.IsMark)
                return true;
            var type = _procModel.BarcodeRecognizer.ClassifyBarcode(bCode, MainModel.BarcodeWeigthPrefixs, MainModel.AdditionalTypesWeightBC);
            isAlco = type == SMBarcodeType.EgaisPdf417 || type == SMBarcodeType.EgaisMarkCode || type == SMBarcodeType.EgaisBox || type == SMBarcodeType.EgaisMarkSer;
            isMark = isAlco || type == SMBarcodeType.TobaccoItem || type == SMBarcodeType.TobaccoBlock || type == SMBarcodeType.GS1;
            if (isMark && isCheckPersist && _procModel.IsMarkAlredyPersist(bCode))
            {
                MessageBox.Show($"Марка «{bCode}» уже добавлена в журнал!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                    (sndr, ev) => OnGetBcData(this, new Tuple<bool, string>(false, string.Empty)));
                return false;
            }
            return true;
        }

        public bool OnScanMarked(string bCode, out bool isMark, out bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            return OnScanMarked(bCode, out isMark, out isAlco, true, OnGetBcData);
        }

        /// <summary>
        /// Completes the quantity of the current row. Goods whose barcode quantity is not known
        /// (zero) ask for it in the process dialog's InputQuantityDlg; a mark is one piece.
        /// onResult gets false when no quantity was given.
        /// </summary>
        public void TryAddQty(string bCode, decimal qty, bool isMark, bool isAlco, EventHandler<bool> onResult)
        {
            if (CurData.IsWeight || CurData.QuantityBarcode > 0)
            {
                onResult(this, true);
                return;
            }
            if (qty > 0 || isMark || isAlco)
            {
                CurData.QuantityBarcode = qty > 0 ? qty : 1;
                onResult(this, true);
                return;
            }
            var dlg = _procModel.ParentDlg as IInputQuantityDlg;
            if (dlg == null || dlg.InputQuantityDlg != null)
            {
                CurData.QuantityBarcode = 1;
                onResult(this, true);
                return;
            }
            dlg.InputQuantityDlg = new InputQuantityDlg(MainModel, bCode, CurData, -1M, (sndr, q) =>
            {
                dlg.Navigation.PopModalAsync();
                dlg.InputQuantityDlg = null;
                CurData.QuantityBarcode = q;
                onResult(this, q > 0);
            });
            dlg.Navigation.PushModalAsync(dlg.InputQuantityDlg);
        }

        /// <summary>
        /// The barcode is found nowhere: the row keeps only the barcode, is not persisted as an
        /// identified article and is remembered in Unknowns so the next scan does not ask again.
        /// </summary>
        protected virtual void AddUnknownArticle(string bCode, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            CurData.Article = string.Empty;
            CurData.SubArticle = string.Empty;
            CurData.ShortName = string.Empty;
            if (_procModel.PROCModel.Unknowns.Find(CurData.Barcode) == null)
                _procModel.PROCModel.Unknowns.Add(new SmUnknownArticle(CurData.Barcode));
            TryAddQty(bCode, CurData.IsWeight ? CurData.QuantityBarcode : 1, false, false,
                (sndr, result) => OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)));
        }

        /// <summary>A barcode met before in this process (Unknowns)</summary>
        public void AddUnknownArticleData(SmUnknownArticle data, string bCode, bool isWeight, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            CurData.Article = data.Article;
            CurData.SubArticle = data.SubArticle;
            CurData.ShortName = data.ShortName;
            if (!isWeight)
                CurData.QuantityBarcode = data.Quantity;
            TryAddQty(bCode, data.Quantity, isMark, isAlco, (sndr, result) => OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)));
        }

        /// <summary>An article found in the local database</summary>
        public void AddIdentifiedArticleData(string bCode, string barcode, bool isWeight, decimal quantity, SmtBarCodeData bdata, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            CurData.Article = bdata.Article;
            CurData.SubArticle = bdata.SubArticle ?? string.Empty;
            CurData.ShortName = bdata.ShortName ?? string.Empty;
            CurData.Price = bdata.Price;
            CurData.MasurementId = bdata.MasurementId;
            CurData.Country = bdata.Country ?? string.Empty;
            CurData.IsMarked = CurData.IsMarked || bdata.IsMarked;
            CurData.IsNonMarkRemain = bdata.IsNonMarkRemain;
            CurData.IsOSU = bdata.IsOSU;
            CurData.IsAlcohol = bdata.IsAlcohol;
            CurData.IsMarketingPrice = bdata.IsMarketingPrice;
            CurData.RemainStart = bdata.RemainStart;
            CurData.RemainCurrent = bdata.RemainCurrent;
            CurData.IsPersist = true;
            if (isWeight)
                SetCurWeightQtyBC(quantity);
            else
                CurData.QuantityBarcode = bdata.Quantity;
            TryAddQty(bCode, bdata.Quantity, isMark, isAlco, (sndr, result) => OnGetBcData(this, new Tuple<bool, string>(result, string.Empty)));
        }

        /// <summary>
        /// Fills the current row from a server answer (card, barcode record). Returns the card
        /// it read, or null when the answer holds no card of a known kind.
        /// </summary>
        public object AddArticleDataFromSRV(object[] res, bool isWeight)
        {
            if (res == null || res.Length < 2)
                return null;
            var bc = res[1] as SmtBarCodeRecord1;
            if (bc != null)
            {
                CurData.Article = bc.Article ?? string.Empty;
                CurData.SubArticle = bc.SubArticle ?? string.Empty;
                if (!isWeight)
                    CurData.QuantityBarcode = bc.Quantity ?? 0;
            }
            var card = res[0] as SmtCardRecord;
            if (card != null)
            {
                SetCardData(card.Article, card.ShortName, card.Price, card.MasurementId, card.Country, card.IsMarked,
                    card.IsNonMarkRemain, card.IsOSU, card.IsAlcohol, card.DataType);
                return card;
            }
            var card1 = res[0] as SmtCardRecord1;
            if (card1 != null)
            {
                SetCardData(card1.Article, card1.ShortName, card1.Price, card1.MeasurementId, card1.Country, card1.IsMarked,
                    card1.IsNonMarkRemain, card1.IsOSU, card1.IsAlcohol, card1.DataType);
                CurData.IsMarketingPrice = card1.IsMarketingPrice;
                return card1;
            }
            return null;
        }

        /// <summary>The card's data into the current row (both kinds of server card)</summary>
        private void SetCardData(string article, string shortName, decimal price, int measurementId, string country,
            bool isMarked, bool isNonMarkRemain, bool isOSU, bool isAlcohol, int dataType)
        {
            CurData.Article = article;
            CurData.ShortName = shortName ?? string.Empty;
            CurData.Price = price;
            CurData.MasurementId = measurementId;
            CurData.Country = country ?? string.Empty;
            CurData.IsMarked = CurData.IsMarked || isMarked;
            CurData.IsNonMarkRemain = isNonMarkRemain;
            CurData.IsOSU = isOSU;
            CurData.IsAlcohol = isAlcohol;
            CurData.CardType = dataType;
            CheckInputArticleWeight();
        }

        /// <summary>
        /// A packing-list barcode ("PK|guid"): the list is read from the server and shown; an
        /// accepted list is checked by the process and written to its log, and OnGetBcData gets
        /// its ID (the process dialog then shows its packing lists).
        /// </summary>
        public void GetAndCheckPKSRV1(Page parentDlg, string typeBO, string bCode, string procID, string procType, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            CurData.Empty();
            MainModel.GetAndCheckPKSRV(parentDlg, typeBO, bCode, procID, procType, (sndr, doc) =>
            {
                if (doc == null)
                {
                    OnGetBcData(this, new Tuple<bool, string>(false, string.Empty));
                    return;
                }
                _procModel.CheckPK(doc, (sndr1, isChecked) =>
                {
                    if (!isChecked)
                    {
                        _procModel.DeletePKDB(doc.ID);
                        OnGetBcData(this, new Tuple<bool, string>(false, string.Empty));
                        return;
                    }
                    _procModel.AddPKLogDB(doc);
                    _procModel.IsReloadLog = true;
                    OnGetBcData(this, new Tuple<bool, string>(true, doc.ID));
                });
            });
        }
    }
}
