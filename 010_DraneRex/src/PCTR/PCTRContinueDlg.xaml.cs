using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PCTR
{
    /// <summary>
    /// Asks whether to start (or go on with) the price check; the check can be deleted here and a new one created
    /// in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRContinueDlg : ContentPage
    {
        PCTRContinueModel _model;
        PCTRModel _pctrModel;
        PCTRProcDlg _procDlg;

        public PCTRContinueDlg(PCTRModel model)
        {
            InitializeComponent();
            _procDlg = null;
            _pctrModel = model;
            _model = new PCTRContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Приступить к контролю цен?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            // A second OK (button or Enter) while the check is open pushes nothing.
            if (_procDlg == null)
            {
                _procDlg = new PCTRProcDlg(this, _pctrModel);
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
            _pctrModel.CloseContinueDlg();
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
            string msg = _pctrModel.ProcData.IsEnded && !_pctrModel.ProcData.IsSended
                ? "Контроль цен завершён, но не передан. Удалить его и создать новый?"
                : "Удалить текущий контроль цен и создать новый?";
            MessageBox.Show(msg, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev != DialogResult.Yes)
                    return;
                _pctrModel.DeleteProcDB(_pctrModel.ProcData.JobID);
                _pctrModel.CloseContinueDlg();
                _pctrModel.NewJob();
            });
        }
    }
}
