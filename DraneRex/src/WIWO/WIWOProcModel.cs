/*
 * Work model of the free count, kept between the scan page and the log page. OnScan first copies
 * the row on screen into _bcData.PrevData. It then either completes that row with a mark, adds a
 * reading to it, or writes it to STLogWIWO and builds a new current row. A new row's article is
 * looked up in the local cards first, then in WIWOModel.Unknowns, then on the server. Every query
 * is filtered by the GUID of the job WIWOModel currently holds. The log page pages through
 * LogSelect, and the header's sending reads the same LogSelect. Log rows are updated and deleted
 * by barcode plus scan time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.WIWO
{
    /// <summary>
    /// Work model of the free count: a scan becomes the current row (article from the local
    /// cards, else from the server; unknown barcodes are counted too and take a comment), marks
    /// and alcohol marks complete the row shown, and the log STLogWIWO of the job is read,
    /// changed and summed here.
    /// </summary>
    public class WIWOProcModel : PROCProcModel
    {
        /// <summary>Строки журнала подсчёта (параметр - GUID подсчёта), последние первыми</summary>
        public const string LogSelect = "SELECT L.BarCode AS Barcode, IFNULL(L.Article,'') AS Article, IFNULL(L.SubArticle,'') AS SubArticle, " +
            "IFNULL(C.ShortName,'') AS ShortName, IFNULL(C.Price,0) AS Price, L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, " +
            "L.DateScan AS TimeScan, L.DateFitness AS TimeFitness, IFNULL(L.Comment,'') AS Comment, IFNULL(L.DocPK,'') AS DocPK, IFNULL(L.IdPK,0) AS IdPK, " +
            "IFNULL(L.MarkCode,'') AS Mark, IFNULL(L.AlcoMark,'') AS AlcoMark, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsMarked,0) AS IsMarked, " +
            "IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.IsAlcohol,0) AS IsAlcohol, CASE WHEN IFNULL(L.Article,'') = '' THEN 0 ELSE 1 END AS IsPersist " +
            "FROM STLogWIWO L LEFT JOIN STCard C ON C.Article = L.Article AND IFNULL(C.SubArticle,'') = '' WHERE L.GUID = ? ORDER BY L.ID DESC";

        /// <summary>
        /// The row on screen, kept in the shared PROCBCData; the constructor puts a WIWOLogRow
        /// there, so the getters below have a row to read.
        /// </summary>
        private WIWOLogRow Current { get { return _bcData.CurData as WIWOLogRow; } }
        private WIWOProcPageLog LogPage { get { return (WIWOProcPageLog)LogPageDlg; } }
        /// <summary>
        /// Read anew on each use, so the queries follow whichever job WIWOModel.ProcData holds at
        /// the time.
        /// </summary>
        private string GUID { get { return WIWOModel.ProcData.GUID; } }

        public WIWOModel WIWOModel { get; private set; }

        public string AlcoMark { get { return Current.AlcoMark; } }
        public DateTime TimeFitness { get { return Current.TimeFitness; } }
        public string PriceLBText { get { return MainModel.ToPriceStr(Current.Price); } }

        public WIWOProcModel(WIWOModel model, WIWOProcPageLog logPage) : base(model, logPage)
        {
            WIWOModel = model;
            // Both rows start empty, so the first OnScan has a row to copy and compare with.
            _bcData = new PROCBCData(this) { CurData = new WIWOLogRow(), PrevData = new WIWOLogRow() };
        }

        #region Сканирование
        /// <summary>
        /// A mark completes the marked row shown; the same barcode again adds a reading; another
        /// code first writes the row shown (when it is complete) and then starts a new one.
        /// </summary>
        public void OnScan(string bCode, string comment, DateTime fitness, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // Taken before anything changes: the branches below only complete, repeat or write the
            // row on screen when IsFillScanPage held before this scan.
            bool isPending = IsFillScanPage;
            // Snapshot of the row on screen with the page's quantity, comment and expiry date.
            // AlcoMark is set by hand after Copy, as AddLogRow does. Kept as PrevData so
            // AddLogRow(..., isCurrent: false) can still write it after the current row has moved
            // on.
            WIWOLogRow prev = Current.Copy();
            prev.AlcoMark = Current.AlcoMark;
            prev.QuantityReading = qtyScan;
            prev.Comment = comment;
            prev.TimeFitness = fitness;
            _bcData.PrevData = prev;

            // A false answer ends the handling here, before the row on screen is touched.
            if (!_bcData.OnScanMarked(bCode, out bool isMark, out bool isAlco, onGetBcData))
                return;
            // An alcohol mark scanned while an alcohol row still lacks one fills that row and
            // nothing more. The row stays on screen unwritten until the next code closes it.
            if (isPending && isAlco && prev.IsAlcohol && string.IsNullOrEmpty(prev.AlcoMark))
            {
                Current.AlcoMark = bCode;
                onGetBcData(this, new Tuple<bool, string>(true, string.Empty));
                return;
            }
            // The same for an ordinary mark. isAlco is excluded so that an alcohol mark never
            // lands in the Mark field.
            if (isPending && isMark && !isAlco && prev.IsMarked && string.IsNullOrEmpty(prev.Mark))
            {
                Current.Mark = bCode;
                onGetBcData(this, new Tuple<bool, string>(true, string.Empty));
                return;
            }

            // Gives the barcode the row keeps, plus a quantity and expiry date taken from the
            // code. The quantity is used only when the code is a weight barcode.
            string barcode = MainModel.GetArticleByBarcode(bCode, out decimal qty, out DateTime fitnessDate);
            bool isWeight = MainModel.IsWeight(bCode);
            // A plain repeat scan only raises the reading: with 3 in the page's quantity, the same
            // barcode makes 4 and nothing is written. Marked and alcohol rows never take this
            // path, since each of them carries its own mark.
            if (isPending && !isMark && !isWeight && prev.Barcode == barcode && !prev.IsMarked && !prev.IsAlcohol)
            {
                Current.QuantityReading = qtyScan + 1;
                onGetBcData(this, new Tuple<bool, string>(true, string.Empty));
                return;
            }
            // Any other code closes the row on screen. It is written only when IsComplete holds;
            // otherwise the new row built below replaces it unwritten.
            if (isPending && IsComplete(prev))
                AddLogRow(prev);

            // A packing-list barcode goes to the server with the job ID and "WIWO", the same pair
            // DeletePKDB and DeleteLog use for STProcDocPK. The row on screen is left as it is.
            if (MainModel.IsBarcodePK(bCode))
            {
                _bcData.GetAndCheckPKSRV1(ParentDlg, WIWOModel.BO, bCode, WIWOModel.ProcData.JobID.ToString(), "WIWO", onGetBcData);
                return;
            }

            // A new row starts as one reading of one unit; a weight barcode then replaces the unit
            // quantity with the weight from the code.
            Current.Empty();
            Current.Barcode = barcode;
            Current.TimeScan = DateTime.Now;
            Current.TimeFitness = fitnessDate;
            Current.QuantityReading = 1;
            Current.QuantityBarcode = 1;
            if (isWeight)
                _bcData.SetCurWeightQtyBC(qty);
            // The scanned code is itself the mark here, so the new row is flagged and complete at
            // once.
            if (isAlco)
            {
                Current.AlcoMark = bCode;
                Current.IsAlcohol = true;
            }
            else if (isMark)
            {
                Current.Mark = bCode;
                Current.IsMarked = true;
            }

            SmtBarCodeData bdata = MainModel.GetBCDataDB(barcode);
            if (bdata != null)
            {
                _bcData.AddIdentifiedArticleData(bCode, barcode, isWeight, qty, bdata, isMark, isAlco, onGetBcData);
                return;
            }
            // Barcodes the server did not know are remembered in the job model, so they are not
            // asked for again.
            SmUnknownArticle unknown = WIWOModel.Unknowns.Find(barcode);
            if (unknown != null)
            {
                AddUnknown(bCode, isWeight, isMark, isAlco, onGetBcData);
                return;
            }
            // On success the row gets an article and counts as persistent. On failure the barcode
            // joins Unknowns and the row is taken as unknown.
            MainModel.GetArticleByBarcodeSRV(barcode, WIWOModel.BO, true, (sndr, res) =>
            {
                if (_bcData.AddArticleDataFromSRV(res, isWeight) != null)
                {
                    Current.IsPersist = true;
                    _bcData.TryAddQty(bCode, Current.QuantityBarcode, isMark, isAlco, (sndr1, ok) => onGetBcData(this, new Tuple<bool, string>(ok, string.Empty)));
                }
                else
                {
                    WIWOModel.Unknowns.Add(new SmUnknownArticle(barcode));
                    AddUnknown(bCode, isWeight, isMark, isAlco, onGetBcData);
                }
            });
        }

        /// <summary>Неизвестный штрихкод: строка без артикула, к ней вводится комментарий</summary>
        private void AddUnknown(string bCode, bool isWeight, bool isMark, bool isAlco, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            // IsPersist false matches LogSelect, which gives 0 for rows with an empty article. A
            // weight code keeps its weight; any other unknown code counts as one unit.
            Current.Article = string.Empty;
            Current.IsPersist = false;
            _bcData.TryAddQty(bCode, isWeight ? Current.QuantityBarcode : 1, isMark, isAlco, (sndr, ok) => onGetBcData(this, new Tuple<bool, string>(ok, string.Empty)));
        }

        /// <summary>A marked row needs its mark (unless it is OSU), an alcohol row its alcohol mark.</summary>
        private static bool IsComplete(WIWOLogRow row)
        {
            // Example: a marked, non-OSU row without a mark gives false, and so does any row with
            // an empty barcode.
            return !string.IsNullOrEmpty(row.Barcode) && (!row.IsMarked || row.IsOSU || !string.IsNullOrEmpty(row.Mark))
                && (!row.IsAlcohol || !string.IsNullOrEmpty(row.AlcoMark));
        }

        public void GetQtyScanned()
        {
            // Total already logged for the article of the row on screen; the expiry date is
            // discarded.
            QtyScaned = GetQtyScanned(Current.Barcode, Current.Article, Current.SubArticle, out _);
        }
        #endregion

        #region Журнал
        public bool AddLogRow(int qty, string comment, DateTime fitness, bool isCurrent)
        {
            // isCurrent picks the row on screen or the snapshot made by the last OnScan; the
            // page's quantity, comment and expiry date overwrite its own.
            WIWOLogRow row = isCurrent ? Current : (WIWOLogRow)_bcData.PrevData;
            row.QuantityReading = qty;
            row.Comment = comment;
            row.TimeFitness = fitness;
            return AddLogRow(row);
        }

        private bool AddLogRow(WIWOLogRow row)
        {
            // A barcode longer than MAXLEN_BARCODE is only reported: nothing is written and false
            // is returned.
            if (row.Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", row.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // The write time becomes DateScan. Together with the barcode it is the key
            // UpdateWIWOLogRow and DeleteWIWOLogRow use later.
            row.TimeScan = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("INSERT INTO STLogWIWO (JobID, GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, DocPK, IdPK, MarkCode, AlcoMark, Comment, DateFitness) " +
                    "values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    WIWOModel.ProcData.JobID, GUID, row.Barcode, row.Article, row.SubArticle, row.QuantityBarcode, row.QuantityReading, row.TimeScan,
                    row.DocPK, row.IdPK, row.Mark, row.AlcoMark, row.Comment, row.TimeFitness);
            // When the log page has rows loaded, a copy goes first in its list, matching
            // LogSelect's newest-first order. The copy keeps later changes to the row from
            // reaching the list.
            if (LogPage.LogRows != null)
            {
                WIWOLogRow copy = row.Copy();
                copy.AlcoMark = row.AlcoMark;
                LogPage.LogRows.Insert(0, copy);
                LogPage.ParentDlg.IsNeedReloadSpec = true;
            }
            // Cleared again by GetLogRows once the log is read.
            IsReloadLog = true;
            return true;
        }

        private List<WIWOLogRow> GetLog(int startRow, int count)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<WIWOLogRow>(LogSelect + " LIMIT ? OFFSET ?", GUID, count, startRow);
        }

        /// <summary>Up to maxLoadCount rows from toprowNum (clamped to the log), numbered from it.</summary>
        public List<WIWOLogRow> GetLogRows(int toprowNum, int maxRowNum, int maxLoadCount)
        {
            // A negative start becomes 0. With maxRowNum 40, a start of 50 returns an empty list;
            // a start of 0 is always queried.
            int fromRowNum = Math.Max(0, toprowNum);
            if (fromRowNum > maxRowNum && fromRowNum > 0)
                return new List<WIWOLogRow>();
            List<WIWOLogRow> rows = GetLog(fromRowNum, maxLoadCount);
            IsReloadLog = false;
            // Numbers continue from the start: loading from 20 numbers the rows 20, 21 and on, the
            // same indexes FindInLogWIWO returns.
            for (int i = 0; i < rows.Count; i++)
                rows[i].NumRow = fromRowNum + i;
            return rows;
        }

        public int GetMaxLogRowNum()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogWIWO WHERE GUID = ?", GUID);
        }

        /// <summary>Строки журнала без артикула (неопознанные штрихкоды)</summary>
        public int GetUnknownCount()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogWIWO WHERE GUID = ? AND IFNULL(Article,'') = ''", GUID);
        }

        /// <summary>Сумма подсчитанного товара по ценам карточек</summary>
        public decimal GetScannedSum()
        {
            // Each row counts QuantityBarCode (1 when null) × QuantityScan × card price, and rows
            // without a card add 0. For example, a 0.5 kg barcode read twice at price 100 adds
            // 100.
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<decimal>("SELECT IFNULL(SUM(IFNULL(L.QuantityBarCode,1.0)*L.QuantityScan*IFNULL(C.Price,0)),0) FROM STLogWIWO L " +
                    "LEFT JOIN STCard C ON C.Article = L.Article AND IFNULL(C.SubArticle,'') = '' WHERE L.GUID = ?", GUID);
        }

        /// <summary>
        /// The quantity of the article (of the barcode for an unknown one) in the log, and the
        /// latest expiry date given for it.
        /// </summary>
        public decimal GetQtyScanned(string barcode, string article, string subArticle, out DateTime fitness)
        {
            // An unknown row is matched by barcode among rows without an article; a known one by
            // article and sub-article, whatever its barcode. GUID leads both argument lists to
            // fill "GUID = ?".
            string where = string.IsNullOrEmpty(article) ? "BarCode = ? AND IFNULL(Article,'') = ''" : "Article = ? AND IFNULL(SubArticle,'') = ?";
            object[] args = string.IsNullOrEmpty(article) ? new object[] { GUID, barcode ?? string.Empty } : new object[] { GUID, article, subArticle ?? string.Empty };
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The latest expiry date, or DateTime.MinValue when no row matches.
                fitness = conn.ExecuteScalar<DateTime>("SELECT IFNULL(MAX(DateFitness),'0001-01-01T00:00:00.000') FROM STLogWIWO WHERE GUID = ? AND " + where, args);
                return conn.ExecuteScalar<decimal>("SELECT IFNULL(SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan),0) FROM STLogWIWO WHERE GUID = ? AND " + where, args);
            }
        }

        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            return GetQtyScanned(barcode, article, subArticle, out _);
        }

        public void UpdateWIWOLogRow(string barcode, DateTime timeScan, decimal qty, DateTime fitness, string comment)
        {
            // Every row of the job with this barcode and scan time is changed.
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STLogWIWO SET QuantityScan = ?, DateFitness = ?, Comment = ? WHERE GUID = ? AND BarCode = ? AND DateScan = ?",
                    qty, fitness, comment, GUID, barcode, timeScan);
        }

        public void DeleteWIWOLogRow(string barcode, DateTime timeScan)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STLogWIWO WHERE GUID = ? AND BarCode = ? AND DateScan = ?", GUID, barcode, timeScan);
        }

        /// <summary>Весь журнал подсчёта и его упаковочные листы</summary>
        public void DeleteLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogWIWO WHERE GUID = ?", GUID);
                // Only this job's packing lists are removed, matched by its JobID and "WIWO".
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'WIWO'", WIWOModel.ProcData.JobID.ToString());
            }
        }

        /// <summary>
        /// Searches the log onward from the row after the current one, then from the top up to
        /// it, by barcode, article or name; -1 when nothing matches.
        /// </summary>
        public int FindInLogWIWO(string findStr, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            List<WIWOLogRow> rows;
            using (var conn = new SQLiteConn(DB.DBPath))
                rows = conn.Query<WIWOLogRow>(LogSelect, GUID);
            for (int i = 1; i <= rows.Count; i++)
            {
                // The search starts one row below the current one and wraps around. With 10 rows
                // and current row 7 it checks 8, 9, 0 … 7. The indexes follow LogSelect's
                // newest-first order; an empty log skips the loop and gives -1.
                int rowNum = (curRowNum + i) % rows.Count;
                if (rows[rowNum].FindRow(findStr))
                    return rowNum;
            }
            return -1;
        }

        public DateTime CloseProc()
        {
            DateTime time = DateTime.Now;
            // Only the table gets EndTime; the time is returned for the caller to keep.
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobWIWO SET EndTime = ? WHERE GUID = ?", time, GUID);
            return time;
        }
        #endregion

        #region Спецификация
        /// <summary>Подсчитанный товар: по артикулу, неизвестный - по штрихкоду</summary>
        public List<WIWOSpecRow> GetSpec()
        {
            List<WIWOSpecRow> rows;
            // GoodsID groups known goods by article and unknown ones by barcode, then splits them
            // by sub-article. NumRow counts from 0 in GoodsID order.
            using (var conn = new SQLiteConn(DB.DBPath))
                rows = conn.Query<WIWOSpecRow>("SELECT CASE WHEN IFNULL(L.Article,'') = '' THEN L.BarCode ELSE L.Article END AS GoodsID, " +
                    "IFNULL(L.Article,'') AS Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, IFNULL(C.Price,0) AS Price, " +
                    "SUM(IFNULL(L.QuantityBarCode,1.0)*L.QuantityScan) AS Quantity, IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsAlcohol,0) AS IsAlcohol " +
                    "FROM STLogWIWO L LEFT JOIN STCard C ON C.Article = L.Article AND IFNULL(C.SubArticle,'') = '' WHERE L.GUID = ? " +
                    "GROUP BY GoodsID, L.SubArticle ORDER BY GoodsID", GUID);
            for (int i = 0; i < rows.Count; i++)
                rows[i].NumRow = i;
            return rows;
        }
        #endregion

        #region Упаковочные листы и марки
        /// <summary>Each line of the packing list becomes a log row of its quantity.</summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            // Each line goes through AddLogRow, so the barcode length check and the log page's
            // list apply to it as to a scan. The page reloads once, after all lines.
            foreach (SmtSpecPK spec in doc.Specification)
            {
                var row = new WIWOLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity, 1, string.Empty, DateTime.Now, true, false,
                    1, 0, DateTime.MinValue, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                AddLogRow(row);
            }
            LogPage.ReloadLog(true);
        }

        public override void DeletePKDB(string docPK)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Removes the packing list together with the log rows that carry its ID in DocPK.
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'WIWO' AND ID = ?", WIWOModel.ProcData.JobID.ToString(), docPK);
                conn.Execute("DELETE FROM STLogWIWO WHERE GUID = ? AND DocPK = ?", GUID, docPK);
            }
        }

        public override bool IsMarkAlredyPersist(string mark)
        {
            // A mark counts as present when it is found in either mark column of rows already
            // written; the row on screen is not checked.
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogWIWO WHERE GUID = ? AND (MarkCode = ? OR AlcoMark = ?)", GUID, mark, mark) > 0;
        }
        #endregion
    }
}
