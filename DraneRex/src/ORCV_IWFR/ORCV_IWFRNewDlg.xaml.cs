/*
 * Lists receiving documents (orders to a supplier and transfer notes) and starts or continues the
 * receiving of one of them. GetDocs loads documents into _docs, and ShowRows shows those that
 * IsMatch accepts under _filter. A scan, or a number picked in ORCV_IWFRAddDlg, skips the list and
 * goes straight to StartDoc. StartDoc checks rights and then either continues the document's job
 * or, after asking, deletes the other jobs and lets LoadDoc fetch the document. A transfer makes
 * its job at once, while an order goes through ORCV_IWFRAddMultiORDlg, which calls StartOR back.
 * ORCV_IWFRModel.Jobs is re-read after each job is created, deleted or closed, so the Continue
 * button follows it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.IWFR;
using DraneRex.Objects;
using DraneRex.ORCV;
using DraneRex.Server;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// Список документов приёма поставки: заказы поставщику и накладные на перемещение, загруженные с сервера
    /// (ORCV_IWFRLoadDlg) и отобранные фильтром (ORCV_IWFRFilterDlg), или найденные по номеру (ORCV_IWFRAddDlg).
    /// Выбранный документ начинает приём по заказу (одному или группе, ORCV_IWFRAddMultiORDlg) или приём
    /// перемещения; незавершённый приём продолжается.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCV_IWFRNewDlg : ContentPage
    {
        private readonly ORCVModel _orcvModel;
        private readonly IWFRModel _iwfrModel;
        /// <summary>
        /// Every document loaded by GetDocs, unfiltered; DocRows shows only those that IsMatch
        /// accepts, so a changed filter re-filters this list without asking the server again.
        /// </summary>
        private List<Smt_Doc> _docs = new List<Smt_Doc>();
        private Smt_ORCVIWFRFilter _filter = Smt_ORCVIWFRFilter.GetDefaultFilter();
        private Smt_Doc _selected;
        /// <summary>
        /// Set only while the add dialog is open, so CloseAddDlg pops it once and does nothing at
        /// other times.
        /// </summary>
        private ORCV_IWFRAddDlg _addDlg;

        public ORCV_IWFRModel ORCV_IWFRModel { get; }

        public MainModel MainModel => ORCV_IWFRModel.MainModel;

        public ObservableCollection<Smt_Doc> DocRows
        {
            // Gives null if the list holds anything but an ObservableCollection.
            get { return RowsView.ItemsSource as ObservableCollection<Smt_Doc>; }
            set { RowsView.ItemsSource = value; }
        }

        public ORCV_IWFRNewDlg(ORCV_IWFRModel model)
        {
            ORCV_IWFRModel = model;
            InitializeComponent();
            _orcvModel = new ORCVModel(MainModel, this);
            _iwfrModel = new IWFRModel(MainModel, this);
            // A job closed in either process makes the page re-read Jobs and redraw the list,
            // which also updates the Continue button.
            _orcvModel.JobClosed += OnJobClosed;
            _iwfrModel.JobClosed += OnJobClosed;
            // Orders and transfers are shown by default only when the user has the right to
            // receive them; the filter dialog can change these flags later.
            _filter.IsByOR = MainModel.IsRight(SmtRights.ORCV, "ORCV");
            _filter.IsByIW = MainModel.IsRight(SmtRights.IWFR, "IWFR");
            // _docs is still empty here, so the list stays empty until documents are loaded; the
            // call only sets the filter caption and the Continue button.
            ShowRows();
        }

        /// <summary>Продолжить незавершённый приём (первую из сессий); false - сессий нет</summary>
        public bool ContinueJob()
        {
            // Only the first job is continued; StartDoc moves the job it wants to the front before
            // it calls here.
            Smt_Job job = ORCV_IWFRModel.Jobs.FirstOrDefault();
            if (job is Smt_ORCVJob orcvJob)
                _orcvModel.ContinueORCV(orcvJob);
            else if (job is Smt_IWFRJob iwfrJob)
                _iwfrModel.ContinueIWFR(iwfrJob);
            return job != null;
        }

        private void OnJobClosed(object sender, bool isDeleted)
        {
            ORCV_IWFRModel.GetJobsDB();
            ShowRows();
        }

        private void ShowRows()
        {
            // A new collection drops the list's selection, so _selected is cleared with it;
            // otherwise Start could begin a document that is no longer shown.
            DocRows = new ObservableCollection<Smt_Doc>(_docs.Where(IsMatch));
            _selected = null;
            FilterLB.Text = "Фильтр: " + _filter.GetDescription();
            btContinue.IsVisible = ORCV_IWFRModel.Jobs.Count > 0;
        }

        /// <summary>The filter's document fields; the goods of a document are not known before it is received.</summary>
        private bool IsMatch(Smt_Doc doc)
        {
            // Orders are matched on supplier and state, transfers on the source location, and a
            // type whose flag is off matches nothing. With ORState set to Ordered an order must be
            // in DocState.Store; any state other than All or Ordered requires DocState.Accepted.
            bool byType = doc.IsOR
                ? _filter.IsByOR && Contains(doc.ClientName, _filter.SupplierName)
                    && (_filter.ORState == (int)ScORCVStatus.All || doc.DocState == (_filter.ORState == (int)ScORCVStatus.Ordered ? (int)DocState.Store : (int)DocState.Accepted))
                : _filter.IsByIW && Contains(doc.LocFromName, _filter.LocFromName);
            // DateTime.MinValue marks a date bound as unset. Comparing .Date ignores the time, so
            // a document made at 17:40 on the day of DateDocTo still passes.
            return byType && Contains(doc.ID, _filter.DocName)
                && (_filter.DateDoc == DateTime.MinValue || doc.CreatedAt.Date == _filter.DateDoc.Date)
                && (_filter.DateDocFrom == DateTime.MinValue || doc.CreatedAt.Date >= _filter.DateDocFrom.Date)
                && (_filter.DateDocTo == DateTime.MinValue || doc.CreatedAt.Date <= _filter.DateDocTo.Date);
        }

        private static bool Contains(string text, string part)
        {
            // An empty part matches everything and a null text counts as empty; the match ignores
            // case, so part "ab" is found in "xABy".
            return string.IsNullOrEmpty(part) || (text ?? string.Empty).IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            // Becomes null when the list loses its selection, since the cast of null gives null.
            _selected = e.SelectedItem as Smt_Doc;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The load dialog calls back with isAddDoc; when it is true, the add dialog is opened
            // after the load dialog has been popped.
            Navigation.PushModalAsync(new ORCV_IWFRLoadDlg(this, (sndr, isAddDoc) =>
            {
                Navigation.PopModalAsync();
                if (isAddDoc)
                {
                    _addDlg = new ORCV_IWFRAddDlg(this, MainModel, (sndr1, doc) =>
                    {
                        CloseAddDlg();
                        // Item1 is the document number and Item2 its type, as StartDoc takes them;
                        // a null or numberless result only closes the dialog.
                        if (doc != null && !string.IsNullOrEmpty(doc.Item1))
                            StartDoc(doc.Item1, doc.Item2);
                    });
                    Navigation.PushModalAsync(_addDlg);
                }
            }));
        }

        private void CloseAddDlg()
        {
            if (_addDlg != null)
            {
                Navigation.PopModalAsync();
                _addDlg = null;
            }
        }

        private void OnFilter(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ORCV_IWFRFilterDlg(MainModel, _filter, (sndr, filter) =>
            {
                Navigation.PopModalAsync();
                if (filter == null)
                    return;
                _filter = filter;
                // The scanned barcode is taken out of the filter before the filter is kept, so
                // later filter dialogs do not get it again; it is scanned after the rows are
                // redrawn.
                string scanned = filter.ScannedFullDoc;
                filter.ScannedFullDoc = string.Empty;
                ShowRows();
                if (!string.IsNullOrEmpty(scanned))
                    OnScan(this, scanned);
            }));
        }

        private void OnContinue(object sender, EventArgs e)
        {
            ContinueJob();
        }

        private void OnStart(object sender, EventArgs e)
        {
            if (_selected == null)
                MessageBox.Show("Выберите документ", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
                StartDoc(_selected.ID, _selected.DocType);
        }

        /// <summary>
        /// Documents to receive at the user's location created in the last deltaDays (OrderReceiveBO.GetDocs). It runs
        /// after the calling dialog has closed.
        /// </summary>
        public void GetDocs(int deltaDays, bool isOR, bool isIW, int closedORType)
        {
            // If the server cannot be reached nothing is loaded, and _docs keeps its earlier
            // documents.
            Device.BeginInvokeOnMainThread(() => MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                    return;
                ModalWorker.Run<object[], SmtDocEx[]>("Загрузка документов приёма с сервера приложений",
                    new object[] { MainModel.UserData.LocationId, deltaDays, isOR, isIW, closedORType }, (sndr1, ev) =>
                    {
                        // Runs on the worker. A null result, or a first element of another type,
                        // becomes an empty array, which later brings up the not-found message.
                        object[] res = TerminalNetConnector.ExecuteBO(ORCV_IWFRModel.BO, "GetDocs", new[] { typeof(SmtDocEx[]), typeof(string) }, ev.Argument);
                        ev.Result = res?[0] as SmtDocEx[] ?? new SmtDocEx[0];
                    }, (sndr1, ev) =>
                    {
                        if (ev.Error != null)
                        {
                            ErrorHandler.Report(ev.Error);
                            return;
                        }
                        // A cancelled load leaves the list as it was.
                        if (ev.Cancelled)
                            return;
                        // The loaded documents replace the earlier list rather than being added to
                        // it.
                        _docs = ev.Result.Select(SmtDocEx.ConvertTo).ToList();
                        ShowRows();
                        if (_docs.Count == 0)
                            MessageBox.Show("Документы не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    });
            }));
        }

        /// <summary>Загрузка документов удаляет незавершённый приём, если пользователь согласен</summary>
        public void IsDelORCV_IWFRsAndLoad(int deltaDays, bool isOR, bool isIW, int closedORType)
        {
            // Only Yes deletes the jobs and loads; No neither deletes nor loads.
            MessageBox.Show("Незавершённый приём поставки будет удалён. Продолжать?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                {
                    DeleteJobs();
                    GetDocs(deltaDays, isOR, isIW, closedORType);
                }
            });
        }

        private void DeleteJobs()
        {
            foreach (Smt_Job job in ORCV_IWFRModel.Jobs)
            {
                // Any job that is not an order job is deleted as a transfer job.
                if (job is Smt_ORCVJob)
                    _orcvModel.DeleteProcDB(job.GUID);
                else
                    _iwfrModel.DeleteProc(job.GUID);
            }
            // Jobs is read again from the database instead of being cleared, so Jobs and the
            // Continue button match what the database now holds.
            ORCV_IWFRModel.GetJobsDB();
            ShowRows();
        }

        /// <summary>Orders, then transfers whose number contains idPart (isExact: equals it): (number, type).</summary>
        public void FindAndGetDoc(string idPart, bool isExact, EventHandler<Tuple<string, string>[]> onFound)
        {
            // The two searches run one after the other: the transfer search starts in the order
            // search's callback, and onFound is called from the transfer search's callback with
            // orders first. A null answer counts as no documents.
            var found = new List<Tuple<string, string>>();
            MainModel.FindDocsSRV(idPart, "OR", "ORCV", (sndr, idsOR) =>
            {
                found.AddRange((idsOR ?? new string[0]).Where(id => IsFound(id, idPart, isExact)).Select(id => Tuple.Create(id, "OR")));
                MainModel.FindDocsSRV(idPart, "IW", "IWFR", (sndr1, idsIW) =>
                {
                    found.AddRange((idsIW ?? new string[0]).Where(id => IsFound(id, idPart, isExact)).Select(id => Tuple.Create(id, "IW")));
                    onFound(this, found.ToArray());
                });
            });
        }

        public void FindAndGetDocEx(string idPart, bool isExact, EventHandler<SmtDocEx[]> onFound)
        {
            var found = new List<SmtDocEx>();
            MainModel.FindDocsExSRV(idPart, "OR", "ORCV", (sndr, docsOR) =>
            {
                // Same order of searches as FindAndGetDoc, with whole document records instead of
                // (number, type) pairs.
                found.AddRange((docsOR ?? new SmtDocEx[0]).Where(d => IsFound(d.ID, idPart, isExact)));
                MainModel.FindDocsExSRV(idPart, "IW", "IWFR", (sndr1, docsIW) =>
                {
                    found.AddRange((docsIW ?? new SmtDocEx[0]).Where(d => IsFound(d.ID, idPart, isExact)));
                    onFound(this, found.ToArray());
                });
            });
        }

        internal static bool IsFound(string id, string idPart, bool isExact)
        {
            // Without isExact every id the server returned is kept; with it, only an id equal to
            // idPart ignoring case, so for "123" the id "1234" is dropped.
            return !isExact || string.Equals(id, idPart, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A document barcode "OR|number" or "IW|number" starts the receiving of that document.</summary>
        public void OnScan(object sender, string barcode)
        {
            // A scan made while the add dialog is open closes that dialog first.
            CloseAddDlg();
            string bc = (barcode ?? string.Empty).Trim();
            // The first two characters are the type only when the third is '|' and a number
            // follows. " or|5521 " gives type "OR" and number "5521", while "OR|" alone fails the
            // length test and gets the warning.
            string prefix = bc.Length > 3 && bc[2] == '|' ? bc.Substring(0, 2).ToUpper() : string.Empty;
            if (prefix == "OR" || prefix == "IW")
                StartDoc(bc.Substring(3), prefix);
            else
                MessageBox.Show("Штрихкод \"" + bc + "\" не соответствует документам заказ поставщику или накладной на перемещение", "Предупреждение",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The document's unfinished job is continued; another unfinished job is deleted first when the user agrees.
        /// </summary>
        private void StartDoc(string docId, string docType)
        {
            // Any type other than "OR" is checked against the transfer right.
            if (docType == "OR" ? !MainModel.IsRight(SmtRights.ORCV, "ORCV") : !MainModel.IsRight(SmtRights.IWFR, "IWFR"))
            {
                MessageBox.Show("Нет прав на " + (docType == "OR" ? "приём по заказу" : "приём перемещения"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // An order job can hold several orders, so it matches when any of them has this
            // number; a transfer job matches on its single DocID.
            Smt_Job job = ORCV_IWFRModel.Jobs.FirstOrDefault(j => j is Smt_ORCVJob orcvJob ? orcvJob.Orders.Any(o => o.ID == docId) : ((Smt_IWFRJob)j).DocID == docId);
            if (job != null)
            {
                // Moving the job to the front lets ContinueJob, which takes the first job,
                // continue this one.
                ORCV_IWFRModel.Jobs.Remove(job);
                ORCV_IWFRModel.Jobs.Insert(0, job);
                ContinueJob();
            }
            else if (ORCV_IWFRModel.Jobs.Count > 0)
                MessageBox.Show(string.Format("Имеется незавершённый приём поставки. Удалить его и начать приём документа {0}?", docId), "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            DeleteJobs();
                            LoadDoc(docId, docType);
                        }
                    });
            else
                LoadDoc(docId, docType);
        }

        private void LoadDoc(string docId, string docType)
        {
            // A transfer makes its job at once; an order opens ORCV_IWFRAddMultiORDlg with the
            // first order fetched, and the orders to receive are chosen there before it calls
            // StartOR.
            if (docType == "IW")
                _iwfrModel.GetIWSRV(docId, (sndr, res) =>
                {
                    if (res != null)
                        StartJob(() => _iwfrModel.CreateJob(res));
                });
            else
                _orcvModel.GetORSRV(new[] { docId }, (sndr, res) =>
                {
                    if (res != null)
                        Navigation.PushModalAsync(new ORCV_IWFRAddMultiORDlg(this, ORCVModel.GetOrders(res)[0]));
                });
        }

        /// <summary>Приём по заказу или группе заказов, выбранных в ORCV_IWFRAddMultiORDlg (диалог закрывается)</summary>
        public void StartOR(string[] ids)
        {
            // The multi-order dialog is popped even when it returns null ids, in which case no job
            // is made.
            Navigation.PopModalAsync();
            if (ids != null)
                _orcvModel.GetORSRV(ids, (sndr, res) =>
                {
                    if (res != null)
                        StartJob(() => _orcvModel.CreateJob(res));
                });
        }

        private void StartJob(Action create)
        {
            // Jobs is re-read after the job is created so that the Continue button and StartDoc
            // see it.
            create();
            ORCV_IWFRModel.GetJobsDB();
            ShowRows();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true keeps the system from handling the back press; the model pops this
            // page instead.
            ORCV_IWFRModel.Close();
            return true;
        }
    }
}
