/*
 * Shows the shipping documents loaded from the server and starts shipping the one the user taps,
 * finds or scans. The whole load is kept in _docs, and ApplyFilter copies the rows that pass the
 * filter into DocRows, which the list view shows. When the filter names goods, a server search
 * narrows those rows again before they are shown. The load, filter and add dialogs open one at a
 * time through OpenSubDlg and CloseSubDlg, and a scan that is not a document barcode goes to
 * whichever of them is open. Every start goes through StartByDoc, which checks the user's right
 * before the model reads the document.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH_IWTO
{
    /// <summary>
    /// Documents of the shipping: the customer orders, requisitions and supplier orders loaded
    /// from the server (ORSH_IWTOLoadDlg), narrowed by the filter (ORSH_IWTOFilterDlg) or found by
    /// number (ORSH_IWTOAddDlg); the document chosen or scanned starts its shipping.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSH_IWTONewDlg : ContentPage
    {
        private IScanner _scanner;
        /// <summary>
        /// Holds every document of the last load; the filter only decides which of them reach
        /// DocRows, so a looser filter shows hidden rows again without loading anew.
        /// </summary>
        private List<Smt_OC> _docs = new List<Smt_OC>();
        /// <summary>
        /// The filter dialog's result replaces this object, and its description is written to
        /// FilterLB on each apply.
        /// </summary>
        private Smt_ORSH_IWTOFilter _filter = Smt_ORSH_IWTOFilter.GetDefaultFilter();
        /// <summary>
        /// The one sub-dialog open over this page, or null; while set, it blocks a second
        /// sub-dialog and the back button's close, and it receives scanned text that is not a
        /// document barcode.
        /// </summary>
        private ContentPage _subDlg;

        /// <summary>
        /// Given to the scanner so that scans reach OnScan; Close unsubscribes it.
        /// </summary>
        private event EventHandler<string> Scan;

        public ORSH_IWTOModel ORSH_IWTOModel { get; private set; }

        public MainModel MainModel
        {
            get { return ORSH_IWTOModel.MainModel; }
        }

        /// <summary>Документы, показанные по фильтру</summary>
        public ObservableCollection<Smt_OC> DocRows { get; private set; }

        public ORSH_IWTONewDlg(ORSH_IWTOModel model)
        {
            ORSH_IWTOModel = model;
            DocRows = new ObservableCollection<Smt_OC>();
            InitializeComponent();
            // DocRows is bound only here and is later only cleared and refilled, so the view
            // follows it without rebinding.
            DocsView.ItemsSource = DocRows;
            FilterLB.Text = "Фильтр: " + _filter.GetDescription();
            Scan += OnScan;
            // A null scanner leaves the page without scanning; only a non-null one is opened here
            // and closed in Close.
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();
        }

        /// <summary>The scanner is released and the dialog closed.</summary>
        public void Close()
        {
            // Close may run more than once: the scanner part runs only while a scanner is held,
            // and CloseNewDlg pops the page only while the model still holds it.
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }
            ORSH_IWTOModel.CloseNewDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the platform's own back navigation every time; the page closes
            // through Close, and only when no sub-dialog is open.
            if (_subDlg == null)
                Close();
            return true;
        }

        private void OpenSubDlg(ContentPage dlg)
        {
            // While a sub-dialog is open, a second request is ignored, so repeated taps push at
            // most one page.
            if (_subDlg != null)
                return;
            _subDlg = dlg;
            Navigation.PushModalAsync(dlg);
        }

        private void CloseSubDlg()
        {
            if (_subDlg == null)
                return;
            // Once this returns, _subDlg is null, so a callback can open the next sub-dialog right
            // after, as OnLoad does with OnAdd.
            _subDlg = null;
            Navigation.PopModalAsync();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            OpenSubDlg(new ORSH_IWTOLoadDlg(this, (sndr, isAdd) =>
            {
                CloseSubDlg();
                // When the load dialog reports true, the add dialog opens as soon as the load
                // dialog has closed.
                if (isAdd)
                    OnAdd(this, EventArgs.Empty);
            }));
        }

        private void OnFilter(object sender, EventArgs e)
        {
            OpenSubDlg(new ORSH_IWTOFilterDlg(MainModel, _filter, (sndr, filter) =>
            {
                CloseSubDlg();
                // A null result keeps the old filter, which is still applied below.
                if (filter != null)
                {
                    _filter = filter;
                    // A document barcode scanned in the filter dialog starts that document instead
                    // of filtering; the field is cleared because _filter now holds this same
                    // object, so a later apply does not start it again.
                    if (!string.IsNullOrEmpty(filter.ScannedFullDoc))
                    {
                        OnScan(this, filter.ScannedFullDoc);
                        filter.ScannedFullDoc = string.Empty;
                        return;
                    }
                }
                ApplyFilter();
            }));
        }

        private void OnAdd(object sender, EventArgs e)
        {
            OpenSubDlg(new ORSH_IWTOAddDlg(this, (sndr, doc) =>
            {
                CloseSubDlg();
                // Item1 is the document ID and Item2 its type, as FindAndGetDoc builds the pairs.
                if (doc != null && !string.IsNullOrEmpty(doc.Item1))
                    StartByDoc(doc.Item2, doc.Item1);
            }));
        }

        private void OnSelectDoc(object sender, SelectedItemChangedEventArgs e)
        {
            var doc = e.SelectedItem as Smt_OC;
            if (doc == null)
                return;
            // Resetting the selection lets the same row be tapped again; the reset raises this
            // handler with null, which the check above ignores.
            DocsView.SelectedItem = null;
            StartByDoc(doc.DocType, doc.ID);
        }

        /// <summary>A document barcode DocType|ID|date (OC, SO) starts the shipping of that document.</summary>
        public void OnScan(object sender, string barcode)
        {
            // Example: "so|A17|x\n" trims to "so|A17|x", splits into three parts, and starts
            // document A17 as type SO; only the first two parts are used.
            string bc = SafeString.AvoidNull(barcode).Trim('\n', ' ', '\0');
            string[] parts = bc.Split('|');
            if (parts.Length >= 2 && (parts[0].ToUpper() == "OC" || parts[0].ToUpper() == "SO"))
            {
                // A document barcode closes any open sub-dialog first; CloseSubDlg does nothing
                // when none is open.
                CloseSubDlg();
                StartByDoc(parts[0].ToUpper(), parts[1]);
                return;
            }
            // Other text is a search value for the open filter or add dialog; with neither open it
            // is rejected with a warning.
            if (_subDlg is ORSH_IWTOFilterDlg filterDlg)
                filterDlg.SetBarcode(bc);
            else if (_subDlg is ORSH_IWTOAddDlg addDlg)
                addDlg.SetDocID(bc);
            else
                MessageBox.Show("Штрихкод \"" + bc + "\" не соответствует документам заказ от клиента или складское требование",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>Shipping a document needs the right of its process.</summary>
        private void StartByDoc(string docType, string docID)
        {
            // Only SO needs the IWTO right; OC and OR both need the ORSH right.
            bool isIWTO = docType == "SO";
            if (isIWTO ? !MainModel.IsRight(SmtRights.IWTO, "IWTO") : !MainModel.IsRight(SmtRights.ORSH, "ORSH"))
            {
                MessageBox.Show("Нет прав на отгрузку по документу " + PROCModel.GetFullDocType(docType).ToLower(), "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ORSH_IWTOModel.StartByDoc(docType, docID);
        }

        /// <summary>Unfinished jobs are deleted, once the user agrees, before new documents are loaded.</summary>
        public void IsDelORSH_IWTOsAndLoad(int deltaDays, bool isOC, bool isSO, bool isOR)
        {
            MessageBox.Show("Незавершённые задания отгрузки будут удалены. Продолжать?", "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev != DialogResult.Yes)
                        return;
                    // DeleteJobs also rereads the job list; the customer order kind to load comes
                    // from the user settings, not from a parameter.
                    ORSH_IWTOModel.DeleteJobs();
                    GetDocs(deltaDays, isOC, isSO, isOR, UserSettings.ORSH_IWTO.GetClosedOCType());
                });
        }

        public void GetDocs(int deltaDays, bool isOC, bool isSO, bool isOR, int typeOCLoading)
        {
            ORSH_IWTOModel.GetDocsSRV(deltaDays, isOC, isSO, isOR, typeOCLoading, (sndr, docs) =>
            {
                // Each load replaces the previous rows entirely.
                _docs = docs.Select(ToRow).ToList();
                ApplyFilter();
                // The warning is for an empty load, not for a filter that hides every row.
                if (_docs.Count == 0)
                    MessageBox.Show("Документы не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            });
        }

        /// <summary>Документ для списка отгрузки</summary>
        private static Smt_OC ToRow(SmtDocEx doc)
        {
            // LocName is filled from the destination name, the same as LocToName; null names
            // become empty strings.
            return new Smt_OC()
            {
                ID = doc.ID,
                DocType = doc.DocType,
                DocState = doc.DocState,
                CreatedAt = doc.CreateDate,
                ClientName = doc.ClientName ?? string.Empty,
                DocSum = doc.DocSum,
                SupplyDate = doc.SupplyDate,
                SupplyTime = doc.SupplyTime.ToString(),
                LocFromName = doc.LocFromName ?? string.Empty,
                LocToName = doc.LocToName ?? string.Empty,
                LocName = doc.LocToName ?? string.Empty,
            };
        }

        /// <summary>
        /// The documents loaded that pass the filter: kind, number, client, place of delivery and
        /// date, and the goods of their lines when the filter names them.
        /// </summary>
        private void ApplyFilter()
        {
            // Filtering always starts from the full load, so each apply can both hide and show
            // rows.
            var docs = _docs.Where(IsInFilter).ToList();
            FilterLB.Text = "Фильтр: " + _filter.GetDescription();
            // With no goods text, or no rows left, no server call is made; otherwise each
            // remaining document is read with its own GetDoc call, and on an error or cancel
            // DocRows keeps its earlier rows.
            if (string.IsNullOrEmpty(_filter.TextGood) || docs.Count == 0)
            {
                ShowDocs(docs);
                return;
            }
            ORSH_IWTOModel.FindDocsByGoodsSRV(docs.Cast<Smt_Doc>().ToList(), _filter.TextGood, (sndr, ids) =>
                ShowDocs(docs.Where(d => ids.Contains(d.ID))));
        }

        private void ShowDocs(IEnumerable<Smt_OC> docs)
        {
            DocRows.Clear();
            foreach (var doc in docs)
                DocRows.Add(doc);
        }

        private bool IsInFilter(Smt_OC doc)
        {
            // A document of a kind the filter switches off is dropped first.
            if ((doc.IsOC && !_filter.IsByOC) || (doc.IsSO && !_filter.IsBySO) || (doc.IsOR && !_filter.IsByOR))
                return false;
            if (!ORSH_IWTOModel.Contains(doc.ID, _filter.DocName))
                return false;
            // Requisitions skip the client check, and only requisitions are checked against the
            // place of delivery.
            if (!doc.IsSO && !ORSH_IWTOModel.Contains(doc.ClientName, _filter.ClientName))
                return false;
            // StateOC 0 keeps only accepted customer orders; any other value keeps every state.
            if (doc.IsOC && _filter.StateOC == 0 && doc.DocState != (int)DocState.Accepted)
                return false;
            if (doc.IsSO && !ORSH_IWTOModel.Contains(doc.LocToName, _filter.LocToName))
                return false;
            // Dates are compared by day only; a set DateDoc overrides the range, and each unset
            // end of the range (MinValue) is left open.
            DateTime date = doc.CreatedAt.Date;
            if (_filter.DateDoc != DateTime.MinValue)
                return date == _filter.DateDoc.Date;
            return (_filter.DateDocFrom == DateTime.MinValue || date >= _filter.DateDocFrom.Date)
                && (_filter.DateDocTo == DateTime.MinValue || date <= _filter.DateDocTo.Date);
        }

        /// <summary>Customer orders (OC) and requisitions (SO) whose number contains docNo, as pairs (ID, type).</summary>
        public void FindAndGetDoc(string docNo, bool isExact, EventHandler<Tuple<string, string>[]> onFound)
        {
            // The requisition search runs inside the customer orders' callback, so onFound gets
            // one array, customer orders first; isExact keeps only IDs equal to docNo.
            MainModel.FindDocsSRV(docNo, "OC", "ORSH", (sndr, oc) =>
                MainModel.FindDocsSRV(docNo, "SO", "IWTO", (sndr1, so) =>
                {
                    var docs = (oc ?? new string[0]).Select(id => Tuple.Create(id, "OC"))
                        .Concat((so ?? new string[0]).Select(id => Tuple.Create(id, "SO")))
                        .Where(d => !isExact || d.Item1 == docNo).ToArray();
                    onFound(this, docs);
                }));
        }

        /// <summary>Customer orders (OC) and requisitions (SO) whose number contains docNo, with their headers.</summary>
        public void FindAndGetDocEx(string docNo, bool isExact, EventHandler<SmtDocEx[]> onFound)
        {
            // Same order as FindAndGetDoc, but with headers; a null result from either search
            // counts as empty.
            MainModel.FindDocsExSRV(docNo, "OC", "ORSH", (sndr, oc) =>
                MainModel.FindDocsExSRV(docNo, "SO", "IWTO", (sndr1, so) =>
                {
                    var docs = (oc ?? new SmtDocEx[0]).Concat(so ?? new SmtDocEx[0])
                        .Where(d => !isExact || d.ID == docNo).ToArray();
                    onFound(this, docs);
                }));
        }
    }
}
