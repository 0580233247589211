using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.INVT
{
    /// <summary>
    /// Сессия инвентаризации: продолжить подсчёт (INVTProcDlg) или удалить сессию с её журналом.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTContinueDlg : ContentPage
    {
        INVTContinueModel _model;
        INVTProcDlg _procDlg;

        public INVTContinueDlg(INVTModel model, bool isNew)
        {
            InitializeComponent();
            _model = new INVTContinueModel(model, isNew);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            ciBase.AddListValue(model.ProcData.GetBasesList());
            InfoLayout.SetData("Приступить к инвентаризации?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            if (_procDlg == null)
            {
                _procDlg = new INVTProcDlg(this, _model.INVTModel);
                Navigation.PushModalAsync(_procDlg);
            }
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
        }

        void OnDelete(object sender, EventArgs e)
        {
            MessageBox.Show("Удалить инвентаризацию и её журнал?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                {
                    _model.INVTModel.DeleteProcDB(_model.INVTModel.ProcData.JobID);
                    _model.INVTModel.CloseContinueDlg();
                }
            });
        }

        protected override bool OnBackButtonPressed()
        {
            _model.INVTModel.CloseContinueDlg();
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
