/*
 * Turns each scan of the transfer shipping into the current log row, keeping the previous row to
 * compare with. The model writes finished rows to the log and looks goods up.
 */
using System;
using DraneRex.Objects;

namespace DraneRex.IWTO
{
    /// <summary>
    /// Barcode of the transfer shipping: the same barcode again adds a reading, another one logs
    /// the previous scan; a packing list comes from the server; goods are looked up in the
    /// requisition, then among the barcodes met before (Unknowns).
    /// </summary>
    public class IWTOBCData : PROCBCData
    {
        private IWTOProcModel _model;
        public IWTOLogRow Current { get { return CurData as IWTOLogRow; } }
        public IWTOLogRow Previose { get { return PrevData as IWTOLogRow; } }

        public IWTOBCData(IWTOProcModel model) : base(model)
        {
            _model = model;
            PrevData = new IWTOLogRow();
            CurData = new IWTOLogRow();
        }

        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            bool isWeight = IsWeight(bCode);
            // The current row becomes the previous one, with the count passed in, before any
            // checks run. A scan stopped by the mark check has still moved it.
            PrevData = Current.Copy();
            PrevData.QuantityReading = qtyScan;
            if (!OnScanMarked(bCode, out bool isMark, out bool isAlco, OnGetBcData))
                return;
            string barcode = MainModel.GetArticleByBarcode(bCode, out decimal bQty, out DateTime fitnessDate);
            // A repeat adds to the reading only when the model's scan page is in fill mode and the
            // goods are neither marked nor weighed. With qtyScan 3 the current row gets reading 4,
            // and nothing is logged yet.
            if (_model.IsFillScanPage && PrevData.Barcode == barcode && !PrevData.IsMarked && !isWeight)
            {
                CurData = Previose.Copy();
                Current.QuantityReading++;
                OnGetBcData(this, new Tuple<bool, string>(true, string.Empty));
                return;
            }
            // Only now is the previous row written, and only when it had a barcode and was
            // accepted as persisted.
            if (!string.IsNullOrEmpty(PrevData.Barcode) && PrevData.IsPersist && _model.IsFillScanPage)
                _model.AddLogRow(Previose);
            CurData.Empty();
            // Packing-list barcodes go to the server check and do not become a goods row.
            if (MainModel.IsBarcodePK(bCode))
            {
                GetAndCheckPKSRV1(_model.ParentDlg, _model.IWTOModel.BO, bCode, _model.ProcData.GUID, "IWTO", OnGetBcData);
                return;
            }
            InitMainData(bCode, barcode, isWeight, bQty, isMark);
            // Lookup order: goods of the requisition first, then barcodes met earlier in the
            // model's Unknowns, then a new unknown article.
            var bData = _model.GetBCDataDB(barcode, true);
            if (bData != null)
            {
                AddIdentifiedArticleData(bCode, barcode, isWeight, bQty, bData, isMark, isAlco, OnGetBcData);
                return;
            }
            var ua = _model.IWTOModel.Unknowns.Find(barcode);
            if (ua != null)
                AddUnknownArticleData(ua, bCode, isWeight, isMark, isAlco, OnGetBcData);
            else
                AddUnknownArticle(bCode, OnGetBcData);
        }
    }
}
