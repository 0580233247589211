using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Заказ поставщику: сессия (STJobORDZ) со списком товаров основания (STArticlesORDZ), заказанным количеством
    /// (STLogORDZ), соглашениями о поставках (STDocORDZ) и ожидаемыми поставками (STSupplyDateORDZ). Незавершённый заказ
    /// продолжается или удаляется, новый создаётся по выбранному основанию (ORDZModelCreate); заказ передаётся на сервер.
    /// </summary>
    public class ORDZModel : PROCJobModel<Smt_ORDZJob>
    {
        public override string BO
        {
            get { return "OrderZBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "ORDZ"; }
        }

        public override string PROCNAME
        {
            get { return "Заказ"; }
        }

        public ORDZModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// An order left in the device is offered to continue or delete; otherwise a new one is set up.
        /// </summary>
        public void Start()
        {
            StartFirstJob(job => ContinueORDZ(job, false), () => new ORDZModelCreate(this).CreateORDZ());
        }

        public void ContinueORDZ(Smt_ORDZJob job, bool isNew)
        {
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(job, () => new ORDZContinueDlg(this, isNew));
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                List<Smt_ORDZJob> jobs = conn.Query<Smt_ORDZJob>("SELECT * FROM STJobORDZ ORDER BY JobID");
                foreach (Smt_ORDZJob job in jobs)
                {
                    job.Classifs = MainModel.GetProcClassifOrMatrixs(job.JBase == SmJobBase.ByClassifs);
                    job.InvZones = MainModel.GetPGInvZones();
                    job.PgUnits = MainModel.GetPGUnits();
                    job.Documents = conn.QueryScalars<string>("SELECT ID FROM STDocORDZ WHERE GUID = ?", job.GUID)
                        .Select(id => new SmtDocCQ(id, DateTime.MinValue, 0, 0, string.Empty, string.Empty, string.Empty, 0)).ToArray();
                }
                return jobs.ToList<Smt_Job>();
            }
        }

        #region goods list and order
        private const string GoodsSQL = "SELECT A.DisplayItem AS NumRow, A.Article AS Article, IFNULL(C.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
            "IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.RemainCurrent,0) AS RemainCurrent, IFNULL(A.ShowLevel,0) AS ShowLevel, IFNULL(A.MinLevel,0) AS MinLevel, " +
            "IFNULL(A.MaxLevel,0) AS MaxLevel, IFNULL(A.SaleRate,0) AS SaleRate, A.SupplyDate AS SupplyDate, IFNULL(A.OrderOffer,0) AS OrderOffer, " +
            "IFNULL(A.PackSize,0) AS PackSize, IFNULL(A.MinQuantity,0) AS MinQuantity, IFNULL(A.SupplRemain,0) AS SupplRemain, " +
            "IFNULL(A.AwaitedQuantity,0) AS AwaitedQuantity, IFNULL(A.IsMarketingCQ,0) AS IsMarketingCQ, " +
            "IFNULL((SELECT SUM(L.QuantityScan) FROM STLogORDZ L WHERE L.JobID = ? AND L.Article = A.Article),0) AS Quantity, " +
            "EXISTS(SELECT 1 FROM STSupplyDateORDZ S WHERE S.Article = A.Article) AS IsSuplDate, " +
            "IFNULL((SELECT SUM(S.Quantity) FROM STSupplyDateORDZ S WHERE S.Article = A.Article),0) AS QuantityWE " +
            "FROM STArticlesORDZ A LEFT JOIN STCard C ON C.Article = A.Article ";

        /// <summary>Number of goods of the order's basis</summary>
        public int GetGoodsCount()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STArticlesORDZ");
        }

        /// <summary>Goods rows from the row number startRow on, in list order, count of them at most (-1: all)</summary>
        public List<ORDZGoodRow> GetGoodsRows(int startRow, int count)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<ORDZGoodRow>(GoodsSQL + "WHERE A.DisplayItem >= ? ORDER BY A.DisplayItem LIMIT ?", ProcData.JobID, startRow, count);
        }

        /// <summary>The order: goods rows with a quantity ordered</summary>
        public List<ORDZGoodRow> GetSpec()
        {
            return GetGoodsRows(0, -1).Where(r => r.Quantity > 0).ToList();
        }

        /// <summary>Ожидаемые поставки товара</summary>
        public List<Smt_SupplyDate> GetSupplyDates(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<Smt_SupplyDate>("SELECT Article, SupplyDate, Quantity FROM STSupplyDateORDZ WHERE Article = ? ORDER BY SupplyDate", article);
        }

        /// <summary>
        /// Sets the quantity ordered of an article: its order line in STLogORDZ is replaced (a zero quantity removes it).
        /// </summary>
        public void SetQuantity(ORDZGoodRow row, string barcode, decimal quantity)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogORDZ WHERE JobID = ? AND Article = ?", ProcData.JobID, row.Article);
                if (quantity > 0)
                    conn.Execute("INSERT INTO STLogORDZ (JobID, GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan) VALUES (?,?,?,?,?,?,?,?)",
                        ProcData.JobID, ProcData.GUID, string.IsNullOrEmpty(barcode) ? row.Article : barcode, row.Article, row.SubArticle ?? string.Empty, 1m, quantity, DateTime.Now);
            }
            row.Quantity = quantity;
        }

        /// <summary>Number of order lines</summary>
        public int GetLogCount(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogORDZ WHERE JobID = ?", jobID);
        }

        public DateTime CloseJob()
        {
            DateTime endTime = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobORDZ SET EndTime = ? WHERE JobID = ?", endTime, ProcData.JobID);
            return endTime;
        }

        /// <summary>Keeps the order's comment and returns it</summary>
        public string SetCommentary(string commentary)
        {
            commentary = commentary ?? string.Empty;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobORDZ SET Commentary = ? WHERE JobID = ?", commentary, ProcData.JobID);
            return commentary;
        }

        public void DeleteProcDB(int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string guid = conn.ExecuteScalar<string>("SELECT GUID FROM STJobORDZ WHERE JobID = ?", jobID);
                conn.Execute("DELETE FROM STLogORDZ WHERE JobID = ?", jobID);
                conn.Execute("DELETE FROM STDocORDZ WHERE GUID = ?", guid);
                conn.Execute("DELETE FROM STJobORDZ WHERE JobID = ?", jobID);
            }
        }
        #endregion

        /// <summary>
        /// Sends the order (SmtResultORDZ: the job, its order lines and the planning data of the goods ordered) to the server
        /// (OrderZBO.SendOrderData); when the server took it, the send time is written to the job. completed runs in either
        /// case: job.IsSended tells the result.
        /// </summary>
        public void SendProcessDataSRV(Smt_ORDZJob job, bool isShowResult, EventHandler completed)
        {
            SendResultSRV(job, "STJobORDZ", "Передача заказа", "Ошибка передачи заказа на сервер", () =>
            {
                SmtLogORDZ[] log;
                using (var conn = new SQLiteConn(DB.DBPath))
                    log = conn.Query<ORDZLogLine>("SELECT BarCode, Article, QuantityScan, DateScan FROM STLogORDZ WHERE JobID = ? ORDER BY ID", job.JobID)
                        .Select(l => new SmtLogORDZ(l.BarCode, l.Article, l.QuantityScan, l.DateScan)).ToArray();
                SmtSpecORDZ[] spec = GetSpec().Select(r => new SmtSpecORDZ(r.Article, r.ShowLevel, r.MaxLevel, r.MinLevel, r.SaleRate, r.RemainCurrent,
                    r.SupplyDate == DateTime.MinValue ? (DateTime?)null : r.SupplyDate, r.OrderOffer, r.AwaitedQuantity)).ToArray();
                var result = new SmtResultORDZ(job.LocID, job.GUID, job.StartTime, job.EndTime, job.User, job.JobBase, job.GetGobBaseIds(),
                    job.PlanogrammaID, log, spec, job.Commentary, job.DocumentsAsStr);
                return new object[] { result };
            }, "SendOrderData", isShowResult, completed);
        }

        /// <summary>A row of STLogORDZ as it is sent</summary>
        private class ORDZLogLine
        {
            public string BarCode { get; set; }
            public string Article { get; set; }
            public decimal QuantityScan { get; set; }
            public DateTime DateScan { get; set; }
        }
    }
}
