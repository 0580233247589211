using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.OINV
{
    /// <summary>
    /// Model of the stock-control procedure: the job row of STJobOINV, the continue dialog that
    /// resumes it, the log STLogOINV and the sending of the count to the server.
    /// </summary>
    public class OINVModel : PROCModel
    {
        private OINVContinueDlg _continueDlg;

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

        public Smt_Job ProcData { get; set; }

        public List<Smt_Job> Jobs { get; set; }

        /// <summary>Показывать учётный остаток рядом с подсчитанным количеством</summary>
        public bool IsShowRemain { get; set; }

        public OINVModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
            ProcData = null;
            Jobs = null;
            IsShowRemain = true;
        }

        /// <summary>
        /// The job table holds at most one row: an existing job is continued, otherwise a new one
        /// is created from the settings dialog.
        /// </summary>
        public void Start()
        {
            ProcStarted = true;
            GetJobsDB();
            if (Jobs != null && Jobs.Count > 0)
                ContinueOINV(Jobs[0]);
            else
                new OINVModelCreate(this).CreateOINV();
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                Jobs = conn.Query<Smt_Job>("SELECT * FROM STJobOINV");
                return Jobs;
            }
        }

        /// <summary>
        /// Numbers the goods of a new job for the specification page, then asks whether to start.
        /// </summary>
        public void ContinueOINV(Smt_Job job)
        {
            ProcData = job;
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
            if (_continueDlg == null)
            {
                _continueDlg = new OINVContinueDlg(this);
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
        /// Drops the current job and opens the settings of a new one in place of the continue dialog.
        /// </summary>
        public void NewJob()
        {
            _continueDlg = null;
            new OINVModelCreate(this).CreateOINV(null, true);
        }

        /// <summary>Начало подсчёта: время начала записывается при первом входе в сессию</summary>
        public void StartJob()
        {
            if (ProcData.IsStarted)
                return;
            ProcData.StartTime = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobOINV SET StartTime = ? WHERE GUID = ?", ProcData.StartTime, ProcData.GUID);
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
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(this, EventArgs.Empty);
                    return;
                }
                ModalWorker.Run<Smt_Job, string>("Передача данных контроля остатков на сервер приложений", procData, (sndr1, ev) =>
                {
                    SmtLogOINV[] log = GetLog(-1, -1).Select(r => new SmtLogOINV(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                        r.QuantityReading, r.TimeScan, r.RemainStart, r.DocPK, r.Mark)).ToArray();
                    object[] res = TerminalNetConnector.ExecuteBO(BO, "SendOperInventoryData", new[] { typeof(bool), typeof(string) },
                        procData.GUID, procData.StartTime, procData.EndTime, procData.JobBase, log);
                    if (res == null || res[0] == null || !Convert.ToBoolean(res[0]))
                        throw new BaseException("Сервер не принял данные контроля остатков.\n" + (res?[1] ?? string.Empty));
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
                        conn.Execute("UPDATE STJobOINV SET SendTime = ? WHERE GUID = ?", procData.SendTime, procData.GUID);
                    MainModel.SaveToTerminalLog(3, "Контроль остатков передан. " + procData.InfoStr);
                    if (isShowMessage)
                        MessageBox.Show(ev.Result, "Контроль остатков", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                    else
                        onCompleted(this, EventArgs.Empty);
                });
            });
        }
    }
}
