/*
 * Lets the user enter or scan a document number on a modal page and reports the chosen document's
 * ID and type back through a callback supplied by the opening dialog. OnOK saves the selected
 * mode, trims the text and runs it through the barcode recognizer. A barcode whose third character
 * is a pipe is passed to the parent's scan handler, and any other non-empty number is searched
 * through the parent. The results are filtered by the user's rights and then confirmed in a
 * message or picked in a selection dialog. The callback fires once at most: choosing a document,
 * an empty result and the back button all clear it after invoking it.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OCPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIAddDlg : ContentPage
    {
        private OCPINewDlg _parentDlg = null;
        /// <summary>
        /// Invoked with (ID, type) on selection, with empty strings when nothing is found or
        /// picked, and with null on back; it is set to null after its first call.
        /// </summary>
        EventHandler<Tuple<string, string>> _onSelectHandler;
        OCPIAddModel _settingsModel;

        public OCPIAddDlg(OCPINewDlg parentDlg, EventHandler<Tuple<string, string>> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;

            InitializeComponent();

            SizeChanged += OnSizeChanged;

            FillModes();

            _settingsModel = new OCPIAddModel();
            BindingContext = _settingsModel;

            _parentDlg = parentDlg;
        }

        private void FillModes()
        {
            MARK.MARKAddDocUIDlg.FillModesCB(ref ModeCB);
        }

        void OnSizeChanged(object sender, EventArgs e)
        {
            // Keeps the header proportional to the page width, e.g. width 400 gives height 64 and
            // width 192.
            Header.HeightRequest = MainStack.Width * 0.16;
            Header.WidthRequest = MainStack.Width * 0.48;

            // In landscape the header is collapsed to zero height to leave room for the entry and
            // controls.
            if (MainStack.Width > MainStack.Height)
                Header.HeightRequest = 0;

            ModeCB.WidthRequest = MainStack.Width / 2;
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnOK()
        {
            UserSettings.SetFindDocMode(ModeCB.Text);

            // Only spaces and newlines are trimmed, which removes the newline that OnDocIDChanged
            // uses as the submit signal.
            string docID = DocEB.Text.Trim(' ', '\n');
            docID = BarcodeRecognizer.GetBarCodeRUS(docID);
            // Writes the normalized number back so the field shows exactly what was searched.
            DocEB.Text = docID;

            // A document barcode is handled entirely by IsDocBarcode, so the plain search below is
            // skipped.
            if (IsDocBarcode(docID))
                return;

            if (string.IsNullOrEmpty(docID))
            {
                MessageBox.Show("Не задан номер документа.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if(_onSelectHandler != null)
                _parentDlg.FindAndGetDoc(docID, (ModeCB.Text == "точно"), FindAndGetDocCompleeted);
        }

        private void FindAndGetDocCompleeted(object sender, Tuple<string, string>[] docs)
        {
            if (docs == null || docs.Length == 0)
            {
                MessageBox.Show("Документы не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OnSelectDoc(string.Empty, string.Empty);
                return;
            }

            //Если нет прав на OCPI, то удаляем их из списка документов
            if(!_parentDlg.MainModel.IsRight(SmtRights.OCPI, "OCPI"))
            {
                List<Tuple<string, string>> listDocs = new List<Tuple<string, string>>();

                foreach (var item in docs)
                {
                    if(item.Item2 != "OC")
                        listDocs.Add(item);
                }

                docs = listDocs.ToArray();
            }

            if (docs.Length == 1)
            {
                // The selection is reported only after the message is dismissed, from inside its
                // callback.
                MessageBox.Show(string.Format("Найден заказ № {0}", docs[0].Item1), "Внимание!",
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (snd, ev) =>
                   {
                       OnSelectDoc(docs[0].Item1, docs[0].Item2);
                   });
            }
            else
            {
                Smt_Doc[] docs2 = new Smt_Doc[docs.Length];
                for (int i = 0; i < docs.Length; i++)
                    docs2[i] = new Smt_Doc() { ID = docs[i].Item1, DocType = docs[i].Item2 };

                // A null result from the selection dialog means nothing was chosen and is reported
                // as empty strings; the modal is popped in either case.
                DocSelectDlg dlg = new DocSelectDlg(docs2, (sndr, ev) =>
                {
                    if (ev == null)
                        OnSelectDoc(string.Empty, string.Empty);
                    else
                        OnSelectDoc(ev.ID, ev.DocType);

                    Navigation.PopModalAsync();
                });

                Navigation.PushModalAsync(dlg);
            }
        }

        private void OnSelectDoc(string docId, string docType)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, new Tuple<string, string>(docId, docType));
                _onSelectHandler = null;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }

            // Returning true stops the default back navigation, so the opener must close this page
            // after its callback receives null.
            return true;
        }

        public void SetDocID(string docID)
        {
            this.DocEB.Text = docID;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (MainActivity.Instance.IsHardwareKeys)
                DocEB.Focus();

            // The key handler is attached while the page is visible and detached in
            // OnDisappearing, so hardware Enter submits only on this page.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK();
        }

        void OnDocIDChanged(object sender, EventArgs e)
        {
            // A scanner that ends its input with a newline therefore submits the form without
            // pressing OK.
            if (DocEB.Text.Contains("\n"))
            {
                OnOK();
            }
        }

        public bool IsDocBarcode(string bc)
        {
            // Text of length 3 or more with '|' at index 2 counts as a document barcode, so
            // "OC|..." and "SO|..." both match here.
            if (!string.IsNullOrEmpty(bc) && bc.Length >= 3 && bc[2] == '|')
            {
                // The upper-cased prefix is compared, so "oc|" is accepted too; other prefixes are
                // rejected with a warning but still return true so that no search is run.
                if (bc.Substring(0, 3).ToUpper() != "OC|")
                {
                    MessageBox.Show("Штрихкод \"" + bc + "\" не соответствует документу заказ от клиента", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return true;
                }

                _parentDlg.OnScan(null, bc);

                return true;
            }

            return false;
        }
    }
}
