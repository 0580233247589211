using System;
using DraneRex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// First step of a new alcohol count: whether it goes by an EGAIS waybill (TTN) and, if so, also by a
    /// supplier order. The handler gets {по ТТН, по заказу}, or null when cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCIsByTTNDlg : ContentPage
    {
        EventHandler<bool[]> _onResult;

        public ALCCIsByTTNDlg(MainModel model, EventHandler<bool[]> onResult)
        {
            _onResult = onResult;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            IsByOR.IsEnabled = false;
        }

        void OnToggled(object sender, EventArgs e)
        {
            IsByOR.IsEnabled = IsByTTN.IsToggled;
            if (!IsByTTN.IsToggled)
                IsByOR.IsToggled = false;
        }

        void OnOK(object sender, EventArgs e)
        {
            Close(new[] { IsByTTN.IsToggled, IsByTTN.IsToggled && IsByOR.IsToggled });
        }

        void OnCancel(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            return true;
        }

        void Close(bool[] result)
        {
            var handler = _onResult;
            _onResult = null;
            handler?.Invoke(this, result);
        }
    }
}
