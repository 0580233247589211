/*
 * Loads the two log filter flags into check boxes. OK writes them to the app settings and reports
 * true. Cancel and the back button save nothing and report false.
 */
using System;
using DraneRex.Core;
using DraneRex.Dialogs;
using Plugin.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// Which rows the sales-floor log shows: the order, the price checks or both (the settings UserSettings.RALLEMEX
    /// reads). onClose gets true when the filter was saved.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXFilterDlg : ContentPage
    {
        private EventHandler<bool> _onClose;

        public RALLEMEXFilterDlg(EventHandler<bool> onClose)
        {
            _onClose = onClose;
            InitializeComponent();
            UserSettings.RALLEMEX.GetLogFilterData(out bool isByOrder, out bool isByPriceCtrl);
            cbOrder.Checked = isByOrder;
            cbPriceCtrl.Checked = isByPriceCtrl;
        }

        private void OnOK(object sender, EventArgs e)
        {
            // At least one kind of row must stay chosen; with both unchecked the dialog stays
            // open.
            if (!cbOrder.Checked && !cbPriceCtrl.Checked)
            {
                MessageBox.Show("Выберите записи журнала для просмотра!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            CrossSettings.Current.AddOrUpdateValue("RALLEMEX.IsByOrder", cbOrder.Checked);
            CrossSettings.Current.AddOrUpdateValue("RALLEMEX.IsByPriceCtrl", cbPriceCtrl.Checked);
            // The page does not close itself; closing is left to onClose.
            _onClose(this, true);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _onClose(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            _onClose(this, false);
            // Returning true stops the platform from popping the page, so onClose alone handles
            // it.
            return true;
        }
    }
}
