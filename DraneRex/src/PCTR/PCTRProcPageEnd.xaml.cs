/*
 * Final tab of the price-check dialog: it shows the job's details and lets the user close the job,
 * send it to the server, delete it, or print price tags that have not been printed yet. The
 * visible controls follow a small state machine driven by ProcData.IsEnded and IsSended, and
 * EnableDisable recomputes them after each change. SetModel must run before anything that reads
 * ProcData, since that property goes through _model. Log access and exiting go through ParentDlg,
 * the PCTRProcDlg that holds this page.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Dialogs;


namespace DraneRex.PCTR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRProcPageEnd : ContentPage
    {
        private PCTRProcModel _model;
        private PROCPintDlg _printDlg;
        public PCTRModel PCTRModel { get { return _model.PCTRModel; } }
        /// <summary>
        /// The explicit cast throws if the page is hosted by any other kind of parent.
        /// </summary>
        public PCTRProcDlg ParentDlg { get { return(PCTRProcDlg)this.Parent; } }
        private Smt_Job ProcData { get { return PCTRModel.ProcData; } }
        #region EndTimeStr
        public string EndTimeStr
        {
            get
            {
                // DateTime.MinValue means the check has not been closed yet; the binding reads it before SetModel too.
                if (_model == null || ProcData.EndTime == DateTime.MinValue) return "Не завершен";
                return ServiceFunc.DateTimeToStr(ProcData.EndTime);
            }
        }
        #endregion
        public PCTRProcPageEnd()
        {
            InitializeComponent();
            SizeChanged += OnSizeChanged;
        }
        /// <summary>
        /// Width is not positive before layout, hence the check; once laid out, a 600-wide stack
        /// gives a 300-wide printer button.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (MainStack.Width > 0)
            {
                btPrinter.WidthRequest = MainStack.Width / 2;
            }
        }
        /// <summary>
        /// Sets the shared model and fills the read-only info rows; the other members here
        /// dereference _model and need this call first.
        /// </summary>
        public void SetModel(PCTRProcModel model)
        {
            _model = model;

            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocName;
            ciProcTime.CommentText = ProcData.ProcTime;
        }
        /// <summary>
        /// An ended job only needs resending. An open job with no log rows (max row number zero or
        /// less) is closed only after a yes/no confirmation; otherwise it is closed directly.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
            {
                PCTRModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            }
            else
            {
                if (_model.GetMaxLogRowNum() <= 0)
                {
                    MessageBox.Show("Отсутствуют записи в журнале.\n Завершить контроль цен?", "Внимание!",
                              MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                              {
                                  if (ev== DialogResult.Yes) CloseProc();
                              });
                }
                else
                {
                    CloseProc();
                }
            }

        }

        /// <summary>
        /// On failure the user is asked to retry, and Yes resends with this same handler, so the
        /// loop repeats until a send succeeds or the user answers No.
        /// </summary>
        private void SendProc_Completed(object sender, EventArgs e)
        {
            if (!ProcData.IsSended)
            {
                
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!",
                             MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                             {
                                 if (ev== DialogResult.Yes) PCTRModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                             });
            }
            else
            {
                EnableDisable();
            }
        }

        private void CloseProc()
        {
            // The close time comes from the model, and EnableDisable then refreshes EndTimeStr so
            // the new time is shown.
            ProcData.EndTime = _model.CloseProc();
            EnableDisable();
            ParentDlg.EnableDisable();
        }
        private void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }
        #region Enable Disable
        public void EnableDisable()
        {
            // Not ended shows the info block and Finish. Ended but not sent hides the info block
            // and shows Send. Sent shows the info block marked as sent and swaps the bottom
            // buttons for the yes/no delete buttons.
            var sended = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsVisible = sended;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
            OnPropertyChanged(nameof(EndTimeStr));
        }
        #endregion
        private void OnYes(object sender, EventArgs e)
        {
            try
            {
                // The delete runs inside ModalWorker. Exit(true) then closes this dialog and the
                // continue dialog without refreshing the parent.
                ModalWorker.Run<object, object[]>("Удаление данных", null, (sndr, ev1) =>
                {
                    PCTRModel.DeleteProcDB(ProcData.JobID);
                    ParentDlg.Exit(true);
                },
                  (sndr, ev) =>
                  {
                  });
            }
            catch (Exception exc)
            {
                ErrorHandler.Report(new Exception("Ошибка удаления данных", exc));
            }
        }


        private void OnPrinter(object sender, EventArgs e)
        {
            // _printDlg stays set while the modal is open, so repeated taps cannot push a second
            // dialog; the close callback pops it, clears the field, and prints only when ev is
            // true.
            if (_printDlg == null)
            {
                _printDlg = new PROCPintDlg(PCTRModel, 
                (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    _printDlg = null;
                    if (ev)
                    {
                        TryPrint();
                    }
                });
                Navigation.PushModalAsync(_printDlg);
            }
        }
        private void TryPrint()
        {
            // The log is reloaded first so that NotPrintedRows reflects the latest print state
            // before the empty check.
            ParentDlg.LogPage.ReloadLog();

            var data = ParentDlg.LogPage.NotPrintedRows;

            if (data == null || data.Count() == 0)
            {
                MessageBox.Show("Нет ненапечатанных ценников", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            _model.Print(data, (sndr, ev) =>
             {
                 ShowPrintResult(ev);
             });

        }

        private void ShowPrintResult(EventArgs ev)
        {
            // The -1 defaults mean any null, non-array or short result is reported as a print
            // error.
            var total = -1;
            var printed = -1;

            ParentDlg.LogPage.ReloadLog();

            if (ev != null)
            {
                var evt = ev as Core.RunWorkerCompletedEventArgs<object[]>;
                // Result[0] is the total and Result[1] the printed count, so {10, 8} is reported
                // as 8 tags printed out of 10.
                if (evt != null && evt.Result != null && evt.Result.Length > 1)
                {
                    total = Convert.ToInt32(evt.Result[0]);
                    printed = Convert.ToInt32(evt.Result[1]);
                }
            }
            if (total >= 0 && printed >= 0)
            {
                MessageBox.Show(string.Format("Напечатано {0} ценников из {1}", printed, total),
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Ошибка печати ценников", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    }
}
