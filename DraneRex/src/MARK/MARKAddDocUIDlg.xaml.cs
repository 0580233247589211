/*
 * A page for getting a delivery document in one of two ways: look up an existing one on the server
 * by identifier, or create one from a number, date and supplier client. Both paths end in the
 * handler passed to the constructor, which gets a tuple whose first item tells them apart. It is
 * true with number, date and client for creation, and false with the found identifier for lookup;
 * pressing back sends a null tuple instead. Lookup goes through the parent dialog's FindAndGetDoc,
 * and choosing a client first reloads clients and then opens SelectClientDlg modally.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Controls;
using DraneRex.Interfaces;
using DraneRex.Objects;
using DraneRex.Scanner;

using Xamarin.Essentials;

using Android.Views;

namespace DraneRex.MARK
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKAddDocUIDlg : ContentPage
    {
        /// <summary>
        /// The two search-mode texts shown in the mode combo box; OnOK compares ModeCB.Text with
        /// CB_MODE_EXACTLY to pick exact or partial search.
        /// </summary>
        public const string CB_MODE_EXACTLY = "точно";
        public const string CB_MODE_CONTAIN = "содержит";

        /// <summary>
        /// The owning dialog, used for its MainModel and for the server search.
        /// </summary>
        private MARKSelectDocDlg _parent;

        //Событие подтверждения параметров создания документа
        private EventHandler<Tuple<bool, string, DateTime, Smt_Client>> _onSelectHandler = null;

        /// <summary>
        /// The chosen supplier client, set only by the client dialog callback; creation is refused
        /// while it is null.
        /// </summary>
        public Smt_Client Client { get; private set; }

        //Диалог выброра контрагентов
        private SelectClientDlg _selectClient = null;

        /// <summary>
        /// The two radio buttons always start opposite, restoring the mode that OnOK saved last
        /// time.
        /// </summary>
        public MARKAddDocUIDlg(MARKSelectDocDlg parent, EventHandler<Tuple<bool, string, DateTime, Smt_Client>> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
     
            InitializeComponent();

            rbCreate.Checked = UserSettings.MARK.GetIsCreateBeforeUPD();
            rbLoadSRV.Checked = !rbCreate.Checked;

            SizeChanged += OnSizeChanged;

            FillModes();

            _parent = parent;
        }

        /// <summary>
        /// Fills any combo box with both modes; a null, empty or unknown defMode falls back to
        /// CB_MODE_CONTAIN, so "abc" shows the contain mode.
        /// </summary>
        public static void FillModesCB(ref ComboBoxEx cb, string defMode)
        {
            string[] variants = new string[] { CB_MODE_EXACTLY, CB_MODE_CONTAIN };

            if (string.IsNullOrEmpty(defMode) || ((defMode != CB_MODE_EXACTLY) && (defMode != CB_MODE_CONTAIN)))
                defMode = CB_MODE_CONTAIN;

            cb.Text = defMode;

            cb.SetVariants(variants, string.Empty);
        }

        /// <summary>
        /// Same as above, but the default comes from the saved search mode.
        /// </summary>
        public static void FillModesCB(ref ComboBoxEx cb)
        {
            string mode = UserSettings.GetFindDocMode();

            FillModesCB(ref cb, mode);
        }

        /// <summary>
        /// Unlike FillModesCB, this page always starts in exact mode and ignores the saved mode.
        /// </summary>
        private void FillModes()
        {
            string[] variants = new string[] { CB_MODE_EXACTLY, CB_MODE_CONTAIN };

            ModeCB.Text = CB_MODE_EXACTLY;

            ModeCB.SetVariants(variants, string.Empty);
        }

        private void OnSelectClient(object sender, EventArgs e)
        {
            // Clients are loaded first; the picker opens only when the callback reports at least
            // one client.
            LoadClients(new EventHandler<bool>((object obj, bool res) =>
            {
                if (res == true)
                {
                    // Picking a client switches the page to creation mode.
                    rbCreate.Checked = true;

                    SelectClient(new EventHandler<Smt_Client>((object obj1, Smt_Client res1) =>
                    {
                        if (res1 != null)
                            ctrlClient.Text = res1.Name;
                    }));
                }
            }));
        }

        private void OnSelectDate(object sender, EventArgs e)
        {
            rbCreate.Checked = true;
        }

        //Запуск диалога выбора клиентов
        private void SelectClient(EventHandler<Smt_Client> onSelect)
        {
            // The null check stops a second picker from opening while one is shown; the callback
            // resets the field so it can open again.
            if (_selectClient == null)
            {
                _selectClient = new SelectClientDlg(_parent.MainModel, new EventHandler<Smt_Client>((object sndr, Smt_Client ev) =>
                {
                    // Resetting first means a picker closed with no choice clears any earlier
                    // client.
                    Client = null;
                    if (ev != null)
                        Client = ev;

                    Navigation.PopModalAsync();
                    _selectClient = null;

                    onSelect(null, Client);
                }));

                Navigation.PushModalAsync(_selectClient);
            }
        }

        private void LoadClients(EventHandler<bool> onLoadClients)
        {
            // After the server request completes, the count is read from the local database, and
            // the callback gets true only when that count is above zero.
            _parent.MainModel.GetClientsSRV("MarkBO", new EventHandler((object sndr1, EventArgs ev1) =>
            {
                int cntCli = _parent.MainModel.GetCountClientsBD();

                if (cntCli == 0)
                    MessageBox.Show("Отсутствуют контрагенты!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                onLoadClients(null, cntCli > 0);
            }));
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Keeps the mode combo box at half the width of the main stack on every resize.
            ModeCB.WidthRequest = MainStack.Width / 2;
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnOK()
        {
            // In lookup mode the handler is not called here; it is called later from
            // FindAndGetDocCompleeted.
            if (rbLoadSRV.Checked == true)  //Загружаем УПД с сервера
            {
                UserSettings.SetFindDocMode(ModeCB.Text);

                string upd_id = DocEB.Text.Trim(new char[] { ' ', '\n' });  //Убираем пробелы и символ4

                // подменяем буквы русской раскладки на английские
                upd_id = BarcodeRecognizer.GetBarCodeRUS(upd_id);
                DocEB.Text = upd_id;

                // A 2D-barcode check runs before the empty check, and a bad code stops submission
                // after its own warning.
                if (IsBadDocBarcode(upd_id) == true)
                    return;

                if (string.IsNullOrEmpty(upd_id))
                {
                    MessageBox.Show("Не задан номер(идентификатор) УПД.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (_onSelectHandler != null)
                {
                    // The bool argument asks for an exact match only when the exact mode is
                    // selected.
                    _parent.FindAndGetDoc(upd_id, ModeCB.Text == CB_MODE_EXACTLY, new EventHandler<string[]>(FindAndGetDocCompleeted));
                }
            }
            else    //Создаем УПД
            {
                string supplyNo = DocNoEB.Text.Trim(new char[] { ' ', '\n' });
                if (string.IsNullOrEmpty(supplyNo))
                {
                    MessageBox.Show("Не задан номер УПД.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Client == null)
                {
                    MessageBox.Show("Не выбран контрагент поставщика УПД.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (_onSelectHandler != null)
                {
                    // Creation passes the number, the picked date and the client, and leaves the
                    // handler set, so it can fire again.
                    _onSelectHandler(null, new Tuple<bool, string, DateTime, Smt_Client>(true, supplyNo, dpDate.Date, Client));
                }
            }

            // Reached only when no check above returned early, so a failed attempt does not change
            // the saved mode.
            UserSettings.MARK.SetIsCreateBeforeUPD(rbCreate.Checked);
        }

        private void FindAndGetDocCompleeted(object sender, string[] docs)
        {
            // One result is confirmed with a message and then selected; several open a list; null
            // or none send an empty identifier.
            if ((docs != null) && (docs.Length > 0))
            {
                if (docs.Length == 1)
                {
                    MessageBox.Show("Найден документ № " + docs[0], "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information, new EventHandler<DialogResult>((sndr1, ev1) =>
                    {
                        OnSelectDoc(docs[0]);
                    }));
                }
                else
                {
                    ListBoxSelectDlg selForm = new ListBoxSelectDlg("Выберите документ", docs, new EventHandler<ListItem>((sndr, ev) =>
                    {
                        // A null item or description becomes an empty identifier.
                        OnSelectDoc(ev == null || ev.Description == null? string.Empty : ev.Description);
                        Navigation.PopModalAsync();
                    }));

                    Navigation.PushModalAsync(selForm);
                }
            }
            else
                OnSelectDoc(string.Empty);
        }

        private void OnSelectDoc(string docId)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, new Tuple<bool, string, DateTime, Smt_Client>(false, docId, DateTime.MinValue, null));
                // Clearing the handler makes sure the result is delivered at most once.
                _onSelectHandler = null;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                // A null tuple tells the caller the page was cancelled; returning true stops the
                // default back navigation.
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }

            return true;
        }

        /// <summary>
        /// Fills the identifier for exact lookup; setting the text also triggers OnDocIDChanged,
        /// which switches to lookup mode.
        /// </summary>
        public void SetDocID(string docID)
        {
            ModeCB.Text = CB_MODE_EXACTLY;
            DocEB.Text = docID;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            //Клавиатура управления
            if (DraneRex.Droid.MainActivity.Instance.IsHardwareKeys == true)
            {
                DocEB.Focus();
            }
            // This subscription must stay paired with the removal in OnDisappearing, or Enter
            // would also submit pages that are no longer shown.
            DraneRex.Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            DraneRex.Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter submits only on devices with hardware keys.
            if ((keyCode == Keycode.Enter) && (DraneRex.Droid.MainActivity.Instance.IsHardwareKeys == true))  //ENTER
            {
                OnOK();
            }
        }

        private void OnDocIDChanged(object sender, EventArgs e)
        {
            rbLoadSRV.Checked = true;

            // A line break anywhere in the text submits at once; OnOK then trims it only from the
            // ends.
            if(DocEB.Text.Contains("\n"))
                OnOK();
        }

        private void OnDocNumChanged(object sender, EventArgs e)
        {
            rbCreate.Checked = true;

            if (DocNoEB.Text.Contains("\n"))
                OnOK();
        }

        public bool IsBadDocBarcode(string bc)
        {
            // Only text whose third character is '|' counts as a 2D code: "or|12" passes after
            // upper-casing, "AB|12" warns and returns true, and "12345" is not checked.
            if ((string.IsNullOrEmpty(bc) == false) && (bc.Length >= 3) && (bc[2] == '|'))   //Штрихкод 2Д
            {
                string prefix = bc.Substring(0, 3).ToUpper();

                //OR - заказ от поставщика
                if (prefix != "OR|")
                {
                    MessageBox.Show("Штрихкод \"" + bc + "\" не соответствует документу заказ от поставщика", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }

        private void OnChangeOption(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Keeps the two radio buttons exclusive: when both end up checked, the one that did
            // not raise the event is unchecked.
            if ((e.PropertyName == "Checked") && (rbLoadSRV.Checked == true) && (rbCreate.Checked == true))
            {
                if (sender == rbCreate)
                    rbLoadSRV.Checked = false;
                else
                    rbCreate.Checked = false;
            }
        }
    }
}
