using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Base (and XAML root) of the processes' continue dialogs XContinueDlg: the job's data on a grey body under the
    /// question, OK (the Yes button or the hardware Enter) opening the process dialog once, back closing the dialog,
    /// and the question before a delete.
    /// </summary>
    public abstract class PROCContinueDlg : ContentPage
    {
        object _model;
        Action _close;
        Page _procDlg;

        /// <summary>Takes the focus on a device with hardware keys (null - none)</summary>
        protected View FocusView { get; set; }

        /// <summary>Binds the dialog to its model, greys its body and asks question (null - the dialog asks it itself)</summary>
        protected void InitDlg(object model, string question, Action close)
        {
            _model = model;
            _close = close;
            BindingContext = model;
            this.FindByName<View>("BodyStack").BackgroundColor = BaseControl.BtDisableColor;
            this.FindByName<View>("BodyStackEx").BackgroundColor = BaseControl.BtDisableColor;
            if (question != null)
                this.FindByName<CtrInfoLabel>("InfoLayout").SetData(question, BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        /// <summary>The process dialog is open</summary>
        protected bool IsProcDlgOpen
        {
            get { return _procDlg != null; }
        }

        /// <summary>The process dialog that OK opens</summary>
        protected abstract Page CreateProcDlg();

        protected void OnOK(object sender, EventArgs e)
        {
            OpenProcDlg();
        }

        protected virtual void OpenProcDlg()
        {
            // A second OK (button or Enter) while the process dialog is open pushes nothing.
            if (_procDlg == null)
            {
                _procDlg = CreateProcDlg();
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

        public virtual void Refresh()
        {
            ((PROCModelContinue)_model).Refresh();
        }

        /// <summary>Asks msg (msgEnded for a job ended and not sent) and runs onYes on "Да"</summary>
        protected void AskDelete(string msg, Action onYes, string msgEnded = null)
        {
            var job = _model as PROCModelContinue;
            MessageBox.Show(msgEnded != null && job.IsEnded && !job.IsSended ? msgEnded : msg, "Внимание!", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == DialogResult.Yes)
                        onYes();
                });
        }

        protected override bool OnBackButtonPressed()
        {
            _close();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (FocusView != null && MainActivity.Instance.IsHardwareKeys)
                FocusView.Focus();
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
                OpenProcDlg();
        }
    }
}
