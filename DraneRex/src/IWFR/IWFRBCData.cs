using System;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.IWFR
{
    /// <summary>
    /// Данные сканирования приёма перемещения: CurData - строка текущего сканирования, PrevData - предыдущего.
    /// </summary>
    public class IWFRBCData : PROCBCData
    {
        private IWFRProcModel _model;

        public new IWFRLogRow Current { get { return CurData as IWFRLogRow; } }
        public new IWFRLogRow Previose { get { return PrevData as IWFRLogRow; } }

        public IWFRBCData(IWFRProcModel model) : base(model)
        {
            _model = model;
            PrevData = new IWFRLogRow();
            CurData = new IWFRLogRow();
        }

        /// <summary>
        /// A repeated scan of the same unmarked piece barcode adds to the current row; another barcode writes the
        /// previous row to the log when it is in the transfer and starts a new one. A packing list is read from the
        /// server, a barcode unknown here stays unknown (it is not in the transfer).
        /// </summary>
        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            bool isWeight = IsWeight(bCode);
            PrevData = Current.Copy();
            PrevData.QuantityReading = qtyScan;
            if (!OnScanMarked(bCode, out bool isMark, out bool isAlco, onGetBcData))
                return;
            CurData.Empty();
            string barcode = MainModel.GetArticleByBarcode(bCode, out decimal qty, out DateTime fitnessDate);
            if (_model.IsFillScanPage && PrevData.Barcode == barcode && (!PrevData.IsMarked || !MainActivity.Instance.IsMarkMoving) && !MainModel.IsWeight(PrevData.Barcode, true))
            {
                CurData = Previose.Copy();
                CurData.QuantityReading++;
                var prev = _model.GetBCDataDB(barcode);
                TryAddQty(bCode, prev == null ? 0 : prev.Quantity, isMark, isAlco, (sndr, result) => onGetBcData(this, new Tuple<bool, string>(result, string.Empty)));
                return;
            }
            if (!string.IsNullOrEmpty(PrevData.Barcode) && PrevData.IsPersist && _model.IsFillScanPage)
                _model.AddLogRow(Previose);
            if (MainModel.IsBarcodePK(bCode))
            {
                GetAndCheckPKSRV1(_model.ParentDlg, _model.IWFRModel.BO, bCode, _model.ProcData.GUID, "IWFR", onGetBcData);
                return;
            }
            InitMainData(bCode, barcode, isWeight, qty, isMark);
            SmtBarCodeData bdata = _model.GetBCDataDB(barcode, true);
            SmUnknownArticle unknown = _model.IWFRModel.Unknowns.Find(barcode);
            if (bdata != null)
            {
                CurData.QuantityDoc = bdata.QuantityDoc;
                AddIdentifiedArticleData(bCode, barcode, isWeight, qty, bdata, isMark, isAlco, onGetBcData);
            }
            else if (unknown != null)
                AddUnknownArticleData(unknown, bCode, isWeight, isMark, isAlco, onGetBcData);
            else
                AddUnknownArticle(bCode, onGetBcData);
        }
    }
}
