using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.IWTO;
using DraneRex.Objects;
using DraneRex.ORSH;
using DraneRex.Server;

namespace DraneRex.ORSH_IWTO
{
    /// <summary>
    /// Entry of the shipping: an unfinished job of ORSH (customer or supplier order) or IWTO
    /// (warehouse requisition) is continued; otherwise the documents dialog opens, and the
    /// document chosen there (or scanned) is read from the server and starts ORSH or IWTO.
    /// </summary>
    public class ORSH_IWTOModel
    {
        private ORSH_IWTONewDlg _newDlg;

        public MainModel MainModel { get; private set; }

        /// <summary>Страница, поверх которой открываются диалоги отгрузки</summary>
        public ContentPage ParentDlg { get; private set; }

        /// <summary>Незавершённые задания отгрузки (ORSH и IWTO)</summary>
        public List<Smt_Job> Jobs { get; private set; }

        public ORSHModel ORSHModel { get; private set; }

        public IWTOModel IWTOModel { get; private set; }

        public string BO
        {
            get { return ORSHModel.BO; }
        }

        public ORSH_IWTOModel(MainModel model, ContentPage parent)
        {
            MainModel = model;
            ParentDlg = parent;
            ORSHModel = new ORSHModel(model, parent);
            IWTOModel = new IWTOModel(model, parent);
            ORSHModel.JobClosed += OnJobClosed;
            IWTOModel.JobClosed += OnJobClosed;
        }

        public List<Smt_Job> GetJobsDB()
        {
            Jobs = ORSHModel.GetJobsDB().Concat(IWTOModel.GetJobsDB()).ToList();
            return Jobs;
        }

        public void Start()
        {
            GetJobsDB();
            if (!ContinueJob())
                OpenNewDlg();
        }

        /// <summary>
        /// A document barcode (OC|ID|date, SO|ID|date) starts its shipping at once; any other text
        /// is looked for among the documents.
        /// </summary>
        public void StartByNum(string barcode)
        {
            GetJobsDB();
            if (ContinueJob())
                return;
            OpenNewDlg();
            _newDlg.OnScan(this, barcode);
        }

        /// <summary>The first unfinished job goes on (its continue dialog); false when there is none.</summary>
        private bool ContinueJob()
        {
            var orsh = ORSHModel.GetJobs().FirstOrDefault();
            if (orsh != null)
            {
                ORSHModel.ContinueJob(orsh);
                return true;
            }
            var iwto = IWTOModel.GetJobs().FirstOrDefault();
            if (iwto != null)
            {
                IWTOModel.ContinueJob(iwto);
                return true;
            }
            return false;
        }

        /// <summary>A deleted job leaves the user with the documents to choose another one.</summary>
        private void OnJobClosed(object sender, bool isDeleted)
        {
            GetJobsDB();
            if (isDeleted && Jobs.Count == 0)
                OpenNewDlg();
        }

        private void OpenNewDlg()
        {
            if (_newDlg == null)
            {
                _newDlg = new ORSH_IWTONewDlg(this);
                ParentDlg.Navigation.PushModalAsync(_newDlg);
            }
        }

        public void CloseNewDlg()
        {
            if (_newDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _newDlg = null;
            }
        }

        /// <summary>Every unfinished job of the shipping, with its document and log</summary>
        public void DeleteJobs()
        {
            foreach (var job in ORSHModel.GetJobs())
                ORSHModel.DeleteProc(job.GUID);
            foreach (var job in IWTOModel.GetJobs())
                IWTOModel.DeleteProc(job.GUID);
            GetJobsDB();
        }

