using System;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    /// <summary>
    /// Штрихкод инвентаризации → товар: карточки, загруженные для подсчёта, ранее встреченные неизвестные штрихкоды и,
    /// при загрузке в ходе работы, сервер.
    /// </summary>
    public class INVTBCData : PROCBCData
    {
        private INVTProcModel _model;

        public new INVTLogRow Current { get { return CurData as INVTLogRow; } }
        public new INVTLogRow Previose { get { return PrevData as INVTLogRow; } }

        public INVTBCData(INVTProcModel model) : base(model)
        {
            _model = model;
            PrevData = new INVTLogRow();
            CurData = new INVTLogRow();
        }

        /// <summary>
        /// While a scanned goods is still on the scan page, the same code again adds one reading to it (a weight code
        /// is a row of its own) and another code first writes it to the log with the quantity and comment of the page.
        /// </summary>
        public void OnScan(string bCode, string comment, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            bool isWeight = IsWeight(bCode);
            if (!OnScanMarked(bCode, out bool isMark, out bool isAlco, onGetBcData))
                return;
            string barcode = MainModel.GetArticleByBarcode(bCode, out decimal qty, out DateTime fitnessDate);
            if (_model.IsFillScanPage)
            {
                if (Current.Barcode == barcode && !isWeight && !isMark)
                {
                    Current.QuantityReading = qtyScan + 1;
                    onGetBcData(this, new Tuple<bool, string>(true, string.Empty));
                    return;
                }
                _model.AddLogRow(qtyScan, comment, true);
            }
            PrevData = Current.Copy();
            CurData.Empty();
            InitMainData(bCode, barcode, isWeight, qty, isMark);
            CurData.IsPersist = false;

            SmtBarCodeData artInfo = MainModel.GetBCDataDB(barcode);
            SmUnknownArticle unknown = _model.INVTModel.Unknowns.Find(barcode);
            if (artInfo != null)
                AddIdentifiedArticleData(bCode, barcode, isWeight, qty, artInfo, isMark, isAlco, onGetBcData);
            else if (unknown != null)
                AddUnknownArticleData(unknown, bCode, isWeight, isMark, isAlco, onGetBcData);
            else if (_model.INVTModel.ProcData.JobBase != (int)SmJobBase.OnLine)
                AddUnknownArticle(bCode, onGetBcData);
            else
                MainModel.GetArticleByBarcodeSRV(new SmtCardFilter(MainModel.UserData.LocationId, (int)SmJobBase.OnLine, false, barcode), _model.INVTModel.BO, true, (sndr, res) =>
                {
                    if (AddArticleDataFromSRV(res, isWeight) == null)
                    {
                        AddUnknownArticle(bCode, onGetBcData);
                        return;
                    }
                    CurData.IsPersist = true;
                    TryAddQty(bCode, CurData.QuantityBarcode, isMark, isAlco, (s, ok) => onGetBcData(this, new Tuple<bool, string>(ok, string.Empty)));
                });
        }
    }
}
