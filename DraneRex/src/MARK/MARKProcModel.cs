/*
 * Data layer for a marking scan process, extending PROCProcModel with a MARKBCData scan buffer and
 * SQLite access. It writes to the per-job log table STLogMARK and to the job table STJobMARK, and
 * reads the document tables STSpecMARK and STSpecTobaccoMARK. Log queries are scoped by the JobID
 * of MARKModel.ProcData, and document queries by its DocID and DocType. AddLogRow inserts a row,
 * pushes a copy into the log page's cached list and sets IsReloadLog. GetLogRows loads a numbered
 * window of rows and clears that flag. Search, spec aggregation and totals let the dialog compare
 * what was scanned against the document.
 */
using System;
using System.Collections.Generic;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Dialogs;

namespace DraneRex.MARK
{
    public class MARKProcModel : PROCProcModel
    {
        /// <summary>
        /// The constructor sets _bcData to a MARKBCData, so after construction this cast gives the
        /// buffer.
        /// </summary>
        public MARKBCData ScanData
        {
            get => _bcData as MARKBCData; 
        }

        public MARKModel MARKModel { get; set; }

        private MARKProcPageLog LogPage { get; set; }
        public MARKProcPageScan ScanPage { get; set; }

        /// <summary>
        /// Null when the base ParentDlg is not a MARKProcDlg.
        /// </summary>
        public MARKProcDlg ParentDlgEx => ParentDlg as MARKProcDlg;

        public MARKProcModel(MARKModel model, MARKProcPageLog logPage, MARKProcPageScan scanPage) : base(model, logPage)
        {
            MARKModel = model;
            // Replaces whatever scan buffer the base constructor set up with the marking-specific
            // one.
            _bcData = new MARKBCData(this);
            LogPage = logPage;
            ScanPage = scanPage;
        }

        /// <summary>
        /// Сканирование штрихкода
        /// </summary>
        /// <param name="bCode">штрихкод</param>
        /// <param name="manual"></param>
        public void OnScan(string bCode, bool manual, string[] lastBCs, bool isAutoIdent, bool isIdentifyAsPiece, EventHandler<bool> onGetBcData)
        {
            // Pure pass-through; onGetBcData is handed to the scan buffer unchanged.
            ScanData.OnScan(bCode, manual, lastBCs, isAutoIdent, isIdentifyAsPiece, onGetBcData);
        }

