/*
 * Turns a pre-order job's two forwarding flags into one of three radio choices and back, then
 * hands the pair to the caller once; Cancel and the back button return the job's own flags
 * unchanged.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PORD
{
    /// <summary>
    /// Перенаправление предзаказа поставщику: не перенаправлять, весь заказ или только недостающий товар. The handler
    /// gets { IsOrderForwarding, IsRemain }: the choice, or the job's own on cancel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDSettings : ContentPage
    {
        PORDSettingsModel _model;
        Smt_PORDJob _job;
        EventHandler<bool[]> _onExitHandler;

        public PORDSettings(Smt_PORDJob job, EventHandler<bool[]> onExitHandler)
        {
            _job = job;
            _onExitHandler = onExitHandler;
            _model = new PORDSettingsModel();
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
            // Forwarding with remain gives 2, forwarding alone gives 1, and no forwarding gives 0
            // whatever IsRemain holds.
            _model.SelectedIndex = job.IsOrderForwarding ? (job.IsRemain ? 2 : 1) : 0;
        }

        void OnOK(object sender, EventArgs e)
        {
            // Index 0 gives {false, false}, 1 gives {true, false} and 2 gives {true, true}.
            Close(new[] { _model.SelectedIndex > 0, _model.SelectedIndex == 2 });
        }

        void OnCancel(object sender, EventArgs e)
        {
            Close(new[] { _job.IsOrderForwarding, _job.IsRemain });
        }

        protected override bool OnBackButtonPressed()
        {
            OnCancel(this, EventArgs.Empty);
            return true;
        }

        void Close(bool[] result)
        {
            if (_onExitHandler != null)
            {
                var handler = _onExitHandler;
                // Cleared before the call, so a second tap or the back button cannot report twice.
                _onExitHandler = null;
                handler(this, result);
            }
        }
    }
}
