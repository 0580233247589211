using System;
using DraneRex.Objects;

namespace DraneRex.OINV
{
    /// <summary>
    /// Turns a scan of the stock control into the current log row. Only goods of the job's list
    /// (the cards loaded for it) are counted; a repeat of the barcode still shown on the scan page
    /// adds one reading, another barcode first writes the shown row to the log.
    /// </summary>
    public class OINVBCData : PROCBCData
    {
        private OINVProcModel _model;

        private OINVModel OINVModel { get { return _model.OINVModel; } }

        public OINVLogRow Current { get { return CurData as OINVLogRow; } }
        public OINVLogRow Previose { get { return PrevData as OINVLogRow; } }

        public OINVBCData(OINVProcModel model) : base(model)
        {
            _model = model;
            PrevData = new OINVLogRow();
            CurData = new OINVLogRow();
        }

        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> OnGetBcData)
        {
            bool isPending = _model.IsFillScanPage;
            PrevData = Current.Copy();
            PrevData.QuantityReading = qtyScan;

            if (!OnScanMarked(bCode, out bool isMark, out bool isAlco, OnGetBcData))
                return;

            if (MainModel.IsBarcodePK(bCode))
            {
                if (isPending && PrevData.IsPersist)
                    _model.AddLogRow(qtyScan, false);
                GetAndCheckPKSRV1(_model.ParentDlg, OINVModel.BO, bCode, OINVModel.ProcData.JobID.ToString(), "OINV", OnGetBcData);
                return;
            }

            string barcode = MainModel.GetArticleByBarcode(bCode, out decimal qty, out _);
            bool isWeight = IsWeight(bCode);

            if (isPending && PrevData.Barcode == barcode && !isWeight && !(PrevData.IsMarked && Droid.MainActivity.Instance.IsMark))
            {
                CurData = Previose.Copy();
                CurData.QuantityReading = qtyScan + 1;
                OnGetBcData(this, new Tuple<bool, string>(true, string.Empty));
                return;
            }

            if (isPending && PrevData.IsPersist)
                _model.AddLogRow(qtyScan, false);

            CurData.Empty();
            InitMainData(bCode, barcode, isWeight, qty, isMark);
            Current.IsShowRemain = OINVModel.IsShowRemain;

            SmtBarCodeData bdata = MainModel.GetBCDataDB(barcode);
            if (bdata == null)
            {
                CurData.IsPersist = false;
                AddUnknownArticle(bCode, OnGetBcData);
            }
            else
                AddIdentifiedArticleData(bCode, barcode, isWeight, qty, bdata, isMark, isAlco, OnGetBcData);
        }
    }
}
