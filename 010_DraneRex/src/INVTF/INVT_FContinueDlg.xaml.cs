using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.INVTF
{
    /// <summary>
    /// Сессия инвентаризации по файлам: продолжить подсчёт (INVT_FProcDlg) или удалить сессию с её журналом.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVT_FContinueDlg : ContentPage
    {
        INVTFContinueModel _model;
        INVT_FProcDlg _procDlg;

        public INVT_FContinueDlg(INVT_FModel model, bool isNew)
        {
            InitializeComponent();
            _model = new INVTFContinueModel(model, isNew);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Приступить к инвентаризации?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            if (_procDlg == null)
            {
                _procDlg = new INVT_FProcDlg(this, _model.INVTFModel);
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
                    _model.INVTFModel.DeleteProcDB(_model.INVTFModel.ProcData.JobID);
                    _model.INVTFModel.CloseContinueDlg();
                }
            });
        }

        protected override bool OnBackButtonPressed()
        {
            _model.INVTFModel.CloseContinueDlg();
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
