/*
 * Shows the closing summary of one job and drives its last steps: finish, send to the server,
 * delete, exit, or open an info dialog. SetModel must run before any other member, since every
 * read of ProcData goes through _model. OnFinish closes an unfinished job through CloseProc, or
 * sends an ended job to the server. A failed send offers a retry, and a successful one refreshes
 * the page through EnableDisable.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SWPIProcPageEnd : ContentPage
	{
		/// <summary>
		/// Stays null until SetModel runs, so SWPIModel and ProcData throw before then.
		/// </summary>
		SWPIProcModel _model = null;
		/// <summary>
		/// Non-null while the info dialog is open, which stops a second one from being pushed.
		/// </summary>
		SWPIInfoDlg _infoDlg = null;
		public SWPIProcPageEnd()
		{
			InitializeComponent();
			_infoDlg = null;
		}
		public SWPIModel SWPIModel
		{
			get { return _model.SWPIModel; }
		}


		/// <summary>
		/// The cast assumes the page sits directly inside an SWPIProcDlg, or it throws
		/// InvalidCastException.
		/// </summary>
		public SWPIProcDlg ParentDlg => (SWPIProcDlg)this.Parent;

		public void SetModel(SWPIProcModel model)
		{
			_model = model;
			ciBD.CommentText = ProcData.DataBaseAndUser;
			ciStore.CommentText = ProcData.LocNameOut;
			ciProcTime.CommentText = ProcData.ProcTime;
			// DateTime.MinValue means no date was selected, so the row is hidden.
			ciSelectTime.IsVisible = ProcData.SelectDate != DateTime.MinValue;
			ciSelectTime.CommentText = ProcData.SelectDate.DateTimeToStrShort();
			ciOper.IsVisible = !string.IsNullOrEmpty(ProcData.OpName);
			ciOper.CommentText = ProcData.OpName;

			ciLocName.IsVisible = !string.IsNullOrEmpty(ProcData.LocNameTo);
			ciLocName.CommentText = ProcData.LocNameTo;

			TopStack.BackgroundColor = BaseControl.BtDisableColor;
			BodyStack.BackgroundColor = BaseControl.BtDisableColor;
			BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
		}

		private Smt_SWPIJob ProcData => SWPIModel.ProcData;

		private void OnFinish(object sender, EventArgs e)
		{
			if (ProcData.IsEnded)
			{
				SWPIModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
				return;
			}
			CloseProc();
		}
		void SendProc_Completed(object sender, EventArgs e) // Передача данных на сервер завершена
		{
			// Answering Yes resends with this same callback, so retries repeat until the send
			// succeeds or the user answers No.
			if (!ProcData.IsSended)
			{
				DraneRex.Dialogs.MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question,
					(object sndr, DraneRex.Dialogs.DialogResult ev) =>
					{
						if (ev == DraneRex.Dialogs.DialogResult.Yes)
						{
							SWPIModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
						}
					});
				return;
			}
			EnableDisable();
		}

		private void CloseProc()
		{
			// EndTime is set before EnableDisable so the time row and the buttons show the ended
			// state.
			ProcData.EndTime = _model.CloseProc();
			ParentDlg.Children.Remove(ParentDlg.ScanPage);
			EnableDisable();
			ParentDlg.EnableDisable();
		}

		private void OnExit(object sender, EventArgs e)
		{
			ParentDlg.Exit();
		}

		public void EnableDisable()
		{
			ciProcTime.CommentText = ProcData.ProcTime;
			InfoLayout.IsSendedProc = ProcData.IsSended;
			// Once the job is sent, the delete Yes/No bar replaces the bottom bar.
			BottomStackYesNo.IsVisible = ProcData.IsSended;
			btFinish.IsVisible = !ProcData.IsEnded;
			btSend.IsVisible = ProcData.IsEnded;
			BottomStack.IsVisible = !ProcData.IsSended;
			if (ProcData.IsEnded)
			{
				ParentDlg.PKPage.DisableDelete();
			}
		}

		public string EndTimeStr
		{
			get
			{
				if (ProcData.EndTime == DateTime.MinValue)
					return "Не завершен";
				return ProcData.EndTime.DateTimeToStr();
			}
		}

		private void OnYes(object sender, EventArgs e)
		{
			_model.SWPIModel.DeleteProc(ProcData.GUID);
			// The job is deleted by its GUID before the dialog closes with true.
			ParentDlg.Exit(true);
		}

		void OnHeader(System.Object sender, System.EventArgs e)
		{
			if (_infoDlg == null)
			{
				if (ParentDlg.SWPIProcModel.IsReloadLog)
				{
					ParentDlg.LogPage.ReloadLog();
				}
				_infoDlg = new SWPIInfoDlg(this);
				// The push is not awaited, but _infoDlg is already set, so repeated header taps
				// are ignored.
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
