/*
 * Keeps the scan log of one inventory job in the local SQLite table STLogINVT: scanned rows are
 * stamped and inserted, read back in numbered pages, searched, edited, deleted and summed into a
 * specification. Scanning goes through the INVT_FBCData object built in the constructor, whose
 * Current and Previose rows the add methods fill with quantity and comment before writing. Every
 * insert sets IsReloadLog and the log page's parent IsNeedReloadSpec, which tells the pages to
 * reload. Each query is limited to the JobID of the wrapped model, except DeleteLog, which clears
 * the table for all jobs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.INVTF
{
	public class INVTProcModel : PROCProcModel
	{
		public INVT_FBCData BCData { get { return _bcData as INVT_FBCData; } }
		public INVT_FModel INVT_FModel { get; set; }

        private INVT_FProcPageLog LogPage { get; set; }

        /// <summary>
        /// Always false for this process.
        /// </summary>
        public override bool IsMarked { get { return false; } }

        public INVTProcModel(INVT_FModel model, INVT_FProcPageLog logPage)
            : base(model, logPage)
        {
            INVT_FModel = model;
			// BCData casts this field back, so it has to be the INVT_FBCData instance created
			// here.
			_bcData = new INVT_FBCData(this);
            LogPage = logPage;
        }

		public void OnScan(string bCode, string comment, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, comment, qtyScan, onGetBcData);
		}

        public void GetQtyScanned()
        {
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);
        }

		public override void CreateArticleInfoText()
		{
            ArticleLBText = new FormattedString();
			AddArticleData();
		}

		/// <summary>
		/// Callback form: fills the chosen scanned row with the entered count and comment, then
		/// writes it; onAddLogRow gets true only when the row was stored.
		/// </summary>
		public void TryAddLogRow(int countScan, string comment, bool isCurrent, EventHandler<bool> onAddLogRow)
		{
			// Previose is the row scanned before the current one, so a pending entry can still be
			// saved after a new scan.
			INVT_FLogRow data = isCurrent ? BCData.Current : BCData.Previose;
			data.QuantityReading = countScan;
			data.Comment = comment;
			AddLogRow(data, onAddLogRow);
		}

        public void AddLogRow(INVT_FLogRow data, EventHandler<bool> onAddLogRow)
        {
			// Too long a barcode is refused with a message, and the callback still fires with
			// false so the caller can continue.
			if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
			{
				DraneRex.Dialogs.MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				onAddLogRow.Invoke(this, false);
				return ;
			}

            AddLogRowBD(data, onAddLogRow);
        }

        private void AddLogRowBD(INVT_FLogRow data, EventHandler<bool> onAddLogRow)
        {
                    // Any database error is shown to the user and reported as false instead of
                    // being thrown.
                    try
                    {
                        AddLogRowBD(data);
                            onAddLogRow.Invoke(this, true);
                    }
                    catch (Exception ex) 
                    {
                        DraneRex.Dialogs.MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        onAddLogRow.Invoke(this, false);
				}
        }

        private void AddLogRowBD(INVT_FLogRow data)
        {
            // The scan time set here, together with barcode and job, is the key DeleteINVT_FLogRow
            // and UpdateINVT_FLogRow later use to find this row.
            data.TimeScan = DateTime.Now;

            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                string sql = SqlText.Format("INSERT INTO STLogINVT (JobID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, Comment, DocPK, IdPK) values ({0:U},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:S},{9:U});",
                    INVT_FModel.ProcData.JobID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading, data.TimeScan, data.Comment, data.DocPK, data.IdPK);
                conn.Execute(sql);
            }
            // Marks both the specification and the log as stale so they are reloaded when shown
            // next.
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            IsReloadLog = true;
        }

        /// <summary>
        /// Synchronous twin of TryAddLogRow: same row choice and checks, result returned instead of
        /// passed to a callback.
        /// </summary>
        public bool AddLogRow(int countScan, string comment, bool isCurrent)
		{
			INVT_FLogRow data = isCurrent ? BCData.Current : BCData.Previose;
			data.QuantityReading = countScan;
			data.Comment = comment;
			return AddLogRow(data);
		}

        public bool AddLogRow(INVT_FLogRow data)
        {
            try
            {
            	if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
				{
					DraneRex.Dialogs.MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
                AddLogRowBD(data);
            }
            catch (Exception ex)
            {
                DraneRex.Dialogs.MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

		public List<INVT_FLogRow> GetLogBD()
		{
			return INVT_FModel.GetLogBD(INVT_FModel.ProcData.JobID);
		}

		public List<INVT_FLogRow> GetLogBD(int startRow, int maxLoadCount)
		{
			return INVT_FModel.GetLogBD(INVT_FModel.ProcData.JobID, startRow, maxLoadCount);
		}

        /// <summary>
        /// Clamps a page window to the log size and loads it. Example: toprowNum -5, maxLoadCount
        /// 20, maxRowNum 12 gives start 0 and end 12; toprowNum 40 with maxRowNum 40 gives end 40,
        /// not past start, so an empty list is returned.
        /// </summary>
        public List<INVT_FLogRow> GetLogRows(int toprowNum, int maxRowNum, int maxLoadCount)
        {
            List<INVT_FLogRow> result = new List<INVT_FLogRow>();
            int dbStart = toprowNum;
            int dbEnd = toprowNum + maxLoadCount;
            if (dbStart < 0)
            {
                dbStart = 0;
                dbEnd = maxLoadCount;
                dbEnd = Math.Min(maxRowNum, dbEnd);
            }
            else if (dbEnd > maxRowNum)
            {
                dbEnd = maxRowNum;
            }

            // Start 0 always loads, so the first page is read even when the count is 0.
            if ((dbEnd > dbStart) || (dbStart == 0))
            {
                // The load still asks for maxLoadCount rows from dbStart; dbEnd only decides
                // whether to load at all.
                result = GetLogBD(dbStart, maxLoadCount);
                IsReloadLog = false;
                int numRow = dbStart;
                foreach (INVT_FLogRow row in result)
                {
                    // NumRow is the row's absolute position in the job's log, counted from
                    // dbStart.
                    row.NumRow = numRow;
                    numRow++;
                }
            }
            return result;
        }

        public int GetMaxLogRowNum(int jobID)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                return conn.ExecuteScalar<int>(String.Format("SELECT COUNT(*) AS countRows FROM STLogINVT WHERE JobID = {0};", jobID));

            }
        }

        public int GetMaxLogRowNum()
        {
            return GetMaxLogRowNum(INVT_FModel.ProcData.JobID);
        }

		/// <summary>
		/// Clears the log of every job, restarts the table's autoincrement counter through
		/// sqlite_sequence and empties STProcDocPK completely.
		/// </summary>
		public void DeleteLog()
		{
			using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogINVT;");
				conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogINVT';");
				conn.Execute("DELETE FROM STProcDocPK");
			}
		}
		
		/// <summary>
		/// Unlike DeleteLog, removes only the current job's rows.
		/// </summary>
		public void DeleteINVTLog()
		{
			INVT_FModel.DeleteLogBD(INVT_FModel.ProcData.JobID);
		}

        /// <summary>
        /// Removes one document key record of this job and every log row bound to that key.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}",
                    INVT_FModel.ProcData.JobID.ToString(), "INVT", docPK));
                conn.Execute(SqlText.Format("DELETE FROM STLogINVT WHERE JobID = {0:U} AND DocPK = {1:S}",
                    INVT_FModel.ProcData.JobID, docPK));
            }
        }

		public void DeleteINVT_FLogRow(string barcode, DateTime data)
		{
			using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
			{
				conn.Execute(SqlText.Format("DELETE FROM STLogINVT WHERE BarCode = {0:S} AND DateScan = {1:T} AND JobID = {2:U}", barcode, data, INVT_FModel.ProcData.JobID));
			}
		}
		
		public void UpdateINVT_FLogRow(string barcode, DateTime timeScan, decimal quantity, string comment)
		{
			// A null comment is written as is; otherwise it is trimmed and cut to 255 characters.
			if (comment != null)
			{
				comment = comment.Trim();
				if (comment.Length > 255)
				{
					comment = comment.Substring(0, 255);
				}
            }
			using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
			{
				conn.Execute(SqlText.Format("UPDATE STLogINVT SET QuantityScan = {0:N}, Comment = {1:S} WHERE BarCode = {2:S} AND DateScan = {3:T} AND JobID = {4:S}", quantity.ToString(), comment, barcode, timeScan, INVT_FModel.ProcData.JobID));
			}
		}

        /// <summary>
        /// Returns the total units scanned for the job: each log row adds QuantityBarCode (1 when
        /// null) times QuantityScan, so a pack barcode of 6 scanned twice adds 12. Without an
        /// article the rows are matched by barcode, otherwise by article and subarticle.
        /// </summary>
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
		{
			using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
			{
                string sql = string.Empty;
                object[] args;
                if (string.IsNullOrEmpty(article))
                {
                    sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogINVT WHERE BarCode = ? AND JobID = ?;";
                    args = new object[] { barcode ?? string.Empty, INVT_FModel.ProcData.JobID };
                }
                else
                {
                    sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogINVT WHERE Article = ? AND SubArticle = ? AND JobID = ?;";
                    args = new object[] { article, subArticle ?? string.Empty, INVT_FModel.ProcData.JobID };
                }
    			try
				{
					return conn.ExecuteScalar<decimal>(sql, args);
				}
				catch (Exception)
				{
					return 0;
				}
			}
		}
		
		/// <summary>
		/// Reads one page from startRow and returns the absolute index of the first row whose
		/// barcode, article or short name contains findStr, or -1 if none in that page does.
		/// </summary>
		private int FindInLogINVT(int startRow, string findStr, int maxLoadCount)
        {
            List<INVT_FLogRow> rows = INVT_FModel.GetLogBD(INVT_FModel.ProcData.JobID, startRow, maxLoadCount);
			int curLogRow = startRow;
            
            foreach (INVT_FLogRow row in rows)
            {
                if (ServiceFunc.FindSubStrInStr(row.Barcode, findStr, true))
                    return curLogRow;
                else if (ServiceFunc.FindSubStrInStr(row.Article, findStr, true))
                    return curLogRow;
                else if (ServiceFunc.FindSubStrInStr(row.ShortName, findStr, true))
                    return curLogRow;
                curLogRow++;
            }
            startRow += maxLoadCount;
            return -1;
        }
		
		/// <summary>
		/// Searches page by page from the row after curRowNum to the end, then wraps from row 0.
		/// Example: curRowNum 45, maxRowsNum 100, maxLoadCount 20 searches pages starting at 46,
		/// 66, 86, then 0, 20, 40.
		/// </summary>
		public int FindInLogINVT(string findStr, int curRowNum, int maxRowsNum, int maxLoadCount)
		{
			int curLogRow = curRowNum + 1;
			
			do
			{
				int findRow = FindInLogINVT(curLogRow, findStr, maxLoadCount);
				if (findRow > -1)
					return findRow;
				curLogRow += maxLoadCount;
			}
			while (curLogRow < maxRowsNum);
			
			curLogRow = 0;
			
			// The wrap pass reads whole pages, so its last page can reach the current row and the
			// rows just after it.
			do
			{
				int findRow = FindInLogINVT(curLogRow, findStr, maxLoadCount);
				if (findRow > -1)
					return findRow;
				curLogRow += maxLoadCount;
			}
			while (curLogRow < curRowNum);

			return -1;
		}
		
	   public List<INVTSpecRow> GetSpec()
		{
			using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
			{
				// Groups by article, using the barcode as goods id when the article is empty;
				// quantity counts barcode multipliers, and a row without a card counts as marked
				// if any of its log rows has a mark code.
				string sql = @"SELECT CASE WHEN IL.Article = '' THEN IL.BarCode ELSE IL.Article END 
							AS GoodsID, IL.Article AS Article, IL.SubArticle AS SubArticle, 
							IFNULL(C.ShortName,'') AS ShortName, 
							SUM(IFNULL(IL.QuantityBarCode,1)*IL.QuantityScan) AS Quantity, 
							IFNULL(C.IsMarked, MAX(IL.MarkCode) IS NOT NULL) as IsMarked, C.IsNonMarkRemain, 
							C.CodeTNVED, C.IsOSU, C.IsAlcohol 
							FROM STLogINVT IL 
							LEFT OUTER JOIN STCard C ON IL.Article = C.Article  
							WHERE IL.JobID = " + INVT_FModel.ProcData.JobID.ToString() + 
							@" GROUP BY IL.Article, GoodsID, IL.SubArticle, C.ShortName
							ORDER BY IL.Article, IL.SubArticle, GoodsID";
				return conn.Query<INVTSpecRow>(sql);
			}
		}

        /// <summary>
        /// Stores the current time as the job's end time and returns that same value.
        /// </summary>
        public System.DateTime CloseProc()
        {
            System.DateTime endTime = System.DateTime.Now;
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath)) 
            {
                conn.Execute(SqlText.Format("UPDATE STJobINVTF SET EndTime = {0:T} WHERE JobID = {1:U}", endTime, INVT_FModel.ProcData.JobID));
            }
            return endTime;
        }
        public override bool IsMarkAlredyPersist(string mark)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // Compares marks as hex text with the substrings 1D and E8 removed from both
                // sides, so marks differing only by those bytes match.
                string sql = "SELECT COUNT(*) AS MarkCount FROM STLogINVT WHERE JobID = " + 
                INVT_FModel.ProcData.JobID + " AND REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX(" +
                SafeString.ToSqlString(mark) + "),'1D',''),'E8','')";
                int rowCount = conn.ExecuteScalar<int>(sql);
                return rowCount > 0;
            }
        }
    }
}
