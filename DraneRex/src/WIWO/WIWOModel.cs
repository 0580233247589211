using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.WIWO
{
    /// <summary>
    /// Model of the free count: the job row of STJobWIWO with its header (operation, price type,
    /// client, zone, destination location, order), the lists the header is chosen from, the
    /// attachments of the job and the sending of the count to the server as a document.
    /// </summary>
    public class WIWOModel : PROCJobModel<Smt_WIWOJob>
    {
        /// <summary>Системные операции подсчёта (коды операций Smt_WIWOJob)</summary>
        private static readonly Smt_Operation[] SysOperations =
        {
            new Smt_Operation { ID = 1, Title = "Продажа" },
            new Smt_Operation { ID = 2, Title = "Возврат от покупателя" },
            new Smt_Operation { ID = 4, Title = "Перемещение" },
            new Smt_Operation { ID = 5, Title = "Перемещение в резерв" },
            new Smt_Operation { ID = 12, Title = "Выпуск продукции" },
            new Smt_Operation { ID = 13, Title = "Списание в производство" },
            new Smt_Operation { ID = 18, Title = "Переработка" },
            new Smt_Operation { ID = -3, Title = "Упаковка" },
            new Smt_Operation { ID = -2, Title = "Заказ клиента" }
        };

        public override string BO
        {
            get { return "WaysInWaysOutBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "WIWO"; }
        }

        public override string PROCNAME
        {
            get { return "Произвольный подсчёт"; }
        }

        /// <summary>Цеха (зоны производства) сервера</summary>
        public SmtProductZone[] ProdZones { get; private set; }

        public bool IsProdZonesLoaded { get { return ProdZones != null; } }

        /// <summary>Операции производства выбирают цех</summary>
        public bool IsProdZones { get { return true; } }

        /// <summary>Места хранения для перемещения загружены с сервера</summary>
        public bool IsLoc { get { return MainModel.GetLocationsDB(true).Count > 0; } }

        /// <summary>Продажа с видом цены и контрагентом: сервер передал виды цен</summary>
        public bool IsSaleExt { get { return GetPriceTypes().Count > 0; } }

        private string InsDocComment { get { return ServiceFunc.GetInsDocComment(SHORT_PROCNAME, ProcData.GUID); } }

        public WIWOModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// The job table holds at most one count: it is continued, otherwise the operations, price
        /// types and locations are read from the server and a new count is made.
        /// </summary>
        public void Start()
        {
            StartFirstJob(job => ContinueWIWO(), () => MainModel.GetUserOperationsSRV(BO, (sndr1, ops) =>
                MainModel.GetPriceTypesSRV(BO, (sndr2, types) =>
                    MainModel.GetLocationsSRV(BO, (sndr3, ev3) => NewJob()))));
        }

        /// <summary>A new count starts with the first operation of the list.</summary>
        private void NewJob()
        {
            ProcData = new Smt_WIWOJob();
            PROCModelCreate.InitJob(ProcData, MainModel);
            ProcData.StartTime = DateTime.MinValue;
            Smt_Operation oper = GetOperations()[0];
            ProcData.OperID = oper.ID;
            ProcData.OperName = oper.Title;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("INSERT INTO STJobWIWO (JobID, GUID, LocID, LocName, DataBase, User, OperID, OperName, UserOp, UserOpName, " +
                    "PriceTypeID, PriceTypeName, ClientID, ClientName, ZoneID, ZoneName, LocToID, LocToName, OrderNum, ProcessID) " +
                    "values (0, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, '')",
                    ProcData.GUID, ProcData.LocID, ProcData.LocName, ProcData.DataBase, ProcData.User, ProcData.OperID, ProcData.OperName,
                    ProcData.UserOp, ProcData.UserOpName, ProcData.PriceTypeID, ProcData.PriceTypeName, ProcData.ClientID, ProcData.ClientName,
                    ProcData.ZoneID, ProcData.ZoneName, ProcData.LocToID, ProcData.LocToName, ProcData.OrderNum);
            MainModel.SaveToTerminalLog(3, ProcData.InfoStr);
            ContinueWIWO();
        }

        private void ContinueWIWO()
        {
            ShowContinueDlg(ProcData, () => new WIWOContinueDlg(this));
        }

        /// <summary>The system operations, each followed by the user operations of the server made on it.</summary>
        public List<Smt_Operation> GetOperations()
        {
            List<Smt_UserOp> userOps;
            using (var conn = new SQLiteConn(DB.DBPath))
                userOps = conn.Query<Smt_UserOp>("SELECT ID, Title, SysOp FROM STUserOp ORDER BY ID");
            var opers = new List<Smt_Operation>();
            foreach (Smt_Operation oper in SysOperations)
            {
                opers.Add(new Smt_Operation { ID = oper.ID, Title = oper.Title });
                opers.AddRange(userOps.Where(u => u.SysOp == oper.ID).Select(u => new Smt_Operation { ID = oper.ID, Title = oper.Title, UserOp = u }));
            }
            return opers;
        }

        public List<Smt_PriceType> GetPriceTypes()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<Smt_PriceType>("SELECT ID, Name FROM STPriceType ORDER BY ID");
        }

        public void SetProdZonesData(SmtProductZone[] zones)
        {
            ProdZones = zones;
        }

        /// <summary>Запись заголовка подсчёта в базу</summary>
        public void UpdateHeader()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobWIWO SET OperID = ?, OperName = ?, UserOp = ?, UserOpName = ?, PriceTypeID = ?, PriceTypeName = ?, " +
                    "ClientID = ?, ClientName = ?, ZoneID = ?, ZoneName = ?, LocToID = ?, LocToName = ?, OrderNum = ? WHERE GUID = ?",
                    ProcData.OperID, ProcData.OperName, ProcData.UserOp, ProcData.UserOpName, ProcData.PriceTypeID, ProcData.PriceTypeName,
                    ProcData.ClientID, ProcData.ClientName, ProcData.ZoneID, ProcData.ZoneName, ProcData.LocToID, ProcData.LocToName,
                    ProcData.OrderNum, ProcData.GUID);
        }

        /// <summary>Вложения подсчёта; IsChecked - вложение передано на сервер</summary>
        public List<ListItem> GetInsDocs()
        {
            ProcData.InsertedDocs = MainModel.InsertionDocGet(InsDocComment, null)
                .Select(d => new ListItem(d.Path, Path.GetFileName(d.Path)) { IsChecked = d.IsSended }).ToList();
            return ProcData.InsertedDocs;
        }

        public void AddInsDoc(string path)
        {
            MainModel.InsertionDocNew(path, InsDocComment);
        }

        public void DelInsDoc(string path)
        {
            MainModel.InsertionDocDelete(path, InsDocComment);
        }

        /// <summary>The count, its log, packing lists and attachments</summary>
        public void DeleteProcDB(string guid)
        {
            MainModel.InsertionDocsDelete(ServiceFunc.GetInsDocComment(SHORT_PROCNAME, guid));
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogWIWO WHERE GUID = ?", guid);
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcType = 'WIWO'");
                conn.Execute("DELETE FROM STJobWIWO WHERE GUID = ?", guid);
            }
            ProcData = null;
        }

        /// <summary>
        /// Sends the header and the log to the server's WaysInWaysOutBO, which makes a document of
        /// them; on success the job keeps the send time and the document number (ProcessID) the
        /// attachments are sent to. onCompleted runs in every case: the caller tells success by
        /// ProcData.IsSended. isShowMessage shows the server's answer after a successful send.
        /// </summary>
        public void SendProcessDataSRV(Smt_WIWOJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(this, EventArgs.Empty);
                    return;
                }
                ModalWorker.Run<Smt_WIWOJob, object[]>("Передача данных произвольного подсчёта на сервер приложений", procData, (sndr1, ev) =>
                {
                    SmtLogWIWO[] log;
                    using (var conn = new SQLiteConn(DB.DBPath))
                        log = conn.Query<WIWOLogRow>(WIWOProcModel.LogSelect, procData.GUID)
                            .Select(r => new SmtLogWIWO(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode, r.QuantityReading, r.TimeScan,
                                r.TimeFitness, r.Comment, r.DocPK, r.Mark, r.AlcoMark)).ToArray();
                    object[] res = TerminalNetConnector.ExecuteBO(BO, "SendWaysInWaysOutData", new[] { typeof(bool), typeof(string), typeof(string) },
                        procData.GUID, procData.StartTime, procData.EndTime, procData.OperID, procData.UserOp, procData.LocToID, procData.ZoneID,
                        procData.PriceTypeID, procData.ClientID, procData.OrderNum, log);
                    if (res == null || res[0] == null || !Convert.ToBoolean(res[0]))
                        throw new BaseException("Сервер не принял данные произвольного подсчёта.\n" + (res?[1] ?? string.Empty));
                    ev.Result = res;
                }, (sndr1, ev) =>
                {
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                        return;
                    }
                    if (ev.Cancelled)
                    {
                        onCompleted(this, EventArgs.Empty);
                        return;
                    }
                    procData.SendTime = DateTime.Now;
                    procData.ProcessID = Convert.ToString(ev.Result[2]);
                    using (var conn = new SQLiteConn(DB.DBPath))
                        conn.Execute("UPDATE STJobWIWO SET SendTime = ?, ProcessID = ? WHERE GUID = ?", procData.SendTime, procData.ProcessID, procData.GUID);
                    MainModel.SaveToTerminalLog(3, "Передан " + procData.InfoStr);
                    if (isShowMessage)
                        MessageBox.Show(Convert.ToString(ev.Result[1]), PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                    else
                        onCompleted(this, EventArgs.Empty);
                });
            });
        }
    }
}
