/*
 * Handles requisition picking by sessions kept in the device's database. Start fills Jobs from
 * STJobSWPI and opens the requisition list dialog once. That dialog can fetch requisitions with
 * GetDocsSRV and load one with LoadDocSRV, which saves its cards and barcodes and then has
 * CreateJob write the session, header, lines and marks in one transaction. ContinueSWPI resumes a
 * session, and closing that dialog rereads Jobs and refreshes the list. GetLog feeds both the
 * screens and SendProcessDataSRV, which maps the log in scan order to the server's picking rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.ORSH;
using DraneRex.Server;
using Xamarin.Forms;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Комплектация требования на отбор: требования места хранения загружаются с сервера (PickRequisitionBO), по
    /// выбранному создаётся сессия (STJobSWPI) с его спецификацией (STDocSWPI, STSpecSWPI) и марками (STSpecMarkSWPI);
    /// собранный товар пишется в журнал STLogSWPI и передаётся на сервер.
    /// </summary>
    public class SWPIModel : PROCJobModel<Smt_SWPIJob>
    {
        /// <summary>
        /// Non-null exactly while the requisition list dialog is on the modal stack; Start and
        /// CloseNewDlg check it so the dialog is pushed once and popped once.
        /// </summary>
        private SWPINewDlg _newDlg;

        public override string BO
        {
            get { return "PickRequisitionBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "SWPI"; }
        }

        public override string PROCNAME
        {
            get { return "Комплектация требования"; }
        }

        public SWPIModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>Список требований: сессии устройства и требования, загруженные с сервера.</summary>
        public void Start()
        {
            ProcStarted = true;
            // Jobs is reread before the dialog is created, so the list shows the device's current
            // sessions.
            GetJobsDB();
            // A repeated Start call only refreshes Jobs and does not push a second list dialog.
            if (_newDlg == null)
            {
                _newDlg = new SWPINewDlg(this);
                ParentDlg.Navigation.PushModalAsync(_newDlg);
            }
        }

        public void CloseNewDlg()
        {
            if (_newDlg != null)
            {
                // The topmost modal page is popped, so the list dialog is expected to be on top
                // when this runs.
                ParentDlg.Navigation.PopModalAsync();
                _newDlg = null;
            }
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                Jobs = conn.Query<Smt_SWPIJob>("SELECT * FROM STJobSWPI ORDER BY JobID");
            // Jobs keeps the typed sessions; callers get them as a new list of the base job type.
            return Jobs.Cast<Smt_Job>().ToList();
        }

        /// <summary>Требования места хранения за deltaDays дней; обработчик получает null, если их не удалось получить.</summary>
        public void GetDocsSRV(int deltaDays, EventHandler<SmtDocSWPI[]> onCompleted)
        {
            RunSRV("Загрузка требований на отбор с сервера приложений", deltaDays, days =>
            {
                object[] res = TerminalNetConnector.ExecuteBO(BO, "GetRequisitions", new[] { typeof(SmtDocSWPI[]) },
                    MainModel.UserData.LocationId, days);
                // A missing or mistyped answer becomes an empty array, so an empty result can mean
                // no requisitions as well as no array in the answer.
                return (res?[0] as SmtDocSWPI[]) ?? new SmtDocSWPI[0];
            }, onCompleted);
        }

        /// <summary>
        /// Требование с сервера: его строки (ещё не собранное количество), марки, карточки и штрихкоды товаров
        /// записываются в базу устройства вместе с новой сессией; обработчик получает сессию или null.
        /// </summary>
        public void LoadDocSRV(string docId, EventHandler<Smt_SWPIJob> onCompleted)
        {
            LoadJobSRV("Загрузка требования на отбор " + docId, docId, id =>
            {
                // The answer's six slots come in this order: header, lines, marks, line numbers of
                // the marks, cards and barcodes; the indexes below rely on it.
                object[] res = TerminalNetConnector.ExecuteBO(BO, "GetRequisition", new[] { typeof(SmtDocSWPI), typeof(SmtSpecOR[]),
                    typeof(string[]), typeof(int[]), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]) }, id);
                // Without a header no session can be made, so the load stops here with the
                // requisition number in the message.
                if (res == null || res[0] == null)
                    throw new BaseException(string.Format("Требование на отбор № {0} не получено с сервера", id));
                // Cards and barcodes are stored before the session is created, because GetLog
                // later joins STCard by article.
                MainModel.SaveCardsBD((SmtCardRecord[])res[4], false);
                MainModel.SaveBarcodesBD((SmtBarCodeRecord1[])res[5], false);
                return CreateJob((SmtDocSWPI)res[0], (SmtSpecOR[])res[1], (string[])res[2], (int[])res[3]);
            }, onCompleted);
        }

        /// <summary>Новая сессия по требованию: заголовок, строки, марки строк (по номерам строк) и строка сессии.</summary>
        public Smt_SWPIJob CreateJob(SmtDocSWPI doc, SmtSpecOR[] spec, string[] marks, int[] markItems)
        {
            // Null names from the server become empty strings, so the session's text fields are
            // never null.
            var job = new Smt_SWPIJob()
            {
                DocID = doc.ID,
                DocType = doc.DocType,
                DocState = doc.DocState,
                SelectDate = doc.SelectDate,
                OpCode = doc.OpCode,
                OpName = doc.OpName ?? string.Empty,
                LocNameTo = doc.LocNameTo ?? string.Empty,
            };
            // InitJob runs before the insert, which writes the job's GUID, location, database,
            // user and start time.
            PROCModelCreate.InitJob(job, MainModel);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The JobID read and all inserts share one transaction, so a failure leaves no
                // partial session. With JobIDs 1 and 3 present the new one is 4; on an empty table
                // it is 1.
                conn.RunInTransaction(() =>
                {
                    job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) + 1 FROM STJobSWPI");
                    conn.Execute("INSERT INTO STJobSWPI (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, DocID, DocType, DocState, " +
                        "SelectDate, OpCode, OpName, LocNameTo) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", job.JobID, job.GUID, job.LocID, job.LocName,
                        job.DataBase, job.User, job.StartTime, job.EndTime, job.SendTime, job.DocID, job.DocType, job.DocState, job.SelectDate,
                        job.OpCode, job.OpName, job.LocNameTo);
                    conn.Execute("INSERT INTO STDocSWPI (ID, DocType, GUID) VALUES (?,?,?)", doc.ID, doc.DocType, job.GUID);
                    foreach (SmtSpecOR s in spec)
                        conn.Execute("INSERT INTO STSpecSWPI (ID, DocType, SpecItem, DisplayItem, Article, Quantity, RequestedQuantity) VALUES (?,?,?,?,?,?,?)",
                            doc.ID, doc.DocType, s.SpecItem, s.DisplayItem, s.Article, s.Quantity, s.Quantity - s.QuantityReceived);
                    // Marks pair by index with the line numbers in markItems, and the loop stops
                    // at the shorter array, so extra entries in either are dropped.
                    for (int i = 0; i < marks.Length && i < markItems.Length; i++)
                        conn.Execute("INSERT INTO STSpecMarkSWPI (DisplayItem, ID, Mark) VALUES (?,?,?)", markItems[i], doc.ID, marks[i]);
                });
            }
            return job;
        }

        /// <summary>Диалог продолжения комплектации требования сессии.</summary>
        public void ContinueSWPI(Smt_SWPIJob job)
        {
            // Weight barcode prefixes are read from the device's database before the dialog opens.
            MainModel.GetWeightBCPrefsBD();
            ShowContinueDlg(job, () => new SWPIContinueDlg(this));
        }

        /// <summary>Закрытие диалога продолжения; список требований показывает новое состояние сессий.</summary>
        public override void CloseContinueJobDlg(bool isDeleted)
        {
            base.CloseContinueJobDlg(isDeleted);
            // The session may have been deleted or changed, so Jobs is reread and the list dialog,
            // when open, redraws from it.
            GetJobsDB();
            _newDlg?.RefreshDocs();
        }

        /// <summary>Сессия, её требование, спецификация, марки, журнал и упаковочные листы</summary>
        public void DeleteProc(string guid)
        {
            // The spec and mark tables are passed to DeleteJobDB by name; Jobs is then reread so
            // the list matches the database.
            DeleteJobDB(guid, "STSpecSWPI", "STSpecMarkSWPI");
            GetJobsDB();
        }

        /// <summary>
        /// Строки журнала сессии с затребованным количеством товара; isAsc - в порядке сканирования, иначе последние первыми.
        /// </summary>
        public List<SWPILogRow> GetLog(string guid, bool isAsc)
        {
            // RequestedQuantity sums every line of the session's document with the row's article,
            // so an article on two lines of 3 and 5 shows 8 on each of its log rows.
            string sql = "SELECT L.ID AS NumRow, L.BarCode AS Barcode, L.Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                "L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, L.DateScan AS TimeScan, IFNULL(L.DocPK,'') AS DocPK, " +
                "IFNULL(L.IdPK,0) AS IdPK, IFNULL(L.Mark,'') AS Mark, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsMarked,0) AS IsMarked, " +
                "IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.IsAlcohol,0) AS IsAlcohol, 1 AS IsPersist, " +
                "IFNULL((SELECT SUM(S.RequestedQuantity) FROM STSpecSWPI S JOIN STDocSWPI D ON D.ID = S.ID WHERE D.GUID = L.GUID AND S.Article = L.Article),0) AS RequestedQuantity " +
                "FROM STLogSWPI L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' WHERE L.GUID = ? ORDER BY L.ID" + (isAsc ? string.Empty : " DESC");
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<SWPILogRow>(sql, guid);
        }

        /// <summary>Товар требования, которому принадлежит марка (марка может быть длиннее марки требования)</summary>
        public SmtBarCodeData GetMarkDataDB(string mark)
        {
            string article;
            // The stored mark must be a prefix of the scanned one, so the stored mark "ABC"
            // matches the scan "ABC123". Only lines of ProcData's document are searched, so a
            // current session must be set.
            using (var conn = new SQLiteConn(DB.DBPath))
                article = conn.ExecuteScalar<string>("SELECT S.Article FROM STSpecMarkSWPI M JOIN STSpecSWPI S ON S.ID = M.ID AND S.DisplayItem = M.DisplayItem " +
                    "WHERE M.ID = ? AND substr(?, 1, length(M.Mark)) = M.Mark", ProcData.DocID, mark);
            // No matching line gives null; otherwise the card data is looked up by the line's
            // article.
            return string.IsNullOrEmpty(article) ? null : MainModel.GetBCDataDB(article);
        }

        /// <summary>
        /// Передача журнала в PickRequisitionBO; при успехе сессия получает время отправки. onCompleted вызывается
        /// всегда; об успехе говорит ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_SWPIJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "комплектации требования", "Комплектация требования передана. Требование: " + procData.DocID + "." + procData.InfoStr, () =>
            {
                // The log is read in scan order (isAsc true) and each row keeps its barcode,
                // quantities, scan time, packing list and mark.
                SmtLogORSH[] log = GetLog(procData.GUID, true).Select(r => new SmtLogORSH(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.DocPK, r.Mark)).ToArray();
                // The answer is expected as a success flag and a text.
                return TerminalNetConnector.ExecuteBO(BO, "SendRequisitionPicking", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.DocID, procData.StartTime, procData.EndTime, log);
            }, isShowMessage, onCompleted);
        }
    }
}
