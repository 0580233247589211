/*
 * Lets the user choose between the network printer and the mobile label printer through
 * PROCPrinterModel. It can also open PROCLabelPrinterDlg on top to configure the mobile printer.
 * OK saves the choice only when the selected option is enabled, that is, when that printer is
 * configured.
 */
using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Печать ценников/этикеток процесса: выбор принтера (сетевой или мобильный принтер этикеток)
    /// и его настройка. The handler gets true when printing is confirmed with a printer set up.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PROCPintDlg : ContentPage
    {
        private EventHandler<bool> _onCloseHandler;
        private PROCPrinterModel _model;
        /// <summary>
        /// Non-null while the printer settings page is open; it prevents a second one from being
        /// pushed.
        /// </summary>
        private PROCLabelPrinterDlg _labelPrinterDlg;

        public PROCPintDlg(PROCModel procModel, EventHandler<bool> onCloseHandler)
        {
            _onCloseHandler = onCloseHandler;
            _model = new PROCPrinterModel(procModel.MainModel);
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
        }

        private void OnLabelPrinter(object sender, EventArgs e)
        {
            if (_labelPrinterDlg != null)
                return;
            _labelPrinterDlg = new PROCLabelPrinterDlg((sndr, isSaved) =>
            {
                Navigation.PopModalAsync();
                _labelPrinterDlg = null;
                // Reloading rebuilds the options, so a newly entered printer becomes selectable
                // and the saved choice is selected again.
                if (isSaved)
                    _model.LoadData();
            });
            Navigation.PushModalAsync(_labelPrinterDlg);
        }

        private void OnOK(object sender, EventArgs e)
        {
            int index = _model.SelectedIndex;
            // A disabled option means that printer's setting string is empty, so OK is refused.
            if (index < 0 || !_model.OptionsList[index].IsEnabled)
            {
                MessageBox.Show("Принтер не настроен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.Save();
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
                // One-shot, as in the other dialogs: the handler is cleared before it runs.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, result);
            }
        }
    }
}
