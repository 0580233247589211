/*
 * Shows the job's closing summary and drives the end of a job: Finish closes it locally, Send
 * posts it to the server with a retry prompt, and once it has been sent the Yes action deletes it
 * and leaves the dialog. Which parts are visible follows from the job's IsEnded, IsSended and
 * IsOCAccepted flags, recomputed in EnableDisable. The page reaches its tab host through Parent,
 * so it has to sit inside an ORSHProcDlg.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Dialogs;


namespace DraneRex.ORSH
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHProcPageEnd : ContentPage
    {
        private ORSHProcModel _model;
        private ORSHInfoDlg _infoDlg;

        public ORSHModel ORSHModel
        { get { return _model.ORSHModel; } }

        /// <summary>
        /// The cast throws if the page is hosted by any other type and yields null when it has no
        /// parent.
        /// </summary>
        public ORSHProcDlg ParentDlg
        { get { return (ORSHProcDlg)Parent; } }

        private Smt_ORSHJob ProcData
        { get { return ORSHModel.ProcData; } }


        public ORSHProcPageEnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before any other member, because ProcData and ORSHModel read through _model.
        /// </summary>
        public void SetModel(ORSHProcModel model)
        {
            _model = model;

            TopStack.BackgroundColor = 
            BodyStack.BackgroundColor = 
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;

            btHeader.CommentText = ProcData.DocID;
            ClientName.CommentText = ProcData.ClientNameFull;
            DeliveryTime.CommentText = ProcData.DeliveryTimeStr;

            // Document types other than OR and OC leave the header text as set in XAML.
            if (ProcData.DocType == "OR")
                btHeader.HeaderText = "Итоги отгрузки товаров по заказу поставщику";
            else
            if (ProcData.DocType == "OC")
                btHeader.HeaderText = ProcData.IsOCAccepted ? "Итоги подтверждения отгрузки товаров по заказу от клиента" :
                                                             "Итоги отгрузки товаров по заказу от клиента";

            ciStatus.Status = model.ProcData.State;
            ciStatus.DocType = model.ProcData.DocType;
            ciStatus.IsVisible = model.ProcData.IsOCAccepted;

            btSend.Text = model.ProcData.IsOCAccepted ? "Подтвердить отгрузку" : "Передать на сервер";
        }

        void OnFinish(object sender, EventArgs e)
        {
            // An ended job is sent to the server; a job still in progress is closed locally first.
            if (ProcData.IsEnded)
                ORSHModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            else
                CloseProc();
        }

        void SendProc_Completed(object sender, EventArgs e)
        {
            // After a failed send the user may retry, which comes back here on completion;
            // declining leaves the job unsent and the buttons unchanged.
            if (!ProcData.IsSended)
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                (sndr, ev) =>
                                {
                                    if (ev == DialogResult.Yes)
                                        ORSHModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                                });
            else
                EnableDisable();
        }

        private void CloseProc()
        {
            // Stores the end time returned by the model and removes the scan tab, since a closed
            // job takes no more scans.
            ProcData.EndTime = _model.CloseProc();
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
            ciProcTime.CommentText = ProcData.ProcTime;

            // For example, a running job without OC acceptance shows the info block and Finish; an
            // ended, unsent job hides the info block and shows Send; a sent job shows the info
            // block and the Yes/No row and hides the bottom buttons.
            bool f = ProcData.IsSended || (!ProcData.IsEnded && !_model.ProcData.IsOCAccepted);
            InfoLayout.IsVisible = f;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
            BottomStack.IsVisible = !ProcData.IsSended;

            if (ProcData.IsEnded)
                ParentDlg.PKPage.DisableDelete();
        }

        void OnYes(object sender, EventArgs e)
        {
            // Exit(true) skips the parent refresh because the job no longer exists.
            ORSHModel.DeleteProc(ProcData.GUID);
            ParentDlg.Exit(true);
        }

        private void OnHeader(object sender, EventArgs e)
        {
            // Only one info dialog is pushed at a time, and the log is reloaded first when the
            // model flags it as stale.
            if (_infoDlg == null)
            {
                if (ParentDlg.ORSHProcModel.IsReloadLog)
                    ParentDlg.LogPage.ReloadLog();

                _infoDlg = new ORSHInfoDlg(this);
                Navigation.PushModalAsync(_infoDlg);
            }
        }

        public void CloseInfoDlg()
        {
            if (_infoDlg != null)
            {
                // The pop is not awaited, so _infoDlg is cleared before the modal has finished
                // closing.
                Navigation.PopModalAsync();
                _infoDlg = null;
            }
        }
    }
}
