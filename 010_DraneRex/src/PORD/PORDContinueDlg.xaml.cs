using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.PORD
{
    /// <summary>
    /// Предзаказ от клиента: начать новый (с выбранным перенаправлением поставщику), продолжить или удалить начатый.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDContinueDlg : ContentPage
    {
        PORDContinueModel _model;
        PORDProcDlg _procDlg;

        public PORDContinueDlg(PORDModel model)
        {
            InitializeComponent();
            _model = new PORDContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            ShowHeader();
        }

        private void ShowHeader()
        {
            InfoLayout.SetData(_model.HeaderText, BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        /// <summary>A pre-order not yet started is started with the options shown; then its work opens</summary>
        void OnOK(object sender, EventArgs e)
        {
            if (_model.IsNotPersistData)
            {
                _model.CreateJobDB(_model.IsOrderForwarding, _model.IsRemain);
                Refresh();
            }
            if (_procDlg == null)
            {
                _procDlg = new PORDProcDlg(this, _model.PORDModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }

        /// <summary>The forwarding of a pre-order not yet started</summary>
        void OnOption(object sender, EventArgs e)
        {
            if (_model.IsPersistData)
                return;
            PORDSettings dlg = new PORDSettings(new Smt_PORDJob { IsOrderForwarding = _model.IsOrderForwarding, IsRemain = _model.IsRemain }, (sndr, res) =>
            {
                Navigation.PopModalAsync();
                _model.IsOrderForwarding = res[0];
                _model.IsRemain = res[1];
                _model.OnPropertyChanged(nameof(PORDContinueModel.OptionStr));
            });
            Navigation.PushModalAsync(dlg);
        }

        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                Navigation.PopModalAsync();
                _procDlg = null;
            }
        }

        public void Refresh()
        {
            _model.Refresh();
            _model.OnPropertyChanged(nameof(PORDContinueModel.TypeViewCtrOpt));
            ShowHeader();
        }

        void OnDelete(object sender, EventArgs e)
        {
            MessageBox.Show("Удалить предзаказ от клиента?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                {
                    _model.DeleteJobDB();
                    _model.PORDModel.CloseContinueDlg();
                }
            });
        }

        protected override bool OnBackButtonPressed()
        {
            _model.PORDModel.CloseContinueDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK(this, EventArgs.Empty);
        }
    }
}
