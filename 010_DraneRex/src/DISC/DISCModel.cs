using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.DISC
{
    /// <summary>
    /// Model of the markdown procedure: the jobs of STJobDISC, the continue dialog that resumes one or deletes the
    /// markdown data, the log STLogDISC with the discount articles of its goods (STArticlesDISC) and the sending of the
    /// log to the server's DiscountBO.
    /// </summary>
    public class DISCModel : PROCModel
    {
        private DISCContinueDlg _continueDlg;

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

        public Smt_DISCJob ProcData { get; set; }

        public List<Smt_DISCJob> Jobs { get; set; }

        public DISCModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
            ProcData = null;
            Jobs = null;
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
            ProcData = job;
            if (_continueDlg == null)
            {
                _continueDlg = new DISCContinueDlg(this, (sndr, isDelete) =>
                {
                    CloseContinueDlg();
                    if (isDelete)
                    {
                        DeleteOldDISCData();
                        NewJob();
                    }
                });
                ParentDlg.Navigation.PushModalAsync(_continueDlg);
            }
        }

        public void CloseContinueDlg()
        {
            if (_continueDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _continueDlg = null;
            }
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
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(this, EventArgs.Empty);
                    return;
                }
                ModalWorker.Run<Smt_Job, string>("Передача данных уценки на сервер приложений", procData, (sndr1, ev) =>
                {
                    SmtLogDISC[] log = GetLog(procData.JobID, false).Select(r => new SmtLogDISC(r.Article, r.QuantityBarcode, r.QuantityReading,
                        r.TimeScan, r.Price, r.DiscArticle, r.DiscPrice, r.PrintedQuantity, r.Reason, r.DiscBarcode)).ToArray();
                    object[] res = TerminalNetConnector.ExecuteBO(BO, "SendDiscountData", new[] { typeof(bool), typeof(string) },
                        procData.GUID, procData.StartTime, procData.EndTime, log);
                    if (res == null || res[0] == null || !Convert.ToBoolean(res[0]))
                        throw new BaseException("Сервер не принял данные уценки.\n" + (res?[1] ?? string.Empty));
                    ev.Result = Convert.ToString(res[1]);
                }, (sndr1, ev) =>
                {
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                        return;
                    }
                    if (ev.Cancelled)
                    {
                        onCompleted(this, EventArgs.Empty);
                        return;
                    }
                    procData.SendTime = DateTime.Now;
                    using (var conn = new SQLiteConn(DB.DBPath))
                        conn.Execute("UPDATE STJobDISC SET SendTime = ? WHERE JobID = ?", procData.SendTime, procData.JobID);
                    MainModel.SaveToTerminalLog(3, "Уценка передана. " + procData.InfoStr);
                    if (isShowMessage)
                        MessageBox.Show(ev.Result, PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                    else
                        onCompleted(this, EventArgs.Empty);
                });
            });
        }
    }
}
