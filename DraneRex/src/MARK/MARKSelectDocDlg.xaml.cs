/*
 * Lists documents of one type read from the server for the last DeltaDays days, loading once on
 * first appearance, and reads the selected one in full on OK. For the UI type, an add dialog
 * either finds a UPD number through FindAndGetDoc, which is then read like a picked row, or
 * returns a header typed by hand; that header becomes a Smt_MARK flagged IsCreateBeforeUPD with no
 * server read. OK, Add, Cancel and Back all end in Select, which delivers one result to the
 * constructor's handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    /// <summary>
    /// Выбор документа-основания подсчёта кодов КИЗ на сервере: накладной поставщика (docType 1), накладной на
    /// перемещение (2) или УПД на приход (3, также поиск по номеру и подсчёт до приёма УПД в MARKAddDocUIDlg).
    /// The chosen document is read with its lines, marks and goods and handed on as Smt_MARK; null on cancel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKSelectDocDlg : ContentPage
    {
        MARKSelectDocModel _model;
        string _docType;
        EventHandler<Smt_MARK> _onSelectHandler;
        MARKAddDocUIDlg _addDlg;
        Smt_MARK _selected;
        bool _isLoaded;

        public MainModel MainModel { get { return _model.MainModel; } }

        public MARKSelectDocDlg(MARKModelCreate createModel, int docType, EventHandler<Smt_MARK> onSelectHandler)
        {
            _model = new MARKSelectDocModel(createModel);
            // Any docType other than 1 or 2 maps to "UI"; this string code, not the number, drives
            // every later branch.
            _docType = docType == 1 ? "WE" : docType == 2 ? "IW" : "UI";
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            HeaderLB.Text = _docType == "WE" ? "Накладные поставщика" : _docType == "IW" ? "Накладные на перемещение" : "УПД на приход";
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            btAdd.IsVisible = _docType == "UI";
        }

        /// <summary>
        /// Read on each use, so a changed setting applies to the next server call.
        /// </summary>
        private int DeltaDays { get { return UserSettings.GetDeltaDays("MARK"); } }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The flag stops the list from reloading each time the page reappears, such as after
            // the modal add dialog closes.
            if (!_isLoaded)
            {
                _isLoaded = true;
                LoadList();
            }
        }

        /// <summary>Документы места хранения за последние дни</summary>
        private void LoadList()
        {
            // A null answer shows an empty list, still replacing any earlier one; an error stored
            // by the model is reported after the list is set.
            EventHandler<Smt_MARK[]> show = (sndr, docs) =>
            {
                DocsView.ItemsSource = new ObservableCollection<Smt_MARK>(docs ?? new Smt_MARK[0]);
                if (MainModel.LastException != null)
                    ErrorHandler.Report(MainModel.LastException);
            };
            if (_docType == "WE")
                _model.ReadWEListSRV(string.Empty, DeltaDays, (sndr, docs) => show(sndr, docs?.Select(Smt_MARK.Fill).ToArray()));
            else if (_docType == "IW")
                _model.ReadIWListSRV(string.Empty, DeltaDays, (sndr, docs) => show(sndr, docs?.Select(Smt_MARK.Fill).ToArray()));
            else
                _model.ReadUIListSRV(string.Empty, DeltaDays, (sndr, docs) => show(sndr, docs?.Select(Smt_MARK.Fill).ToArray()));
        }

        /// <summary>
        /// Номера УПД на приход, содержащие docID (isExact: равные ему)
        /// </summary>
        public void FindAndGetDoc(string docID, bool isExact, EventHandler<string[]> onFound)
        {
            _model.ReadUIListSRV(docID, DeltaDays, (sndr, docs) =>
            {
                if (docs == null && MainModel.LastException != null)
                    ErrorHandler.Report(MainModel.LastException);
                // With isExact false every number the server returned is passed on; with isExact
                // true only those whose DocID or SupplierDoc equals docID, so searching "15" drops
                // a document numbered "115" unless its supplier number is "15".
                onFound(this, (docs ?? new SmtDocUI[0]).Where(d => !isExact || d.DocID == docID || d.SupplierDoc == docID)
                    .Select(d => d.DocID).ToArray());
            });
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            // Deselecting sets this to null, so OK then asks for a choice again.
            _selected = e.SelectedItem as Smt_MARK;
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_selected == null)
            {
                MessageBox.Show("Выберите документ", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ReadDoc(_selected.ID);
        }

        /// <summary>
        /// Reads the document with its lines, marks and goods into the device and hands it on.
        /// </summary>
        private void ReadDoc(string docID)
        {
            EventHandler<Smt_MARK> read = (sndr, doc) =>
            {
                if (doc == null)
                {
                    // A missing document with no stored error is reported as not found; Select is
                    // not reached, so the dialog stays open and the handler is kept for another
                    // try.
                    ErrorHandler.Report(MainModel.LastException ?? new BaseException(string.Format("Документ № {0} не найден", docID)));
                    return;
                }
                Select(doc);
            };
            if (_docType == "WE")
                _model.ReadWESRV(docID, (sndr, doc) => read(sndr, doc == null ? null : Smt_MARK.Fill(doc)));
            else if (_docType == "IW")
                _model.ReadIWSRV(docID, (sndr, doc) => read(sndr, doc == null ? null : Smt_MARK.Fill(doc)));
            else
                _model.ReadUISRV(docID, (sndr, doc) => read(sndr, doc == null ? null : Smt_MARK.Fill(doc)));
        }

        private void Select(Smt_MARK doc)
        {
            // The result is handed on once: a second tap on OK does not make a second job.
            var handler = _onSelectHandler;
            _onSelectHandler = null;
            handler?.Invoke(this, doc);
        }

        /// <summary>
        /// УПД по номеру с сервера или подсчёт до приёма УПД (номер, дата и поставщик вводятся)
        /// </summary>
        private void OnAdd(object sender, EventArgs e)
        {
            if (_addDlg != null)
                return;
            // In the result, Item1 false means a server lookup whose Item2 is the found number,
            // empty when none; Item1 true means a hand-entered header with supplier number, date
            // and client in Item2 to Item4.
            _addDlg = new MARKAddDocUIDlg(this, (sndr, res) =>
            {
                // The modal is popped and the field cleared before the result is handled, so a
                // later tap on Add opens a fresh dialog.
                Navigation.PopModalAsync();
                _addDlg = null;
                if (res == null)
                    return;
                if (!res.Item1)
                {
                    if (!string.IsNullOrEmpty(res.Item2))
                        ReadDoc(res.Item2);
                    else
                        MessageBox.Show("УПД на приход не найден", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Select(new Smt_MARK()
                {
                    DocType = "UI",
                    DocSupplID = res.Item2,
                    CreatedAt = res.Item3,
                    ClientID = res.Item4.ID,
                    ClientName = res.Item4.Name,
                    IsCreateBeforeUPD = true
                });
            });
            Navigation.PushModalAsync(_addDlg);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Select(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Select(null);
            // Returning true stops the default back navigation; the page leaves only through what
            // the handler does with the null result.
            return true;
        }
    }
}
