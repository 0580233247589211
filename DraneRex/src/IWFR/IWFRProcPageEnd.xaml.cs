/*
 * Drives the end tab of the processing dialog. It shows the job's header data, finishes the job,
 * sends it to the server with repeated retries and deletes it after a send. SetModel must run
 * before anything else, because ProcData is read through the model it stores. Finishing stores the
 * end time, removes the parent's scan tab and updates the buttons.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IWFRProcPageEnd : ContentPage
	{

		public IWFRModel IWFRModel { get => _model.IWFRModel; }

		private IWFRProcModel _model;

		private IWFRInfoDlg _infoDlg;

		public IWFRProcDlg ParentDlg
		{
			// Works only while this page sits inside an IWFRProcDlg; any other parent makes the
			// cast fail.
			get => (IWFRProcDlg)Parent;
		}

		private Smt_IWFRJob ProcData
		{
			get => IWFRModel.ProcData;
		}

		public string EndTimeStr
		{
			get
			{
				// DateTime.MinValue marks a job that has not been finished.
				if (ProcData.EndTime == DateTime.MinValue) return "Не завершен";
				return ServiceFunc.DateTimeToStr(ProcData.EndTime);
			}
		}

		public IWFRProcPageEnd()
		{
			InitializeComponent();
		}

		public void SetModel(IWFRProcModel model)
		{
			_model = model;
			ciBD.CommentText = ProcData.DataBaseAndUser;
			ciStore.CommentText = ProcData.LocNameOut;
			ciProcTime.CommentText = ProcData.ProcTime;

			TopStack.BackgroundColor = BaseControl.BtDisableColor;
			BodyStack.BackgroundColor = BaseControl.BtDisableColor;
			BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
			btHeader.CommentText = ProcData.DocID;
		}

		private void OnFinish(object sender, EventArgs e)
		{
			if (ProcData.IsEnded)
			{
				IWFRModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
			}
			else
			{
				// Finishing with no log rows first needs a Yes from the user.
				if (_model.GeCountLogRow() < 1)
				{
					MessageBox.Show("Отсутствуют записи в журнале.\n Завершить приёмку?", "Внимание!",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						new EventHandler<DialogResult>((sndr, ev) =>
						{
							if (ev == DialogResult.Yes) CloseProc();
						}
						));
				}
				else
				{
					CloseProc();
				}
			}
		}

		private void SendProc_Completed(object sender, EventArgs e)
		{
			// Success is read from IsSended after the send; each Yes on failure starts another
			// send with this same callback, so retries go on until success or No.
			if (!ProcData.IsSended)
			{
				MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					new EventHandler<DialogResult>((sndr, ev) =>
					{
						if (ev == DialogResult.Yes) IWFRModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
					}
					));
			}
			else
			{
				EnableDisable();
			}
		}
		
		private void CloseProc()
		{
			ProcData.EndTime = _model.CloseProc();

			ParentDlg.Children.Remove(ParentDlg.ScanPage);

			EnableDisable();
			ParentDlg.EnableDisable();
		}

		private void OnExit(object sender, EventArgs e)
		{
			ParentDlg.Exit();
		}

		/// <summary>
		/// Not ended shows Finish; ended but not sent shows Send; sent hides the bottom bar and
		/// shows the yes/no delete block.
		/// </summary>
		public void EnableDisable()
		{
			ciProcTime.CommentText = ProcData.ProcTime;
			BottomStackYesNo.IsVisible = ProcData.IsSended;
			btFinish.IsVisible = !ProcData.IsEnded;
			btSend.IsVisible = ProcData.IsEnded;
			BottomStack.IsVisible = !ProcData.IsSended;
			if (ProcData.IsEnded) 
			{
				ParentDlg.PKPage.DisableDelete();
			}
		}

		private void OnYes(object sender, EventArgs e)
		{
			// The job is deleted by GUID before the exit, and Exit(true) skips refreshing the
			// parent.
			_model.IWFRModel.DeleteProc(ProcData.GUID);
			ParentDlg.Exit(true);
		}

		private void OnHeader(object sender, EventArgs e)
		{
			// The null check stops a second info dialog from being pushed; CloseInfoDlg clears it
			// again.
			if (_infoDlg == null)
			{
				// A stale specification is reloaded before the info dialog reads it.
				if (ParentDlg.IsNeedReloadSpec) ParentDlg.SpecPage.ReloadSpec();
				_infoDlg = new IWFRInfoDlg(this);
				Navigation.PushModalAsync(_infoDlg);
			}
		}

		public void CloseInfoDlg()
		{
			if (_infoDlg != null)
			{
				Navigation.PopModalAsync();
				_infoDlg = null;
			}
		}
	}
}
