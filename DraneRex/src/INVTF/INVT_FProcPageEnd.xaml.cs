/*
 * Closing page of a full inventory job. SetModel must run before anything else, because every
 * property reads through _model. Finish closes an open job, asking for confirmation first when the
 * log is empty. For a job that is already ended, Finish instead opens the download dialog.
 * CloseProc records the end time and removes the parent's scan page. EnableDisable then sets which
 * controls are visible from the job's ended and sent flags.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Core;

namespace DraneRex.INVTF
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class INVT_FProcPageEnd : ContentPage
  {
    private INVTProcModel _model;
    public INVT_FModel INVT_FModel { get { return _model.INVT_FModel; } }

    public INVT_FProcDlg ParentDlg { get { return (INVT_FProcDlg)this.Parent; } }
    private Smt_INVTFJob ProcData { get { return this.INVT_FModel.ProcData; } }
    /// <summary>
    /// DateTime.MinValue marks a job with no end time, which is shown as a fixed "not finished"
    /// text.
    /// </summary>
    public string EndTimeStr { get { return this.ProcData.EndTime == DateTime.MinValue ? "Не завершен" : ServiceFunc.DateTimeToStr(this.ProcData.EndTime); } }

    public INVT_FProcPageEnd()
    {
      InitializeComponent();
    }

    public void SetModel(INVTProcModel model)
    {
      _model = model;
      this.HeaderText.Text = "Полная инвентаризация";

      this.ciProcTime.CommentText = ProcData.ProcTime;

      this.BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
      this.BodyStackEx.BackgroundColor = Controls.BaseControl.BtDisableColor;
    }

    private void OnFinish(object sender, EventArgs e)
    {
      if (ProcData.IsEnded)
      {
        INVT_FDownLoadFileDlg dlg = null;
        // dlg is captured so the callback can clear it; the callback pops the modal page and exits
        // the parent only when the result is true.
        dlg = new INVT_FDownLoadFileDlg(INVT_FModel, (object sndr1, bool res) =>
        {
          this.Navigation.PopModalAsync();
          dlg = null;
          if (res) this.ParentDlg.Exit(true);
        });
        this.Navigation.PushModalAsync(dlg);

        return;
      }

      // A maximum log row number of zero or less counts as an empty log, so the user must confirm
      // closing it.
      if (_model.GetMaxLogRowNum() <= 0)
      {
        MessageBox.Show("Отсутствуют записи в журнале.\n Завершить инвентаризацию?", "Внимание!", MessageBoxButtons.YesNo,
          MessageBoxIcon.Question, (object sndr, DialogResult ev) =>
          {
            if (ev == DialogResult.Yes) this.CloseProc();
          });
        return;
      }

      this.CloseProc();
    }

    /// <summary>
    /// On a failed send, the user is offered a retry that passes this same handler as its
    /// completion, so retries repeat until the send succeeds or the user answers No.
    /// </summary>
    private void SendProc_Completed(object sender, EventArgs e)
    {
      if (!ProcData.IsSended)
      {
        MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo,
            MessageBoxIcon.Question, (object sndr, DialogResult ev) =>
            {
              if (ev == DialogResult.Yes) this.INVT_FModel.SendProcessDataSRV(ProcData, false, this.SendProc_Completed);
            });
        return;
      }

      EnableDisable();
    }

    private void CloseProc()
    {
      this.ProcData.EndTime = this._model.CloseProc();


      // The scan page is removed so that no more scanning can happen on a closed job.
      ParentDlg.Children.Remove(ParentDlg.ScanPage);
      EnableDisable();

      ParentDlg.EnableDisable();
    }

    private void OnExit(object sender, EventArgs e)
    {
      this.ParentDlg.Exit();
    }

    public void EnableDisable()
    {
      this.ciProcTime.CommentText = ProcData.ProcTime;

      // An ended job that is not yet sent hides the info block and shows Send; once it is sent,
      // the Yes/No stack replaces the bottom buttons.
      bool isVisible = ProcData.IsSended || !ProcData.IsEnded;
      this.InfoLayout.IsVisible = isVisible;
      this.InfoLayout.IsSendedProc = ProcData.IsSended;

      this.BottomStack.IsVisible = !ProcData.IsSended;
      this.BottomStackYesNo.IsVisible = ProcData.IsSended;
      this.btFinish.IsVisible = !ProcData.IsEnded;
      this.btSend.IsVisible = ProcData.IsEnded;
    }

    private void OnYes(object sender, EventArgs e)
    {
      // Yes deletes the job from the local database by JobID, then exits the parent with true.
      _model.INVT_FModel.DeleteProcDB(this.ProcData.JobID);
      this.ParentDlg.Exit(true);
    }
  }
}
