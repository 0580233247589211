/*
 * Asks the user whether to continue a DISC process and either opens the processing dialog or
 * leaves through the caller's exit handler. DISCContinueModel wraps the DISCModel and passes its
 * ProcData to the PROCModelContinue base, and the page binds to it. OK, from the button or a
 * hardware Enter key, pushes one modal DISCProcDlg; CloseProcDlg pops it again. Back and Exit call
 * the exit handler with false, while Delete calls it with true after a confirmation. The key
 * handler is subscribed while the page is visible and removed when it disappears.
 */
using Android.Views;
using Android.Widget;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.DISC;
using DraneRex.Droid;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.DISC
{

    public class DISCContinueModel : PROCModelContinue
    {
        MainModel MainModel { get { return DISCModel.MainModel; } }
        public string LabelText => "Приступить к уценке ?";
        public DISCModel DISCModel { get; }

        /// <summary>
        /// The same DISCModel goes to the base together with its ProcData, and is kept for later
        /// calls to GetDISCDataJobs and DISCProcDlg.
        /// </summary>
        public DISCContinueModel(DISCModel model)  : base(model, model.ProcData)
        {
            DISCModel = model;
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DISCContinueDlg : ContentPage
	{
        DISCContinueModel _model;
        EventHandler<bool> _onExitHandler;
        /// <summary>
        /// Non-null while this page has pushed a processing dialog, so repeated OK presses don't
        /// stack dialogs and CloseProcDlg pops only what it pushed.
        /// </summary>
        DISCProcDlg _procDlg;

        public DISCContinueDlg (DISCModel model, EventHandler<bool> onExitHandler)
		{
            _onExitHandler = onExitHandler;
            InitializeComponent();
            _procDlg = null;
            _model = new DISCContinueModel(model);
            BindingContext = _model;
			BodyStack.BackgroundColor = BaseControl.BtDisableColor;
			BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData(_model.LabelText, BaseControl.BackGroundColor, "QuestionGreen.png");
        }

		void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnOK()
        {
            if (_procDlg == null)
            {
				_procDlg = new DISCProcDlg(this, _model.DISCModel);
				// Not awaited, so _procDlg is already set before the push finishes and blocks a
				// second press.
				_ = Navigation.PushModalAsync(_procDlg);
			}
        }

		public void CloseProcDlg()
		{
			if (_procDlg != null)
			{
				_ = Navigation.PopModalAsync();
				// Cleared at once rather than after the pop completes, so the next OK can open a
				// fresh dialog.
				_procDlg = null;
			}
		}

		public void Exit()
        {
            // false marks a plain exit; only OnDelete passes true, after the user confirms
            // deleting.
            _onExitHandler(null, false);
        }

        public void Refresh()
        {
            _model.Refresh();
        }

		protected override bool OnBackButtonPressed()
		{
            _onExitHandler(null, false);
            // Returning true stops the framework from popping the page itself; the exit handler
            // decides what happens.
            return true;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			if (MainActivity.Instance.IsHardwareKeys) //Android hardware button. 
			{
				_ = btOK.Focus();
			}
			// Subscribed on each appearing and removed in OnDisappearing, so handlers don't
			// accumulate and a hidden page ignores Enter.
			MainActivity.Instance._KeyDownHandler += this.OnKeyDown;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			MainActivity.Instance._KeyDownHandler -= this.OnKeyDown;
		}

		public void OnKeyDown(object sender, Keycode keyCode)
		{
			if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
			{
				OnOK();
			}
		}

		void OnDelete(object sender, EventArgs e)
        {
            _model.DISCModel.GetDISCDataJobs(out List<Smt_DISCJob> data);
            // With no jobs, nothing happens and no prompt is shown.
            if(data != null && data.Count > 0)
            {
                // Jobs that are finished but not yet sent get a stronger warning. Both branches
                // end in the same exit with true on Yes.
                IEnumerable<Smt_DISCJob> jobEnded = data.Where(x =>x.IsEnded && !x.IsSended);

                if(jobEnded != null && jobEnded.Count() > 0)
                {
                    MessageBox.Show("В процессе присутствуют законченные но не отосланные задания. Удалить задания?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (object s1, DialogResult ev1) =>
                    {
                        if (ev1 == DialogResult.Yes)
                            _onExitHandler(null, true);
                    });
                }
                else
                {
                    MessageBox.Show("Предыдущие данные уценки будут удалены. Продолжать?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (object s1, DialogResult ev1) =>
                    {
                        if (ev1 == DialogResult.Yes)
                            _onExitHandler(null, true);
                    });
                }
            }
        }
	}
}
