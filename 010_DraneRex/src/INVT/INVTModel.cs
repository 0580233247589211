using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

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
            SendInventorySRV(this, job, "STJobINVT", isShowResult, completed);
        }

        /// <summary>
        /// Sends a count's log to the server (InventoryBO.SendInventoryData); when the server took it, the send time is
        /// written to the job (jobTable). completed runs in either case: job.IsSended tells the result.
        /// </summary>
        public static void SendInventorySRV(PROCModel model, Smt_Job job, string jobTable, bool isShowResult, EventHandler completed)
        {
            MainModel mm = model.MainModel;
            mm.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    completed(model, EventArgs.Empty);
                    return;
                }
                SmtLogINVT[] log = GetLogRows<INVTLogRow>(mm.DB, job.JobID, 0, -1).AsEnumerable().Reverse()
                    .Select(r => new SmtLogINVT(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode, r.QuantityReading, r.TimeScan, r.Comment, r.Mark)).ToArray();
                ModalWorker.Run<Smt_Job, object[]>("Передача данных инвентаризации", job, (s, ev) =>
                {
                    ev.Result = TerminalNetConnector.ExecuteBO(model.BO, "SendInventoryData", new Type[] { typeof(bool), typeof(string) },
                        job.GUID, job.JobID, job.StartTime, job.EndTime, job.JobBase, log);
                }, (s, ev) =>
                {
                    if (ev.Error != null || ev.Result == null || !Convert.ToBoolean(ev.Result[0]))
                        ErrorHandler.Report(ev.Error ?? new BaseException("Ошибка передачи данных инвентаризации на сервер"), (s1, r) => completed(model, EventArgs.Empty));
                    else
                    {
                        job.SendTime = DateTime.Now;
                        using (var conn = new SQLiteConn(mm.DB.DBPath))
                            conn.Execute("UPDATE " + jobTable + " SET SendTime = ? WHERE JobID = ?", job.SendTime, job.JobID);
                        if (isShowResult)
                            MessageBox.Show(Convert.ToString(ev.Result[1]), "Инвентаризация", MessageBoxButtons.OK, MessageBoxIcon.Information, (s1, r) => completed(model, EventArgs.Empty));
                        else
                            completed(model, EventArgs.Empty);
                    }
                });
            });
        }
    }
}
