/*
 * Shows the closing summary of a marking job and handles finishing, sending and deleting it.
 * SetModel fills the info rows from the job data and picks a header for the basis document. Finish
 * closes the job, asking first if the log is empty. It then takes the scan page out of the parent
 * dialog and refreshes the visibility of both pages. Once the job has ended, the same handler
 * sends it to the server and retries on failure. After a successful send, Yes deletes the local
 * job and exits.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;

namespace DraneRex.MARK
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKProcPageEnd : ContentPage
    {
        private MARKProcModel _model;
        /// <summary>
        /// Kept while the info dialog is open so a second tap on the header cannot push another
        /// one. Cleared in the dialog's close callback.
        /// </summary>
        private MARKInfoDocDlg _infoDlg;

        public MARKProcModel MARKProcModel => _model;
        public MARKModel MARKModel => _model.MARKModel;
        /// <summary>
        /// The cast throws if the page is hosted by anything other than a MARKProcDlg.
        /// </summary>
        public MARKProcDlg ParentDlg => (MARKProcDlg)base.Parent;
        public Smt_MARKJob ProcData => MARKModel.ProcData;
        public string EndTimeStr
        {
            get
            {
                // DateTime.MinValue marks a job not yet closed. CloseProc replaces it with the end
                // time returned by the model.
                if (this.ProcData.EndTime == DateTime.MinValue) return "Не завершен";
                return DraneRex.Core.ServiceFunc.DateTimeToStr(this.ProcData.EndTime);
            }
        }

        public MARKProcPageEnd()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must run before any member that reads ProcData, because those members dereference
        /// _model, which stays null until this call.
        /// </summary>
        public void SetModel( MARKProcModel model )
        {
            _model = model;
            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;

            // информация по документу
            ciDoc.IsVisible = ProcData.IsShowDocInfo;
            ciDoc.CommentText = ProcData.NameDocProc;
            // The UI case with IsCreateBeforeUIDoc is tested before the plain UI case. Swapping
            // them would hide the first header.
            if (ProcData.DocType == "WE")
                ciDoc.HeaderText = "На основании накладной поставщика №";
            else if (ProcData.DocType == "IW")
                ciDoc.HeaderText = "На основании накладной на перемещение №";
            else if (ProcData.DocType == "UI" && ProcData.IsCreateBeforeUIDoc == true)
                ciDoc.HeaderText = "Подсчёт до приёма УПД на приход №";
            else if (ProcData.DocType == "UI")
                ciDoc.HeaderText = "На основании УПД на приход №";
            else
                ciDoc.HeaderText = "На основании неизвестного документа №";

            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = Controls.BaseControl.BtDisableColor;
        }
        /// <summary>
        /// Завершение подсчета
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            // An already ended job is not closed again. The button resends its data instead.
            if (ProcData.IsEnded == true)
            {
                MARKModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                return;
            }
            // A maximum log row number of zero or less is treated as an empty log, so closing
            // needs the user's confirmation.
            if (_model.GetMaxLogRowNum() <= 0)
            {
                MessageBox.Show("Отсутствуют записи в журнале.\n Завершить подсчёт?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (object sndr, DialogResult ev) => { if (ev == DialogResult.Yes) { CloseProc(); } });
                return;
            }
            CloseProc();
        }
        /// <summary>
        /// Окончание передачи
        /// </summary>
        private void SendProc_Completed(object sender, EventArgs e)
        {
            // The retry passes this same method as its callback. Sending repeats until it succeeds
            // or the user answers No.
            if (ProcData.IsSended != true)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (object sndr, DialogResult ev) =>
                    {
                        if (ev == DialogResult.Yes) MARKModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                    });
                return;
            }
            EnableDisable();
        }
        /// <summary>
        /// Закрытие задания
        /// </summary>
        private void CloseProc()
        {
            ProcData.EndTime = _model.CloseProc();
            // Removing the scan page keeps the closed job from being scanned further from the
            // parent dialog.
            this.ParentDlg.Children.Remove(this.ParentDlg.ScanPage);
            EnableDisable();
            ParentDlg.EnableDisable();
        }
        /// <summary>
        /// Выход
        /// </summary>
        private void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }
        /// <summary>
        /// Обновление видимости элементов по состоянию задания
        /// </summary>
        public void EnableDisable()
        {
            // For example, with IsEnded true and IsSended false: InfoLayout is hidden, BottomStack
            // is shown, the Yes/No stack is hidden, and only btSend is visible.
            this.InfoLayout.IsVisible = (ProcData.IsSended == true || ProcData.IsEnded == false);
            InfoLayout.IsSendedProc = ProcData.IsSended;
            BottomStack.IsVisible = ProcData.IsSended != true;
            this.BottomStackYesNo.IsVisible = ProcData.IsSended == true;
            btFinish.IsVisible = ProcData.IsEnded == false;
            btSend.IsVisible = ProcData.IsEnded == true;
        }
        private void OnYes(object sender, EventArgs e)
        {
            // Deletes the job's local data by JobID, then exits the parent, passing true.
            _model.MARKModel.DeleteProcDB(ProcData.JobID);
            ParentDlg.Exit(true);
        }
        private void OnHeader ( object sender, EventArgs e )
        {
            if (_infoDlg != null)
                return;
            ParentDlg.LogPage.ReloadLog();
            // The close callback pops the modal and resets _infoDlg, so the header can open the
            // dialog again.
            _infoDlg = new MARKInfoDocDlg(this, ( object sndr, EventArgs ev ) => { Navigation.PopModalAsync(); _infoDlg = null; });
            Navigation.PushModalAsync(_infoDlg);
        }

    }

}
