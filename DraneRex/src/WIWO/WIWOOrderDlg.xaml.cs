using System;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.WIWO
{
    /// <summary>
    /// Номер заказа клиента для подсчёта по заказу: вводится или сканируется. The handler gets the
    /// number, or an empty string when the dialog is cancelled. While the dialog is open the
    /// process dialog hands every scan to OnScan.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOOrderDlg : ContentPage
    {
        private WIWOModel _model;
        private bool _isAutoClose;
        private EventHandler<string> _onResult;

        /// <param name="isAutoClose">A scanned number is taken at once, without OK.</param>
        public WIWOOrderDlg(WIWOModel model, bool isAutoClose, EventHandler<string> onResult)
        {
            _model = model;
            _isAutoClose = isAutoClose;
            _onResult = onResult;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            OrderEB.Text = _model.ProcData.OrderNum;
        }

        public void OnScan(object sender, string code)
        {
            OrderEB.Text = SafeString.AvoidNull(code).Trim(' ', '\0', '\n');
            if (_isAutoClose)
                OnOK(this, EventArgs.Empty);
        }

        private void OnOK(object sender, EventArgs e)
        {
            string order = SafeString.AvoidNull(OrderEB.Text).Trim();
            if (string.IsNullOrEmpty(order))
            {
                MessageBox.Show("Введите номер заказа", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close(order);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(string.Empty);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(string.Empty);
            return true;
        }

        private void Close(string order)
        {
            if (_onResult != null)
            {
                var handler = _onResult;
                _onResult = null;
                handler(this, order);
            }
        }
    }
}