        /// <summary>
        /// The document's header, lines and goods are read from the server (OrderShippingBO.GetDoc);
        /// a requisition (SO) starts IWTO, a customer or supplier order ORSH.
        /// </summary>
        public void StartByDoc(string docType, string docID)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                    return;
                ModalWorker.Run<string, object[]>("Загрузка документа " + docID + " с сервера", docID, (sndr1, ev) =>
                {
                    object[] res = TerminalNetConnector.ExecuteBO(BO, "GetDoc",
                        new[] { typeof(SmtDocEx), typeof(SmtSpecOR[]), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]) },
                        docType, docID, MainModel.UserData.LocationId);
                    if (res == null || res.Length < 4 || !(res[0] is SmtDocEx))
                        throw new BaseException(string.Format("Документ {0} № {1} не найден на сервере", PROCModel.GetFullDocType(docType), docID));
                    MainModel.SaveCardsBD(res[2] as SmtCardRecord[], false);
                    MainModel.SaveBarcodesBD(res[3] as SmtBarCodeRecord1[], false);
                    ev.Result = res;
                }, (sndr1, ev) =>
                {
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error);
                        return;
                    }
                    if (ev.Cancelled)
                        return;
                    var doc = (SmtDocEx)ev.Result[0];
                    var spec = ev.Result[1] as SmtSpecOR[] ?? new SmtSpecOR[0];
                    _newDlg?.Close();
                    if (doc.DocType == "SO")
                        IWTOModel.ContinueJob(IWTOModel.CreateJob(doc, spec));
                    else
                        ORSHModel.ContinueJob(ORSHModel.CreateJob(doc, spec));
                    GetJobsDB();
                });
            });
        }

        /// <summary>
        /// The documents whose goods (article, name or barcode) contain text: each document's
        /// goods are read from the server (OrderShippingBO.GetDoc); onCompleted gets their IDs.
        /// </summary>
        public void FindDocsByGoodsSRV(List<Smt_Doc> docs, string text, EventHandler<HashSet<string>> onCompleted)
        {
            ModalWorker.Run<string, HashSet<string>>("Поиск товара в документах отгрузки", text, (sndr, ev) =>
            {
                var ids = new HashSet<string>();
                foreach (var doc in docs)
                {
                    object[] res = TerminalNetConnector.ExecuteBO(BO, "GetDoc",
                        new[] { typeof(SmtDocEx), typeof(SmtSpecOR[]), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]) },
                        doc.DocType, doc.ID, MainModel.UserData.LocationId);
                    var cards = res?[2] as SmtCardRecord[] ?? new SmtCardRecord[0];
                    var barcodes = res?[3] as SmtBarCodeRecord1[] ?? new SmtBarCodeRecord1[0];
                    if (cards.Any(c => Contains(c.Article, text) || Contains(c.ShortName, text)) || barcodes.Any(b => Contains(b.BarCode, text)))
                        ids.Add(doc.ID);
                }
                ev.Result = ids;
            }, (sndr, ev) =>
            {
                if (ev.Error != null)
                    ErrorHandler.Report(ev.Error);
                else if (!ev.Cancelled)
                    onCompleted(this, ev.Result);
            });
        }

        public static bool Contains(string text, string part)
        {
            return string.IsNullOrEmpty(part) || (text ?? string.Empty).IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Documents to ship of the last deltaDays days (OrderShippingBO.GetDocs): customer orders
        /// (typeOC: 0 - collected, 1 - collected and accepted, 2 - all), requisitions and supplier
        /// orders with an own client.
        /// </summary>
        public void GetDocsSRV(int deltaDays, bool isOC, bool isSO, bool isOR, int typeOC, EventHandler<SmtDocEx[]> onCompleted)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                    return;
                ModalWorker.Run<int, SmtDocEx[]>("Загрузка документов отгрузки с сервера", deltaDays, (sndr1, ev) =>
                {
                    object[] res = TerminalNetConnector.ExecuteBO(BO, "GetDocs", new[] { typeof(SmtDocEx[]), typeof(string) },
                        MainModel.UserData.LocationId, deltaDays, isOC, isSO, isOR, typeOC);
                    if (res == null || res.Length < 1)
                        throw new BaseException("Ошибка загрузки документов отгрузки с сервера");
                    ev.Result = res[0] as SmtDocEx[] ?? new SmtDocEx[0];
                }, (sndr1, ev) =>
                {
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error);
                        return;
                    }
                    if (!ev.Cancelled)
                        onCompleted(this, ev.Result);
                });
            });
        }
    }
}
