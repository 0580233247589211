/*
 * Provides the final tab of a job, which shows job details and log totals and offers finishing,
 * sending to the server, deleting local data and printing labels. Every property reads through
 * _model, so SetModel must be called before anything else. EnableDisable derives all button and
 * panel visibility from the job's IsEnded and IsSended flags, and it is called again after each
 * change to them, including from the parent dialog. Finishing, sending, deleting and printing each
 * report back through callbacks, which update this page, the log tab or the parent dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Objects;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Dialogs;

namespace DraneRex.RALLEMEX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RALLEMEXProcPageEnd : ContentPage
	{
        RALLEMEXProcModel _model;
        public RALLEMEXModel RALLEMEXModel { get { return _model.RALLEMEXModel; } }
        /// <summary>
        /// Valid only while this page is hosted as a child of RALLEMEXProcDlg; otherwise the cast
        /// throws.
        /// </summary>
        public RALLEMEXProcDlg ParentDlg { get { return (RALLEMEXProcDlg)this.Parent; } }
        /// <summary>
        /// Null until SetModel has run; this is the job that every handler below reads and changes.
        /// </summary>
        Smt_Job ProcData { get { return this.RALLEMEXModel.ProcData; } }
        public string EndTimeStr
        {
            get {
                DateTime dt = ProcData.EndTime;
                // DateTime.MinValue marks a job that has no end time yet, and it is shown as a
                // "not finished" text.
                if (ProcData.EndTime == DateTime.MinValue)
                    return "Не завершен";
                return Core.ServiceFunc.DateTimeToStr(ProcData.EndTime);
             }

        }
        public RALLEMEXProcPageEnd ()
		{
			InitializeComponent();
		}
        /// <summary>
        /// The database, store and time fields are copied once here, so later changes to ProcData
        /// do not reach these controls.
        /// </summary>
        public void SetModel(RALLEMEXProcModel model)
        {
            _model = model;
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = Controls.BaseControl.BtDisableColor;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocName;
            ciProcTime.CommentText = ProcData.ProcTime;

        }

        /// <summary>
        /// For an ended job this button resends the data. Otherwise it finishes the job, asking for
        /// confirmation first when the highest log row number is zero or less.
        /// </summary>
        void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
                this.RALLEMEXModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            else
            {
                if (_model.GetMaxLogRowNum() <= 0)
                {
                    MessageBox.Show("Отсутствуют записи в журнале.\n Завершить контроль зала?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                            CloseProc();

                    });
                }
                else
                    CloseProc();

            }

        }

        /// <summary>
        /// On failure the user may retry, and the same method is passed as the callback again, so
        /// retries repeat until the send succeeds or the user answers No.
        /// </summary>
        private void SendProc_Completed(object sender, EventArgs e)
        {
            if(!ProcData.IsSended)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == DialogResult.Yes)
                        this.RALLEMEXModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);

                });
            }
            else
                EnableDisable();
        }
        private void CloseProc()
        {
            // The model closes the job and returns its end time, which makes ProcData count as
            // ended. Both this page and the parent then update their buttons.
            ProcData.EndTime = _model.CloseProc();

            EnableDisable();
            ParentDlg.EnableDisable();
        }
        void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();

        }

        /// <summary>
        /// Not ended: info, Finish and the bottom stack are shown. Ended but not sent: the info is
        /// hidden and Send replaces Finish. Sent: the info shows its sent state and the yes/no
        /// stack replaces the bottom stack.
        /// </summary>
        public void EnableDisable()
        {
            bool b = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsVisible = b;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
        }

        void OnYes(object sender, EventArgs e)
        {
            try
            {
                // Deletion runs in a modal worker. Exit(true) then closes both this dialog and the
                // continue dialog without refreshing the parent.
                Dialogs.ModalWorker.Run<object, object[]>("Удаление данных", null,
                (sndr, ev1) =>
                {
                    _model.RALLEMEXModel.DeleteProcDB(ProcData.JobID);
                    ParentDlg.Exit(true);

                }, (sndr, ev) =>
                {
                });
            }
            catch (Exception f)
            {
                Core.ErrorHandler.Report(new Exception("Ошибка удаления данных", f));
            }

        }
        /// <summary>
        /// Non-null while the print dialog is open, which keeps a second one from being pushed.
        /// </summary>
        PROCPintDlg _printDlg;
        void OnPrinter(object sender, EventArgs e)
        {
            if (_printDlg == null)
            {
                // The callback pops the dialog and clears the field, and it starts printing only
                // when its bool argument is true.
                _printDlg = new PROCPintDlg(this.RALLEMEXModel, (sndr, ev) =>
                    {
                        Navigation.PopModalAsync();
                        _printDlg = null;
                        if (ev)
                            TryPrint();
                    });
                Navigation.PushModalAsync(_printDlg);
            }

        }

        private void TryPrint()
        {
            IEnumerable<RALLEMEXLogRow> rows = _model.GetNotPrintedRows();
            // A null or empty set of unprinted rows only shows a message and prints nothing.
            if (rows == null || rows.Count() == 0)
            {
                MessageBox.Show("Нет ненапечатанных ценников", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                _model.Print(rows, (sndr, ev) => ShowPrintResult(ev));
            }

        }

        private void ShowPrintResult(EventArgs ev)
        {
            // The value -1 marks a count that was not returned, and either count left at -1 leads
            // to the error message.
            int PrintedCount = -1;
            int NotPrintedCount = -1;

                // The log is reloaded after any print attempt, whether or not it succeeded.
                _model.IsNeedReloadLog = true;
            ParentDlg.LogPage.ReloadLog();

            if (ev != null)
            {
                var ev2 = ev as Core.RunWorkerCompletedEventArgs<object[]>;
                // The counts are read only from a result array with at least two elements. For
                // example, Result {10, 8} gives PrintedCount 10 and NotPrintedCount 8.
                if (ev2 != null && ev2.Result != null && ev2.Result.Length > 1)
                {
                    PrintedCount = Convert.ToInt32(ev2.Result[0]);
                    NotPrintedCount = Convert.ToInt32(ev2.Result[1]);
                }
            }
            if (PrintedCount >= 0 && NotPrintedCount >= 0)
                MessageBox.Show(string.Format("Напечатано {0} ценников из {1}", NotPrintedCount, PrintedCount), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Ошибка печати ценников", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// Totals come from the model's log summary. For example, 3 rows with a quantity of 5 and 2
        /// price positions show "3 поз. (5 шт.)" and "2 поз.".
        /// </summary>
        public void FIllData()
        {
            int RowCount;
            int PricePosCount;
            decimal RowQuantity;
            _model.GetSumLogData(out RowCount, out PricePosCount, out RowQuantity);
            ciOrder.CommentText = string.Format("{0} поз. ({1} шт.)", RowCount, RowQuantity);
            ciPrice.CommentText = string.Format("{0} поз.", PricePosCount);
        }


    }
}
