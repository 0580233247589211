/*
 * A page for entering a document number by typing, scanning, or pressing a hardware Enter key,
 * which then asks the parent dialog to look the number up. Input that looks like a type-prefixed
 * document barcode is passed straight to the parent's scan handling instead of a lookup. Results
 * come back through one of two completion callbacks, chosen by the parent's version check. Both
 * callbacks drop document types the user has no rights for, confirm a single match or offer a
 * picker for several, and report the choice to the select handler. That handler fires at most once
 * and is then cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DraneRex.Scanner;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Essentials;
using DraneRex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.Xaml.XamlCompilationOptions;

namespace DraneRex.ORSH_IWTO
{
    [XamlCompilation(Compile)]
    public partial class ORSH_IWTOAddDlg : ContentPage
    {
        /// <summary>
        /// Owning dialog that performs the lookups and scans; read in the completion callbacks, so
        /// it must be set before any search completes.
        /// </summary>
        ORSH_IWTONewDlg _parentDlg;
        /// <summary>
        /// Receives (ID, type) on a choice, (empty, empty) when nothing is found or picked, and
        /// null on back. It is cleared after the first call.
        /// </summary>
        EventHandler<Tuple<string, string>> _onSelectHandler;

        public ORSH_IWTOAddDlg(ORSH_IWTONewDlg parentDlg, EventHandler<Tuple<string, string>> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;

            InitializeComponent();
            this.SizeChanged += OnSizeChanged;

            FillModes();

            string docTypeName = UserSettings.ORSH_IWTO.GetDocType();

            _settingsModel = new ORSH_IWTOAddModel();
            _settingsModel.DocTypeName = docTypeName;

            BindingContext = _settingsModel;
            _parentDlg = parentDlg;
        }

        void FillModes()
        {
            MARK.MARKAddDocUIDlg.FillModesCB(ref this.ModeCB);
        }

        ORSH_IWTOAddModel _settingsModel;
        /// <summary>
        /// Example: a 400-wide stack gives a header 192 wide and 64 high, and the combo box gets
        /// 200. In landscape (width greater than height) the header height is forced to 0.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e)
        {
            Header.HeightRequest = MainStack.Width * 0.16;
            Header.WidthRequest = MainStack.Width * 0.48;
            if (MainStack.Width > MainStack.Height)
            {
                Header.HeightRequest = 0;
            }

            ModeCB.WidthRequest = MainStack.Width / 2;
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        /// <summary>
        /// Shared by the OK button, the hardware Enter key and a newline arriving in the entry
        /// field.
        /// </summary>
        private void OnOK()
        {
            UserSettings.SetFindDocMode(ModeCB.Text);

            // Only spaces and newlines are stripped from the ends; a trailing newline from a
            // scanner is what triggers this path via OnDocIDChanged.
            string docNo = DocEB.Text.Trim(new char[] { ' ', '\n' });

            //Если получили строку с Украинского штрих кода или РУСкого штрих кода то получим ID документа
            docNo = BarcodeRecognizer.GetBarCodeRUS(docNo);
            // Writing the cleaned text back re-raises OnDocIDChanged, but the newline is gone by
            // then, so OnOK is not re-entered.
            DocEB.Text = docNo;
            // A typed barcode such as "SO|27305|..." is handled entirely by IsDocBarcode, so no
            // number lookup follows.
            if (IsDocBarcode(docNo))
                return;

            if (string.IsNullOrEmpty(docNo))
            {
                MessageBox.Show("Не задан номер документа.",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (_onSelectHandler != null)
            {
                DocEB.HideKeyboard();
                // Exact matching is requested only when the mode box text equals that literal.
                // Each lookup variant reports to its own completion callback with a different
                // result shape.
                if (!_parentDlg.MainModel.IsValidZentemexVersion("1.47", 2))  // совместимость со старой версией
                    _parentDlg.FindAndGetDoc(docNo, ModeCB.Text == "точно", FindAndGetDocCompleeted);
                else
                    _parentDlg.FindAndGetDocEx(docNo, ModeCB.Text == "точно", FindAndGetDocCompleetedEx);
            }
        }

        /// <summary>
        /// Takes (ID, type) tuples. Example: with [(1,"OC"),(2,"SO")] and no ORSH right, the "OC"
        /// entry is dropped, one document remains, and it is confirmed and then selected.
        /// </summary>
        void FindAndGetDocCompleeted(object sender, Tuple<string, string>[] docs)
        {
            if (!(docs == null || docs.Length == 0))
            {
                // Each rights check rebuilds the array without one type, so the checks can remove
                // entries one after the other.
                if (!_parentDlg.MainModel.IsRight(SmtRights.ORSH, "ORSH"))
                {
                    List<Tuple<string, string>> srcDocs = new List<Tuple<string, string>>();
                    foreach (var item in docs)
                    {
                        if (item.Item2 != "OC")
                            srcDocs.Add(item);
                    }
                    docs = srcDocs.ToArray();
                }

                if (!_parentDlg.MainModel.IsRight(SmtRights.IWTO, "IWTO"))
                {
                    List<Tuple<string, string>> srcDocs = new List<Tuple<string, string>>();
                    foreach (var item in docs)
                    {
                        if (item.Item2 != "SO")
                            srcDocs.Add(item);
                    }
                    docs = srcDocs.ToArray();
                }

                // A single match selects only after the message box is closed, via its callback.
                if (docs.Length == 1)
                {
                    MessageBox.Show(GetDocFindInfo(docs[0].Item2, docs[0].Item1), "Внимание!",
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr1, ev1) =>
                       {
                           OnSelectDoc(docs[0].Item1, docs[0].Item2);
                       }
                    );
                }
                else
                {
                    // Wraps the tuples as Smt_Doc so the picker can show them; the Ex variant
                    // passes its array directly.
                    Smt_Doc[] smtDocs = new Smt_Doc[docs.Length];
                    for (int i = 0; i < docs.Length; i++)
                        smtDocs[i] = new Smt_Doc() { ID = docs[i].Item1, DocType = docs[i].Item2 };
                    // The picker reports null when nothing is chosen, which maps to (empty,
                    // empty). The picker closes itself after reporting.
                    DocSelectDlg dlg = new DocSelectDlg(smtDocs, (sndr, ev) =>
                    {
                        if (ev == null) OnSelectDoc(string.Empty, string.Empty);
                        else OnSelectDoc(ev.ID, ev.DocType);
                        Navigation.PopModalAsync();
                    });
                    Navigation.PushModalAsync(dlg);
                }
            }
            else
            {
                MessageBox.Show("Документы не найдены", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OnSelectDoc(string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Codes without a specific name fall back to the generic document name.
        /// </summary>
        string GetDocFindInfo(string docType, string docID)
        {
            string docTypeName = "заказ";
            if (docType == "OC")
                docTypeName = "заказ от клиента";
            else if (docType == "SO")
                docTypeName = "складское требование";
            else if (docType == "OR")
                docTypeName = "заказ поставщику";
            return string.Format("Найден документ {0} № {1}", docTypeName, docID);
        }

        /// <summary>
        /// Clearing the handler after one call makes later calls and the back button do nothing.
        /// </summary>
        void OnSelectDoc(string docId, string docType)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, new Tuple<string, string>(docId, docType));
                _onSelectHandler = null;
            }
        }

        /// <summary>
        /// Reports null to the owner instead of a document. Returning true marks the back press as
        /// handled.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
            return true;
        }

        public void SetDocID(string docID)
        {
            DocEB.Text = docID;
        }

        /// <summary>
        /// Focus goes to the entry only with hardware keys, and the key handler is attached only
        /// while the page is visible.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Droid.MainActivity.Instance.IsHardwareKeys)
                DocEB.Focus();

            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Detaching here stops a hidden page from reacting to Enter meant for another page.
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }

        /// <summary>
        /// A scanner that ends its data with a newline submits the number with no key press.
        /// </summary>
        void OnDocIDChanged(object sender, EventArgs e)
        {
            if (DocEB.Text.Contains("\n"))
            {
                OnOK();
            }
        }

        //DocType|ID|27.07.2021
        //SO|27305|27.07.2021
        //SO|27499|27.07.2021
        //OC|36554|27.07.2021
        public bool IsDocBarcode(string bc)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(bc))
            {
                // Only the third character is tested, so any two-character prefix followed by '|'
                // counts as a document barcode. Mismatches still return true, so OnOK stops after
                // the warning.
                if (bc.Length >= 3 && bc[2] == '|')
                {
                    string str3 = bc.Substring(0, 3);
                    // The comparison uses upper case, so "so|" is accepted too.
                    if (str3.ToUpper() != "OC|" && str3.ToUpper() != "SO|")
                    {
                        MessageBox.Show("Штрихкод \"" + bc + "\" не соответствует документам заказ от клиента или складское требование",
                            "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return true;

                    }

                    // The full barcode string goes to the parent unchanged.
                    _parentDlg.OnScan(null, bc);
                    return true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same flow as FindAndGetDocCompleeted, but for SmtDocEx results. Rights filtering is
        /// skipped when there is no parent dialog.
        /// </summary>
        void FindAndGetDocCompleetedEx(object sender, SmtDocEx[] docs)
        {
            if (!(docs == null || docs.Length == 0))
            {
                if (_parentDlg != null)
                {
                    if (!_parentDlg.MainModel.IsRight(SmtRights.ORSH, "ORSH"))
                    {
                        List<SmtDocEx> srcDocs = new List<SmtDocEx>();
                        foreach (var item in docs)
                        {
                            if (item.DocType != "OC")
                                srcDocs.Add(item);
                        }
                        docs = srcDocs.ToArray();
                    }

                    if (!_parentDlg.MainModel.IsRight(SmtRights.IWTO, "IWTO"))
                    {
                        List<SmtDocEx> srcDocs = new List<SmtDocEx>();
                        foreach (var item in docs)
                        {
                            if (item.DocType != "SO")
                                srcDocs.Add(item);
                        }
                        docs = srcDocs.ToArray();
                    }
                }

                if (docs.Length == 1)
                {
                    MessageBox.Show(GetDocFindInfo(docs[0].DocType, docs[0].ID), "Внимание!",
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr1, ev1) =>
                   {
                       OnSelectDoc(docs[0].ID, docs[0].DocType);
                   }
                );
                }
                else
                {
                    // SmtDocEx results go to the picker as they are, without conversion.
                    DocSelectDlg dlg = new DocSelectDlg(docs, (sndr, ev) =>
                {
                    if (ev == null) OnSelectDoc(string.Empty, string.Empty);
                    else OnSelectDoc(ev.ID, ev.DocType);
                    Navigation.PopModalAsync();
                });
                    Navigation.PushModalAsync(dlg);
                }
            }
            else
            {
                MessageBox.Show("Документы не найдены", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OnSelectDoc(string.Empty, string.Empty);
            }
        }
    }
}
