/*
 * Shows the session data of an order-receiving job and takes the job to its end. OnFinish ends an
 * open job through the model, asking first when the log has no rows. For a job that is already
 * ended, it sends the data to the server instead. SendProc_Completed offers to send again until
 * ProcData.IsSended is set, and then EnableDisable swaps the button rows so that the sent session
 * can only be deleted (OnYes) or left. SetModel must run before any handler, since every ProcData
 * access goes through _model.
 */
using System;
using DraneRex.Controls;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Страница завершения приёма по заказу: данные сессии, документ поставщика (ORCVInfoDlg), завершение,
    /// передача на сервер и удаление переданной сессии.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVProcPageEnd : ContentPage
    {
        private ORCVProcModel _model;
        private ORCVInfoDlg _infoDlg;

        public ORCVProcDlg ParentDlg => (ORCVProcDlg)Parent;

        private ORCVModel ORCVModel => _model.ORCVModel;

        private Smt_ORCVJob ProcData => ORCVModel.ProcData;

        public ORCVProcPageEnd()
        {
            InitializeComponent();
        }

        public void SetModel(ORCVProcModel model)
        {
            _model = model;
            // A group of orders shows its order count instead of the number of its first order.
            btHeader.CommentText = ProcData.IsMultiOR ? $"группа заказов ({ProcData.CountOR})" : ProcData.DocID;
            ciClient.CommentText = ProcData.ClientName;
            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;
            TopStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
        }

        /// <summary>An ended job is sent (again after a failure); an open one is ended first.</summary>
        private void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
                ORCVModel.SendProcessDataSRV(ProcData, true, SendProc_Completed);
            else if (_model.GeCountLogRow() < 1)
                MessageBox.Show("Отсутствуют записи в журнале.\n Завершить приёмку?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) => { if (ev == DialogResult.Yes) CloseProc(); });
            else
                CloseProc();
        }

        private void SendProc_Completed(object sender, EventArgs e)
        {
            // A resend uses this same handler, so the user is asked again after each failed
            // attempt until the send succeeds or they answer No.
            if (!ProcData.IsSended)
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) => { if (ev == DialogResult.Yes) ORCVModel.SendProcessDataSRV(ProcData, true, SendProc_Completed); });
            else
            {
                EnableDisable();
                // The attachments of a sent job can be sent now (the attachments page shows its send button).
                ParentDlg.RefreshInsertions();
            }
        }

        /// <summary>The scan tab is removed once the job is ended: no more input is taken.</summary>
        private void CloseProc()
        {
            // The model returns the end time, and it is kept on the job before the parent dialog
            // refreshes its pages.
            ProcData.EndTime = _model.CloseProc();
            ParentDlg.Children.Remove(ParentDlg.ScanPage);
            ParentDlg.EnableDisable();
        }

        private void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        public void EnableDisable()
        {
            ciProcTime.CommentText = ProcData.ProcTime;
            // Sent data only can be deleted here.
            BottomStackYesNo.IsVisible = ProcData.IsSended;
            BottomStack.IsVisible = !ProcData.IsSended;
            // Finish and Send exclude each other: an open job shows only Finish, and an ended one
            // shows only Send.
            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
            // Once the job is ended, rows can no longer be deleted on the packing-list page.
            if (ProcData.IsEnded)
                ParentDlg.PKPage.DisableDelete();
        }

        private void OnYes(object sender, EventArgs e)
        {
            // Removes the local session by its GUID before leaving the dialog.
            ORCVModel.DeleteProcDB(ProcData.GUID);
            ParentDlg.Exit(true);
        }

        private void OnHeader(object sender, EventArgs e)
        {
            // _infoDlg keeps the supplier document dialog from being pushed twice, and
            // CloseInfoDlg clears it so the dialog can be opened again.
            if (_infoDlg == null)
            {
                _infoDlg = new ORCVInfoDlg(this);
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
