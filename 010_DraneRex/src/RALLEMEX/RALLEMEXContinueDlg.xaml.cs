using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// Asks whether to start (or go on with) the sales-floor control; the job can be deleted here and a new one created
    /// in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXContinueDlg : ContentPage
    {
        RALLEMEXContinueModel _model;
        RALLEMEXModel _hallModel;
        RALLEMEXProcDlg _procDlg;

        public RALLEMEXContinueDlg(RALLEMEXModel model)
        {
            InitializeComponent();
            _procDlg = null;
            _hallModel = model;
            _model = new RALLEMEXContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Приступить к контролю зала?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            // A second OK (button or Enter) while the job is open pushes nothing.
            if (_procDlg == null)
            {
                _procDlg = new RALLEMEXProcDlg(this, _hallModel);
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

        protected override bool OnBackButtonPressed()
        {
            _hallModel.CloseContinueDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys)
                btYes.Focus();
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK();
        }

        void OnDelete(object sender, EventArgs e)
        {
            string msg = _hallModel.ProcData.IsEnded && !_hallModel.ProcData.IsSended
                ? "Контроль зала завершён, но не передан. Удалить его и создать новый?"
                : "Удалить текущий контроль зала и создать новый?";
            MessageBox.Show(msg, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev != DialogResult.Yes)
                    return;
                _hallModel.DeleteProcDB(_hallModel.ProcData.JobID);
                _hallModel.CloseContinueDlg();
                _hallModel.NewJob();
            });
        }
    }
}
