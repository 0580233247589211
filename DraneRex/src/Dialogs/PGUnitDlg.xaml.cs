/*
 * Page that hosts a PGUnit control built from the given interface and unit id. Pressing back calls
 * the selection handler once with a null value, and returning true stops the default back
 * navigation.
 */
using DraneRex.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PGUnitDlg : ContentPage
    {
        private IShowPG _showPG;
        private System.EventHandler<string> _onSelectHandler;
        public PGUnitDlg(IShowPG showPG, int unitId, System.EventHandler<string> onSelectHandler)
        {
            _showPG = showPG;
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BodyStack.Children.Add(new Controls.PGUnit(showPG, unitId));
        }

        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
            return true;
        }
    }
}
