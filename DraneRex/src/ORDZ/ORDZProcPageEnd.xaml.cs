/*
 * Final page of an ORDZ process dialog. It shows a summary of the job: database and user,
 * location, processing time and bases. From it the user can close the job, send its data to the
 * server, delete the job's local database or open the order info dialog to edit the commentary.
 * All data is read through ORDZProcModel.ORDZModel.ProcData, so SetModel must run before any
 * member that reads ProcData. Each state change ends in EnableDisable, which switches the visible
 * buttons and panels between not ended, ended but unsent, and sent.
 */
using System;
using DraneRex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORDZ
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZProcPageEnd : ContentPage
    {
        /// <summary>
        /// Cached order info dialog. The dialog's close callback sets it back to null, so the next
        /// OnOrder builds a fresh one.
        /// </summary>
        private ORDZInfoDlg _infoDlg;

        /// <summary>
        /// модель данных
        /// </summary>
        public ORDZModel ORDZModel
        {
            get
            {
                return ORDZProcModel.ORDZModel;
            }
        }

        /// <summary>
        /// Родительский диалог
        /// </summary>
        public ORDZProcDlg ParentDlg
        {
            get
            {
                // The cast throws InvalidCastException if the page's parent is not an ORDZProcDlg.
                return (ORDZProcDlg)this.Parent;
            }
        }

        /// <summary>
        /// процесс обработки данных
        /// </summary>
        Smt_ORDZJob ProcData
        {
            get
            {
                return ORDZModel.ProcData;
            }
        }

        /// <summary>
        /// модель процесса
        /// </summary>
        public ORDZProcModel ORDZProcModel { get; private set; }

        /// <summary>
        /// время заврешения процесса
        /// </summary>
        public string EndTimeStr
        {
            get
            {
                DateTime dt = ProcData.EndTime;
                // DateTime.MinValue marks a job that has no end time yet.
                if (ProcData.EndTime == DateTime.MinValue)
                    return "Не завершен";
                return Core.ServiceFunc.DateTimeToStr(ProcData.EndTime);
            }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        public ORDZProcPageEnd()
        {
            InitializeComponent();
            InfoLayout.SetHeight3Lines();
        }

        /// <summary>
        /// задать модель данных
        /// </summary>
        /// <param name="model"></param>
        public void SetModel(ORDZProcModel model)
        {
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            // Assigned first, because ProcData and ORDZModel resolve through this property and the
            // lines below read them.
            this.ORDZProcModel = model;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;

            ciBase.CommentText = this.ORDZModel.ProcData.GetBasesHeader();
            ciBase.AddListValue(this.ORDZModel.ProcData.GetBasesList());
        }

        /// <summary>
        /// закрыть заказ на перемещение
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnFinish(object sender, EventArgs e)
        {
            // An ended job is not closed again. Its data is sent to the server instead, and the
            // send result is handled in SendProc_Completed.
            if (ProcData.IsEnded)
            {
                this.ORDZModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            }
            else
            {
                // A row number of 0 or less means the log is empty. For example, 0 asks for
                // confirmation before closing, while 5 closes at once.
                if (ORDZProcModel.GetMaxLogRowNum() <= 0)
                {
                    Dialogs.MessageBox.Show("Отсутствуют записи в журнале.\n Завершить заказ?"
                      , "Внимание!", Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr, ev) =>
                      {
                          if (ev == Dialogs.DialogResult.Yes)
                              CloseProc();
                      });
                }
                else
                    CloseProc();
            }
        }

        void SendProc_Completed(object sender, EventArgs e)
        {
            // If the send failed, answering Yes resends with this same method as the callback. The
            // prompt repeats after each failure until a send succeeds or the user answers No.
            if (!ProcData.IsSended)
            {
                DraneRex.Dialogs.MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?"
                     , "Внимание!", Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr, ev) =>
                     {
                         if (ev == Dialogs.DialogResult.Yes)
                             this.ORDZModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                     });
            }
            else
                EnableDisable();
        }

        void CloseProc()
        {
            // The model closes the job and returns its end time. Storing it in ProcData makes
            // EndTimeStr and IsEnded-based checks reflect the closed state. Both this page and the
            // parent dialog are then refreshed.
            ProcData.EndTime = ORDZProcModel.CloseProc();
            EnableDisable();
            ParentDlg.EnableDisable();
        }

        /// <summary>
        /// Выход из процесса
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        public void EnableDisable()
        {
            ciProcTime.CommentText = ProcData.ProcTime;
            // Hidden only when the job is ended but not yet sent. In that state Finish is hidden,
            // Send is shown and BottomStack stays visible.
            InfoLayout.IsVisible = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsSendedProc = ProcData.IsSended;

            BottomStack.IsVisible = !ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;
            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;
        }

        /// <summary>
        /// удалить данные
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnYes(object sender, EventArgs e)
        {
            try
            {
                // The job's database is deleted by JobID inside ModalWorker, and the parent dialog
                // is then exited with true. The catch covers exceptions thrown while starting the
                // worker.
                Dialogs.ModalWorker.Run<object, object[]>("Удаление данных", null, (sndr, ev1) =>
                {
                    //удалить файл базы данных
                    this.ORDZProcModel.ORDZModel.DeleteProcDB(ProcData.JobID);
                    ParentDlg.Exit(true);

                }, (sndr, ev) =>
                {
                });
            }
            catch (Exception ex)
            {
                Core.ErrorHandler.Report(new Exception("Ошибка удаления данных", ex));
            }
        }

        /// <summary>
        /// диалог информации о заказе
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnOrder(object sender, EventArgs e)
        {
            if (_infoDlg == null)
            {
                // On close the dialog is popped and the cache is cleared. Only a true result
                // stores the commentary returned by SetCommentary.
                _infoDlg = new ORDZInfoDlg(this, (sndr, res) =>
                {
                    Navigation.PopModalAsync();
                    _infoDlg = null;
                    if (res)
                    {
                        ProcData.Commentary = ORDZModel.SetCommentary(ProcData.Commentary);
                    }
                });
            }
            // Pushes either the newly built dialog or the one already cached.
            Navigation.PushModalAsync(_infoDlg);
        }
    }
}
