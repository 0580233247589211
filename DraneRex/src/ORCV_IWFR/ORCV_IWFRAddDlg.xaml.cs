/*
 * Lets the user type or scan a document number, looks up supplier orders ("OR") and transfer notes
 * ("IW") through the parent dialog that opened it, and reports one chosen document back through a
 * one-shot callback. OnOK is the single entry point, reached from the button, the hardware Enter
 * key or a newline arriving in the text box. It normalizes the input, lets IsDocBarcode take
 * prefixed barcodes, and otherwise asks the parent to search. The result reaches one of two
 * completion methods, chosen by a version check; they filter by the user's rights, confirm a
 * single hit or offer a picker, and end in OnSelectDoc.
 */
using System;
using Xamarin.Forms;
using Android.Views;
using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using DraneRex.Objects;
using Android.Util;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// Диалог добавления поиска заказов поставщику и накладных перемещения
    /// </summary>
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ORCV_IWFRAddDlg : ContentPage
    {
        /// <summary>
        /// Вызывающий диалог
        /// </summary>
        ContentPage _parentDlg = null;
        /// <summary>
        /// Диалог добавления заказов к инвентаризации
        /// </summary>
        ORCV_IWFRNewDlg ParentDlgORCV_IWFR { get { return _parentDlg != null ? _parentDlg as ORCV_IWFRNewDlg : null; } }
        /// <summary>
        /// Диалог добавления заказов и накладных на перемещения
        /// </summary>
        ORCV_IWFRAddMultiORDlg ParentDlgMultiOR { get { return _parentDlg != null ? _parentDlg as ORCV_IWFRAddMultiORDlg : null; } }
        /// <summary>
        /// Cleared after its first call in OnSelectDoc or OnBackButtonPressed, so the caller hears
        /// at most one result; while it is null, OnOK stops after validation.
        /// </summary>
        EventHandler<Tuple<string, string>> _onSelectHandler = null;
        private MainModel MainModel { get; set; }

        public ORCV_IWFRAddDlg(ContentPage parentDlg, MainModel model, EventHandler<Tuple<string, string>> onSelectHandler)
        {
            this.MainModel = model;
            _onSelectHandler = onSelectHandler;
            
            InitializeComponent();
            SizeChanged += OnSizeChanged;
            FillModes();

            // The saved document type preselects the radio option: "OR" selects index 0, anything
            // else index 1.
            var docType = UserSettings.ORCV_IWFR.GetDocType();
            _settingsModel = new ORCV_IWFRAddModel();
            _settingsModel.DocTypeName = docType;
            BindingContext = _settingsModel;


            _parentDlg = parentDlg;
        }

        ORCV_IWFRAddModel _settingsModel;
       


        private void FillModes()
        {
            MARK.MARKAddDocUIDlg.FillModesCB(ref ModeCB);
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // The header is sized from the stack width, e.g. a width of 600 gives height 96 and
            // width 288; when the page is wider than tall, the header height drops to 0 to hide
            // it.
            Header.HeightRequest = MainStack.Width * 0.16;
            Header.WidthRequest = MainStack.Width * 0.48;
            if (MainStack.Width > MainStack.Height)
                Header.HeightRequest = 0;

            ModeCB.WidthRequest = MainStack.Width / 2;
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnOK()
        {
            // The match mode is saved before validation, so it is kept even when no number was
            // entered.
            UserSettings.SetFindDocMode(ModeCB.Text);
            // Spaces and newlines are trimmed from both ends and the cleaned value is written back
            // to the box; that text has no newline, so OnDocIDChanged does not re-enter OnOK.
            var barcode = (DocEB.Text ?? string.Empty).Trim(new char[] { ' ', '\n' });
            barcode = BarcodeRecognizer.GetBarCodeRUS(barcode);
            DocEB.Text = barcode;
            // Prefixed barcodes end here whether they were accepted or rejected.
            if (IsDocBarcode(barcode))
                return;

            if (string.IsNullOrEmpty(barcode))
            {
                MessageBox.Show("Не задан номер документа.", "Предупреждение",
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                return;
            }

            if (_onSelectHandler != null)
            {
                DocEB.HideKeyboard();
                // The search is exact when the mode box reads "точно" (exactly), otherwise
                // partial; the version check picks the older FindAndGetDoc, which reports string
                // pairs, or FindAndGetDocEx, which reports SmtDocEx items.
                if (ParentDlgORCV_IWFR != null)
                {
                    if (!MainModel.IsValidZentemexVersion("1.47", 2))
                        ParentDlgORCV_IWFR.FindAndGetDoc(barcode, ModeCB.Text == "точно", FindAndGetDocCompleeted);
                    else
                        ParentDlgORCV_IWFR.FindAndGetDocEx(barcode, ModeCB.Text == "точно", FindAndGetDocCompleetedEx);
                }
                else if (ParentDlgMultiOR != null)
                {

                    if (!MainModel.IsValidZentemexVersion("1.47", 2))
                        ParentDlgMultiOR.FindAndGetDoc(barcode, ModeCB.Text == "точно", (sndr, res) =>
                        {
                            // The multi-order parent's older search returns bare IDs, so each is
                            // tagged "OR" to fit FindAndGetDocCompleeted, e.g. {"123","456"}
                            // becomes ("123","OR") and ("456","OR").
                            Tuple<string, string>[] resEx = new Tuple<string, string>[res.Length];
                            for (int i = 0; i < res.Length; i++)
                                resEx[i] = new Tuple<string, string>(res[i], "OR");
                            FindAndGetDocCompleeted(this, resEx);
                        });
                    else
                        ParentDlgMultiOR.FindAndGetDocEx(barcode, ModeCB.Text == "точно", FindAndGetDocCompleetedEx);
                }

            }
        }

        void FindAndGetDocCompleeted(object sender, Tuple<string, string>[] docs)
        {
            if (docs != null && docs.Length > 0)
            {
                // Rights filtering runs only for the ORCV_IWFRNewDlg parent: without the ORCV
                // right, "OR" entries are removed, and without the IWFR right, "IW" entries are
                // removed; results from the multi-order parent are used as received.
                if (ParentDlgORCV_IWFR != null)
                {
                    if (!ParentDlgORCV_IWFR.MainModel.IsRight(SmtRights.ORCV, "ORCV"))
                    {
                        // Удаляем ненужные документы
                        System.Collections.Generic.List<Tuple<string, string>> lst = new System.Collections.Generic.List<Tuple<string, string>>();
                        foreach (Tuple<string, string> t in docs)
                            if (t.Item2 != "OR") lst.Add(t);

                        docs = lst.ToArray();
                    }
                    if (!ParentDlgORCV_IWFR.MainModel.IsRight(SmtRights.IWFR, "IWFR"))
                    {
                        // Удаляем ненужные документы
                        System.Collections.Generic.List<Tuple<string, string>> lst = new System.Collections.Generic.List<Tuple<string, string>>();
                        foreach (Tuple<string, string> t in docs)
                            if (t.Item2 != "IW") lst.Add(t);

                        docs = lst.ToArray();
                    }
                }
                // A single hit is confirmed in a message and selected when that message is
                // dismissed; the label reads "заказ" (order) for "OR" and "накладная на
                // перемещение" (transfer note) for any other type.
                if (docs.Length == 1)
                {
                    MessageBox.Show(string.Format("Найден документ {0} № {1}",
                        docs[0].Item2 == "OR" ? "заказ" : "накладная на перемещение", docs[0].Item1), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information,
                        (sndr1, ev1) =>
                        {
                            OnSelectDoc(docs[0].Item1, docs[0].Item2);
                        });
                }
                else
                {
                    // Any other count is converted to Smt_Doc for DocSelectDlg; its callback
                    // passes null when nothing was chosen, which is reported as an empty ID and
                    // type, and the picker is popped afterwards.
                    Smt_Doc[] selDocs = new Smt_Doc[docs.Length];
                    for (int i = 0; i < docs.Length; i++)
                        selDocs[i] = new Smt_Doc() { ID = docs[i].Item1, DocType = docs[i].Item2 };

                    DocSelectDlg dlg = new DocSelectDlg(selDocs, (sndr, ev) =>
                    {
                        if (ev == null)
                            OnSelectDoc(string.Empty, string.Empty);
                        else OnSelectDoc(ev.ID, ev.DocType);
                        Navigation.PopModalAsync();
                    });
                    Navigation.PushModalAsync(dlg);
                }

            }
            else
            {
                // A null or empty result warns "Документы не найдены" (no documents found) and
                // reports an empty ID and type, so the caller still gets an answer.
                MessageBox.Show("Документы не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                OnSelectDoc(string.Empty, string.Empty);
            }
        }

        private void OnSelectDoc(string docId, string docType)
        {
            // Reports the document and clears the handler, so later OK presses or the back button
            // cannot report again.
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
                // Back sends a null tuple, distinct from the empty ID and type sent when nothing
                // was found or chosen; returning true consumes the key press.
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
            return true;
        }

        public void SetDocID(string docID)
        {
            DocEB.Text = docID;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Focus is set on the box only when hardware keys are in use.
            if (MainActivity.Instance.IsHardwareKeys)
                DocEB.Focus();

            // Subscribed here and removed in OnDisappearing, so each visible period holds one
            // subscription and a hidden page ignores Enter.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {

            // Enter triggers OnOK only on devices with hardware keys.
            if ((keyCode == Keycode.Enter) && MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }

        void OnDocIDChanged(object sender, EventArgs e)
        {
            // A newline in the text, such as one ending a scanned code, submits at once.
            if (DocEB.Text.Contains("\n"))
                OnOK();
        }

        public bool IsDocBarcode(string bc)
        {
            // Returns true when the input was consumed as a document barcode: at least three
            // characters with '|' at index 2. The upper-cased prefix must be "OR|" or "IW|",
            // otherwise a warning is shown. For example, "iw|77" goes to the ORCV_IWFRNewDlg
            // parent's OnScan, "AB|1" warns, and "12345" returns false so OnOK searches. With the
            // multi-order parent, an accepted barcode ends here with no further action.
            if (!string.IsNullOrEmpty(bc))
            {
                if (bc.Length >= 3)
                    if (bc[2] == '|')
                    {
                        string barType = bc.Substring(0, 3);
                        if (barType.ToUpper() != "OR|" && barType.ToUpper() != "IW|")
                        {
                            MessageBox.Show("Штрихкод \"" + bc + "\" не соответствует документам заказ поставщику или накладной на перемещение", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return true;
                        }
                        if (ParentDlgORCV_IWFR != null)
                            ParentDlgORCV_IWFR.OnScan(null, bc);
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Same flow as FindAndGetDocCompleeted, but for SmtDocEx items, which already carry ID and
        /// DocType and go to DocSelectDlg unchanged.
        /// </summary>
        void FindAndGetDocCompleetedEx(object sender, SmtDocEx[] docs)
        {
            if (docs != null && docs.Length > 0)
            {
                if (ParentDlgORCV_IWFR != null)
                {
                    if (!ParentDlgORCV_IWFR.MainModel.IsRight(SmtRights.ORCV, "ORCV"))
                    {
                        // Удаляем ненужные документы
                        System.Collections.Generic.List<SmtDocEx> lst = new System.Collections.Generic.List<SmtDocEx>();
                        foreach (SmtDocEx t in docs)
                            if (t.DocType != "OR") lst.Add(t);

                        docs = lst.ToArray();
                    }
                    if (!ParentDlgORCV_IWFR.MainModel.IsRight(SmtRights.IWFR, "IWFR"))
                    {
                        // Удаляем ненужные документы
                        System.Collections.Generic.List<SmtDocEx> lst = new System.Collections.Generic.List<SmtDocEx>();
                        foreach (SmtDocEx t in docs)
                            if (t.DocType != "IW") lst.Add(t);

                        docs = lst.ToArray();
                    }
                }
                if (docs.Length == 1)
                {
                    MessageBox.Show(string.Format("Найден документ {0} № {1}",
                        docs[0].DocType == "OR" ? "заказ" : "накладная на перемещение", docs[0].ID), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information,
                        (sndr1, ev1) =>
                        {
                            OnSelectDoc(docs[0].ID, docs[0].DocType);
                        });
                }
                else
                {
                    DocSelectDlg dlg = new DocSelectDlg(docs, (sndr, ev) =>
                    {
                        if (ev == null)
                            OnSelectDoc(string.Empty, string.Empty);
                        else OnSelectDoc(ev.ID, ev.DocType);
                        Navigation.PopModalAsync();
                    });
                    Navigation.PushModalAsync(dlg);
                }

            }
            else
            {
                MessageBox.Show("Документы не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                OnSelectDoc(string.Empty, string.Empty);
            }
        }
    }
}
