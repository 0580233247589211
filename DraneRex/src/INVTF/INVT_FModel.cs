/*
 * Runs a file-based inventory job kept in STJobINVTF, with its rows in the STLogINVT table shared
 * with INVTModel. Start resumes the first stored job. With no stored job, it fills the goods
 * tables either from the server (outside file-work mode) or from the exchange files, then creates
 * the job and opens the continue dialog. Log reading, deletion and sending reuse INVTModel's
 * static helpers. SaveToFiles writes the count as a per-scan log file and a per-article spec file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.DataFile;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.INVT;
using DraneRex.Objects;

namespace DraneRex.INVTF
{
    /// <summary>
    /// Инвентаризация по файлам (сессия STJobINVTF, журнал STLogINVT): товары читаются из файлов обмена (в режиме работы
    /// с файлами) или все товары с сервера; подсчёт выгружается в файлы журнала и спецификации или передаётся на сервер.
    /// </summary>
    public class INVT_FModel : PROCJobModel<Smt_INVTFJob>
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

        public INVT_FModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public void Start()
        {
            // ProcStarted is set first, so it stays set even when loading later fails.
            ProcStarted = true;
            // GetJobsDB orders by JobID, so FirstOrDefault takes the job with the lowest ID; null
            // means no job is stored.
            ProcData = GetJobsDB().Cast<Smt_INVTFJob>().FirstOrDefault();
            if (ProcData != null)
            {
                ContinueINVTF(false);
                return;
            }
            if (!MainActivity.Instance.IsFileWork)
            {
                // The server load uses the All basis with no list IDs. The job is created only if
                // the data was read. With no connection, IsDataReaded is false and LastException
                // null, so neither branch runs.
                INVTModelCreate.LoadGoodsSRV(MainModel, BO, PROCNAME, new SmtCardFilter2(MainModel.UserData.LocationId, (int)SmJobBase.All, null, string.Empty), (sndr, ev) =>
                {
                    if (MainModel.IsDataReaded)
                        CreateJobDB();
                    else if (MainModel.LastException != null)
                        ErrorHandler.Report(MainModel.LastException);
                });
                return;
            }
            try
            {
                // An exception from reading the files or writing the tables skips CreateJobDB and
                // is reported.
                LoadDataFiles();
                CreateJobDB();
            }
            catch (Exception e)
            {
                ErrorHandler.Report(e);
            }
        }

        /// <summary>
        /// Weight prefixes (the file may be absent), barcodes and cards from the exchange files replace the goods of the device.
        /// </summary>
        private void LoadDataFiles()
        {
            bool isJson = UserSettings.GetFileWorkType() == 1;
            // The flag for file-work type 1 goes to CreateFileNameExt; SaveToFiles maps the same
            // type to the .json extension.
            string prefPath = GetFilePath(FileSettingsDlg.CreateFileNameExt("Prefix", isJson));
            // Only the prefix file is checked for existence and becomes an empty list when absent;
            // the barcode and card files are read without that check.
            List<DataFilePref> prefs = File.Exists(prefPath) ? DFile.LoadFromFile<DataFilePref>(prefPath) : new List<DataFilePref>();
            List<DataFileBC> barcodes = DFile.LoadFromFile<DataFileBC>(GetFilePath(FileSettingsDlg.CreateFileNameExt("Barcodes", isJson)));
            List<DataFileCard> cards = DFile.LoadFromFile<DataFileCard>(GetFilePath(FileSettingsDlg.CreateFileNameExt("Cards", isJson)));
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // All three tables are cleared and refilled inside one transaction. Every barcode
                // from the file gets an empty SubArticle, and every card the measurement ID 0.
                conn.RunInTransaction(() =>
                {
                    conn.Execute("DELETE FROM STBarDef");
                    conn.Execute("DELETE FROM STStoreUnits");
                    conn.Execute("DELETE FROM STCard");
                    foreach (DataFilePref p in prefs)
                        conn.Execute("INSERT INTO STBarDef (Prefix, Len) VALUES (?,?)", p.Prefix, p.Length);
                    // Where a file row repeats a unique key of the table, INSERT OR REPLACE lets
                    // the later row replace the earlier.
                    foreach (DataFileBC b in barcodes)
                        conn.Execute("INSERT OR REPLACE INTO STStoreUnits (Article, BarCode, SubArticle, Quantity) VALUES (?,?,'',?)", b.Article, b.Barcode, b.QuantityDec);
                    foreach (DataFileCard c in cards)
                        conn.Execute("INSERT OR REPLACE INTO STCard (Article, SubArticle, ShortName, Measurement, Country, MasurementId) VALUES (?,'',?,?,?,0)",
                            c.Article, c.Name, c.Measurement, c.Country ?? string.Empty);
                });
            }
        }

        /// <summary>Файл обмена в папке данных приложения</summary>
        public static string GetFilePath(string fileName)
        {
            return Path.Combine(ServiceFunc.AppPath(), fileName);
        }

        private void CreateJobDB()
        {
            Smt_INVTFJob job = new Smt_INVTFJob();
            PROCModelCreate.InitJob(job, MainModel);
            // The job is fixed to the All basis, matching the unfiltered server load in Start.
            job.JobBase = (int)SmJobBase.All;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // NewJobID adds one to the highest ID across STJobINVT, STJobINVTF and STLogINVT.
                // For example, it gives 7 when the highest is 6, so no existing log row carries
                // the new job's ID.
                job.JobID = INVTModel.NewJobID(conn);
                conn.Execute("INSERT INTO STJobINVTF (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, JobBase) VALUES (?,?,?,?,?,?,?,?,?,?)",
                    job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User, job.StartTime, job.EndTime, job.SendTime, job.JobBase);
            }
            // ProcData must be set before ContinueINVTF, which hands it to ShowContinueDlg.
            ProcData = job;
            ContinueINVTF(true);
        }

        private void ContinueINVTF(bool isNew)
        {
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(ProcData, () => new INVT_FContinueDlg(this, isNew));
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<Smt_INVTFJob>("SELECT * FROM STJobINVTF ORDER BY JobID").ToList<Smt_Job>();
        }

        /// <summary>
        /// Both overloads read through INVTModel.GetLogRows, where a maxLoadCount of -1 loads every
        /// row.
        /// </summary>
        public List<INVT_FLogRow> GetLogBD(int jobID)
        {
            return INVTModel.GetLogRows<INVT_FLogRow>(DB, jobID, 0, -1);
        }

        public List<INVT_FLogRow> GetLogBD(int jobID, int startRow, int maxLoadCount)
        {
            return INVTModel.GetLogRows<INVT_FLogRow>(DB, jobID, startRow, maxLoadCount);
        }

        public void DeleteLogBD(int jobID)
        {
            INVTModel.DeleteLogRows(DB, jobID);
        }

        public void DeleteProcDB(int jobID)
        {
            DeleteLogBD(jobID);
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STJobINVTF WHERE JobID = ?", jobID);
        }

        public void SendProcessDataSRV(Smt_INVTFJob job, bool isShowResult, EventHandler completed)
        {
            SendResultSRV(job, "STJobINVTF", "Передача данных инвентаризации", "Ошибка передачи данных инвентаризации на сервер",
                () => INVTModel.GetSendArgs(DB, job), "SendInventoryData", isShowResult, completed);
        }

        /// <summary>
        /// Writes the count to the exchange files ResultLogINVT_… (each log row, its quantity the barcode's quantity times
        /// the readings) and ResultSpecINVT_… (the total of each article, of a barcode when the goods is unknown).
        /// </summary>
        public void SaveToFiles(Smt_INVTFJob job, DateTime time)
        {
            // Type 1 writes .json and any other type .txt. The timestamp to the second keeps
            // exports from different seconds apart, and both files share it.
            string ext = UserSettings.GetFileWorkType() == 1 ? ".json" : ".txt";
            string suffix = time.ToString("dd.MM.yyyy_HH.mm.ss") + ext;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Each log row's quantity is QuantityBarCode (1 when null) times QuantityScan, so
                // a barcode of 6 read 3 times gives 18. Rows keep insertion order by ID.
                List<DataFileLogINVTF> log = conn.Query<DataFileLogINVTF>("SELECT BarCode AS Barcode, Article, DateScan, IFNULL(QuantityBarCode,1)*QuantityScan AS Quantity " +
                    "FROM STLogINVT WHERE JobID = ? ORDER BY ID", job.JobID);
                // The spec groups by article, or by barcode where the article is empty, and sums
                // the same products. For example, rows of 6×3 and 1×2 for one article give 20.
                List<DataFileSpecINVTF> spec = conn.Query<DataFileSpecINVTF>("SELECT CASE WHEN Article = '' THEN BarCode ELSE Article END AS Article, " +
                    "SUM(IFNULL(QuantityBarCode,1)*QuantityScan) AS Quantity FROM STLogINVT WHERE JobID = ? GROUP BY 1 ORDER BY 1", job.JobID);
                DFile.SaveToFile(GetFilePath("ResultLogINVT_" + suffix), log, null, ',');
                DFile.SaveToFile(GetFilePath("ResultSpecINVT_" + suffix), spec, null, ',');
            }
        }
    }
}
