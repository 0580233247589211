/*
 * Keeps the inventory job's scan log in a local SQLite database. Scans go through BCData, which
 * fills its Current and Previose rows. The AddLogRow paths check such a row against the
 * strict-list setting and the barcode length limit, then AddLogRowBD inserts it into STLogINVT
 * under the job's JobID and flags the views for reload. Packing-list documents are expanded into
 * log rows per specification line and mark, and DeletePKDB removes them again. The log is read
 * back in pages for display and search, summed for scanned quantities, grouped into a
 * specification, and CloseProc ends the job by writing its end time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Dialogs;
using DraneRex.Controls;
using Xamarin.Forms;

namespace DraneRex.INVT
{
    public class INVTProcModel : PROCProcModel
    {

        /// <summary>
        /// Reads the job settings on every access, so it reflects later changes to ProcData.
        /// </summary>
        public bool IsStrictList { get { return INVTModel.ProcData.IsStrictList; } }
        public INVTBCData BCData
        {
            // Casts the base field; the constructor sets it to an INVTBCData built with this
            // model.
            get { return _bcData as INVTBCData; }
        }

        public INVTModel INVTModel { get; set; }
        /// <summary>
        /// Returns false whatever the data, so inventory rows are not treated as marked through
        /// this property.
        /// </summary>
        public override bool IsMarked { get { return false; } }

        private INVTProcPageLog LogPage { get; set; }
        public INVTProcModel(INVTModel model, INVTProcPageLog logPage) : base(model, logPage)
        {
            INVTModel = model;
            _bcData = new INVTBCData(this);
            LogPage = logPage;
        }
        #region barcode
        /// <summary>
        /// The callback receives a success flag and a message, as its Tuple type shows.
        /// </summary>
        public void OnScan(string bCode, string comment, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, comment, qtyScan, onGetBcData);
        }
        #endregion

        public void GetQtyScanned()
        {
            // Totals the current row: by article and sub-article when an article is known, else by
            // barcode, as the override below does.
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);

        }

        public override void CreateArticleInfoText()
        {
            ArticleLBText = new FormattedString();
            // The warning prefix appears only in strict-list jobs for rows not in the list; the
            // article details are added in both cases.
            if (INVTModel.ProcData.IsStrictList && !BCData.Current.IsPersist)
            {
                ArticleLBText.Spans.Add(new Span
                {
                    Text = "Товар не входит в список: ",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
            }
            AddArticleData();

        }

        /// <summary>
        /// isCurrent picks the row just scanned or the previous one. Its quantity and comment are
        /// overwritten before the checks, so they stay changed even when the row is refused.
        /// </summary>
        public void TryAddLogRow(int countScan, string comment, bool isCurrent, EventHandler<bool> onAddLogRow)
        {
            INVTLogRow data = isCurrent ? BCData.Current : BCData.Previose;
            data.QuantityReading = countScan;
            data.Comment = comment;
            AddLogRow(data, onAddLogRow);
        }

        public void AddLogRow(INVTLogRow data, EventHandler<bool> onAddLogRow)
        {
            // Each refusal shows a message and reports false through the callback without touching
            // the database.
            if (INVTModel.ProcData.IsStrictList && !data.IsPersist)
            {
                MessageBox.Show("Товар не входит в список и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                onAddLogRow(this, false);
                return;
            }
            // Only a length above the limit is refused; a barcode exactly at the limit passes.
            if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                onAddLogRow(this, false);
                return;
            }
            AddLogRowBD(data, onAddLogRow);
        }

        private void AddLogRowBD(INVTLogRow data, EventHandler<bool> onAddLogRow)
        {
            // The callback gets true only after the insert returns; any exception from the insert
            // is shown and reported as false.
            try
            {
                AddLogRowBD(data);
                onAddLogRow(this, true);
            }
            catch (Exception e)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                onAddLogRow(this, false);
            }
        }
        private void AddLogRowBD(INVTLogRow data)
        {
            // The scan time is written back into the row object. Barcode, DateScan and JobID are
            // later the key for DeleteINVTLogRow and UpdateINVTLogRow.
            data.TimeScan = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // An empty or null mark is stored as SQL null rather than an empty string.
                string sql = SqlText.Format(
                  "INSERT INTO STLogINVT (JobID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, Comment, DocPK, IdPK, MarkCode) values ({0:U},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:S},{9:U},{10:S});",
                    INVTModel.ProcData.JobID, data.Barcode,
                  data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading,
                  data.TimeScan, data.Comment, data.DocPK, data.IdPK,
                  string.IsNullOrEmpty(data.Mark) ? null : data.Mark);
                conn.Execute(sql);
            }
            // The dialog's flag asks for its specification to be reread; IsReloadLog asks for the
            // log pages to be reread and is cleared again in GetLogRows.
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            IsReloadLog = true;
        }

        public bool AddLogRow(int countScan, string comment, bool isCurrent)
        {
            INVTLogRow data = isCurrent ? BCData.Current : BCData.Previose;
            data.QuantityReading = countScan;
            data.Comment = comment;
            return AddLogRow(data);
        }

        /// <summary>
        /// Same checks as the callback version, but the result is returned. The try also covers the
        /// checks, so an exception there, such as a null Barcode, is shown as an insert error.
        /// </summary>
        public bool AddLogRow(INVTLogRow data)
        {
            try
            {
                if (INVTModel.ProcData.IsStrictList && !data.IsPersist)
                {
                    MessageBox.Show("Товар не входит в список и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE),
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                AddLogRowBD(data);
            }
            catch (Exception e)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + e.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks of each specification line are checked against the log before any are added. One
        /// mark already in the log deletes the document through DeletePKDB, including rows that
        /// earlier lines already added, and stops.
        /// </summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            foreach (var spec in doc.Specification)
            {
                // Where is lazy, so the marks are filtered again on Count and on each foreach.
                var specMarks = doc.Mark == null ? null : doc.Mark.Where(x => x.SpecItem == spec.SpecItem);
                if (specMarks != null && specMarks.Count() > 0)
                {
                    decimal markQuantity = new decimal();
                    foreach (var specMark in specMarks)
                    {
                        if (IsMarkAlredyPersist(specMark.MarkCode))
                        {
                            DeletePKDB(doc.ID);
                            MessageBox.Show(string.Format("Добавление упаковочного листа \"{0}\" невозможно. Упаковочный лист содержит марку \"{1}\" добавленную в журнал ранее!", doc.ID,
                                specMark.MarkCode), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    // Adds one row per mark with that mark's quantity. AddLogRow's result is
                    // ignored, so markQuantity also grows for a refused row.
                    foreach (var specMark in specMarks)
                    {
                        var data = new INVTLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, specMark.Quantity, 1, string.Empty, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, true, specMark.MarkCode, INVTModel.MainModel.IsOSU(spec.Article), false);
                        AddLogRow(data);
                        markQuantity += specMark.Quantity;
                    }
                    // Example: spec Quantity 10 with marks totalling 7 adds one unmarked row of 3.
                    // With marks totalling 10 or more, nothing more is added.
                    if (spec.Quantity > markQuantity)
                    {
                        var data = new INVTLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity - markQuantity, 1, string.Empty, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                        AddLogRow(data);
                    }
                }
                else
                {
                    // A line without marks becomes a single row for its whole quantity.
                    var data = new INVTLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity, 1, string.Empty, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                    AddLogRow(data);
                }
            }
        }

        public List<INVTLogRow> GetLog()
        {
            return INVTModel.GetLog(INVTModel.ProcData.JobID);
        }


        public List<INVTLogRow> GetLog(int startRow, int maxLoadCount)
        {
            return INVTModel.GetLog(INVTModel.ProcData.JobID, startRow, maxLoadCount);
        }

        /// <summary>
        /// Clamps the page window to the row count. Example: toprowNum -5, maxLoadCount 50,
        /// maxRowNum 30 gives start 0 and end 30. toprowNum 40 with maxRowNum 30 gives end 30,
        /// below start, so the list is empty.
        /// </summary>
        public List<INVTLogRow> GetLogRows(int toprowNum, int maxRowNum, int maxLoadCount)
        {
            var list = new List<INVTLogRow>();
            int startLoad = toprowNum;
            int endLoad = toprowNum + maxLoadCount;
            if (startLoad < 0)
            {
                startLoad = 0;
                endLoad = maxLoadCount;
                endLoad = Math.Min(maxRowNum, endLoad);
            }
            else if (endLoad > maxRowNum)
            {
                endLoad = maxRowNum;
            }

            // A start of 0 always loads, even for an empty log, so the reload flag is cleared in
            // that case too.
            if (endLoad > startLoad || startLoad == 0)
            {
                list = GetLog(startLoad, maxLoadCount);
                IsReloadLog = false;
                int i = startLoad;
                foreach (var row in list)
                {
                    // NumRow becomes the zero-based position in the job's log, counted from the
                    // page start.
                    row.NumRow = i;
                    i++;
                }
            }
            return list;
        }

        public int GetMaxLogRowNum(int jobID)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // Returns a row count for the job, not a highest row number.
                return conn.ExecuteScalar<int>(string.Format("SELECT COUNT(*) AS countRows FROM STLogINVT WHERE JobID = {0};", jobID));
            }
        }

        public int GetMaxLogRowNum()
        {
            return GetMaxLogRowNum(INVTModel.ProcData.JobID);
        }
        

        public void DeleteLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Clears the log and packing lists of every job, not only this one. Removing the
                // sqlite_sequence entry restarts the AUTOINCREMENT counter of STLogINVT.
                conn.Execute("DELETE FROM STLogINVT;");
                conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogINVT';");
                conn.Execute("DELETE FROM STProcDocPK");
            }
        }

        public void DeleteINVTLog() { INVTModel.DeleteINVTLog(INVTModel.ProcData.JobID); }

        /// <summary>
        /// Removes the packing list's header, matched on JobID as text and on process type, and
        /// every log row of this job carrying its DocPK.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format(
                    "DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}", INVTModel.ProcData.JobID.ToString(), "INVT", docPK));
                conn.Execute(SqlText.Format(
                    "DELETE FROM STLogINVT WHERE JobID = {0:U} AND DocPK = {1:S}", INVTModel.ProcData.JobID, docPK));
            }
        }
        /// <summary>
        /// Rows are matched by barcode, scan time and job; rows sharing all three are removed
        /// together.
        /// </summary>
        public void DeleteINVTLogRow(string barcode, DateTime data)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format(
                    "DELETE FROM STLogINVT WHERE BarCode = {0:S} AND DateScan = {1:T} AND JobID = {2:U}", barcode, data, INVTModel.ProcData.JobID));
            }
        }

        public void UpdateINVTLogRow(string barcode, DateTime timeScan, decimal quantity, string comment)
        {
            // Trims the comment and cuts it to 255 characters; a null comment is passed on
            // unchanged.
            if (comment != null)
            {
                comment = comment.Trim();

                if (comment.Length > 255)
                    comment = comment.Substring(0, 255);
            }

            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute (SqlText.Format("UPDATE STLogINVT SET QuantityScan = {0:N}, Comment = {1:S} WHERE BarCode = {2:S} AND DateScan = {3:T} AND JobID = {4:S}", 
                                                quantity.ToString(), comment, barcode, timeScan, INVTModel.ProcData.JobID));
            }
        }

        /// <summary>
        /// Each row adds QuantityBarCode times QuantityScan, with a null QuantityBarCode counted as
        /// 1. Example: rows 6×2 and null×3 give 15.
        /// </summary>
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = string.Empty;
                if (string.IsNullOrEmpty(article))
                    sql = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogINVT WHERE BarCode = {0:S} AND JobID = {1:U};", barcode, INVTModel.ProcData.JobID);
                else
                    sql = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogINVT WHERE Article = {0:S} AND SubArticle = {1:S} AND JobID = {2:U};", article, subArticle, INVTModel.ProcData.JobID);
                // Any exception while reading the scalar is returned as 0.
                try
                {
                    return conn.ExecuteScalar<decimal>(sql);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns the absolute row number of the first row in this page whose barcode, article or
        /// short name contains findStr, or -1 if none does.
        /// </summary>
        private int FindInLogINVT(int startRow, string findStr, int maxLoadCount)
        {
            var list = INVTModel.GetLog(INVTModel.ProcData.JobID, startRow, maxLoadCount);
            var curRow = startRow;
            foreach (var row in list)
            {
                if (ServiceFunc.FindSubStrInStr(row.Barcode, findStr, true))
                    return curRow;
                if (ServiceFunc.FindSubStrInStr(row.Article, findStr, true))
                    return curRow;
                if (ServiceFunc.FindSubStrInStr(row.ShortName, findStr, true))
                    return curRow;
                curRow++;
            }
            return -1;
        }
        
        /// <summary>
        /// Pages forward from the row after curRowNum to the end, then wraps to row 0 up to
        /// curRowNum; each loop runs at least once. Example: curRowNum 45, maxLoadCount 20,
        /// maxRowsNum 60 searches pages starting at 46, 0, 20 and 40.
        /// </summary>
        public int FindInLogINVT(string findStr, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            var startRow = curRowNum+1;
            do
            {
                var foundRow = FindInLogINVT(startRow, findStr, maxLoadCount);
                if (foundRow > -1)
                    return foundRow;
                startRow += maxLoadCount;
            }while(startRow < maxRowsNum);
            startRow = 0;
            do
            {
                var foundRow = FindInLogINVT(startRow, findStr, maxLoadCount);
                if (foundRow > -1)
                    return foundRow;
                startRow += maxLoadCount;
            } while (startRow < curRowNum);
            return -1;
        }

        public List<INVTSpecRow> GetSpec()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {

                // Rows without an article are grouped under their barcode as GoodsID. IsMarked
                // comes from the card when one is joined, else it is true when any row in the
                // group has a mark code.
                var sql =
                "SELECT CASE WHEN IL.Article = '' THEN IL.BarCode ELSE IL.Article END AS GoodsID, IL.Article AS Article, IL.SubArticle AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                "SUM(IFNULL(IL.QuantityBarCode,1)*IL.QuantityScan) AS Quantity, IFNULL(C.IsMarked, MAX(IL.MarkCode) IS NOT NULL) as IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU, C.IsAlcohol " +
                "FROM STLogINVT IL LEFT OUTER JOIN STCard C ON IL.Article = C.Article " +
                " WHERE IL.JobID = " + INVTModel.ProcData.JobID +
                " GROUP BY IL.Article, GoodsID, IL.SubArticle, C.ShortName " +
                "ORDER BY IL.Article, IL.SubArticle, GoodsID";

                return conn.Query<INVTSpecRow>(sql);
            }
        }

        public DateTime CloseProc()
        {
            var time = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The same timestamp is stored and returned, so the caller holds exactly the saved
                // end time.
                conn.Execute(SqlText.Format("UPDATE STJobINVT SET EndTime = {0:T} WHERE JobID = {1:U}" , time, INVTModel.ProcData.JobID));
            }
            return time;
        }

        public override bool IsMarkAlredyPersist(string mark)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Compares the hex text of the stored and given codes after removing each '1D' and
                // 'E8' substring from both. Codes that differ only there match; the given mark is
                // escaped with SafeString.ToSqlString.
                var sql = $"SELECT COUNT(*) AS MarkCount FROM STLogINVT WHERE JobID = {INVTModel.ProcData.JobID} " +
                    $"AND REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX({SafeString.ToSqlString(mark)}),'1D',''),'E8','')";
                return conn.ExecuteScalar<int>(sql) > 0;
            }
        }
    }
}
