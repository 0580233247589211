/*
 * Final page of a stock-control job: it ends the job, sends the log to the server and offers to
 * wipe local data afterwards. SetModel must run before any property is read, since ProcData comes
 * through the model. OnFinish first closes the job, which drops the scan page, and on a later
 * press sends; SendProc_Completed lets the user retry until the send succeeds. EnableDisable
 * switches buttons and panels from the IsEnded and IsSended flags.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Core;

namespace DraneRex.OINV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVProcPageEnd : ContentPage
    {
        OINVProcModel _model;

		public OINVModel OINVModel { get { return _model.OINVModel; } }
        public OINVProcDlg ParentDlg { get { return (OINVProcDlg)Parent; } }
        Objects.Smt_Job ProcData { get { return OINVModel.ProcData; } }
        public string EndTimeStr
        {
            get
            {
                DateTime endTime = ProcData.EndTime;
                // DateTime.MinValue means the job has no end time yet.
                if (ProcData.EndTime == DateTime.MinValue)
                    return "Не завершен";

                return ServiceFunc.DateTimeToStr(ProcData.EndTime);
            }
        }
        public OINVProcPageEnd()
        {
            InitializeComponent();
        }
        public void SetModel(OINVProcModel model)
        {
            _model = model;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;

            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = Controls.BaseControl.BtDisableColor;

            ciBase.AddListValue(ProcData.GetBasesList());
            ciBase.CommentText = ProcData.GetBasesHeader();
        }
        /// <summary>
        /// The same button closes an open job and sends an ended one; an empty log needs a
        /// confirmation before closing.
        /// </summary>
        void OnFinish(object sender, EventArgs e)
		{
            if (ProcData.IsEnded)
            {
                OINVModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            }
            else
            {
                if (_model.GetMaxLogRowNum() <= 0)
                {
                    MessageBox.Show("Отсутствуют записи в журнале.\n Завершить контроль остатков?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (object snd, DialogResult res) =>
                    {
                        if (res == DialogResult.Yes)
                        {
                            CloseProc();
                        }
                    });
                }
                else
                {
                    CloseProc();
                }
            }
        }
        /// <summary>
        /// The send reports success only through ProcData.IsSended; on failure the user may retry,
        /// which calls this handler again.
        /// </summary>
        void SendProc_Completed(object sender, EventArgs e)
        {
            if (ProcData.IsSended == false)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (object snd, DialogResult res) =>
                {
                    if (res == DialogResult.Yes)
                    {
                        OINVModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                    }
                });
            }
            else
            {
                EnableDisable();
            }
        }
		void CloseProc()
		{
            ProcData.EndTime = _model.CloseProc();
            // Removing the scan page keeps closed jobs from taking more scans.
            ParentDlg.Children.Remove(ParentDlg.ScanPage);
            EnableDisable();
            ParentDlg.EnableDisable();
        }
		void OnExit(object sender, EventArgs e)
		{
            ParentDlg.Exit();
        }

        public void EnableDisable()
        {
            // Once ended but not sent, the info panel hides; after sending, the yes/no panel
            // replaces the bottom buttons.
            bool showInfo = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsVisible = showInfo;
            InfoLayout.IsSendedProc = ProcData.IsSended;

            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
        }
        /// <summary>
        /// Deletes the job, its log and the downloaded goods before leaving.
        /// </summary>
        private void OnYes(object sender, EventArgs e)
        {
            _model.OINVModel.DeleteProcDB();
            ParentDlg.Exit(true);
        }
    }
}
