using System;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Step of a count without a waybill: how the marks are checked through the EGAIS transport module (UTM),
    /// whether marks that fail the check stay out of the count, and the UTM's address. The handler gets
    /// (CheckMarkTypeUTM, only valid marks), the type -1 when cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCIsByUTMDlg : ContentPage
    {
        ALCCIsByUTMModel _model;
        string _fsrarId;
        EventHandler<Tuple<int, bool>> _onResult;

        public ALCCIsByUTMDlg(string fsrarId, EventHandler<Tuple<int, bool>> onResult)
        {
            _fsrarId = fsrarId;
            _onResult = onResult;
            _model = new ALCCIsByUTMModel();
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BindingContext = _model;
            IsOnlyValid.IsToggled = true;
            // The switch's own IsEnabled is no bindable property: it follows the chosen check here.
            IsOnlyValid.IsEnabled = _model.IsIncludeOnlyValidEnable;
            _model.PropertyChanged += (sndr, ev) => IsOnlyValid.IsEnabled = _model.IsIncludeOnlyValidEnable;
            ShowUTM();
        }

        void ShowUTM()
        {
            UserSettings.GetUTM(out string ip, out string port);
            ciUTM.CommentText = String.IsNullOrEmpty(ip) ? "Не задан" : ip + ":" + port;
        }

        void OnUTM(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new SelectUTMDlg(_fsrarId, (sndr, result) =>
            {
                Navigation.PopModalAsync();
                ShowUTM();
            }));
        }

        void OnOK(object sender, EventArgs e)
        {
            UserSettings.GetUTM(out string ip, out string port);
            if (_model.SelectedIndex != CheckMarkTypeUTM.None && String.IsNullOrEmpty(ip))
            {
                MessageBox.Show("Не задан адрес УТМ ЕГАИС.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close(_model.SelectedIndex, _model.IsIncludeOnlyValidEnable && IsOnlyValid.IsToggled);
        }

        void OnCancel(object sender, EventArgs e)
        {
            Close(-1, false);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(-1, false);
            return true;
        }

        void Close(int checkType, bool isOnlyValid)
        {
            var handler = _onResult;
            _onResult = null;
            handler?.Invoke(this, Tuple.Create(checkType, isOnlyValid));
        }
    }
}
