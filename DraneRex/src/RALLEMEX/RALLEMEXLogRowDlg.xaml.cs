/*
 * Displays a price-check log row's barcode, article, label category, print state and scan time.
 * The print button shows only while the job is not ended. A successful print marks the row printed
 * and flags the model's log for reloading. OK reports true and back reports false.
 */
using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// A price-check row of the sales-floor log for review: the goods, the label category and whether the label is printed;
    /// while the job is open the row's label can be printed again.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXLogRowDlg : ContentPage
    {
        private RALLEMEXProcModel _model;
        private RALLEMEXLogRow _current;
        private EventHandler<bool> _onClose;

        public RALLEMEXLogRowDlg(RALLEMEXProcModel model, RALLEMEXLogRow current, EventHandler<bool> onClose)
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
            btPrint.IsVisible = !_model.RALLEMEXModel.ProcData.IsEnded;
        }

        private void OnPrint(object sender, EventArgs e)
        {
            // Prints one label for the row's article and barcode with its original scan time. The
            // callback's flag tells whether it printed; on failure nothing changes.
            _model.TryPrintLabel(1, _current.Article, _current.Barcode, _current.TimeScan, (sndr, printed) =>
            {
                if (printed)
                {
                    _current.IsPrinted = true;
                    // The status text is emptied, so a printed row shows no print warning.
                    _current.IsPrintedStr = string.Empty;
                    PrintedLB.Text = _current.IsPrintedStr;
                    _model.IsNeedReloadLog = true;
                }
            });
        }

        private void OnOK(object sender, EventArgs e)
        {
            // OK and back differ only in the flag passed to onClose; neither saves anything, since
            // a print has already updated the row.
            _onClose(this, true);
        }

        protected override bool OnBackButtonPressed()
        {
            _onClose(this, false);
            return true;
        }
    }
}