        /// <summary>
        /// Добавление записи в журнал процесса
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool AddLogRow(MARKLogRow data)
        {
            try
            {
                // Too-long barcodes are refused before anything is written, returning false.
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show(String.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!",
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // The scan time is stamped here; together with barcode and job it later identifies
                // the row for update and delete.
                data.TimeScan = DateTime.Now;

                MARKLogRow newlogRow;

                using (var db = new SQLiteConn(DB.DBPath))
                {

                    // A QuantityReading of 0 or less is stored as 1, so 0 gives 1 and 3 gives 3.
                    var sql = SqlText.Format("INSERT INTO STLogMARK (JobID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, Comment, Mark) " +
                                             "values ({0:U},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:S});",
                                             MARKModel.ProcData.JobID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading <= 0 ? 1 : data.QuantityReading, data.TimeScan, data.Comment, data.Mark);

                    db.Execute(sql);

                }

                // A copy goes to the front of the page's cached list so the newest row shows
                // first; this happens only when the list is loaded, and then the spec is flagged
                // for reload.
                newlogRow = data.Copy();

                if (LogPage.LogRows != null)
                {
                    LogPage.LogRows.Insert(0, newlogRow);

                    LogPage.ParentDlg.IsNeedReloadSpec = true;
                }

                // Tells the log page to reload; GetLogRows clears it again.
                IsReloadLog = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a null barcode, shows a message and returns false.
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!",
                                  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        public List<MARKLogRow> GetLog()
        {
            return MARKModel.GetLog(MARKModel.ProcData.JobID);
        }

        public List<MARKLogRow> GetLog(int startRow, int maxLoadCount)
        {
            return MARKModel.GetLogBD(MARKModel.ProcData.JobID, startRow, maxLoadCount);
        }

        /// <summary>
        /// Clamps the requested window to the row count. Example: toprowNum -5, maxLoadCount 20,
        /// maxRowNum 12 gives start 0 and end min(12, 20) = 12, so rows load. toprowNum 40,
        /// maxRowNum 30 gives end 30, which is not past 40, so the list comes back empty.
        /// </summary>
        public List<MARKLogRow> GetLogRows(int toprowNum, int maxRowNum, int maxLoadCount)
        {
            var log = new List<MARKLogRow>();
            var startRow = toprowNum;
            var maxLoadRowCount = toprowNum + maxLoadCount;
            if (startRow < 0)
            {
                startRow = 0;
                maxLoadRowCount = maxLoadCount;
                maxLoadRowCount = Math.Min(maxRowNum, maxLoadRowCount);
            }
            else
            {
                if (maxLoadRowCount > maxRowNum)
                {
                    maxLoadRowCount = maxRowNum;
                }
            }

            if (maxLoadRowCount > startRow || startRow == 0)
            {
                log = GetLog(startRow, maxLoadCount);
                IsReloadLog = false;

                // Rows are numbered from the start offset, so start 20 gives 20, 21, and so on.
                var numRow = startRow;
                foreach (var logRow in log)
                {
                    logRow.NumRow = numRow;
                    numRow++;
                }
            }

            return log;
        }

        public int GetMaxLogRowNum(int jobID)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // Row count for the job, used as the upper bound for paging and search.
                return db.ExecuteScalar<int>(string.Format("SELECT COUNT(*) AS countRows FROM STLogMARK WHERE JobID = {0};", jobID));
            }
        }

        public int GetMaxLogRowNum()
        {
            return GetMaxLogRowNum(MARKModel.ProcData.JobID);
        }

        public void DeleteLog()
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // Removes every STLogMARK row of every job and resets the table's AUTOINCREMENT
                // counter.
                db.Execute("DELETE FROM STLogMARK;");

                db.Execute("DELETE FROM sqlite_sequence WHERE name='STLogMARK';");
            }
        }

        public void DeleteMARKLog()
        {
            MARKModel.DeleteProcDB(MARKModel.ProcData.JobID);
        }

        /// <summary>
        /// All rows matching barcode, scan time and job are deleted.
        /// </summary>
        public void DeleteMARKLogRow(string barcode, DateTime date)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format(
                    "DELETE FROM STLogMARK WHERE BarCode = {0:S} AND DateScan = {1:T} AND JobID = {2:U}",
                    barcode, date, MARKModel.ProcData.JobID);

