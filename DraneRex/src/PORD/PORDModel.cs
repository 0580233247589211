using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.PORD
{
    /// <summary>
    /// Предзаказ от клиента: одна сессия (STJobPORD) с выбранными карточками товаров (STCard, STArticlesPORD) и строками
    /// заказа (STSpecPORD), временем исполнения и вариантом перенаправления поставщику; предзаказ передаётся на сервер.
    /// </summary>
    public class PORDModel : PROCJobModel<Smt_PORDJob>
    {
        public override string BO
        {
            get { return "PreOrderBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "PORD"; }
        }

        public override string PROCNAME
        {
            get { return "Предзаказ от клиента"; }
        }

        public PORDModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// The pre-order left in the device is offered to continue or delete, a new one to start with its options.
        /// </summary>
        public void Start()
        {
            ProcStarted = true;
            ProcData = GetJobsDB().Cast<Smt_PORDJob>().FirstOrDefault();
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(ProcData, () => new PORDContinueDlg(this));
        }

        public void SetOrderTime(DateTime orderTime)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobPORD SET OrderTime = ? WHERE GUID = ?", orderTime, ProcData.GUID);
        }

        /// <summary>Options: forward the order to a supplier, only its missing goods</summary>
        public void SetOrderSettings(bool[] settings)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobPORD SET IsOrderForwarding = ?, isRemain = ? WHERE GUID = ?", settings[0], settings[1], ProcData.GUID);
        }

        public DateTime CloseJob()
        {
            DateTime endTime = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobPORD SET EndTime = ? WHERE GUID = ?", endTime, ProcData.GUID);
            return endTime;
        }

        /// <summary>Only one pre-order is kept: all its tables are emptied</summary>
        public void DeleteProcDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STJobPORD");
                conn.Execute("DELETE FROM STSpecPORD");
                conn.Execute("DELETE FROM STArticlesPORD");
            }
        }

        #region cards and order
        /// <summary>
        /// Keeps a card chosen from the server's: the card (STCard), its levels and promotion date (STArticlesPORD) and
        /// its properties (STCardProperties).
        /// </summary>
        public void SaveCardDB(SmtCardRecordPORD card)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("INSERT OR REPLACE INTO STCard (Article, SubArticle, ShortName, Measurement, Price, IsMarketingPrice, IsMarked, Country, RemainStart, " +
                    "IsWeight, IsAlcohol, DataType, DataSubType) VALUES (?,'',?,?,?,?,?,?,?,?,?,?,?)", card.Article, card.ShortName, card.Measurement, card.Price,
                    card.IsMarketingPrice, card.IsMarked, card.Country, card.Reminder, card.IsWeight, card.IsAlcohol, card.DataType, card.DataSubType);
                SmtStocks s = card.Stocks;
                conn.Execute("INSERT OR REPLACE INTO STArticlesPORD (Article, ShowLevel, MaxLevel, MinLevel, SaleRate, PackSize, MinQuantity, MarketingData) " +
                    "VALUES (?,?,?,?,?,?,?,?)", card.Article, s?.ShowLevel ?? 0, s?.MaxLevel ?? 0, s?.MinLevel ?? 0, s?.SaleRate ?? 0, s?.PackSize ?? 0,
                    s?.MinQuantity ?? 0, card.IsMarketingPrice ? card.ActionDate : DateTime.MinValue);
                if (card.Properties != null)
                    foreach (Smt_Props p in card.GetProps())
                        conn.Execute("INSERT OR REPLACE INTO STCardProperties (Article, PropVal, PropID, PropName) VALUES (?,?,?,?)", p.Article, p.PropVal, p.PropId, p.PropName);
            }
        }

        private const string SpecSQL = "SELECT A.Article AS Article, IFNULL(S.DisplayItem, 0) AS NumRow, IFNULL(S.DisplayItem, 0) AS DisplayItem, IFNULL(S.Quantity, 0) AS Quantity, " +
            "IFNULL(C.ShortName,'') AS ShortName, IFNULL(C.Price,0) AS Price, IFNULL(C.IsMarketingPrice,0) AS IsMarketingPrice, IFNULL(C.RemainStart,0) AS RemainStart, " +
            "IFNULL(C.Country,'') AS Country, IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsAlcohol,0) AS IsAlcohol, A.ShowLevel, A.MaxLevel, A.MinLevel, A.SaleRate, " +
            "A.PackSize, A.MinQuantity, A.MarketingData " +
            "FROM STArticlesPORD A LEFT JOIN STSpecPORD S ON S.Article = A.Article AND S.ID = ? LEFT JOIN STCard C ON C.Article = A.Article AND C.SubArticle = '' ";

        /// <summary>The pre-order's lines, in the order they were added</summary>
        public List<PORDSpecRow> GetSpec()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<PORDSpecRow>(SpecSQL + "WHERE S.Article IS NOT NULL ORDER BY S.DisplayItem", ProcData.GUID);
        }

        /// <summary>A kept card as a line of the pre-order (its quantity 0 while it is not ordered)</summary>
        public PORDSpecRow GetSpecRow(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<PORDSpecRow>(SpecSQL + "WHERE A.Article = ?", ProcData.GUID, article).FirstOrDefault();
        }

        /// <summary>
        /// Sets the quantity of a line: a new article is added at the end of the pre-order, a zero quantity removes it.
        /// </summary>
        public void SetQuantity(PORDSpecRow row, decimal quantity)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (quantity <= 0)
                    conn.Execute("DELETE FROM STSpecPORD WHERE ID = ? AND Article = ?", ProcData.GUID, row.Article);
                else if (conn.Execute("UPDATE STSpecPORD SET Quantity = ? WHERE ID = ? AND Article = ?", quantity, ProcData.GUID, row.Article) == 0)
                {
                    int item = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(DisplayItem),0) + 1 FROM STSpecPORD WHERE ID = ?", ProcData.GUID);
                    conn.Execute("INSERT INTO STSpecPORD (ID, DocType, SpecItem, DisplayItem, Article, Quantity) VALUES (?,?,?,?,?,?)",
                        ProcData.GUID, SHORT_PROCNAME, item, item, row.Article, quantity);
                    row.NumRow = item;
                    row.DisplayItem = item;
                }
            }
            row.Quantity = quantity;
        }
        #endregion

        /// <summary>
        /// Sends the pre-order (SmtResultPORD) to the server (PreOrderBO.SendPreOrderData); when the server took it, the
        /// send time is written to the job. completed runs in either case: job.IsSended tells the result.
        /// </summary>
        public void SendProcessDataSRV(Smt_PORDJob job, bool isShowResult, EventHandler completed)
        {
            SendResultSRV(job, "STJobPORD", "Передача предзаказа", "Ошибка передачи предзаказа на сервер", () =>
            {
                SmtSpecPORD[] spec = GetSpec().Select(r => new SmtSpecPORD(r.Article, r.Quantity, r.RemainStart, r.Price, r.ShowLevel, r.MaxLevel,
                    r.MinLevel, r.SaleRate)).ToArray();
                var result = new SmtResultPORD(job.LocID, job.GUID, job.OrderTime, job.StartTime, job.EndTime, job.User, job.IsOrderForwarding,
                    job.IsRemain, spec);
                return new object[] { result };
            }, "SendPreOrderData", isShowResult, completed);
        }
    }
}
