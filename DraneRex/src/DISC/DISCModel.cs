using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.DISC
{
    /// <summary>
    /// Model of the markdown procedure: the jobs of STJobDISC, the continue dialog that resumes one or deletes the
    /// markdown data, the log STLogDISC with the discount articles of its goods (STArticlesDISC) and the sending of the
    /// log to the server's DiscountBO.
    /// </summary>
    public class DISCModel : PROCJobModel<Smt_DISCJob>
    {
        /// <summary>Строки журнала задания с товаром и уценочным артикулом</summary>
        private const string LOGSQL = "SELECT L.ID AS NumRow, L.BarCode AS Barcode, L.Article AS Article, IFNULL(L.SubArticle,'') AS SubArticle, " +
            "IFNULL(C.ShortName,'') AS ShortName, IFNULL(L.QuantityBarCode,1) AS QuantityBarcode, L.QuantityScan AS QuantityReading, " +
            "L.DateScan AS TimeScan, IFNULL(L.QuantityPrinted,0) AS PrintedQuantity, IFNULL(L.DiscArticle,'') AS DiscArticle, " +
            "IFNULL(D.DiscName,'') AS DiscName, IFNULL(D.DiscBarcode,'') AS DiscBarcode, IFNULL(D.DiscPrice,0) AS DiscPrice, " +
            "IFNULL(L.Reason,'') AS Reason, IFNULL(C.Price,0) AS Price, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsAlcohol,0) AS IsAlcohol, " +
            "1 AS IsPersist FROM STLogDISC L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = IFNULL(L.SubArticle,'') " +
            "LEFT JOIN STArticlesDISC D ON D.Article = L.Article AND D.DiscArticle = L.DiscArticle WHERE L.JobID = ?";

        public override string BO
        {
            get { return "DiscountBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "DISC"; }
        }

        public override string PROCNAME
        {
            get { return "Уценка"; }
        }

        public DISCModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>The last job is continued; without one the settings of a new job open.</summary>
        public void Start()
        {
            ProcStarted = true;
            GetJobsDB();
            if (Jobs != null && Jobs.Count > 0)
                ContinueDISC(Jobs[Jobs.Count - 1]);
            else
                NewJob();
        }

        private void NewJob()
        {
            new DISCModelCreate(this).CreateDISC(false);
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                Jobs = conn.Query<Smt_DISCJob>("SELECT * FROM STJobDISC ORDER BY JobID");
                return Jobs.Cast<Smt_Job>().ToList();
            }
        }

        public void GetDISCDataJobs(out List<Smt_DISCJob> jobs)
        {
            GetJobsDB();
            jobs = Jobs;
        }

        public void ContinueDISC()
        {
            ContinueDISC(ProcData);
        }

        /// <summary>
        /// Shows the job in the continue dialog; leaving it ends the procedure, deleting the markdown data starts a new
        /// job from its settings.
        /// </summary>
        public void ContinueDISC(Smt_DISCJob job)
        {
            ShowContinueDlg(job, () => new DISCContinueDlg(this, (sndr, isDelete) =>
            {
                CloseContinueDlg();
                if (isDelete)
                {
                    DeleteOldDISCData();
                    NewJob();
                }
            }));
        }

        /// <summary>
        /// Wipes the jobs, their log, the discount articles and reasons and the downloaded goods, so a new download never
        /// mixes with old data.
        /// </summary>
        public void DeleteOldDISCData()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STJobDISC");
                conn.Execute("DELETE FROM STLogDISC");
                conn.Execute("DELETE FROM STArticlesDISC");
                conn.Execute("DELETE FROM STDiscReason");
                MainModel.DeleteBaseBD(conn);
            }
            ProcData = null;
        }

        /// <summary>Log rows of a job, newest first; isOnlyNotPrinted keeps the rows with labels still to print.</summary>
        public List<DISCLogRow> GetLog(int jobID, bool isOnlyNotPrinted)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<DISCLogRow>(LOGSQL + (isOnlyNotPrinted ? " AND IFNULL(L.QuantityPrinted,0) < L.QuantityScan" : string.Empty) + " ORDER BY L.ID DESC", jobID);
        }

        public void DeleteDISCLog(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STLogDISC WHERE JobID = ?", jobID);
        }

        /// <summary>Удаление задания и его журнала</summary>
        public void DeleteProcDB(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogDISC WHERE JobID = ?", jobID);
                conn.Execute("DELETE FROM STJobDISC WHERE JobID = ?", jobID);
            }
            ProcData = null;
        }

        /// <summary>
        /// Sends the job's log to DiscountBO; on success the job gets its send time. onCompleted runs in every case: the
        /// caller tells success by procData.IsSended. isShowMessage shows the server's answer.
        /// </summary>
        public void SendProcessDataSRV(Smt_Job procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "уценки", "Уценка передана. " + procData.InfoStr, () =>
            {
                SmtLogDISC[] log = GetLog(procData.JobID, false).Select(r => new SmtLogDISC(r.Article, r.QuantityBarcode, r.QuantityReading,
                    r.TimeScan, r.Price, r.DiscArticle, r.DiscPrice, r.PrintedQuantity, r.Reason, r.DiscBarcode)).ToArray();
                return TerminalNetConnector.ExecuteBO(BO, "SendDiscountData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.StartTime, procData.EndTime, log);
            }, isShowMessage, onCompleted);
        }
    }
}
