/*
 * A Xamarin.Forms page shows one log row's barcodes, title and alcohol code, and tints its info
 * panels orange when the row has no article. The hardware back button reports cancellation to the
 * caller's handler once, then clears it, so later presses report nothing.
 */
using DraneRex.Controls;
using System;
using System.Drawing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Диалог отображени строки с алко информацией
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCLogRowDlg : ContentPage
    {
        private ALCCProcPageLog _parent;
        private ALCCProcModel _model;
        private ALCCLogRow _current;
        private EventHandler<bool> _onOkHandler = null;

        public ALCCLogRowDlg(ALCCProcPageLog parent, ALCCProcModel model, ALCCLogRow current,
            EventHandler<bool> onOkHandler)
        {

            _model = model;
            _parent = parent;
            _current = current;
            _onOkHandler = onOkHandler;
            _ = _model.ALCCModel.ProcData;

            // Named XAML controls exist only after InitializeComponent, so every control
            // assignment below must follow it.
            InitializeComponent();

            BarcodeEANEB.Text = current.Barcode;
            BarcodeALCEB.Text = current.CodePDF417;
            ArticleLB.Text = current.Title;

            // The alcohol panel appears only when the row has an alcohol code.
            AlcoLayout.IsVisible = !string.IsNullOrEmpty(current.AlcCode);
            AlcoLB.Text = current.AlcCodeStr;


            // Orange marks a row with no article.
            if (string.IsNullOrEmpty(current.Article))
            {
                InfoLayout.BackgroundColor = System.Drawing.Color.Orange;
                AlcoLayout.BackgroundColor = System.Drawing.Color.Orange;
            }
            else
            {
                InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
                AlcoLayout.BackgroundColor = BaseControl.BtDisableColor;
            }

            // The EAN label is hidden when the process does not take EAN input.
            BarcodeEANLB.IsVisible = !_model.ProcData.IsNotInputEAN;
        }

        private void OnCancel()
        {
            if (_onOkHandler != null)
            {
                // A null sender and false tell the caller the dialog was cancelled.
                _onOkHandler(null, false);
                _onOkHandler = null;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            OnCancel();

            // Returning true suppresses default back navigation, so closing the page is left to
            // the handler.
            return true;
        }
    }
}
