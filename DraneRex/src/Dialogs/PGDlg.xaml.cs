/*
 * Shows a planogram drawing on a modal page. The only exit here is the back button, which reports
 * a null selection once.
 */
using DraneRex.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Планограмма целиком (PGPaint); PGUnitDlg shows one of its units.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PGDlg : ContentPage
    {
        private System.EventHandler<string> _onSelectHandler;

        public PGDlg(IShowPG showPG, System.EventHandler<string> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BodyStack.Children.Add(new Controls.PGPaint(showPG));
        }

        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                // Cleared so that repeated back presses report nothing more.
                _onSelectHandler = null;
            }
            // Returning true keeps the system from popping the page; the handler decides what
            // happens.
            return true;
        }
    }
}
