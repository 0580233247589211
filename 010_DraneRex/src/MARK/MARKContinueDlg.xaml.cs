using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.MARK
{
    /// <summary>
    /// Сессия подсчёта кодов КИЗ: продолжить подсчёт (MARKProcDlg) или удалить сессию с её журналом.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKContinueDlg : ContentPage
    {
        MARKContinueModel _model;
        MARKProcDlg _procDlg;

        public MARKContinueDlg(MARKModel model)
        {
            InitializeComponent();
            _model = new MARKContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Приступить к подсчёту кодов КИЗ?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            if (_procDlg == null)
            {
                _procDlg = new MARKProcDlg(this, _model.MARKModel);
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
            MessageBox.Show("Удалить подсчёт кодов КИЗ и его журнал?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                {
                    _model.MARKModel.DeleteOldMARKData();
                    _model.MARKModel.CloseContinueDlg();
                }
            });
        }

        protected override bool OnBackButtonPressed()
        {
            _model.MARKModel.CloseContinueDlg();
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
