/*
 * Modal page that asks how many price labels to print and shows which printer will be used. The
 * caller's handler receives the copy count on OK, or 0 on cancel or back, and is cleared after its
 * first call so it fires at most once. While the page is visible, Enter on hardware keys acts as
 * OK. The printer button opens PROCPintDlg and refreshes the printer line when that dialog closes.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXConfirmPrintDlg : ContentPage
    {
        EventHandler<int> _onSelectHandler;
        PROCPintDlg _printDlg;
        RALLEMEXModel _model;
        public RALLEMEXConfirmPrintDlg(RALLEMEXModel model, EventHandler<int> onSelectHandler)
        {
            _model = model;
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            SetPrinterData();
            SizeChanged += OnSizeChanged;
            QuantityEB.StartAnimation();
        }

        /// <summary>
        /// The mobile printer is shown only when label printing is chosen and a name is set. The
        /// network printer is shown only when label printing is not chosen and a name is set. Any
        /// other combination is reported as not configured.
        /// </summary>
        void SetPrinterData()
        {
            bool isMobPr = UserSettings.PCTR.GetIsPrintOnLabelPrinter();
            string mobPr = UserSettings.PCTR.GetDefaultLabelPrinter();
            string netPr = _model.MainModel.GetPricePrinter();

            string printData = "Принтер: ";
            if (isMobPr && !string.IsNullOrEmpty(mobPr))
                printData += "мобильный (" + mobPr + ")";
            else if (!isMobPr && !string.IsNullOrEmpty(netPr))
                printData += "сетевой (" + netPr + ")";
            else
                printData += "нет данных (не настроен)";

            PrinterLB.Text = printData;
        }

        void OnSizeChanged(object sender, EventArgs e)
        {
            // Sizes follow the stack width: at a width of 400, the quantity box gets 100 and the
            // printer button 160.
            QuantityEB.WidthRequest = MainStack.Width * 0.25;
            btPrinter.WidthRequest = MainStack.Width * 0.4;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            QuantityEB.Focus();
            // Subscribed here and removed in OnDisappearing, so key presses reach this page only
            // while it is visible.
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            OnBack();
        }

        void OnBack()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, 0);
                _onSelectHandler = null;
            }
        }

        /// <summary>
        /// Returns true so the system back button does not pop the page itself; closing is left to
        /// the handler that receives 0.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            OnBack();
            return true;
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            int val = 0;
            // Zero, negatives and non-numbers show a warning and keep the handler, so the user can
            // correct the count and try again.
            if (!ServiceFunc.TryParseInt(QuantityEB.Text, out val) || val <= 0)
            {
                MessageBox.Show("Количество копий должно быть целым числом >= 0", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (_onSelectHandler != null)
                {
                    _onSelectHandler(null, val);
                    _onSelectHandler = null;
                }
            }
        }

        private void OnPrinter(object sender, EventArgs e)
        {
            // The null check stops a second tap from pushing another dialog while one is already
            // open.
            if (_printDlg == null)
            {
                _printDlg = new PROCPintDlg(_model, (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    _printDlg = null;
                    SetPrinterData();
                });
                Navigation.PushModalAsync(_printDlg);
            }
        }
    }
}
