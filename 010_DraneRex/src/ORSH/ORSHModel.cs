using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.ORSH
{
    /// <summary>
    /// Model of the shipping of goods (ORSH) by a customer order (OC) or a supplier order with an
    /// own client (OR): the job row of STJobORSH with its document (STDocORSH, STSpecORSH), the
    /// continue dialog, the log STLogORSH and the sending of the shipment to the server.
    /// </summary>
    public class ORSHModel : PROCModel
    {
        private ORSHContinueDlg _continueDlg;

        public override string BO
        {
            get { return "OrderShippingBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "ORSH"; }
        }

        public override string PROCNAME
        {
            get { return "Отгрузка товара"; }
        }

        public Smt_ORSHJob ProcData { get; set; }

        /// <summary>Runs when the continue dialog closes; true - the job was deleted</summary>
        public EventHandler<bool> OnClosed { get; set; }

        public ORSHModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
            ProcData = null;
        }

        public override List<Smt_Job> GetJobsDB()
        {
            return GetJobs().Cast<Smt_Job>().ToList();
        }

        public List<Smt_ORSHJob> GetJobs()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<Smt_ORSHJob>("SELECT * FROM STJobORSH");
        }

        /// <summary>
        /// A new job for a document read from the server: its header, its lines with the quantity
        /// shipped before, and the job row of the current user and location.
        /// </summary>
        public Smt_ORSHJob CreateJob(SmtDocEx doc, SmtSpecOR[] spec)
        {
            var job = new Smt_ORSHJob()
            {
                GUID = Guid.NewGuid().ToString(),
                LocID = MainModel.UserData.LocationId,
                LocName = MainModel.UserData.LocName,
                User = MainModel.UserData.Login,
                DataBase = MainModel.UserData.Database,
                StartTime = DateTime.Now,
                DocID = doc.ID,
                DocType = doc.DocType,
                DocState = doc.DocState,
                ClientName = doc.ClientName ?? string.Empty,
                SupplyDate = doc.SupplyDate,
                SupplyTime = doc.SupplyTime.ToString(),
                LocNameOR = doc.LocToName ?? string.Empty,
            };
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    conn.Execute("INSERT INTO STJobORSH (GUID, JobID, LocID, LocName, DataBase, User, StartTime, DocID, DocType, DocState, ClientName, SupplyDate, SupplyTime, LocIDOR, LocNameOR) " +
                        "VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", job.GUID, job.JobID, job.LocID, job.LocName, job.DataBase, job.User, job.StartTime, job.DocID, job.DocType,
                        job.DocState, job.ClientName, job.SupplyDate, job.SupplyTime, job.LocIDOR, job.LocNameOR);
                    conn.Execute("INSERT INTO STDocORSH (ID, DocType, GUID) VALUES (?,?,?)", doc.ID, doc.DocType, job.GUID);
                    foreach (var s in spec)
                        conn.Execute("INSERT INTO STSpecORSH (ID, DocType, SpecItem, DisplayItem, Article, Quantity, QuantityShipped) VALUES (?,?,?,?,?,?,?)",
                            doc.ID, doc.DocType, s.SpecItem, s.DisplayItem, s.Article, s.Quantity, s.QuantityReceived);
                });
            }
            return job;
        }

        /// <summary>Opens the continue dialog of the job: the user goes on with it or deletes it.</summary>
        public void ContinueJob(Smt_ORSHJob job)
        {
            ProcData = job;
            ProcStarted = true;
            if (_continueDlg == null)
            {
                _continueDlg = new ORSHContinueDlg(this);
                ParentDlg.Navigation.PushModalAsync(_continueDlg);
            }
        }

        public void CloseContinueJobDlg(bool isDeleted)
        {
            if (_continueDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _continueDlg = null;
                OnClosed?.Invoke(this, isDeleted);
            }
        }

        /// <summary>The process dialog has closed: the continue dialog goes with it when the job is deleted.</summary>
        public void CloseCurActiveDlg(bool isDeleted)
        {
            if (isDeleted)
                CloseContinueJobDlg(true);
        }

        /// <summary>The job, its document, log and packing lists</summary>
        public void DeleteProc(string guid)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    conn.Execute("DELETE FROM STSpecORSH WHERE ID IN (SELECT ID FROM STDocORSH WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STDocORSH WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STLogORSH WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'ORSH'", guid);
                    conn.Execute("DELETE FROM STJobORSH WHERE GUID = ?", guid);
                });
            }
            if (ProcData != null && ProcData.GUID == guid)
                ProcData = null;
        }

        /// <summary>
        /// Log rows of the job with the document's quantities; isAsc - in the order of scanning,
        /// otherwise the newest first.
        /// </summary>
        public List<ORSHLogRow> GetLog(string guid, bool isAsc)
        {
            string sql = "SELECT L.ID AS NumRow, L.BarCode AS Barcode, L.Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                "L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, L.DateScan AS TimeScan, L.TimeFitness, " +
                "IFNULL(L.DocPK,'') AS DocPK, IFNULL(L.IdPK,0) AS IdPK, IFNULL(L.MarkCode,'') AS Mark, IFNULL(C.MasurementId,0) AS MasurementId, " +
                "IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.IsAlcohol,0) AS IsAlcohol, IFNULL(C.DataType,0) AS CardType, 1 AS IsPersist, " +
                "IFNULL((SELECT SUM(S.Quantity) FROM STSpecORSH S JOIN STDocORSH D ON D.ID = S.ID WHERE D.GUID = L.GUID AND S.Article = L.Article),0) AS QuantityDoc, " +
                "IFNULL((SELECT SUM(S.QuantityShipped) FROM STSpecORSH S JOIN STDocORSH D ON D.ID = S.ID WHERE D.GUID = L.GUID AND S.Article = L.Article),0) AS QuantityShipped " +
                "FROM STLogORSH L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' WHERE L.GUID = ? ORDER BY L.ID" + (isAsc ? string.Empty : " DESC");
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<ORSHLogRow>(sql, guid);
        }

        /// <summary>
        /// Sends the log to the server's OrderShippingBO; on success the job gets its send time.
        /// onCompleted runs in every case: the caller tells success by ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_ORSHJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendShippingSRV(this, procData, procData.DocType, procData.DocID, "STJobORSH",
                () => GetLog(procData.GUID, true).Select(r => new SmtLogORSH(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.DocPK, r.Mark)).ToArray(), isShowMessage, onCompleted);
        }

        /// <summary>
        /// The shipping of a job (ORSH and IWTO alike) to OrderShippingBO.SendShippingData: the
        /// server's refusal is reported, an accepted job gets its send time in jobTable.
        /// </summary>
        public static void SendShippingSRV(PROCModel model, Smt_Job job, string docType, string docID, string jobTable,
            Func<SmtLogORSH[]> getLog, bool isShowMessage, EventHandler onCompleted)
        {
            model.MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(model, EventArgs.Empty);
                    return;
                }
                ModalWorker.Run<Smt_Job, string>("Передача данных отгрузки на сервер приложений", job, (sndr1, ev) =>
                {
                    object[] res = TerminalNetConnector.ExecuteBO(model.BO, "SendShippingData", new[] { typeof(bool), typeof(string) },
                        job.GUID, model.SHORT_PROCNAME, docType, docID, job.StartTime, job.EndTime, getLog());
                    if (res == null || res[0] == null || !Convert.ToBoolean(res[0]))
                        throw new BaseException("Сервер не принял данные отгрузки.\n" + (res?[1] ?? string.Empty));
                    ev.Result = Convert.ToString(res[1]);
                }, (sndr1, ev) =>
                {
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error, (sndr2, ev2) => onCompleted(model, EventArgs.Empty));
                        return;
                    }
                    if (ev.Cancelled)
                    {
                        onCompleted(model, EventArgs.Empty);
                        return;
                    }
                    job.SendTime = DateTime.Now;
                    using (var conn = new SQLiteConn(model.DB.DBPath))
                        conn.Execute("UPDATE " + jobTable + " SET SendTime = ? WHERE GUID = ?", job.SendTime, job.GUID);
                    model.MainModel.SaveToTerminalLog(3, model.PROCNAME + " передана. Документ " + docID);
                    if (isShowMessage)
                        MessageBox.Show(ev.Result, model.PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(model, EventArgs.Empty));
                    else
                        onCompleted(model, EventArgs.Empty);
                });
            });
        }
    }
}
