/*
 * Shows the receiving and shipping menu, with each button enabled only by the user's matching
 * right, and reads barcodes from the scanner. A button press, or a scanned code starting with OR|
 * in any letter case, closes the scanner and this page. The chosen process type, with the code if
 * one was scanned, is then passed to the parent page. Any other scanned code produces a warning
 * and the scanner is switched back on.
 */
using System;
using System.Security.Cryptography;
using System.Threading;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainReceivePage : ContentPage
    {
        ModePage _parent;
        private IScanner _scanner;

        #region Create / Close
        public MainReceivePage(ModePage parent)
        {
            InitializeComponent();
            _parent = parent;
            Scan += OnScan;
            // Scan is passed as its current delegate, so OnScan has to be subscribed before this
            // call to be part of what the scanner receives.
            _scanner = parent.MainModel.GetScanner( Scan);
            if (_scanner != null)
            {
                _scanner.Open();
            }
            btReceiveOR.IsEnabled = _parent.MainModel.IsRight(SmtRights.ORCV, "ORCV");
            btIWFrom.IsEnabled = _parent.MainModel.IsRight(SmtRights.IWFR, "IWFR");
            // Shipping by an order and of a transfer start the same shipping front end.
            btORSH.IsEnabled = _parent.MainModel.IsRight(SmtRights.ORSH, "ORSH");
            btIWTo.IsEnabled = _parent.MainModel.IsRight(SmtRights.IWTO, "IWTO");
        }

        /// <summary>
        /// Releases the scanner only once, because later calls find _scanner null and do nothing.
        /// </summary>
        void СloseScanner()
        {
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }
        }

        void Close()
        {
            СloseScanner();
            _parent.CloseReceivingPage();
        }
        #endregion

        #region barcode
        private event EventHandler<String> Scan;

        public void OnScan(object sender, string barCode)
        {
            // The scanner stays off while the code is handled and is switched back on only when no
            // process is started.
            if (_scanner != null)
                _scanner.Activate(false);

            // Newlines, spaces and null characters are trimmed from both ends before the prefix
            // check.
            var barcode = SafeString.AvoidNull(barCode).Trim('\n', ' ', '\0');
            Thread.Sleep(500);

            // Codes shorter than three characters, such as OR alone, are ignored without a
            // message.
            if (!string.IsNullOrEmpty(barcode) && barcode.Length >= 3)
            {
                if (barcode.Substring(0, 3).ToUpper() != "OR|")
                {
                    MessageBox.Show("Штрихкод \"" + barCode + "\" не соответствует документу заказ поставщику",
                                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    if (_scanner != null)
                        _scanner.Activate(true);
                }
                else
                    OnSelectProcess(ProcessTypes.ORCV, barcode);
            }
            else
                if (_scanner != null)
                _scanner.Activate(true);
        }
        #endregion barcode

        #region process
        private void OnReceiveOR(object sender, EventArgs e)
        {
            // The button is disabled at once so it cannot start the process a second time while
            // the page closes.
            btReceiveOR.IsEnabled = false;
            OnSelectProcess(ProcessTypes.ORCV);
        }

        private void OnReceiveIWFR(object sender, EventArgs e)
        {
            btIWFrom.IsEnabled = false;
            OnSelectProcess(ProcessTypes.IWFR);
        }

        private void OnShipping(object sender, EventArgs e)
        {
            btORSH.IsEnabled = btIWTo.IsEnabled = false;
            // One handler serves both shipping buttons, and the sender picks IWTO or ORSH.
            OnSelectProcess(sender == btIWTo ? ProcessTypes.IWTO : ProcessTypes.ORSH);
        }

        private void OnSelectProcess(ProcessTypes procType)
        {
            OnSelectProcess(procType, string.Empty);
        }

        private void OnSelectProcess(ProcessTypes procType, string barcode)
        {
            // The scanner and this page are closed before the parent starts the process.
            Close();
            _parent.SelectProcess(procType, barcode);
        }
        #endregion process

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default back navigation, and the page closes through the
            // parent instead.
            Close();
            return true;
        }

    }
}
