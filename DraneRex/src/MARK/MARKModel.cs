using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.MARK
{
    /// <summary>
    /// Контроль КИЗ: сессия подсчёта кодов маркировки (STJobMARK), свободная или по документу (накладная поставщика,
    /// накладная на перемещение, УПД на приход), её журнал (STLogMARK) и передача подсчёта на сервер (MarkBO).
    /// </summary>
    public class MARKModel : PROCJobModel<Smt_MARKJob>
    {
        public override string BO
        {
            get { return "MarkBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "MARK"; }
        }

        public override string PROCNAME
        {
            get { return "Контроль КИЗ"; }
        }

        public MARKModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// A count left in the device is offered to continue or delete; otherwise a new one is set up.
        /// </summary>
        public void Start()
        {
            StartFirstJob(job => ContinueMARK(), () => new MARKModelCreate(this).CreateMARK(false));
        }

        /// <summary>
        /// The job MARKModelCreate has just written: its document dialog closes and the count is offered.
        /// </summary>
        public void Start(MARKModelCreate createModel)
        {
            createModel.CloseSelectDocDlg();
            ProcData = GetJobsDB().Cast<Smt_MARKJob>().LastOrDefault();
            ContinueMARK();
        }

        public void ContinueMARK()
        {
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(ProcData, () => new MARKContinueDlg(this));
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                return conn.Query<Smt_MARKJob>("SELECT JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, DocID, DocType, " +
                    "SupplID AS DocSupplID, IFNULL(DocState,0) AS Status, DocCreatedAt AS CreateDate, IFNULL(LocToID,0) AS LocToID, LocToName, " +
                    "IFNULL(ClientID,0) AS ClientID, ClientName, IFNULL(IsCreateBeforeUI,0) AS IsCreateBeforeUI FROM STJobMARK ORDER BY JobID")
                    .ToList<Smt_Job>();
            }
        }

        public List<MARKLogRow> GetLog(int jobID)
        {
            return GetLogBD(jobID, 0, -1);
        }

        /// <summary>
        /// Rows of a count's log, the last scan first, with the name of their card; maxLoadCount -1 reads them all.
        /// </summary>
        public List<MARKLogRow> GetLogBD(int jobID, int startRow, int maxLoadCount)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                return conn.Query<MARKLogRow>("SELECT L.BarCode AS Barcode, IFNULL(L.Article,'') AS Article, IFNULL(L.SubArticle,'') AS SubArticle, " +
                    "IFNULL(C.ShortName,'') AS ShortName, IFNULL(L.QuantityBarCode,1) AS QuantityBarcode, L.QuantityScan AS QuantityReading, " +
                    "L.DateScan AS TimeScan, IFNULL(L.Comment,'') AS Comment, IFNULL(L.Mark,'') AS Mark, C.Article IS NOT NULL AS IsPersist, " +
                    "IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsAlcohol,0) AS IsAlcohol " +
                    "FROM STLogMARK L LEFT OUTER JOIN STCard C ON C.Article = L.Article AND C.SubArticle = IFNULL(L.SubArticle,'') " +
                    "WHERE L.JobID = ? ORDER BY L.ID DESC LIMIT ? OFFSET ?", jobID, maxLoadCount, startRow);
            }
        }

        /// <summary>
        /// Все данные подсчётов КИЗ: сессии, журналы и документы-основания (товары остаются)
        /// </summary>
        public void DeleteOldMARKData()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STJobMARK");
                conn.Execute("DELETE FROM STLogMARK");
                conn.Execute("DELETE FROM STSpecMARK");
                conn.Execute("DELETE FROM STSpecTobaccoMARK");
            }
            ProcData = null;
        }

        /// <summary>
        /// The job's log; a finished job (its results sent) goes with its document too. The log page deletes the
        /// whole log of a running job the same way.
        /// </summary>
        public void DeleteProcDB(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogMARK WHERE JobID = ?", jobID);
                if (ProcData != null && ProcData.JobID == jobID && ProcData.IsEnded)
                {
                    conn.Execute("DELETE FROM STJobMARK WHERE JobID = ?", jobID);
                    if (ProcData.IsByDoc)
                    {
                        conn.Execute("DELETE FROM STSpecMARK WHERE ID = ? AND DocType = ?", ProcData.DocID, ProcData.DocType);
                        conn.Execute("DELETE FROM STSpecTobaccoMARK WHERE ID = ? AND DocType = ?", ProcData.DocID, ProcData.DocType);
                    }
                    ProcData = null;
                }
            }
        }

        /// <summary>
        /// Sends the log to the server (MarkBO.SendMarkData); the job gets its send time when the server took it.
        /// onCompleted runs in every case: the caller tells success by procData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_MARKJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(this, EventArgs.Empty);
                    return;
                }
                SmtLogMARK[] log = GetLog(procData.JobID).AsEnumerable().Reverse().Select(r => new SmtLogMARK(r.Barcode, r.Article, r.SubArticle,
                    r.QuantityBarcode, r.QuantityReading, r.TimeScan, r.Comment, r.Mark)).ToArray();
                ModalWorker.Run<Smt_MARKJob, object[]>("Передача данных подсчёта кодов КИЗ на сервер приложений", procData, (sndr1, ev) =>
                {
                    ev.Result = TerminalNetConnector.ExecuteBO(BO, "SendMarkData", new[] { typeof(bool), typeof(string) },
                        procData.GUID, procData.DocID ?? string.Empty, procData.DocType ?? string.Empty, procData.DocSupplID ?? string.Empty,
                        procData.IsCreateBeforeUI, procData.StartTime, procData.EndTime, log);
                }, (sndr1, ev) =>
                {
                    if (ev.Error != null || ev.Result == null || !Convert.ToBoolean(ev.Result[0]))
                    {
                        ErrorHandler.Report(ev.Error ?? new BaseException("Сервер не принял данные подсчёта кодов КИЗ.\n" + ev.Result?[1]),
                            (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                        return;
                    }
                    procData.SendTime = DateTime.Now;
                    MainModel.SaveToTerminalLog(3, "Подсчёт кодов КИЗ передан. " + procData.InfoStr);
                    if (isShowMessage)
                        MessageBox.Show(Convert.ToString(ev.Result[1]), PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                    else
                        onCompleted(this, EventArgs.Empty);
                });
            });
        }
    }
}
