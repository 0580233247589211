/*
 * Shows the end tab of an inventory job. It displays job header details and lets the user finish
 * the job, send its data to the server or confirm its deletion. Which controls are visible follows
 * from the job's IsEnded and IsSended flags. Finishing stores the end time returned by the model,
 * removes the parent's scan tab and refreshes both this page and the parent. Sending goes through
 * INVTModel.SendProcessDataSRV, with SendProc_Completed as the callback that offers a retry after
 * a failed send.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.INVT
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTProcPageEnd : ContentPage
    {
        INVTProcModel _model = null;
        public INVTModel INVTModel { get { return _model.INVTModel; } }
        /// <summary>
        /// Valid only while the page is hosted in INVTProcDlg; with any other kind of parent the
        /// cast throws.
        /// </summary>
        public INVTProcDlg ParentDlg { get { return (INVTProcDlg)Parent; } }
        /// <summary>
        /// Goes through _model, so it works only after SetModel has been called.
        /// </summary>
        private Smt_INVTJob ProcData { get { return this.INVTModel.ProcData; } }


        public string EndTimeStr
        {
            get
            {
                _ = ProcData.EndTime;
                // DateTime.MinValue means no end time has been set yet, so the "not completed"
                // text is shown instead of a date.
                if (ProcData.EndTime == DateTime.MinValue)
                {
                    return "Не завершен"; 
                }
                return DraneRex.Core.ServiceFunc.DateTimeToStr(ProcData.EndTime);
            }
        }

        public INVTProcPageEnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before any other member is used, since everything reads ProcData through
        /// _model; the base list is shown only for a strict-list inventory.
        /// </summary>
        public void SetModel(INVTProcModel model)
        {
            _model = model;
            var b = this.ProcData.IsStrictList;
            this.HeaderText.Text = b ? "Инв. строгого списка" : "Полная инвентаризация";
            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;
            ciBase.IsVisible = b;
            ciBase.AddListValue(ProcData.GetBasesList());
            ciBase.CommentText = ProcData.GetBasesHeader();

            BodyStack.BackgroundColor = DraneRex.Controls.BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = DraneRex.Controls.BaseControl.BtDisableColor;
        }

        private void OnFinish(object sender, EventArgs e)
        {
            // Если инвентаризация уже закрыта, закрываем без опроса записей в журнале
            if (ProcData.IsEnded)
            {
                // An ended job skips the log check and goes straight to sending.
                this.INVTModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                return;
            }

            // An empty log (max row number 0 or less) needs confirmation before closing; otherwise
            // the job closes at once.
            if (_model.GetMaxLogRowNum() <= 0)
            {
                DraneRex.Dialogs.MessageBox.Show("Отсутствуют записи в журнале.\n Завершить инвентаризацию?", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question,
                (sndr, ev) => 
                { 
                    if (ev == DraneRex.Dialogs.DialogResult.Yes)
                    {
                        CloseProc();
                    }
                });
                return;
            }
            CloseProc();
        }

        private void SendProc_Completed(object sender, EventArgs e)
        {
            // Если передача данных не удалась то зададим вопрос о том - передать еще раз или нет
            if (!ProcData.IsSended)
            {
                DraneRex.Dialogs.MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.YesNo, DraneRex.Dialogs.MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {
                        if (ev == DraneRex.Dialogs.DialogResult.Yes)
                        {
                            // Passing the same callback again means each failure asks again, until
                            // a send succeeds or the user answers No.
                            this.INVTModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                        }
                    });
                return;
            }
            EnableDisable();
        }

        private void CloseProc()
        {
            // The end time returned by the model makes EndTimeStr show a date, and the job becomes
            // ended, so EnableDisable hides Finish and shows Send.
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

            // Example: ended but not sent gives b false, which hides the info block and shows Send
            // in the bottom stack. Once the job is sent, the bottom stack is hidden and the Yes/No
            // stack appears.
            bool b = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsVisible = b;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;
            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;

            // Закрываем доступ к удалению УП
            if (ProcData.IsEnded)
            {
                ParentDlg.PKPage.DisableDelete();
            }
        }

        private void OnYes(object sender, EventArgs e)
        {
            // The job is deleted from the database first, then Exit(true) closes this dialog and
            // the continue dialog without refreshing it.
            _model.INVTModel.DeleteProcDB(ProcData.JobID);
            ParentDlg.Exit(true);
        }
    }
}
