/*
 * Shows the job's header data and takes an alcohol count through three states read from ProcData:
 * not ended, ended but not sent, and sent. SetModel must run first, because ProcData and every
 * info cell come from the model it stores. The finish button ends the job through ALCCModel.EndJob
 * and removes the scan tab. After that the same slot shows the send button, which calls
 * SendProcessDataSRV; its completion either offers a retry or updates the layout through
 * EnableDisable. Once sent, the yes answer deletes the job's stored data before leaving.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;

namespace DraneRex.ALCC
{
    /// <summary>
    /// End tab of the alcohol count: the job's data and totals; closes the count, sends it to the server and,
    /// once sent, drops the job's data.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCProcPageEnd : ContentPage
    {
        ALCCInfoDlg _infoDlg;

        public ALCCProcModel ALCCProcModel { get; private set; }
        /// <summary>
        /// The cast holds only while the page sits inside an ALCCProcDlg.
        /// </summary>
        public ALCCProcDlg ParentDlg { get { return (ALCCProcDlg)Parent; } }
        public Smt_ALCCJob ProcData { get { return ALCCProcModel.ProcData; } }

        public ALCCProcPageEnd()
        {
            InitializeComponent();
        }

        public void SetModel(ALCCProcModel model)
        {
            ALCCProcModel = model;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;
            ciFSRARID.CommentText = ProcData.FSRARID;
            var docs = new List<string>();
            if (ProcData.IsByTTN)
                docs.Add($"ТТН {ProcData.TTNHeader.WbRegID}");
            if (ProcData.IsByOR)
                docs.Add($"заказ {ProcData.ORID}");
            // A waybill is listed only when the job goes by one and its ID is not empty.
            if (ProcData.IsByWE && !String.IsNullOrEmpty(ProcData.WEID))
                docs.Add($"накладная {ProcData.WEID}");
            ciDoc.CommentText = docs.Count > 0 ? String.Join(", ", docs) : "без документа";

            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Завершить подсчёт алкоголя?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnInfo(object sender, EventArgs e)
        {
            // A non-null field means the info dialog is already open, so a second tap does
            // nothing.
            if (_infoDlg != null)
                return;
            // Reloading first lets the info dialog show the current log and order lines.
            ParentDlg.LogPage.ReloadLog();
            ParentDlg.ORPage.ReloadSpecOR();
            _infoDlg = new ALCCInfoDlg(this, (sndr, ev) =>
            {
                Navigation.PopModalAsync();
                // Clearing the field on close is what lets the dialog open again.
                _infoDlg = null;
            });
            Navigation.PushModalAsync(_infoDlg);
        }

        /// <summary>Before the end the button closes the count (asking when the log is empty), after it sends the count.</summary>
        void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
            {
                ALCCProcModel.ALCCModel.SendProcessDataSRV(SendProc_Completed);
                return;
            }
            // Only the total number of log rows is tested here.
            if (ALCCProcModel.GetAllLogArticles(out int alc, out int unknown) <= 0)
            {
                MessageBox.Show("Отсутствуют записи в журнале.\n Завершить подсчёт алкоголя?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (snd, res) =>
                    {
                        if (res == DialogResult.Yes)
                            CloseProc();
                    });
            }
            else
                CloseProc();
        }

        void SendProc_Completed(object sender, EventArgs e)
        {
            if (!ProcData.IsSended)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (snd, res) =>
                    {
                        if (res == DialogResult.Yes)
                            ALCCProcModel.ALCCModel.SendProcessDataSRV(SendProc_Completed);
                    });
            }
            else
                EnableDisable();
        }

        void CloseProc()
        {
            ALCCProcModel.ALCCModel.EndJob();
            ciProcTime.CommentText = ProcData.ProcTime;
            // With the scan tab gone, an ended job can no longer be scanned into.
            ParentDlg.Children.Remove(ParentDlg.ScanPage);
            ParentDlg.EnableDisable();
        }

        void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        void OnYes(object sender, EventArgs e)
        {
            // The job's data is deleted before the exit, which is told by true that the job is
            // done.
            ALCCProcModel.ALCCModel.DeleteProcDB();
            ParentDlg.Exit(true);
        }

        public void EnableDisable()
        {
            // Not ended: info and finish button. Ended but unsent: send button, no info. Sent:
            // info marked as sent, with yes/no in place of the bottom buttons.
            InfoLayout.IsVisible = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsSendedProc = ProcData.IsSended;

            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
        }
    }
}
