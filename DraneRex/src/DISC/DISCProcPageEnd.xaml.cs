/*
 * Drives the last step of a processing job: finishing it, sending its data to the server, printing
 * labels and exiting. SetModel must run before anything else, because every ProcData-based member
 * goes through _model. OnFinish closes the job through the model, or resends the data once the job
 * is ended. SendProc_Completed and CloseProc both end in EnableDisable, which switches the
 * controls by the IsEnded and IsSended flags. Printing opens a modal dialog, then prints the log
 * page's not-printed rows and reports the counts that come back.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DraneRex.DISC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCProcPageEnd : ContentPage
    {
        /// <summary>
        /// Null until SetModel runs, so DISCModel, ProcData and the handlers throw if they are used
        /// earlier.
        /// </summary>
        private DISCProcModel _model;
        private PROCPintDlg _printDlg;


        public DISCModel DISCModel { get { return _model.DISCModel; } }

        /// <summary>
        /// Assumes the page sits directly inside a DISCProcDlg; the cast throws for any other
        /// parent.
        /// </summary>
        public DISCProcDlg ParentDlg { get { return (DISCProcDlg)Parent; } }

        private Smt_DISCJob ProcData { get { return DISCModel.ProcData; } }

        /// <summary>
        /// DateTime.MinValue stands for "not ended". CloseProc stores the real time, and
        /// EnableDisable then raises a change so the binding reads it again.
        /// </summary>
        public string EndTimeStr
        {
            get
            {
                // The binding reads it before SetModel too.
                if (_model == null || ProcData.EndTime == DateTime.MinValue)
                    return "Не завершен";
                return ServiceFunc.DateTimeToStr(ProcData.EndTime);
            }
        }


        public DISCProcPageEnd()
        {
            InitializeComponent();
            SizeChanged += OnSizeChanged;
        }


        /// <summary>
        /// The printer button takes half the stack width. The guard skips layout passes where the
        /// width is not yet positive.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            if (MainStack.Width > 0)
                btPrinter.WidthRequest = MainStack.Width / 2;
        }



        /// <summary>
        /// Fills only the colours and info texts. Visibility is left to EnableDisable, which this
        /// method does not call.
        /// </summary>
        public void SetModel(DISCProcModel model)
        {
            _model = model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocName;
            ciProcTime.CommentText = ProcData.ProcTime;
        }

        private void OnFinish(object sender, EventArgs e)
        {
            // An ended job turns the button into a resend, with SendProc_Completed as the
            // callback.
            if (ProcData.IsEnded)
            {
                DISCModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                return;
            }

            // An empty log needs a Yes before closing. Any positive row number closes straight
            // away.
            if (_model.GetMaxLogRowNum() <= 0)
            {
                MessageBox.Show("Отсутствуют записи в журнале.\n Завершить уценку?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {                        
                        if(ev == DialogResult.Yes)
                            CloseProc();
                    });
            }
            else
            {
                CloseProc();
            }
        }


        /// <summary>
        /// Passes itself as the callback again, so each failed send asks once more until the user
        /// says No or IsSended becomes true.
        /// </summary>
        private void SendProc_Completed(object sender, EventArgs e)
        {
            if(!ProcData.IsSended)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {                        
                        if(ev == DialogResult.Yes)
                            DISCModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                    });
                    return;
            }
            EnableDisable();
        }


        private void CloseProc()
        {
            // The end time is stored before EnableDisable so EndTimeStr shows it. Removing the
            // scan page stops further scanning on this job.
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
            // For example, a job not ended shows the info, the finish button and the printer
            // button. An ended job that is not sent hides the info and shows the send button. A
            // sent job shows the info in its sent state and swaps the bottom stack for the Yes/No
            // stack.
            var v = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsVisible = v;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            btPrinter.IsVisible = !ProcData.IsEnded;            
            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;
            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;            
            OnPropertyChanged(nameof(EndTimeStr));
        }


        private void OnYes(object sender, EventArgs e)
        {            
            // Deletes the job's local record by JobID before leaving with true.
            _model.DISCModel.DeleteProcDB(ProcData.JobID);
            ParentDlg.Exit(true);
        }

        private void OnPrinter(object sender, EventArgs e)
        {
            // The null check stops a second dialog from opening on repeated taps. The callback
            // clears the field and prints only when ev is true.
            if(_printDlg == null)
            {
                _printDlg = new PROCPintDlg(DISCModel, (sndr, ev) =>
                {
                    Navigation.PopModalAsync();
                    _printDlg = null;
                    if(ev)
                        TryPrint();
                });
                Navigation.PushModalAsync(_printDlg);
            }
        }


        private void TryPrint()
        {         
            // Reloads first so NotPrintedRows reflects the current log.
            ParentDlg.LogPage.ReloadLog();
            IEnumerable<DISCLogRow> rows = ParentDlg.LogPage.NotPrintedRows;
            if (rows == null || rows.Count() == 0)
            {
                MessageBox.Show("Нет ненапечатанных этикеток", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            _model.Print(rows, (sndr, ev) => { ShowPrintResult(ev); });
        }


        private void ShowPrintResult(EventArgs ev)
        {
            // Both stay -1 unless the result array has at least two items. For example, a result
            // of {10, 8} shows 8 of 10, while a null result or a single item shows the error text.
            int total = -1;
            int success = -1;
            ParentDlg.LogPage.ReloadLog();
            if (ev != null)
            {
                RunWorkerCompletedEventArgs<object[]> res = ev as RunWorkerCompletedEventArgs<object[]>;
                if (res != null && res.Result != null && res.Result.Length > 1)
                {
                    total = Convert.ToInt32(res.Result[0]);
                    success = Convert.ToInt32(res.Result[1]);
                }
            }
            if (total >= 0 && success >= 0)
                MessageBox.Show($"Напечатано {success} этикеток из {total}", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Ошибка печати этикеток", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
