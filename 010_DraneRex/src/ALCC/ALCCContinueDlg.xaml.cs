using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Asks whether to start (or go on with) the alcohol count; the job can be deleted here and a new one
    /// created in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCContinueDlg : ContentPage
    {
        ALCCContinueModel _model;
        ALCCModel _alccModel;
        ALCCProcDlg _procDlg;

        public ALCCContinueDlg(ALCCModel model)
        {
            InitializeComponent();
            _procDlg = null;
            _alccModel = model;
            _model = new ALCCContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            if (_procDlg == null)
            {
                _alccModel.StartJob();
                _procDlg = new ALCCProcDlg(this, _alccModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }

        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                Navigation.PopModalAsync();
                _procDlg = null;
                Refresh();
            }
        }

        public void Refresh()
        {
            _model.Refresh();
        }

        protected override bool OnBackButtonPressed()
        {
            _alccModel.CloseContinueDlg();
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

        /// <summary>Deleting the job drops its data and starts the creation of a new one.</summary>
        void OnDelete(object sender, EventArgs e)
        {
            string msg = _alccModel.ProcData.IsEnded && !_alccModel.ProcData.IsSended
                ? "Подсчёт алкоголя завершён, но не передан. Удалить его и создать новый?"
                : "Удалить текущий подсчёт алкоголя и создать новый?";
            MessageBox.Show(msg, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                {
                    _alccModel.DeleteProcDB();
                    _alccModel.CloseContinueDlg();
                    _alccModel.Start();
                }
            });
        }
    }
}
