/*
 * Shows one price-check log row for reading and hands the user's choice back through the close
 * handler: OK reports true and the hardware Back reports false. A reprint goes through the
 * procedure model, and only a print that succeeds marks the row as printed and asks for the log to
 * be reloaded.
 */
using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PCTR
{
    /// <summary>
    /// One log row of the price check for review: the goods, the label category and whether the label is printed;
    /// while the check is open the row's label can be printed again.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRLogRowDlg : ContentPage
    {
        private PCTRProcModel _model;
        private PCTRLogRow _current;
        private EventHandler<bool> _onClose;

        public PCTRLogRowDlg(PCTRProcModel model, PCTRLogRow current, EventHandler<bool> onClose)
        {
            _model = model;
            _current = current;
            _onClose = onClose;

            InitializeComponent();

            BarcodeLB.Text = "Штриховой код: " + _current.Barcode;
            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, false);
            ArticleLB.BackgroundColor = Controls.BaseControl.BtDisableColor;
            CategoryLB.Text = "Ценник: " + _current.CategoryNameStr;
            PrintedLB.Text = _current.IsPrintedStr;
            DateTimeLB.Text = _current.DateTimeOutStr;
            // The print button is hidden once the job has ended, so a finished check cannot be
            // printed again.
            btPrint.IsVisible = !_model.PCTRModel.ProcData.IsEnded;
        }

        private void OnPrint(object sender, EventArgs e)
        {
            _model.TryPrintLabel(_current.Article, _current.Barcode, _current.TimeScan, (sndr, printed) =>
            {
                if (printed)
                {
                    _current.IsPrinted = true;
                    _current.IsPrintedStr = string.Empty;
                    PrintedLB.Text = _current.IsPrintedStr;
                    // This row's printed state has changed, so the log list is flagged to be read
                    // again.
                    _model.IsReloadLog = true;
                }
            });
        }

        private void OnOK(object sender, EventArgs e)
        {
            _onClose(this, true);
        }

        protected override bool OnBackButtonPressed()
        {
            _onClose(this, false);
            // Returning true stops the page from popping itself; the close handler decides what
            // happens next.
            return true;
        }
    }
}
