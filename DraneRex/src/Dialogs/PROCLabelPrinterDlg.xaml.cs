/*
 * Edits the mobile label printer settings kept in UserSettings.PCTR. The constructor loads them
 * into a three-option connection choice, an address field and two toggles, and OK writes them back
 * only when an address is entered. ParseFullAdress is a static helper that splits such an address
 * into host and port. Cancel and back both report false through the one-shot Close.
 */
using System;
using System.Collections.Generic;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Настройка мобильного принтера этикеток: Bluetooth, сеть напрямую или сеть через сервер
    /// приложений; адрес, поворот и кодировка. The handler gets true when the settings were saved.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PROCLabelPrinterDlg : ContentPage
    {
        /// <summary>Порт принтера, если в адресе он не указан</summary>
        public const int DEFAULT_PORT = 9100;

        /// <summary>
        /// Indices of the ConnectType options, in the order the list is built below.
        /// </summary>
        private const int CONNECT_BLUETOOTH = 0;
        private const int CONNECT_LAN = 1;
        private const int CONNECT_SERVER = 2;

        private EventHandler<bool> _onCloseHandler;

        public PROCLabelPrinterDlg(EventHandler<bool> onCloseHandler)
        {
            _onCloseHandler = onCloseHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            var height = MainActivity.BaseControl.MinSizeButton;
            ConnectType.ItemsSource = new List<RadioButtonData>
            {
                new RadioButtonData("Bluetooth", true, height),
                new RadioButtonData("Локальная сеть (напрямую)", true, height),
                new RadioButtonData("Локальная сеть (через сервер приложений)", true, height)
            };
            string address = UserSettings.PCTR.GetLabelPrinterData(out bool isPrint, out bool isLocal, out bool isBluetooth,
                out bool isUpper, out CodingIndex coding);
            // Bluetooth takes precedence over the local flag; when neither is set, the server
            // option is selected.
            ConnectType.SelectedIndex = isBluetooth ? CONNECT_BLUETOOTH : (isLocal ? CONNECT_LAN : CONNECT_SERVER);
            AddressEB.Text = address;
            IsUpper.IsToggled = isUpper;
            // Any coding other than Dos shows the switch off, and saving then stores Utf8.
            IsDos.IsToggled = coding == CodingIndex.Dos;
        }

        /// <summary>
        /// Splits "host:port"; without a port (or with a wrong one) the default printer port is
        /// taken, e.g. "10.0.0.5" gives 10.0.0.5 and 9100.
        /// </summary>
        public static void ParseFullAdress(string address, out string ipAddress, out int port)
        {
            ipAddress = SafeString.AvoidNull(address).Trim();
            port = DEFAULT_PORT;
            // LastIndexOf keeps everything before the final colon as the host.
            int pos = ipAddress.LastIndexOf(':');
            if (pos < 0)
                return;
            int p;
            if (int.TryParse(ipAddress.Substring(pos + 1), out p) && p > 0 && p <= 65535)
                port = p;
            ipAddress = ipAddress.Substring(0, pos);
        }

        private void OnOK(object sender, EventArgs e)
        {
            string address = SafeString.AvoidNull(AddressEB.Text).Trim();
            if (string.IsNullOrEmpty(address))
            {
                MessageBox.Show("Введите адрес принтера этикеток", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            int type = ConnectType.SelectedIndex;
            // The print flag is always saved as true. The two booleans come from the chosen index,
            // so the server option stores both as false.
            UserSettings.PCTR.SetLabelPrinterData(address, true, type == CONNECT_LAN, type == CONNECT_BLUETOOTH,
                IsUpper.IsToggled, IsDos.IsToggled ? CodingIndex.Dos : CodingIndex.Utf8);
            Close(true);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(false);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(false);
            return true;
        }

        private void Close(bool result)
        {
            if (_onCloseHandler != null)
            {
                // The handler is cleared before the call, so only the first close is reported.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, result);
            }
        }
    }
}
