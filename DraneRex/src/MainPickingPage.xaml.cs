/*
 * Picking menu page owned by a ModePage. It shows two image controls for the OCPI and SWPI
 * processes, enables each only when the main model grants the matching right, and displays the
 * model's version text. Picking one disables both controls, then asks the parent to close this
 * page and start that process. The back button also closes the page through the parent.
 */
using DraneRex.Controls;
using DraneRex.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPickingPage : ContentPage
    {
        ModePage _parent;

        public MainPickingPage(ModePage parent)
        {
            InitializeComponent();

            _parent = parent;
            BodyStack.BackgroundColor = BaseControl.BackGroundColor;

            // Each control gets a pair of image files, the second with a _D suffix. How the pair
            // is used depends on the control's own code.
            ciOCPI.PathImage = new string[] { "OCPI.png", "OCPI_D.png" };
            ciSWPI.PathImage = new string[] { "SWPI.png", "SWPI_D.png" };

            ciOCPI.IsEnabled = _parent.MainModel.IsRight(Objects.SmtRights.OCPI, "OCPI");
            ciSWPI.IsEnabled = _parent.MainModel.IsRight(Objects.SmtRights.SWPI, "SWPI");

            SMVersion.Text = parent.MainModel.GetVersionTxt();
        }

        private void OnPickingOR(object sender, EventArgs e)
        {
            // Both controls are disabled, not only the tapped one, so neither process can be
            // chosen again while the page closes.
            ciOCPI.IsEnabled = false;
            ciSWPI.IsEnabled = false;
            OnSelectProcess(ProcessTypes.OCPI);
        }

        private void OnPickingSW(object sender, EventArgs e)
        {
            ciOCPI.IsEnabled = false;
            ciSWPI.IsEnabled = false;
            OnSelectProcess(ProcessTypes.SWPI);
        }

        void OnSelectProcess(ProcessTypes procType)
        {
            // This uses the same order as the control page: close first, then start the process.
            _parent.ClosePickingPage();
            _parent.SelectProcess(procType);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true suppresses the default back navigation and leaves closing to the
            // parent.
            _parent.ClosePickingPage();
            return true;
        }
    }
}