                db.Execute(sql);
            }
        }

        public void UpdateMARKLogRow(string barcode, DateTime timeScan, decimal quantity, string comment)
        {
            // The comment is trimmed and cut to 255 characters; null is written as is.
            if (comment != null)
            {
                comment = comment.Trim();
                if (comment.Length > 255)
                    comment = comment.Substring(0, 255);
            }
            using (var db = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format(
                    "UPDATE STLogMARK SET QuantityScan = {0:N}, Comment = {1:S} WHERE BarCode = {2:S} AND DateScan = {3:T} AND JobID = {4:S}",
                    quantity.ToString(), comment, barcode, timeScan, MARKModel.ProcData.JobID);

                db.Execute(sql);
            }
        }

        /// <summary>
        /// Loads one page from startRow and returns the absolute index of the first row whose
        /// barcode, article, short name or mark matches, or -1.
        /// </summary>
        private int FindInLogMARK(int startRow, string findStr, int maxLoadCount)
        {
            var data = MARKModel.GetLogBD(MARKModel.ProcData.JobID, startRow, maxLoadCount);

            var currRow = startRow;
            foreach (var logRow in data)
            {
                if (ServiceFunc.FindSubStrInStr(logRow.Barcode, findStr, true)) return currRow;
                if (ServiceFunc.FindSubStrInStr(logRow.Article, findStr, true)) return currRow;
                if (ServiceFunc.FindSubStrInStr(logRow.ShortName, findStr, true)) return currRow;
                if (ServiceFunc.FindSubStrInStr(logRow.Mark, findStr, true)) return currRow;
                currRow++;
            }

            return -1;
        }

        /// <summary>
        /// Searches forward from the row after curRowNum to the end, then wraps from 0. Example:
        /// cur 45, max 100, page 20 tries pages at 46, 66 and 86, then 0, 20 and 40. It returns -1
        /// if nothing matches.
        /// </summary>
        public int FindInLogMARK(string findStr, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            var rnum = curRowNum + 1;

            do
            {
                var fil = FindInLogMARK(rnum, findStr, maxLoadCount);
                if (fil > -1) return fil;
                rnum += maxLoadCount;
            }
            while (rnum < maxRowsNum);

            rnum = 0;

            do
            {
                var fil = FindInLogMARK(rnum, findStr, maxLoadCount);
                if (fil > -1) return fil;
                rnum += maxLoadCount;
            }
            while (rnum < curRowNum);

            return -1;
        }

        public List<MARKSpecRow> GetSpec()
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // GoodsID is the article, or the barcode when the article is empty. Quantity sums
                // QuantityBarCode (1 when null) × QuantityScan, so pack 10 scanned twice plus once
                // gives 30. The left join keeps rows without a card, with an empty name.
                var sql =
                        @"SELECT CASE WHEN IL.Article = '' THEN IL.BarCode ELSE IL.Article END AS GoodsID, IL.Article AS Article, " +
                        "IL.SubArticle AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                        "SUM(IFNULL(IL.QuantityBarCode,1)*IL.QuantityScan) AS Quantity " +
                        " FROM STLogMARK IL LEFT OUTER JOIN STCard C ON IL.Article = C.Article " +
                        " WHERE IL.JobID = " + MARKModel.ProcData.JobID + " GROUP BY IL.Article, GoodsID, IL.SubArticle, C.ShortName " +
                        " ORDER BY IL.Article, IL.SubArticle, GoodsID";

                return db.Query<MARKSpecRow>(sql);
            }
        }

        public DateTime CloseProc()
        {
            // The same timestamp is written as EndTime and returned.
            var date = DateTime.Now;
            using (var db = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format("UPDATE STJobMARK SET EndTime = {0:T} WHERE JobID = {1:U}",
                            date, MARKModel.ProcData.JobID);

                db.Execute(sql);
            }
            return date;
        }

        /// <summary>
        /// Both marks are compared as hex text with every 1D and E8 pair removed, so marks
        /// differing only by those bytes count as already logged.
        /// </summary>
        public override bool IsMarkAlredyPersist(string mark)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                return db.ExecuteScalar<int>($"SELECT COUNT(*) AS MarkCount FROM STLogMARK WHERE JobID = {MARKModel.ProcData.JobID} " +
                    $"AND REPLACE(REPLACE(HEX(mark),'1D',''),'E8','') = REPLACE(REPLACE(HEX({SafeString.ToSqlString(mark)}),'1D',''),'E8','')") > 0;
            }
        }
        /// <summary>
        /// The inner join with STCard means rows without a card are not found; returns the first
        /// match or null.
        /// </summary>
        public MARKLogRow GetRowFromLog(string barcode)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                var sql = $"SELECT LM.BarCode, LM.Article, LM.QuantityBarCode, LM.QuantityScan, LM.DateScan, LM.SubArticle, LM.Mark, C.ShortName" +
                    $" FROM STLogMARK LM, STCard C" +
                    $" WHERE LM.Article = C.Article and LM.JobID = {MARKModel.ProcData.JobID} and LM.barcode = ?";

                var row = db.Query<MARKLogRow>(sql, barcode ?? string.Empty);

                if (row != null && row.Count > 0)
                {
                    return row[0];
                }
            }
            return null;
        }
        /// <summary>
        /// Matches when the scanned mark's stripped hex starts with a document markCode's stripped
        /// hex, so a stored code that is a prefix of a longer scanned mark counts.
        /// </summary>
        public bool IsMarkInDoc(string mark)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                var sql =
                    $"SELECT COUNT(*) AS MarkCount FROM STSpecTobaccoMARK WHERE ID = '{MARKModel.ProcData.DocID}' AND DocType = '{MARKModel.ProcData.DocType}' AND REPLACE(REPLACE(HEX({SafeString.ToSqlString(mark)}),'1D',''),'E8','') LIKE (REPLACE(REPLACE(HEX(markCode),'1D',''),'E8','')||'%')";
                return db.ExecuteScalar<int>(sql) > 0;
            }
        }

        /// <summary>
        /// Returns the total scanned quantity, computed like the spec's Quantity. It also reports
        /// the distinct marks and the distinct barcodes that have no article. If the sum throws, 0
        /// is returned while both counts are kept.
        /// </summary>
        public decimal GetAllLogArticles(out int markCodes, out int unknown)
        {
            markCodes = 0;
            unknown = 0;
            using (var db = new SQLiteConn(DB.DBPath))
            {
                markCodes = db.ExecuteScalar<int>(
                $"SELECT COUNT(DISTINCT Mark) AS MarkCodes FROM STLogMARK WHERE JobID = {MARKModel.ProcData.JobID};");

                unknown = db.ExecuteScalar<int>(
                    $"SELECT COUNT(DISTINCT BarCode) AS BarCodes FROM STLogMARK WHERE Article IS NULL AND JobID = {MARKModel.ProcData.JobID};");

                try
                {
                    return db.ExecuteScalar<decimal>(
                    $"SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS CountRows FROM STLogMARK WHERE JobID = {MARKModel.ProcData.JobID};");
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Document-side totals: distinct mark codes and summed quantity. A failing sum leaves
        /// qtyGoods at 0.
        /// </summary>
        public void SelectWEData(out decimal qtyGoods, out int qtyMarks)
        {
            qtyGoods = 0;
            qtyMarks = 0;
            using (var db = new SQLiteConn(DB.DBPath))
            {
                qtyMarks = db.ExecuteScalar<int>(
                $"SELECT COUNT(DISTINCT MarkCode) AS MarkCodes FROM STSpecTobaccoMARK WHERE ID = '{MARKModel.ProcData.DocID}' AND DocType = '{MARKModel.ProcData.DocType}';");

                try
                {
                    qtyGoods = db.ExecuteScalar<decimal>(
                    $"SELECT SUM(Quantity) AS Qty FROM STSpecMARK WHERE ID = '{MARKModel.ProcData.DocID}' AND DocType = '{MARKModel.ProcData.DocType}';");
                    return;
                }
                catch (Exception)
                {

                }
            }
        }
        /// <summary>
        /// Scanned and document quantities for one article; each query fails on its own, leaving
        /// its value at 0.
        /// </summary>
        public void DBGetQtyArticles(string article, out decimal qtyDoc, out decimal qtyMARK)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                qtyDoc = 0;
                qtyMARK = 0;

                var sql = $"SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogMARK WHERE Article = ? AND JobID = {MARKModel.ProcData.JobID};";
                try
                {
                    qtyMARK = db.ExecuteScalar<decimal>(sql, article ?? string.Empty);
                }
                catch (Exception)
                {
                }

                sql = $"SELECT SUM(Quantity) AS Quantity FROM STSpecMARK WHERE Article = ? AND ID = '{MARKModel.ProcData.DocID}' AND DocType = '{MARKModel.ProcData.DocType}';";
                try
                {
                    qtyDoc = db.ExecuteScalar<decimal>(sql, article ?? string.Empty);
                    return;
                }
                catch (Exception)
                {

                }
            }
        }
    }
}
