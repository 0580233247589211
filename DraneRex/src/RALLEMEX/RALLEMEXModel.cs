using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.ALCC;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// Model of the sales-floor control: the job row of STJobRALLEMEX, the continue dialog that resumes it, the log
    /// STLogRALLEMEX (order rows by article and price-check rows by barcode) and its sending to the server's HallControlBO.
    /// </summary>
    public class RALLEMEXModel : PROCJobModel<Smt_RALLEMEXJob>
    {
        /// <summary>Строки журнала с карточкой, данными зала (STArticlesRALLEMEX) и названием категории ценника</summary>
        private const string LOGSQL = "SELECT L.ID AS NumRow, IFNULL(L.BarCode,'') AS Barcode, IFNULL(L.Article,'') AS Article, IFNULL(C.ShortName,'') AS ShortName, " +
            "IFNULL(U.Quantity,1) AS QuantityBarcode, L.DateScan AS TimeScan, IFNULL(L.IsPrinted,0) AS IsPrinted, L.CategoryID AS PriceCategory, " +
            "IFNULL(P.Category,'') AS CategoryName, IFNULL(L.IsOrder,0) AS IsOrder, IFNULL(L.Quantity,0) AS OrderQuantity, IFNULL(C.MasurementId,0) AS MasurementId, " +
            "IFNULL(C.Measurement,'') AS Measurement, IFNULL(C.Price,0) AS Price, IFNULL(C.IsMarketingPrice,0) AS IsMarketingPrice, IFNULL(C.IsAlcohol,0) AS IsAlcohol, " +
            "IFNULL(C.IsPricersForTenth,0) AS IsPricersForTenth, IFNULL(C.SaleYesterday,0) AS SaleYesterday, IFNULL(A.ShowLevel,0) AS ShowLevel, " +
            "IFNULL(A.MaxLevel,0) AS MaxLevel, IFNULL(A.MinLevel,0) AS MinLevel, IFNULL(A.SaleRate,0) AS SaleRate, A.SupplyDate AS SupplyDate, " +
            "IFNULL(A.OrderOffer,0) AS OrderOffer, IFNULL(A.Remain, IFNULL(C.RemainStart,0)) AS RemainCurrent, IFNULL(A.PackSize,0) AS PackSize, " +
            "IFNULL(A.IsInMatrix,0) AS IsInMatrix, IFNULL(A.MinQuantity,0) AS MinQuantity, IFNULL(A.SupplRemain,0) AS SupplRemain, ? AS IsShowCheck, 1 AS IsPersist " +
            "FROM STLogRALLEMEX L LEFT JOIN STStoreUnits U ON U.BarCode = L.BarCode LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' " +
            "LEFT JOIN STArticlesRALLEMEX A ON A.Article = L.Article LEFT JOIN STPriceListCategory P ON P.ID = L.CategoryID " +
            "WHERE (IFNULL(L.IsOrder,0) = 1 AND ?) OR (IFNULL(L.IsOrder,0) <> 1 AND ? AND (? = 0 OR IFNULL(L.IsPrinted,0) = 0)) ORDER BY L.ID DESC";

        public override string BO
        {
            get { return "HallControlBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "RALLEMEX"; }
        }

        public override string PROCNAME
        {
            get { return "Контроль зала"; }
        }

        public RALLEMEXModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// The job table holds at most one row: an existing job is continued, otherwise a new one is created once the
        /// price categories are read from the server.
        /// </summary>
        public void Start()
        {
            StartFirstJob(ContinueRALLEMEX, NewJob);
        }

        public void ContinueRALLEMEX(Smt_RALLEMEXJob job)
        {
            ShowContinueDlg(job, () => new RALLEMEXContinueDlg(this));
        }

        /// <summary>
        /// Reads the weight prefixes and the price categories, then writes a new job (with images) and opens it; the log
        /// and the floor data of an earlier job are dropped. Without a connection, or when the reading fails, no job is made.
        /// </summary>
        public void NewJob()
        {
            GetPriceDataSRV("Ошибка чтения данных контроля зала с сервера приложений", CreateJobDB);
        }

        private void CreateJobDB()
        {
            // Place control on the planogram that the goods reference loads with its setting "С контролем на планограмме".
            UserSettings.GHLP.GetLoadSettings(out _, out _, out bool isByPG);
            var job = new Smt_RALLEMEXJob { IsLoadImage = true, IsPlaceControl = isByPG };
            PROCModelCreate.InitJob(job, MainModel);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                DeleteRALLEMEXData(conn);
                job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) FROM STJobRALLEMEX") + 1;
                conn.Execute("INSERT INTO STJobRALLEMEX (JobID, GUID, LocID, LocName, DataBase, User, StartTime, IsPlaceControl, IsLoadImage) " +
                    "values (?, ?, ?, ?, ?, ?, ?, ?, ?)", job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User,
                    job.StartTime, job.IsPlaceControl, job.IsLoadImage);
            }
            MainModel.SaveToTerminalLog(3, "Контроль зала. " + job.InfoStr);
            ContinueRALLEMEX(job);
        }

        /// <summary>
        /// Log rows, newest first: the order rows, the price-check rows (only those not printed yet), or both;
        /// isShowCheck shows the rows' check boxes.
        /// </summary>
        public List<RALLEMEXLogRow> GetLog(bool isByOrder, bool isByPriceCtrl, bool isOnlyNotPrinted, bool isShowCheck = false)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<RALLEMEXLogRow>(LOGSQL, isShowCheck, isByOrder, isByPriceCtrl, isOnlyNotPrinted);
        }

        /// <summary>Количество товара в заказе (строка заказа журнала)</summary>
        public decimal GetOrderQuantity(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<decimal>("SELECT IFNULL(SUM(Quantity),0) FROM STLogRALLEMEX WHERE Article = ? AND IsOrder = 1", article);
        }

        /// <summary>Данные зала по артикулу из локальной базы, null - если их нет</summary>
        public SmtBarCodeDataRALLEMEX GetBarCodeDataRALLEMEX(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<SmtBarCodeDataRALLEMEX>("SELECT IFNULL(A.ShowLevel,0) AS ShowLevel, IFNULL(A.MaxLevel,0) AS MaxLevel, IFNULL(A.SaleRate,0) AS SaleRate, " +
                    "A.SupplyDate AS SupplyDate, IFNULL(A.OrderOffer,0) AS OrderOffer, IFNULL(A.Remain,0) AS Remain, IFNULL(A.PackSize,0) AS PackSize, " +
                    "IFNULL(A.MinQuantity,0) AS MinQuantity, IFNULL(A.SupplRemain,0) AS SupplRemain, IFNULL(A.IsInMatrix,0) AS IsInMatrix, " +
                    "IFNULL((SELECT SUM(L.Quantity) FROM STLogRALLEMEX L WHERE L.Article = A.Article AND L.IsOrder = 1),0) AS Quantity, " +
                    "IFNULL(C.IsMarketingPrice,0) AS IsMarketingPrice, IFNULL(C.IsPricersForTenth,0) AS IsPricersForTenth, C.MarketingData AS MarketingData, " +
                    "IFNULL(C.SaleYesterday,0) AS SaleYesterday FROM STArticlesRALLEMEX A LEFT JOIN STCard C ON C.Article = A.Article AND C.SubArticle = '' " +
                    "WHERE A.Article = ?", article).FirstOrDefault();
        }

        /// <summary>Число ценников журнала с тем же артикулом, упаковкой и категорией</summary>
        public int IsPersistLogRowDB(string article, decimal quantityBarcode, int priceCategory)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogRALLEMEX L LEFT JOIN STStoreUnits U ON U.BarCode = L.BarCode " +
                    "WHERE IFNULL(L.IsOrder,0) <> 1 AND L.Article = ? AND IFNULL(U.Quantity,1) = ? AND L.CategoryID = ?", article, quantityBarcode, priceCategory);
        }

        public void DeleteRALLEMEXLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STLogRALLEMEX");
        }

        private static void DeleteRALLEMEXData(SQLiteConn conn)
        {
            conn.Execute("DELETE FROM STLogRALLEMEX");
            conn.Execute("DELETE FROM STArticlesRALLEMEX");
        }

        /// <summary>Удаление задания, его журнала и данных зала</summary>
        public void DeleteProcDB(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                DeleteRALLEMEXData(conn);
                conn.Execute("DELETE FROM STJobRALLEMEX WHERE JobID = ?", jobID);
            }
            ProcData = null;
        }

        /// <summary>
        /// Sends the order (article, quantity) and the checked labels to HallControlBO; on success the job gets its send time.
        /// onCompleted runs in every case: the caller tells success by procData.IsSended. isShowMessage shows the server's answer.
        /// </summary>
        public void SendProcessDataSRV(Smt_Job procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "контроля зала", "Контроль зала передан. " + procData.InfoStr, () =>
            {
                List<RALLEMEXLogRow> log = GetLog(true, true, false);
                SmtArticleQty[] order = log.Where(r => r.IsOrder).Select(r => new SmtArticleQty(r.Article, r.OrderQuantity)).ToArray();
                SmtLogPriceControl[] prices = log.Where(r => !r.IsOrder).Select(r => new SmtLogPriceControl(r.Barcode,
                    Convert.ToInt32(r.PriceCategory ?? -1), r.TimeScan)).ToArray();
                return TerminalNetConnector.ExecuteBO(BO, "SendHallControlData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.StartTime, procData.EndTime, order, prices);
            }, isShowMessage, onCompleted);
        }
    }
}
