/*
 * Edits the stored UTM address and port. The fields start from UserSettings.GetUTM. OK checks that
 * neither trimmed field is empty, saves both with SetUTM and reports DialogResult.OK. Test runs
 * the same check and calls EgaisTransfer.Test with the typed values and _fsrarId, without saving
 * them. The hardware back button reports DialogResult.Cancel.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Egais;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectUTMDlg : ContentPage
    {
        string _fsrarId;
        EventHandler<DialogResult> _onResultHandler;

        public SelectUTMDlg(string fsrarId, EventHandler<DialogResult> onResultHandler)
        {
            _fsrarId = fsrarId;
            _onResultHandler = onResultHandler;

            InitializeComponent();

            var _ipAdress = string.Empty;
            var _port = string.Empty;
            UserSettings.GetUTM(out _ipAdress, out _port);
            IPAddress.Text = _ipAdress;
            Port.Text = _port;

            // The numeric keyboard is only an input hint; the port text is later checked for
            // emptiness alone.
            Port.EntryCtrl.Keyboard = Keyboard.Numeric;
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            var _ipAdress = string.Empty;
            var _port = string.Empty;
            // On a failed check the message box is shown, the handler is not called and the dialog
            // stays open.
            if (IsUTMDataValid(out _ipAdress, out _port))
            {
                UserSettings.SetUTM(_ipAdress, _port);
                _onResultHandler(null, DialogResult.OK);
            }
        }

        void OnCancel()
        {
            _onResultHandler.Invoke(null, DialogResult.Cancel);
        }

        void OnTest(object sender, EventArgs e)
        {
            OnTest();
        }

        /// <summary>
        /// The button handler starts this without awaiting it, so the test runs against unsaved
        /// values while the page stays usable.
        /// </summary>
        async void OnTest()
        {
            var _ipAdress = string.Empty;
            var _port = string.Empty;
            if (IsUTMDataValid(out _ipAdress, out _port))
            {
                var _eg = new EgaisTransfer(_fsrarId, _ipAdress, _port);
                await _eg.Test();
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Back is treated as cancel, and nothing typed into the fields is saved.
            OnCancel();

            return true;
        }

        bool IsUTMDataValid(out string address, out string port)
        {
            address = this.IPAddress.Text.Trim();
            port = this.Port.Text.Trim();
            // The address is checked first, so with both fields blank only the address warning
            // appears.
            if (string.IsNullOrEmpty(address))
            {
                MessageBox.Show("Задайте IP адрес УТМ ЕГАИС", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (string.IsNullOrEmpty(port))
            {
                MessageBox.Show("Задайте порт УТМ ЕГАИС.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
    }
}
