/*
 * Picking-order list. It shows this device's sessions first, then orders fetched from the server
 * for a day range and filter that have no session yet. A row tap, a scanned "OC|…"/"SO|…" barcode
 * or the load and filter dialogs all end in OpenDoc. OpenDoc continues an existing session or
 * loads the order into a new one. The scanner is opened in the constructor and released on Back.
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

namespace DraneRex.OCPI
{
    /// <summary>
    /// Список заказов комплектации: сессии устройства и заказы, загруженные с сервера за несколько дней (по фильтру),
    /// найденные по номеру или по отсканированному штрихкоду документа. Выбранный заказ открывается в сессии.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPINewDlg : ContentPage
    {
        private IScanner _scanner;
        /// <summary>
        /// Handed to GetScanner as the callback; OnScan is subscribed before the scanner is
        /// created, so early scans are handled.
        /// </summary>
        private event EventHandler<string> Scan;
        private Smt_OCPIFilter _filter = Smt_OCPIFilter.GetDefaultFilter();
        /// <summary>
        /// Stays empty until GetDocs succeeds, so the first RefreshDocs lists device sessions only.
        /// </summary>
        private SmtDocEx[] _docs = new SmtDocEx[0];
        /// <summary>
        /// Starts from the saved setting for OCPI; GetDocs replaces it, and OnFilter reloads with
        /// the last value used.
        /// </summary>
        private int _deltaDays;

        public OCPIModel OCPIModel { get; }

        public MainModel MainModel
        {
            get { return OCPIModel.MainModel; }
        }

        /// <summary>Заказы, загруженные с сервера</summary>
        public ObservableCollection<Sm_PROCInfoOCPI> DocRows { get; } = new ObservableCollection<Sm_PROCInfoOCPI>();

        public OCPINewDlg(OCPIModel model)
        {
            OCPIModel = model;
            InitializeComponent();
            _deltaDays = UserSettings.GetDeltaDays("OCPI");
            DocRowsView.ItemsSource = DocRows;
            RefreshDocs();
            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();
        }

        /// <summary>Строки списка: сессии устройства, затем загруженные заказы без сессии</summary>
        public void RefreshDocs()
        {
            // The list is rebuilt from scratch on every call.
            DocRows.Clear();
            foreach (Smt_OCPIJob job in OCPIModel.Jobs)
                DocRows.Add(new Sm_PROCInfoOCPI()
                {
                    GUID = job.GUID, DocID = job.DocID, DocType = job.DocType, ProcType = "OCPI", ClientName = job.ClientName,
                    CreateDateStr = job.SupplyDateTimeStrShort, StartTime = job.StartTime, EndTime = job.EndTime, SendTime = job.SendTime, IsCanceled = job.IsCanceled
                });
            // A server order matching a session by both ID and type is skipped; for example, order
            // "123"/"OC" with a session for it appears once, as the session row.
            foreach (SmtDocEx doc in _docs.Where(d => !OCPIModel.Jobs.Any(j => j.DocID == d.ID && j.DocType == d.DocType)))
                DocRows.Add(new Sm_PROCInfoOCPI()
                {
                    DocID = doc.ID, DocType = doc.DocType, ProcType = "OCPI", ClientName = doc.ClientName ?? string.Empty,
                    CreateDateStr = ServiceFunc.DateToStr(doc.CreateDate)
                });
            FilterLB.Text = "Фильтр: " + _filter.GetDescription();
        }

        /// <summary>Заказы места хранения за deltaDays дней по фильтру</summary>
        public void GetDocs(int deltaDays)
        {
            _deltaDays = deltaDays;
            OCPIModel.GetDocsSRV(deltaDays, _filter, (sndr, docs) =>
            {
                // Null leaves the previous list untouched; an empty array clears the server rows
                // and shows the not-found message.
                if (docs == null)
                    return;
                _docs = docs;
                RefreshDocs();
                if (docs.Length == 0)
                    MessageBox.Show("Заказы не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            });
        }

        /// <summary>Перед загрузкой удаляются сессии устройства</summary>
        public void IsDelOCPIsAndLoad(int deltaDays)
        {
            MessageBox.Show("Комплектации заказов на устройстве будут удалены. Продолжать?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev != DialogResult.Yes)
                    return;
                // Iterates over a ToList snapshot, so removals from Jobs during the loop do not
                // disturb the enumeration; the reload happens only after the user confirms.
                foreach (Smt_OCPIJob job in OCPIModel.Jobs.ToList())
                    OCPIModel.DeleteProc(job.GUID);
                GetDocs(deltaDays);
            });
        }

        /// <summary>Заказы от клиента и складские требования по номеру (точно или по части номера): номер и тип</summary>
        public void FindAndGetDoc(string docID, bool isExactly, EventHandler<Tuple<string, string>[]> onCompleted)
        {
            var found = new List<Tuple<string, string>>();
            // Searches client orders ("OC") first, then stock requests ("SO"), treating a null
            // result as empty. onCompleted runs once, after both searches.
            MainModel.FindDocsExSRV(docID, "OC", "OCPI", (sndr, ocs) =>
            {
                found.AddRange((ocs ?? new SmtDocEx[0]).Select(d => Tuple.Create(d.ID, d.DocType)));
                MainModel.FindDocsExSRV(docID, "SO", "OCPI", (sndr2, sos) =>
                {
                    found.AddRange((sos ?? new SmtDocEx[0]).Select(d => Tuple.Create(d.ID, d.DocType)));
                    // In exact mode only IDs equal to docID, ignoring case, remain; for example,
                    // "ab1" keeps "AB1" but drops "AB12".
                    onCompleted(this, found.Where(d => !isExactly || string.Equals(d.Item1, docID, StringComparison.OrdinalIgnoreCase)).ToArray());
                });
            });
        }

        /// <summary>Сессия заказа; заказ без сессии загружается с сервера</summary>
        public void OpenDoc(string docType, string docID)
        {
            Smt_OCPIJob job = OCPIModel.Jobs.FirstOrDefault(j => j.DocID == docID && j.DocType == docType);
            if (job != null)
            {
                OCPIModel.ContinueOCPI(job);
                return;
            }
            OCPIModel.LoadDocSRV(docType, docID, (sndr, newJob) =>
            {
                // The list is refreshed even when loading fails and newJob is null.
                RefreshDocs();
                if (newJob != null)
                    OCPIModel.ContinueOCPI(newJob);
            });
        }

        /// <summary>Штрихкод документа "OC|номер" или "SO|номер" открывает заказ, пока список на экране</summary>
        public void OnScan(object sender, string barcode)
        {
            // a scanner's scan belongs to the page on top (a dialog of the order opened over the list has its own)
            if (sender != null && Navigation.ModalStack.LastOrDefault() != this)
                return;
            // Surrounding newlines, spaces and NULs are stripped before splitting; for example,
            // "so|77\n" gives type "SO" and ID "77", and any parts after the second are ignored.
            barcode = SafeString.AvoidNull(barcode).Trim('\n', ' ', '\0');
            string[] parts = barcode.Split('|');
            string docType = parts[0].ToUpper();
            // A barcode without "|", with another type, or with an empty ID is rejected with a
            // message.
            if (parts.Length < 2 || (docType != "OC" && docType != "SO") || string.IsNullOrEmpty(parts[1]))
            {
                MessageBox.Show(string.Format("Штрихкод \"{0}\" не является штрихкодом заказа от клиента или складского требования", barcode),
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            OpenDoc(docType, parts[1]);
        }

        void OnSelectDoc(object sender, SelectedItemChangedEventArgs e)
        {
            var row = e.SelectedItem as Sm_PROCInfoOCPI;
            if (row == null)
                return;
            // Clearing the selection lets the same row be tapped again.
            DocRowsView.SelectedItem = null;
            OpenDoc(row.DocType, row.DocID);
        }

        void OnLoad(object sender, EventArgs e)
        {
            // The load dialog can lead to the add dialog, whose result pairs the order ID (Item1)
            // with its type (Item2).
            Navigation.PushModalAsync(new OCPILoadDlg(this, (sndr, isAdd) =>
            {
                Navigation.PopModalAsync();
                if (isAdd)
                    Navigation.PushModalAsync(new OCPIAddDlg(this, (sndr2, doc) =>
                    {
                        Navigation.PopModalAsync();
                        if (doc != null && !string.IsNullOrEmpty(doc.Item1))
                            OpenDoc(doc.Item2, doc.Item1);
                    }));
            }));
        }

        void OnFilter(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new OCPIFilterDlg(MainModel, _filter, (sndr, filter) =>
            {
                Navigation.PopModalAsync();
                if (filter == null)
                    return;
                // A full document code returned by the filter is handled like a scan; the null
                // sender skips the top-page check in OnScan.
                if (!string.IsNullOrEmpty(filter.ScannedFullDoc))
                    OnScan(null, filter.ScannedFullDoc);
                else
                    GetDocs(_deltaDays);
            }));
        }

        protected override bool OnBackButtonPressed()
        {
            // Closes the scanner and unsubscribes before handing control back to OCPIModel;
            // returning true stops the default Back handling.
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }
            OCPIModel.CloseNewDlg();
            return true;
        }
    }
}
