/*
 * Read-only summary of the current pre-order. It is filled once in the constructor from the end
 * page's models, and its figures are not refreshed while it is shown. OK reports true and Back
 * reports false through the close handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PORD
{
    /// <summary>
    /// Информация о предзаказе: число строк, сумма, время исполнения и перенаправление поставщику.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDInfoDlg : ContentPage
    {
        private EventHandler<bool> _onCloseHandler;

        public PORDInfoDlg(PORDProcPageEnd parent, EventHandler<bool> onCloseHandler)
        {
            _onCloseHandler = onCloseHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            Smt_PORDJob job = parent.PORDModel.ProcData;
            QtyArtLB.Text = parent.PORDProcModel.GetOrderPos();
            SumLB.Text = parent.PORDProcModel.GetOrderSum();
            OrderTimeLB.Text = job.OrderTimeStr;
            OrderTimeLB.TextColor = job.OrderTimeColor;
            OptionLB.Text = job.OptionStr;
        }

        private void OnOK(object sender, EventArgs e)
        {
            Close(true);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(false);
            // Returning true keeps the page from popping itself; closing is left to the handler.
            return true;
        }

        private void Close(bool result)
        {
            if (_onCloseHandler != null)
            {
                // The handler is cleared before it runs, so a second tap, or Back after OK, cannot
                // report the close twice.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, result);
            }
        }
    }
}
