using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.PCTR
{
    /// <summary>
    /// Model of the price-check procedure: the job row of STJobPCTR, the continue dialog that resumes it, the log
    /// STLogPCTR and the sending of the checked labels to the server's PriceControlBO.
    /// </summary>
    public class PCTRModel : PROCJobModel<Smt_PCTRJob>
    {
        /// <summary>Строки журнала задания с товаром по штрихкоду (или артикулу) и названием категории ценника</summary>
        private const string LOGSQL = "SELECT L.ID AS NumRow, L.BarCode AS Barcode, IFNULL(U.Article, L.BarCode) AS Article, IFNULL(U.SubArticle,'') AS SubArticle, " +
            "IFNULL(C.ShortName,'') AS ShortName, IFNULL(U.Quantity,1) AS QuantityBarcode, L.DateScan AS TimeScan, IFNULL(L.IsPrinted,0) AS IsPrinted, " +
            "L.CategoryID AS PriceCategory, IFNULL(P.Category,'') AS CategoryName, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.Price,0) AS Price, " +
            "IFNULL(C.IsMarketingPrice,0) AS IsMarketingPrice, IFNULL(C.IsAlcohol,0) AS IsAlcohol, 1 AS IsPersist " +
            "FROM STLogPCTR L LEFT JOIN STStoreUnits U ON U.BarCode = L.BarCode " +
            "LEFT JOIN STCard C ON C.Article = IFNULL(U.Article, L.BarCode) AND C.SubArticle = IFNULL(U.SubArticle,'') " +
            "LEFT JOIN STPriceListCategory P ON P.ID = L.CategoryID WHERE L.JobID = ?";

        public override string BO
        {
            get { return "PriceControlBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "PCTR"; }
        }

        public override string PROCNAME
        {
            get { return "Контроль цен"; }
        }

        public PCTRModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// The job table holds at most one row: an existing job is continued, otherwise a new one is created once the
        /// price categories are read from the server.
        /// </summary>
        public void Start()
        {
            StartFirstJob(ContinuePCTR, NewJob);
        }

        public void ContinuePCTR(Smt_PCTRJob job)
        {
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(job, () => new PCTRContinueDlg(this));
        }

        /// <summary>
        /// Reads the weight prefixes and the price categories, then writes a new job (with images and remains) and
        /// opens it. Without a connection, or when the reading fails, no job is made.
        /// </summary>
        public void NewJob()
        {
            GetPriceDataSRV("Ошибка чтения данных контроля цен с сервера приложений", CreateJobDB);
        }

        private void CreateJobDB()
        {
            var job = new Smt_PCTRJob { IsLoadImage = true, IsByRemain = true };
            PROCModelCreate.InitJob(job, MainModel);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) FROM STJobPCTR") + 1;
                conn.Execute("INSERT INTO STJobPCTR (JobID, GUID, LocID, LocName, DataBase, User, StartTime, IsPGPlaceControl, IsLoadImage, IsByRemain) " +
                    "values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User,
                    job.StartTime, job.IsPGPlaceControl, job.IsLoadImage, job.IsByRemain);
            }
            MainModel.SaveToTerminalLog(3, "Контроль цен. " + job.InfoStr);
            ContinuePCTR(job);
        }

        /// <summary>
        /// Log rows of a job, newest first; the goods come from the barcode (or article) scanned, the category's name
        /// from STPriceListCategory.
        /// </summary>
        public List<PCTRLogRow> GetLog(int jobID, bool isOnlyNotPrinted)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<PCTRLogRow>(LOGSQL + (isOnlyNotPrinted ? " AND IFNULL(L.IsPrinted,0) = 0" : string.Empty) + " ORDER BY L.ID DESC", jobID);
        }

        /// <summary>Число строк журнала с тем же артикулом, упаковкой и категорией ценника</summary>
        public int IsPersistLogRowDB(string article, decimal quantityBarcode, int priceCategory)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogPCTR L LEFT JOIN STStoreUnits U ON U.BarCode = L.BarCode " +
                    "WHERE L.JobID = ? AND IFNULL(U.Article, L.BarCode) = ? AND IFNULL(U.Quantity,1) = ? AND L.CategoryID = ?",
                    ProcData.JobID, article, quantityBarcode, priceCategory);
        }

        public void DeletePCTRLog(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STLogPCTR WHERE JobID = ?", jobID);
        }

        /// <summary>Удаление задания и его журнала</summary>
        public void DeleteProcDB(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogPCTR WHERE JobID = ?", jobID);
                conn.Execute("DELETE FROM STJobPCTR WHERE JobID = ?", jobID);
            }
            ProcData = null;
        }

        public string GetImagePath(string article)
        {
            return MainModel.GetImagePath(article);
        }

        /// <summary>
        /// Sends the job's log to PriceControlBO; on success the job gets its send time. onCompleted runs in every
        /// case: the caller tells success by procData.IsSended. isShowMessage shows the server's answer.
        /// </summary>
        public void SendProcessDataSRV(Smt_Job procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "контроля цен", "Контроль цен передан. " + procData.InfoStr, () =>
            {
                SmtLogPriceControl[] log = GetLog(procData.JobID, false).Select(r => new SmtLogPriceControl(r.Barcode,
                    Convert.ToInt32(r.PriceCategory ?? -1), r.TimeScan)).ToArray();
                return TerminalNetConnector.ExecuteBO(BO, "SendPriceControlData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.StartTime, procData.EndTime, log);
            }, isShowMessage, onCompleted);
        }
    }
}
