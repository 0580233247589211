using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Model of the alcohol counting procedure: the job row of STJobALCC with the waybill (TTN) and the
    /// supplier order it counts against, the continue dialog that resumes it, the log STLogALCC and the
    /// sending of the count to the server.
    /// </summary>
    public class ALCCModel : PROCJobModel<Smt_ALCCJob>
    {
        private ALCCContinueDlg _continueDlg;
        private ContentPage _continueParent;

        public override string BO
        {
            get { return "AlcoholCountingBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "ALCC"; }
        }

        public override string PROCNAME
        {
            get { return "Подсчёт алкоголя"; }
        }

        public ALCCModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// The job table holds at most one row: an existing job is continued, otherwise a new one is created.
        /// </summary>
        public void Start()
        {
            Start(ParentDlg);
        }

        /// <summary>Continues the job over the given page (the dialog the job was just created from).</summary>
        public void Start(ContentPage parent)
        {
            ProcStarted = true;
            GetJobsDB();
            if (Jobs != null && Jobs.Count > 0)
                ContinueALCC(Jobs[0], parent);
            else
                new ALCCModelCreate(this).NewJob();
        }

        void ContinueALCC(Smt_ALCCJob job, ContentPage parent)
        {
            LoadDocs(job);
            ProcData = job;
            if (_continueDlg == null)
            {
                _continueParent = parent;
                _continueDlg = new ALCCContinueDlg(this);
                parent.Navigation.PushModalAsync(_continueDlg);
            }
        }

        /// <summary>
        /// The waybill and the order of the job, as the selection dialogs stored them.
        /// </summary>
        void LoadDocs(Smt_ALCCJob job)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                job.TTNHeader = null;
                job.TTNSpec = null;
                if (job.GLIDTTN > 0 && !String.IsNullOrEmpty(job.BornInTTN))
                {
                    string id = job.GLIDTTN.ToString();
                    var head = conn.Query<TTNRow>("SELECT * FROM STDocALCC WHERE ID = ?", id).FirstOrDefault();
                    if (head != null)
                        job.TTNHeader = new SmtDocTTN(head.BornInTTN, job.GLIDTTN, head.WbRegID, head.Number, head.ShippingDate, head.ShipperName);
                    job.TTNSpec = conn.Query<Smt_SpecTTN>("SELECT AlcCode, AlcName, Quantity FROM STSpecALCC WHERE ID = ?", id);
                    var marks = conn.Query<Smt_SpecF2TTN>("SELECT AlcCode, MarkCode, BoxNum FROM STSpecF2ALCC WHERE ID = ?", id);
                    foreach (var spec in job.TTNSpec)
                        spec.Marks = marks.Where(m => m.AlcCode == spec.AlcCode).ToList();
                    string msg;
                    job.IsTTNUniqueArtAlccode = AnalyseTTN(job.BornInTTN, job.GLIDTTN, out msg);
                    job.MsgTTNUniqueArtAlccode = msg;
                }
                if (job.ORID != null)
                {
                    var or = conn.Query<ORRow>("SELECT SupplyDate, SupplyTime FROM STDocALCCOR WHERE ID = ?", job.ORID).FirstOrDefault();
                    if (or != null)
                    {
                        job.SupplyDate = or.SupplyDate;
                        job.SupplyTime = or.SupplyTime;
                    }
                }
            }
        }

        /// <summary>
        /// Whether every alcohol code of the waybill belongs to exactly one article and every such article to
        /// one alcohol code, so that a mark alone tells the article. msg names the codes that break it.
        /// </summary>
        public bool AnalyseTTN(string bornIn, int glid, out string msg)
        {
            msg = String.Empty;
            if (glid < 0 || String.IsNullOrEmpty(bornIn))
                return false;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                var codes = conn.QueryScalars<string>("SELECT AlcCode FROM STSpecALCC WHERE ID = ?", glid.ToString());
                var links = conn.Query<ArtAlcCode>("SELECT Article, AlcCode FROM STEgaisArticles");
                var bad = codes.Where(c => links.Count(l => l.AlcCode == c) != 1
                    || links.Where(l => l.AlcCode == c).Any(l => links.Count(o => o.Article == l.Article) != 1)).ToList();
                if (codes.Count == 0 || bad.Count == 0)
                    return codes.Count > 0;
                msg = "Алкокоды ТТН без однозначного соответствия артикулу: " + String.Join(", ", bad);
                return false;
            }
        }

        /// <summary>Stores the chosen waybill: its header, lines and marks (the previous one is dropped).</summary>
        public void SaveTTN(SmtDocTTN ttn, SmtSpecTTN[] spec, SmtMarkTTN[] marks)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    DeleteDocs(conn, "STDocALCC", "STSpecALCC", "STSpecF2ALCC");
                    string id = ttn.GlidTTN.ToString();
                    conn.Execute("INSERT INTO STDocALCC (ID, BornInTTN, WbRegID, Number, ShippingDate, ShipperName) values (?,?,?,?,?,?)",
                        id, ttn.BornInTTN, ttn.WbRegID, ttn.Number, ttn.ShippingDate, ttn.ShipperName);
                    foreach (var s in spec)
                        conn.Execute("INSERT INTO STSpecALCC (ID, AlcCode, AlcName, Quantity) values (?,?,?,?)", id, s.AlcCode, s.AlcName, s.Quantity);
                    foreach (var m in marks)
                        conn.Execute("INSERT INTO STSpecF2ALCC (ID, AlcCode, MarkCode, BoxNum) values (?,?,?,?)", id, m.AlcCode, m.MarkCode, m.BoxNum ?? String.Empty);
                });
            }
        }

        /// <summary>Stores the chosen supplier order: its lines, and the cards and barcodes of its goods.</summary>
        public void SaveOR(Smt_OR or, SmtSpecOR[] spec, SmtCardRecord[] cards, SmtBarCodeRecord1[] barcodes)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    DeleteDocs(conn, "STDocALCCOR", "STSpecALCCOR");
                    conn.Execute("INSERT INTO STDocALCCOR (ID, DocType, SupplyDate, SupplyTime) values (?,?,?,?)", or.ID, "OR", or.SupplyDate, or.SupplyTime);
                    foreach (var s in spec)
                        conn.Execute("INSERT INTO STSpecALCCOR (ID, Article, Quantity, QuantityDeviation, QuantityReceived) values (?,?,?,?,?)",
                            or.ID, s.Article, s.Quantity, s.QuantityDeviation, s.QuantityReceived);
                });
            }
            MainModel.SaveCardsBD(cards, false);
            MainModel.SaveBarcodesBD(barcodes, false);
        }

        static void DeleteDocs(SQLiteConn conn, params string[] tables)
        {
            foreach (var table in tables)
                conn.Execute("DELETE FROM " + table);
        }

        /// <summary>
        /// Drops the job, its log and the alcohol codes; isDocs also the waybill and the order, isBase also the
        /// downloaded goods.
        /// </summary>
        public void DeleteOldALCCData(bool isDocs, bool isBase)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                DeleteDocs(conn, "STJobALCC", "STLogALCC", "STEgaisArticles", "STDocBaseSpec");
                if (isDocs)
                    DeleteDocs(conn, "STDocALCC", "STSpecALCC", "STSpecF2ALCC", "STDocALCCOR", "STSpecALCCOR");
                if (isBase)
                {
                    UserSettings.ResetLastDownLoad();
                    MainModel.DeleteBaseBD(conn);
                }
            }
        }

        /// <summary>Удаление задания и всех его данных</summary>
        public void DeleteProcDB()
        {
            DeleteOldALCCData(true, true);
            ProcData = null;
        }

        public override void CloseContinueJobDlg(bool isDeleted)
        {
            if (_continueDlg != null)
            {
                _continueParent.Navigation.PopModalAsync();
                _continueDlg = null;
            }
        }

        /// <summary>Завершение подсчёта: время окончания</summary>
        public DateTime EndJob()
        {
            ProcData.EndTime = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobALCC SET EndTime = ? WHERE GUID = ?", ProcData.EndTime, ProcData.GUID);
            return ProcData.EndTime;
        }

        /// <summary>
        /// Sends the log to the server's AlcoholCountingBO; on success the job gets its send time. onCompleted runs
        /// in every case: the caller tells success by ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(EventHandler onCompleted)
        {
            var procData = ProcData;
            SendJobSRV(procData, "подсчёта алкоголя", "Подсчёт алкоголя передан. " + procData.InfoStr, () =>
            {
                List<SmtLogALCC> log;
                using (var conn = new SQLiteConn(DB.DBPath))
                    log = conn.Query<SmtLogALCC>("SELECT BarCode, IFNULL(Article,'') AS Article, IFNULL(SubArticle,'') AS SubArticle, MarkCode, " +
                        "IFNULL(AlcCode,'') AS AlcCode, IFNULL(QRCode,'') AS QRCode, IFNULL(BoxNum,'') AS BoxNum, DateScan, IFNULL(UTMResult,'') AS UTMResult " +
                        "FROM STLogALCC WHERE GUID = ? ORDER BY ID", procData.GUID);
                return TerminalNetConnector.ExecuteBO(BO, "SendAlcoholCountingData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.FSRARID, procData.StartTime, procData.EndTime, procData.GLIDTTN, procData.BornInTTN ?? String.Empty,
                    procData.ORID ?? String.Empty, procData.WEID ?? String.Empty, log.ToArray());
            }, true, onCompleted);
        }

        /// <summary>
        /// Calls the server's AlcoholCountingBO off the main thread; onDone gets the answer, or null when there is
        /// no connection or the call failed (the error is reported first).
        /// </summary>
        public void ExecuteSRV(string caption, string method, Type[] types, object[] args, EventHandler<object[]> onDone)
        {
            RunSRV(caption, args, a => TerminalNetConnector.ExecuteBO(BO, method, types, a), onDone);
        }

        /// <summary>Строка STDocALCC (заголовок ТТН)</summary>
        class TTNRow
        {
            public string BornInTTN { get; set; }
            public string WbRegID { get; set; }
            public string Number { get; set; }
            public DateTime ShippingDate { get; set; }
            public string ShipperName { get; set; }
        }

        /// <summary>Алкокод артикула (STEgaisArticles)</summary>
        class ArtAlcCode
        {
            public string Article { get; set; }
            public string AlcCode { get; set; }
        }

        /// <summary>Срок поставки заказа (STDocALCCOR)</summary>
        class ORRow
        {
            public DateTime SupplyDate { get; set; }
            public string SupplyTime { get; set; }
        }
    }
}
