/*
 * Drives one stock-control scan session over a local SQLite database. Scans enter through OnScan
 * and the barcode helper held in _bcData, and counted quantities are written to STLogOINV by
 * AddLogRow. The log and specification pages read that table back in pages through GetLogRows,
 * FindInLogOINV and GetSpec. Packing lists come in through AddPKLogDB, which turns each
 * specification line and its marks into log rows. The job, its log settings such as IsShowRemain,
 * and ProcData are reached through OINVModel, which the constructor stores.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System.Collections.Generic;
using System.Linq;
using System;

namespace DraneRex.OINV
{
    public class OINVProcModel : PROCProcModel
    {
        /// <summary>
        /// Yields null if _bcData holds another helper type, so members reading BCData.Current need
        /// the OINVBCData set in the constructor.
        /// </summary>
        private OINVBCData BCData { get { return _bcData as OINVBCData; } }//is used
        public OINVModel OINVModel  { get; set; }
        OINVProcPageLog LogPage { get; set; }

        public string RemainStartText { get { return Convert.ToString(BCData.Current.RemainStart); } }//is used
        public override bool IsMarked { get { return false; } }//is used
        #region Конструктор
        /// <summary>
        /// The barcode helper is built with this instance, so it must be created after OINVModel is
        /// stored.
        /// </summary>
        public OINVProcModel(OINVModel model, OINVProcPageLog logPage) : base(model, logPage)//is used
        {
            OINVModel = model;
            _bcData = new OINVBCData(this);
            LogPage = logPage;
        }
        #endregion
        public void OnScan(string bCode, int qtyScan, EventHandler<System.Tuple<bool, String>> onGetBcData)//is used
        {
            BCData.OnScan(bCode, qtyScan, onGetBcData);
        }
        public void GetQtyScanned()//is used
        {
            // Totals what the log already holds for the current barcode, article and sub-article;
            // the lookup order is in GetQtyScanned below.
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);
        }
        #region работа с текущим штрихкодом
        #region создание надписи
        public override void CreateArticleInfoText()//is used
        {
            ArticleLBText = new Xamarin.Forms.FormattedString();
            // Goods missing from STCard get a warning prefix before the usual article data.
            if (!BCData.Current.IsPersist)
            {
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = "Товар не входит в список: ", ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight });
            }
            AddArticleData();
        }
        #endregion


        #endregion


        #region работа с журналом
        /// <summary>
        /// isCurrent picks the current scan or the previous one; the chosen row's reading is
        /// overwritten before it is stored.
        /// </summary>
        public bool AddLogRow(int countScan, bool isCurrent)//is used
        {
            OINVLogRow data = isCurrent ? BCData.Current : BCData.Previose;
            data.QuantityReading = countScan;

            return AddLogRow(data);
        }
        public bool AddLogRow(OINVLogRow data)//is used
        {
            try
            {
                // Rows for goods outside the list are refused with a message; false tells the
                // caller nothing was written.
                if (!data.IsPersist)
                {
                    MessageBox.Show("Товар не входит в список и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Barcodes longer than MainModel.MAXLEN_BARCODE are refused before the insert.
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // The scan time is set on the row object itself, and with the barcode it is the
                // key later used by DeleteOINVLogRow and UpdateOINVLogRow.
                data.TimeScan = DateTime.Now;
                #region пишем в базу
                using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
                {
                    string sqlExec = SqlText.Format("INSERT INTO STLogOINV (BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, RemainStart, DocPK, IdPK, MarkCode) values ({0:S},{1:S},{2:S},{3:N},{4:N},{5:T},{6:N},{7:S},{8:U},{9:S});"
                        , data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading, data.TimeScan, data.RemainStart, data.DocPK, data.IdPK, data.Mark);
                    dblog.Execute(sqlExec);
                }
                #endregion


                // A copy goes into the page list so later edits to the scan data do not change the
                // shown row; the newest row sits at index 0, matching the newest-first order of
                // GetLog.
                var copyData = data.Copy();
                if (LogPage.LogRows != null)
                {
                    LogPage.LogRows.Insert(0, copyData);
                    LogPage.ParentDlg.IsNeedReloadSpec = true;
                }
                // Set even when the page list is not loaded, so the log is read again on next
                // display.
                IsReloadLog = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
        public List<OINVLogRow> GetLog()//is used
        {
            return OINVModel.GetLog(-1, -1);
        }
        public List<OINVLogRow> GetLog(int startRow, int maxLoadCount)//is used
        {
            return OINVModel.GetLog(startRow, maxLoadCount);
        }
        /// <summary>
        /// Returns one page of the newest-first log and numbers each row by its position from the
        /// top. The page is always read with maxLoadCount rows from fromRowNum; toRowNum only
        /// decides whether anything is read.
        /// </summary>
        public List<OINVLogRow> GetLogRows(int toprowNum, int maxRowNum, int maxLoadCount)//is used
        {
            List<OINVLogRow> listRow = new List<OINVLogRow>();
            int fromRowNum = toprowNum;
            int toRowNum = toprowNum + maxLoadCount;
            // A negative top row is treated as the start of the log: toprowNum -5, maxLoadCount
            // 50, maxRowNum 30 gives rows from 0 with toRowNum 30.
            if (fromRowNum < 0)
            {
                fromRowNum = 0;
                toRowNum = maxLoadCount;
                toRowNum = Math.Min(maxRowNum, toRowNum);
            }
            else if (toRowNum > maxRowNum)//выйди за рамки (любые) то фикс
            {
                toRowNum = maxRowNum;
            }
            // Past the end nothing is read: toprowNum 100, maxRowNum 100, maxLoadCount 50 clamps
            // toRowNum to 100, equal to fromRowNum, so an empty list comes back. A start at 0
            // always reads, even on an empty log.
            if (toRowNum > fromRowNum || fromRowNum == 0)
            {
                listRow = GetLog(fromRowNum, maxLoadCount);
                IsReloadLog = false;
                // NumRow counts from fromRowNum, so it is the row's offset in the newest-first
                // order used by GetLog.
                int iRowNum = fromRowNum;
                foreach (OINVLogRow row in listRow)
                {
                    row.NumRow = iRowNum;
                    iRowNum++;
                }
            }
            return listRow;

        }
        /// <summary>
        /// The row count is used as the upper bound of log row numbers, and a value of 0 means the
        /// log is empty.
        /// </summary>
        public int GetMaxLogRowNum()//is used
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                string sqlText = "SELECT COUNT(*) AS countRows FROM STLogOINV;";
                int res = dblog.ExecuteScalar<int>(sqlText);
                return res;
            }
        }
        public void DeleteOINVLog()//is used
        {
            OINVModel.DeleteOINVLog();
        }
        /// <summary>
        /// Removes every log row with this barcode and scan time, not one row by its ID.
        /// </summary>
        public void DeleteOINVLogRow(string barcode, DateTime data)//is used
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                string sqlExec = SqlText.Format("DELETE FROM STLogOINV WHERE BarCode = {0:S} AND DateScan = {1:T}", barcode, data);
                dblog.Execute(sqlExec);
            }
        }
        /// <summary>
        /// Matches rows the same way as DeleteOINVLogRow; the quantity is passed as its string
        /// form.
        /// </summary>
        public void UpdateOINVLogRow(string barcode, DateTime timeScan, decimal quantity)//is used
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                string sqlExec = SqlText.Format("UPDATE STLogOINV SET QuantityScan = {0:N} WHERE BarCode = {1:S} AND DateScan = {2:T}"
                    , quantity.ToString(), barcode, timeScan);
                dblog.Execute(sqlExec);
            }
        }
        /// <summary>
        /// With no article the total is taken by barcode; with an article and sub-article it is
        /// taken for that pair; with only an article it covers all its sub-articles. A NULL
        /// QuantityBarCode counts as 1, so 3 scans of a 6-unit barcode give 18.
        /// </summary>
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)//is used
        {
            if (string.IsNullOrEmpty(barcode))
                return 0;

            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                string sqlText = string.Empty;
                if (string.IsNullOrEmpty(article))
                    sqlText = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogOINV WHERE BarCode = {0:S};", barcode);
                else if (!string.IsNullOrEmpty(subArticle))
                    sqlText = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogOINV WHERE Article = {0:S} AND SubArticle = {1:S};", article, subArticle);
                else
                    sqlText = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogOINV WHERE Article = {0:S};", article);

                // When no rows match, SUM yields NULL; any exception from the read is turned into
                // 0.
                try
                {
                    decimal res = dblog.ExecuteScalar<decimal>(sqlText);
                    return res;
                }
                catch (Exception)//не трогаем память если пусто
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Searches one page of the log and returns the absolute row number of the first match,
        /// that is startRow plus its index, or -1. The barcode, article and short name are checked
        /// in that order.
        /// </summary>
        int FindInLogOINV(int startRow, string findStr, int maxLoadCount)
        {
            List<OINVLogRow> list = OINVModel.GetLog(startRow, maxLoadCount);

            int rowNum = startRow;
            foreach (OINVLogRow row in list)
            {
                if (ServiceFunc.FindSubStrInStr(row.Barcode, findStr, true))
                    return rowNum;
                if (ServiceFunc.FindSubStrInStr(row.Article, findStr, true))
                    return rowNum;
                if (ServiceFunc.FindSubStrInStr(row.ShortName, findStr, true))
                    return rowNum;

                rowNum++;
            }
            startRow += maxLoadCount;

            return -1;
        }
        /// <summary>
        /// Searches forward from the row after curRowNum to the end in pages, then wraps to the
        /// top. With curRowNum 10, maxRowsNum 30 and maxLoadCount 20, the first pass reads pages at
        /// 11 and 31 stops it; the wrap reads rows 0 to 19 once. The wrap page also covers rows
        /// after the current one, so the current row is returned only when no other row matches.
        /// </summary>
        public int FindInLogOINV(string findStr, int curRowNum, int maxRowsNum, int maxLoadCount)//is used
        {
            int startRowNum = curRowNum + 1;
            do
            {
                int res = FindInLogOINV(startRowNum, findStr, maxLoadCount);
                if (res > -1)
                    return res;

                startRowNum = startRowNum + maxLoadCount;

            } while (startRowNum < maxRowsNum);

            // The do-while reads at least one page from the top even when curRowNum is 0.
            startRowNum = 0;
            do
            {
                int res = FindInLogOINV(startRowNum, findStr, maxLoadCount);
                if (res > -1)
                    return res;

                startRowNum = startRowNum + maxLoadCount;
            } while (startRowNum < curRowNum);

            return -1;
        }
        #endregion
        #region работа с раборочей спецификацией
        /// <summary>
        /// Row numbers start at 0, so an empty table and a table with one row both return 0.
        /// </summary>
        public int GetMaxSpecRowNum()//is used
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                string sqlText = "SELECT IFNULL(Max(RowNum),0) as MaxRow from STSpecRowNums";

                string res = dblog.ExecuteScalar<string>(sqlText);
                res = SafeString.AvoidNull(res);
                if (string.IsNullOrEmpty(res))
                    return 0;

                return Convert.ToInt32(res);
            }
        }
        /// <summary>
        /// Reads a window of specification rows centred on rowNum, moved to stay inside
        /// 0..maxRowsNum. Both bounds are inclusive, so up to maxLoadCount+1 rows come back.
        /// </summary>
        public List<OINVSpecRow> GetSpec(int rowNum, int maxRowsNum, int maxLoadCount)//is used
        {
            // rowNum 10 and maxLoadCount 50 give -15..35, which the first branch moves to 0..50 or
            // less.
            int fromRowNum = rowNum - maxLoadCount / 2;
            int toRowNum = rowNum + maxLoadCount / 2;

            if (fromRowNum < 0)
            {
                fromRowNum = 0;
                toRowNum = maxLoadCount;
                toRowNum = Math.Min(maxRowsNum, toRowNum);
            }
            else if (toRowNum > maxRowsNum)
            {
                // Near the end the window slides back: rowNum 480, maxRowsNum 500, maxLoadCount 50
                // gives 455..505, then 450..500.
                toRowNum = maxRowsNum;
                fromRowNum = toRowNum - maxLoadCount;
                fromRowNum = Math.Max(fromRowNum, 0);
            }

            // The flag is written into the query as a constant column so every row carries it.
            int remainCol = OINVModel.IsShowRemain ? 1 : 0;
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                // A row with an empty sub-article takes its remainder from STCard and counts every
                // log row of the article; a row with a sub-article takes its remainder as a sum
                // from STSubArticleRemain and counts only that sub-article's log rows.
                string sqlSelect = string.Format(
                    "SELECT R.RowNum AS NumRow, C.Article AS Article,  " +
                        "C.ShortName AS ShortName, R.SubArticle AS SubArticle, " +
                        "C.Price AS Price, " +
                        "CASE WHEN R.SubArticle = '' THEN C.RemainStart " +
                            "ELSE IFNULL((SELECT SUM(RemainStart) FROM STSubArticleRemain WHERE article = R.Article AND SubArticle = R.Subarticle ),0) END AS RemainStart, " +
                        "(IFNULL(( SELECT SUM(1.0*IL.QuantityBarCode*IL.QuantityScan) FROM STLogOINV IL WHERE IL.Article = R.Article AND (IL.SubArticle = R.Subarticle OR R.Subarticle = '')),0.0)) AS Quantity, " +
                        "0.0 AS Deviation, " +
                        "'' AS Property, " +
                        "C.IsMarked, C.IsNonMarkRemain, " +
                        "C.CodeTNVED, " +
                        "C.IsOSU, " +
                        "{2} as IsShowRemain " +
                        "FROM STCard C, STSpecRowNums R " +
                        "WHERE R.Article = C.Article AND R.RowNum >= {0} AND R.RowNum <= {1} ORDER BY NumRow", fromRowNum, toRowNum, remainCol);

                var res = dblog.Query<OINVSpecRow>(sqlSelect);
                return res;
            }
        }
        /// <summary>
        /// Stamps the end time on the job and returns it, so the caller can set the same value on
        /// ProcData.
        /// </summary>
        public DateTime CloseProc()//is used
        {
            DateTime time = DateTime.Now;
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                // The statement has no WHERE, so every row of STJobOINV gets the time.
                string sqlExec = SqlText.Format("UPDATE STJobOINV SET EndTime = {0:T}", time);
                dblog.Execute(sqlExec);
            }
            return time;
        }
        #endregion
        #region работа с бд
        /// <summary>
        /// Each specification line becomes log rows: one per matching mark, plus one unmarked row
        /// for any quantity not covered by marks. The log page is reloaded once at the end.
        /// </summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            foreach (SmtSpecPK spec in doc.Specification)
            {
                //ищем в марках, если есть то уменьшаем на количество в марках, остатеок билем
                var mark = doc.Mark == null ? null : ((IEnumerable<SmtSpecTobaccoPK>)doc.Mark).Where(x => x.SpecItem == spec.SpecItem);
                if (mark != null && mark.Count() > 0)
                {

                    decimal quantity = 0;
                    foreach (var m in mark)
                    {
                        // A mark already in the log rejects the whole document: its entries are
                        // removed through DeletePKDB and adding stops, including lines not yet
                        // processed.
                        if (IsMarkAlredyPersist(m.MarkCode))
                        {
                            DeletePKDB(doc.ID); 
                            MessageBox.Show(string.Format("Добавление упаковочного листа \"{0}\" невозможно. Упаковочный лист содержит марку \"{1}\" добавленную в журнал ранее!", doc.ID, m.MarkCode) , "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    foreach (var m in mark)
                    { 
                        OINVLogRow lr = new OINVLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, m.Quantity, 1, 0, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, true, m.MarkCode, OINVModel.MainModel.IsOSU(spec.Article), false, OINVModel.IsShowRemain);
                        AddLogRow(lr);
                        quantity += m.Quantity;
                    }
                    // Line quantity 10 with marks of 3 and 3 adds a remainder row of 4; when marks
                    // cover the line or exceed it, no remainder row is added.
                    if (spec.Quantity > quantity)
                    {
                        OINVLogRow lr = new OINVLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity - quantity, 1, 0, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false, OINVModel.IsShowRemain);
                        AddLogRow(lr);
                    }
                }
                else
                {
                    // A line without marks becomes one unmarked row with the line's full quantity.
                    OINVLogRow lr = new OINVLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity, 1, 0, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false, OINVModel.IsShowRemain);
                    AddLogRow(lr);
                }
            }
            LogPage.ReloadLog(true);
        }
        /// <summary>
        /// Removes the document's STProcDocPK entry for the current job and every log row carrying
        /// this document key.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                dblog.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}", OINVModel.ProcData.JobID.ToString(), "OINV", docPK));                
                dblog.Execute(SqlText.Format("DELETE FROM STLogOINV WHERE DocPK = {0:S}", docPK));
            }
        }
        /// <summary>
        /// Checks against the database at path rather than the working one, and throws on the first
        /// article not found in its STCard.
        /// </summary>
        public static void IsValidPK(SmtDocPK docPK, string path)
        {
            using (SQLiteConn destinDB = new SQLiteConn(path))
            {
                foreach (SmtSpecPK spec in docPK.Specification)
                {
                    if (destinDB.ExecuteScalar<int>(SqlText.Format("SELECT COUNT(*) AS CardCount FROM STCard where article = {0:S};", spec.Article)) == 0)
                        throw new Exception(String.Format("Артикул {0} упаковочного листа {1} отсутствует в задании!", spec.Article, docPK.ID));
                }
            }
        }
        public override bool IsMarkAlredyPersist(string mark)
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                // Marks are compared on their hex form with the pairs '1D' and 'E8' removed from
                // both sides, so codes differing only in those bytes count as the same.
                var t = $"SELECT COUNT(*) AS MarkCount FROM STLogOINV WHERE REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX({SafeString.ToSqlString(mark)}),'1D',''),'E8','')";
                return dblog.ExecuteScalar<int>(t) > 0;
            }
        }

        /// <summary>
        /// Membership is tested against STCard only, not against STSpecRowNums.
        /// </summary>
        public bool IsPersistInSpec(string article)
        {
            using (SQLiteConn dblog = new SQLiteConn(DB.DBPath))
            {
                string sqlText = SqlText.Format("SELECT COUNT(*) AS CardCount FROM STCard WHERE Article = {0:S}", article);
                return dblog.ExecuteScalar<int>(sqlText) > 0;
            }
        }
        #endregion
    }
}
