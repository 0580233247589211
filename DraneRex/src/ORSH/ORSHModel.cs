using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.ORSH
{
    /// <summary>
    /// Model of the shipping of goods (ORSH) by a customer order (OC) or a supplier order with an
    /// own client (OR): the job row of STJobORSH with its document (STDocORSH, STSpecORSH), the
    /// continue dialog, the log STLogORSH and the sending of the shipment to the server.
    /// </summary>
    public class ORSHModel : PROCJobModel<Smt_ORSHJob>
    {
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

        public ORSHModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public List<Smt_ORSHJob> GetJobs()
        {
            GetJobsDB();
            return Jobs;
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
            ProcStarted = true;
            ShowContinueDlg(job, () => new ORSHContinueDlg(this));
        }

        /// <summary>The job, its document, log and packing lists</summary>
        public void DeleteProc(string guid)
        {
            DeleteJobDB(guid, "STSpecORSH");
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
            SendJobSRV(procData, "отгрузки", PROCNAME + " передана. Документ " + procData.DocID, () => TerminalNetConnector.ExecuteBO(BO, "SendShippingData",
                new[] { typeof(bool), typeof(string) }, procData.GUID, SHORT_PROCNAME, procData.DocType, procData.DocID, procData.StartTime, procData.EndTime,
                GetLog(procData.GUID, true).Select(r => new SmtLogORSH(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.DocPK, r.Mark)).ToArray()), isShowMessage, onCompleted);
        }
    }
}
