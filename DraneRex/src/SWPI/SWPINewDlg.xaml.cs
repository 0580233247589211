/*
 * Lists pick requisitions and opens one. The device's own sessions come from SWPIModel.Jobs,
 * server documents are kept in _docs, and RefreshDocs merges both into DocRows, which the list
 * view shows. A requisition is opened from a row, a typed number or a scanned code, all through
 * OpenDoc. OpenDoc continues an existing session or loads the document from the server first. The
 * scanner is opened in the constructor with the page's Scan event and closed when the back button
 * leaves the page.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Список требований на отбор: сессии устройства и требования, загруженные с сервера за несколько дней, открытые
    /// по номеру или по отсканированному штрихкоду "SW|номер". Выбранное требование открывается в сессии.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPINewDlg : ContentPage
    {
        /// <summary>
        /// Null when the model provides no scanner; codes then come only from the number field and
        /// the list.
        /// </summary>
        private IScanner _scanner;
        /// <summary>
        /// Private event passed to GetScanner; OnScan is subscribed to it before the scanner is
        /// requested.
        /// </summary>
        private event EventHandler<string> Scan;
        /// <summary>
        /// Starts empty so that RefreshDocs can run in the constructor before anything is loaded.
        /// </summary>
        private SmtDocSWPI[] _docs = new SmtDocSWPI[0];

        public SWPIModel SWPIModel { get; }

        /// <summary>Требования, загруженные с сервера</summary>
        public ObservableCollection<Sm_PROCInfo> DocRows { get; } = new ObservableCollection<Sm_PROCInfo>();

        public SWPINewDlg(SWPIModel model)
        {
            SWPIModel = model;
            InitializeComponent();
            DocRowsView.ItemsSource = DocRows;
            RefreshDocs();
            Scan += OnScan;
            _scanner = model.MainModel.GetScanner(Scan);
            if (_scanner != null)
                _scanner.Open();
        }

        /// <summary>Строки списка: сессии устройства, затем загруженные требования без сессии</summary>
        public void RefreshDocs()
        {
            // Rebuilt from scratch each time. A server document whose number already has a session
            // is skipped, so that number is listed as its session and not again as a document.
            // Document rows carry no GUID.
            DocRows.Clear();
            foreach (Smt_SWPIJob job in SWPIModel.Jobs)
                DocRows.Add(new Sm_PROCInfo() { GUID = job.GUID, DocID = job.DocID, DocType = job.DocType, ProcType = "SWPI",
                    StartTime = job.StartTime, EndTime = job.EndTime, SendTime = job.SendTime });
            foreach (SmtDocSWPI doc in _docs.Where(d => !SWPIModel.Jobs.Any(j => j.DocID == d.ID)))
                DocRows.Add(new Sm_PROCInfo() { DocID = doc.ID, DocType = doc.DocType, ProcType = "SWPI" });
        }

        /// <summary>Требования места хранения за deltaDays дней</summary>
        public void GetDocs(int deltaDays)
        {
            SWPIModel.GetDocsSRV(deltaDays, (sndr, docs) =>
            {
                // A null result leaves the list unchanged; an empty array clears the document rows
                // and then shows a warning.
                if (docs == null)
                    return;
                _docs = docs;
                RefreshDocs();
                if (docs.Length == 0)
                    MessageBox.Show("Требования на отбор не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            });
        }

        /// <summary>Перед загрузкой удаляются сессии устройства</summary>
        public void IsDelSWPIsAndLoad(int deltaDays)
        {
            MessageBox.Show("Комплектации требований на устройстве будут удалены. Продолжать?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev != DialogResult.Yes)
                    return;
                // Iterates over a copy of Jobs, so the loop is unaffected if DeleteProc removes
                // entries; the documents are loaded only after every deletion.
                foreach (Smt_SWPIJob job in SWPIModel.Jobs.ToList())
                    SWPIModel.DeleteProc(job.GUID);
                GetDocs(deltaDays);
            });
        }

        /// <summary>Сессия требования; требование без сессии загружается с сервера</summary>
        public void OpenDoc(string docID)
        {
            // A local session takes priority, so a number that already has a session is continued
            // without loading it from the server.
            Smt_SWPIJob job = SWPIModel.Jobs.FirstOrDefault(j => j.DocID == docID);
            if (job != null)
            {
                SWPIModel.ContinueSWPI(job);
                return;
            }
            SWPIModel.LoadDocSRV(docID, (sndr, newJob) =>
            {
                // The list is refreshed even when loading returns nothing, and the session
                // continues only for a non-null job.
                RefreshDocs();
                if (newJob != null)
                    SWPIModel.ContinueSWPI(newJob);
            });
        }

        /// <summary>Штрихкод требования "SW|номер" открывает его, пока список на экране</summary>
        public void OnScan(object sender, string barcode)
        {
            // Codes are ignored unless this page is the top modal page, so scans made while a
            // dialog covers it do not open a document.
            if (Navigation.ModalStack.LastOrDefault() != this)
                return;
            barcode = SafeString.AvoidNull(barcode).Trim('\n', ' ', '\0');
            string[] parts = barcode.Split('|');
            // For example "sw|1234" opens 1234, since the prefix is compared uppercased; "SW|" and
            // codes without a bar are rejected, and parts after the second are ignored.
            if (parts.Length < 2 || parts[0].ToUpper() != "SW" || string.IsNullOrEmpty(parts[1]))
            {
                MessageBox.Show(string.Format("Штрихкод \"{0}\" не является штрихкодом требования на отбор", barcode),
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            OpenDoc(parts[1]);
        }

        void OnOpenDoc(object sender, EventArgs e)
        {
            string docID = SafeString.AvoidNull(DocEB.Text).Trim();
            if (string.IsNullOrEmpty(docID))
            {
                MessageBox.Show("Не задан номер требования.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            OpenDoc(docID);
        }

        void OnSelectDoc(object sender, SelectedItemChangedEventArgs e)
        {
            var row = e.SelectedItem as Sm_PROCInfo;
            if (row == null)
                return;
            // Clearing the selection lets the same row be tapped again.
            DocRowsView.SelectedItem = null;
            OpenDoc(row.DocID);
        }

        /// <summary>Загрузка за несколько дней или начало по номеру требования</summary>
        void OnLoad(object sender, EventArgs e)
        {
            // The load dialog gets this page and reports whether the user chose to start by
            // number, in which case the number field takes focus.
            Navigation.PushModalAsync(new SWPILoadDlg(this, (sndr, isByDoc) =>
            {
                Navigation.PopModalAsync();
                if (isByDoc)
                    DocEB.Focus();
            }));
        }

        protected override bool OnBackButtonPressed()
        {
            // The scanner is closed and unhooked only on the first press; returning true stops the
            // default back navigation and leaves the exit to CloseNewDlg.
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }
            SWPIModel.CloseNewDlg();
            return true;
        }
    }
}
