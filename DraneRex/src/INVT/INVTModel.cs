using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    /// <summary>
    /// Инвентаризация: сессия подсчёта (STJobINVT) и её журнал (STLogINVT). Незавершённая сессия продолжается или
    /// удаляется, новая создаётся по выбранному основанию (INVTModelCreate); подсчёт передаётся на сервер.
    /// </summary>
    public class INVTModel : PROCJobModel<Smt_INVTJob>
    {
        public override string BO
        {
            get { return "InventoryBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "INVT"; }
        }

        public override string PROCNAME
        {
            get { return "Инвентаризация"; }
        }

        public INVTModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// A count left in the device (after a restart too) is offered to continue or delete; otherwise a new one is set up.
        /// </summary>
        public void Start()
        {
            StartFirstJob(job => ContinueINVT(job, false), () => new INVTModelCreate(this).CreateINVT());
        }

        public void ContinueINVT(Smt_INVTJob job, bool isNew)
        {
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(job, () => new INVTContinueDlg(this, isNew));
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                List<Smt_INVTJob> jobs = conn.Query<Smt_INVTJob>("SELECT * FROM STJobINVT ORDER BY JobID");
                foreach (Smt_INVTJob job in jobs)
                {
                    job.Classifs = MainModel.GetProcClassifOrMatrixs(job.JBase == SmJobBase.ByClassifs);
                    job.InvZones = MainModel.GetPGInvZones();
                    job.PgUnits = MainModel.GetPGUnits();
                }
                return jobs.ToList<Smt_Job>();
            }
        }

        /// <summary>
        /// Номер новой сессии: INVT и INVTF ведут журнал в одной таблице STLogINVT, поэтому номер нов для обеих таблиц сессий и журнала
        /// </summary>
        public static int NewJobID(SQLiteConn conn)
        {
            return conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) + 1 FROM (SELECT JobID FROM STJobINVT UNION ALL SELECT JobID FROM STJobINVTF UNION ALL SELECT JobID FROM STLogINVT)");
        }

        public int GetCardsCountDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STCard");
        }

        public List<INVTLogRow> GetLog(int jobID)
        {
            return GetLogRows<INVTLogRow>(DB, jobID, 0, -1);
        }

        public List<INVTLogRow> GetLog(int jobID, int startRow, int maxLoadCount)
        {
            return GetLogRows<INVTLogRow>(DB, jobID, startRow, maxLoadCount);
        }

        /// <summary>
        /// Rows of a count's log, the last scan first, with the name and flags of their card; maxLoadCount -1 reads them all.
        /// A row whose card is loaded counts as being in the list (IsPersist).
        /// </summary>
        public static List<T> GetLogRows<T>(DataBase.DBase db, int jobID, int startRow, int maxLoadCount) where T : PROCLogRow, new()
        {
            using (var conn = new SQLiteConn(db.DBPath))
            {
                return conn.Query<T>("SELECT IL.BarCode AS Barcode, IL.Article AS Article, IFNULL(IL.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                    "IFNULL(IL.QuantityBarCode,1) AS QuantityBarcode, IL.QuantityScan AS QuantityReading, IL.DateScan AS TimeScan, IFNULL(IL.Comment,'') AS Comment, " +
                    "IFNULL(IL.DocPK,'') AS DocPK, IFNULL(IL.IdPK,0) AS IdPK, IFNULL(IL.MarkCode,'') AS Mark, IFNULL(IL.MarkCode,'') <> '' AS IsMarked, " +
                    "C.Article IS NOT NULL AS IsPersist, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.Price,0) AS Price, IFNULL(C.Country,'') AS Country, " +
                    "IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.IsAlcohol,0) AS IsAlcohol " +
                    "FROM STLogINVT IL LEFT OUTER JOIN STCard C ON C.Article = IL.Article AND C.SubArticle = IFNULL(IL.SubArticle,'') " +
                    "WHERE IL.JobID = ? ORDER BY IL.ID DESC LIMIT ? OFFSET ?", jobID, maxLoadCount, startRow);
            }
        }

        public void DeleteINVTLog(int jobID)
        {
            DeleteLogRows(DB, jobID);
        }

        /// <summary>Журнал сессии и её упаковочные листы</summary>
        public static void DeleteLogRows(DataBase.DBase db, int jobID)
        {
            using (var conn = new SQLiteConn(db.DBPath))
            {
                conn.Execute("DELETE FROM STLogINVT WHERE JobID = ?", jobID);
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'INVT'", jobID.ToString());
            }
        }

        public void DeleteProcDB(int jobID)
        {
            DeleteINVTLog(jobID);
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STJobINVT WHERE JobID = ?", jobID);
        }

        public void SendProcessDataSRV(Smt_INVTJob job, bool isShowResult, EventHandler completed)
        {
            SendResultSRV(job, "STJobINVT", "Передача данных инвентаризации", "Ошибка передачи данных инвентаризации на сервер",
                () => GetSendArgs(DB, job), "SendInventoryData", isShowResult, completed);
        }

        /// <summary>What InventoryBO.SendInventoryData takes of a count (INVT and INVTF alike): its log in the order of scanning</summary>
        public static object[] GetSendArgs(DataBase.DBase db, Smt_Job job)
        {
            SmtLogINVT[] log = GetLogRows<INVTLogRow>(db, job.JobID, 0, -1).AsEnumerable().Reverse()
                .Select(r => new SmtLogINVT(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode, r.QuantityReading, r.TimeScan, r.Comment, r.Mark)).ToArray();
            return new object[] { job.GUID, job.JobID, job.StartTime, job.EndTime, job.JobBase, log };
        }
    }
}
