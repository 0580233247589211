using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.OINV
{
    /// <summary>
    /// Model of the stock-control procedure: the job row of STJobOINV, the continue dialog that
    /// resumes it, the log STLogOINV and the sending of the count to the server.
    /// </summary>
    public class OINVModel : PROCJobModel<Smt_Job>
    {
        public override string BO
        {
            get { return "OperInventoryBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "OINV"; }
        }

        public override string PROCNAME
        {
            get { return "Контроль остатков"; }
        }

        /// <summary>Показывать учётный остаток рядом с подсчитанным количеством</summary>
        public bool IsShowRemain { get; set; }

        public OINVModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
            IsShowRemain = true;
        }

        /// <summary>
        /// The job table holds at most one row: an existing job is continued, otherwise a new one
        /// is created from the settings dialog.
        /// </summary>
        public void Start()
        {
            StartFirstJob(ContinueOINV, () => new OINVModelCreate(this).CreateOINV());
        }

        /// <summary>
        /// Numbers the goods of a new job for the specification page, then asks whether to start.
        /// </summary>
        public void ContinueOINV(Smt_Job job)
        {
            if (job.Classifs == null && (job.JBase == SmJobBase.ByClassifs || job.JBase == SmJobBase.ByMatrixClassifs))
                job.Classifs = MainModel.GetProcClassifOrMatrixs(job.JBase == SmJobBase.ByClassifs);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STSpecRowNums") == 0)
                {
                    var articles = conn.QueryScalars<string>("SELECT Article FROM STCard ORDER BY Article");
                    conn.RunInTransaction(() =>
                    {
                        for (int i = 0; i < articles.Count; i++)
                            conn.Execute("INSERT INTO STSpecRowNums (RowNum, SubArticle, Article) values (?, '', ?)", i, articles[i]);
                    });
                }
            }
            ShowContinueDlg(job, () => new OINVContinueDlg(this));
        }

        /// <summary>
        /// Drops the current job and opens the settings of a new one in place of the continue dialog.
        /// </summary>
        public void NewJob()
        {
            _continueDlg = null;
            new OINVModelCreate(this).CreateOINV(null, true);
        }

        /// <summary>
        /// Log rows newest first; startRow -1 reads the whole log, otherwise maxLoadCount rows from
        /// startRow.
        /// </summary>
        public List<OINVLogRow> GetLog(int startRow, int maxLoadCount)
        {
            string sql = "SELECT L.BarCode AS Barcode, L.Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                "L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, L.DateScan AS TimeScan, L.RemainStart, " +
                "IFNULL(L.DocPK,'') AS DocPK, IFNULL(L.IdPK,0) AS IdPK, IFNULL(L.MarkCode,'') AS Mark, IFNULL(C.MasurementId,0) AS MasurementId, " +
                "IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.IsAlcohol,0) AS IsAlcohol, 1 AS IsPersist, ? AS IsShowRemain " +
                "FROM STLogOINV L LEFT JOIN STCard C ON C.Article = L.Article ORDER BY L.ID DESC";
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (startRow < 0)
                    return conn.Query<OINVLogRow>(sql, IsShowRemain);
                return conn.Query<OINVLogRow>(sql + " LIMIT ? OFFSET ?", IsShowRemain, maxLoadCount, startRow);
            }
        }

        /// <summary>Журнал и упаковочные листы контроля остатков</summary>
        public void DeleteOINVLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogOINV");
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcType = 'OINV'");
            }
        }

        /// <summary>
        /// Wipes the job, its log, the numbered specification and the downloaded goods, so a new
        /// download never mixes with old data.
        /// </summary>
        public void DeleteOldINVData()
        {
            UserSettings.ResetLastDownLoad();
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STJobOINV");
                conn.Execute("DELETE FROM STLogOINV");
                conn.Execute("DELETE FROM STSpecRowNums");
                conn.Execute("DELETE FROM STSubArticleRemain");
                MainModel.DeleteBaseBD(conn);
            }
        }

        /// <summary>Удаление данных процесса после передачи</summary>
        public void DeleteProcDB()
        {
            DeleteOldINVData();
            ProcData = null;
        }

        /// <summary>
        /// Sends the log to the server's OperInventoryBO; on success the job gets its send time.
        /// onCompleted runs in every case: the caller tells success by ProcData.IsSended.
        /// isShowMessage shows the server's answer after a successful send.
        /// </summary>
        public void SendProcessDataSRV(Smt_Job procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "контроля остатков", "Контроль остатков передан. " + procData.InfoStr, () =>
            {
                SmtLogOINV[] log = GetLog(-1, -1).Select(r => new SmtLogOINV(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.RemainStart, r.DocPK, r.Mark)).ToArray();
                return TerminalNetConnector.ExecuteBO(BO, "SendOperInventoryData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.StartTime, procData.EndTime, procData.JobBase, log);
            }, isShowMessage, onCompleted);
        }
    }
}
