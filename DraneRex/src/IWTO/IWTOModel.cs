using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.ORSH;
using DraneRex.Server;

namespace DraneRex.IWTO
{
    /// <summary>
    /// Model of the shipping of a transfer (IWTO) by a warehouse requisition (SO): the job row of
    /// STJobIWTO with its document (STDocIWTO, STSpecIWTO), the continue dialog, the log STLogIWTO
    /// and the sending of the shipment to the server.
    /// </summary>
    public class IWTOModel : PROCJobModel<Smt_IWTOJob>
    {
        public override string BO
        {
            get { return "OrderShippingBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "IWTO"; }
        }

        public override string PROCNAME
        {
            get { return "Отгрузка перемещения"; }
        }

        public IWTOModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public List<Smt_IWTOJob> GetJobs()
        {
            GetJobsDB();
            return Jobs;
        }

        /// <summary>A new job for a requisition read from the server, with the quantity shipped before.</summary>
        public Smt_IWTOJob CreateJob(SmtDocEx doc, SmtSpecOR[] spec)
        {
            var job = new Smt_IWTOJob()
            {
                GUID = Guid.NewGuid().ToString(),
                LocID = MainModel.UserData.LocationId,
                LocName = MainModel.UserData.LocName,
                User = MainModel.UserData.Login,
                DataBase = MainModel.UserData.Database,
                StartTime = DateTime.Now,
                DocID = doc.ID,
                DocState = doc.DocState,
                LocNameTo = doc.LocToName ?? string.Empty,
            };
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    conn.Execute("INSERT INTO STJobIWTO (GUID, JobID, LocID, LocName, DataBase, User, StartTime, DocID, DocState, LocIDTo, LocNameTo) VALUES (?,?,?,?,?,?,?,?,?,?,?)",
                        job.GUID, job.JobID, job.LocID, job.LocName, job.DataBase, job.User, job.StartTime, job.DocID, job.DocState, job.LocIDTo, job.LocNameTo);
                    conn.Execute("INSERT INTO STDocIWTO (ID, DocType, GUID) VALUES (?,?,?)", doc.ID, doc.DocType, job.GUID);
                    foreach (var s in spec)
                        conn.Execute("INSERT INTO STSpecIWTO (ID, DocType, SpecItem, DisplayItem, Article, Quantity, QuantityShipped) VALUES (?,?,?,?,?,?,?)",
                            doc.ID, doc.DocType, s.SpecItem, s.DisplayItem, s.Article, s.Quantity, s.QuantityReceived);
                });
            }
            return job;
        }

        /// <summary>Opens the continue dialog of the job: the user goes on with it or deletes it.</summary>
        public void ContinueJob(Smt_IWTOJob job)
        {
            ProcStarted = true;
            ShowContinueDlg(job, () => new IWTOContinueDlg(this));
        }

        /// <summary>The job, its document, log and packing lists</summary>
        public void DeleteProc(string guid)
        {
            DeleteJobDB(guid, "STSpecIWTO");
            if (ProcData != null && ProcData.GUID == guid)
                ProcData = null;
        }

        /// <summary>Log rows of the job, the newest first (isAsc - in the order of scanning).</summary>
        public List<IWTOLogRow> GetLog(string guid, bool isAsc)
        {
            string sql = "SELECT L.ID AS NumRow, L.BarCode AS Barcode, L.Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                "L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, L.DateScan AS TimeScan, " +
                "IFNULL(L.DocPK,'') AS DocPK, IFNULL(L.IdPK,0) AS IdPK, IFNULL(L.MarkCode,'') AS Mark, IFNULL(C.MasurementId,0) AS MasurementId, " +
                "IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.IsAlcohol,0) AS IsAlcohol, IFNULL(C.DataType,0) AS CardType, 1 AS IsPersist " +
                "FROM STLogIWTO L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' WHERE L.GUID = ? ORDER BY L.ID" + (isAsc ? string.Empty : " DESC");
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<IWTOLogRow>(sql, guid);
        }

        /// <summary>
        /// Sends the log to the server's OrderShippingBO; on success the job gets its send time.
        /// onCompleted runs in every case: the caller tells success by ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_IWTOJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "отгрузки", PROCNAME + " передана. Документ " + procData.DocID, () => TerminalNetConnector.ExecuteBO(BO, "SendShippingData",
                new[] { typeof(bool), typeof(string) }, procData.GUID, SHORT_PROCNAME, "SO", procData.DocID, procData.StartTime, procData.EndTime,
                GetLog(procData.GUID, true).Select(r => new SmtLogORSH(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.DocPK, r.Mark)).ToArray()), isShowMessage, onCompleted);
        }
    }
}
