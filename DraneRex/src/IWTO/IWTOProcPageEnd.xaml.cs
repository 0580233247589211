/*
 * Shows the job's header details on the final tab and drives completion. A job in progress is
 * finished locally (after a confirmation if the log is empty), which removes the scan tab. An
 * ended job is sent to the server, with a retry prompt while ProcData.IsSended stays false.
 * EnableDisable sets the finish, send and delete controls from IsEnded and IsSended. SetModel must
 * run before anything that reads ProcData, since every access goes through the stored model.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOProcPageEnd : ContentPage
    {
        IWTOProcModel _model = null;

        //Родительская модель
        public IWTOModel IWTOModel { get { return _model.IWTOModel; } }

        //Родительский
        public IWTOProcDlg ParentDlg { get { return (IWTOProcDlg)Parent; } }

        //Модель даных
        Smt_IWTOJob ProcData { get { return IWTOModel.ProcData; } }

        /// <summary>
        /// Non-null while the info dialog is on the modal stack; this prevents a second push.
        /// </summary>
        IWTOInfoDlg _infoDlg = null;


        public IWTOProcPageEnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called from the parent dialog's constructor; fills the header fields once from the job.
        /// </summary>
        public void SetModel(IWTOProcModel model)
        {
            _model = model;

            TopStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciStoreTo.CommentText = ProcData.LocNameTo;
            ciProcTime.CommentText = ProcData.ProcTime;
            btHeader.CommentText = ProcData.DocID;
        }

        //Кнопка завершить/послать отгрузку
        private void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)  //В архиве
            {
                IWTOModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            }
            else                  //В работе
            {
                // A count below 1 means an empty log, which needs confirmation before finishing.
                if (_model.GeCountLogRow() < 1)
                {
                    MessageBox.Show("Отсутствуют записи в журнале.\n Завершить отгрузку?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            CloseProc();
                        }
                    }
                );
                }
                else
                {
                    CloseProc();
                }
            }
        }

        /// <summary>
        /// Completion callback of SendProcessDataSRV. Failure is detected by IsSended still being
        /// false. Answering Yes resends with this same callback, so retries repeat until the send
        /// succeeds or the user answers No.
        /// </summary>
        private void SendProc_Completed(object sender, EventArgs e)
        {
            if (!ProcData.IsSended)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            IWTOModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                        }
                    }
                );
            }
            else
            {
                EnableDisable();
            }
        }

        /// <summary>
        /// Stores the end time returned by the model, removes the scan tab, and refreshes controls
        /// on this page and on the parent from the updated job.
        /// </summary>
        private void CloseProc()
        {
            // Обновляем время окончания отгрузки
            ProcData.EndTime = _model.CloseProc();

            // Убираем страницу сканирования
            ParentDlg.Children.Remove(ParentDlg.ScanPage);

            EnableDisable();
            ParentDlg.EnableDisable();
        }

        //Выход из диалога
        private void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        //Управление элементами
        public void EnableDisable()
        {
            ciProcTime.CommentText = ProcData.ProcTime;

            // False only for a job that is ended but not yet sent: IsEnded true with IsSended
            // false hides the info layout, and every other combination shows it.
            bool ed = ProcData.IsSended || !ProcData.IsEnded;
            InfoLayout.IsVisible = ed;
            InfoLayout.IsSendedProc = ProcData.IsSended;

            // The yes/no bar appears only after the job has been sent, while the finish/send bar
            // below is hidden from then on.
            BottomStackYesNo.IsVisible = ProcData.IsSended;

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;

            BottomStack.IsVisible = !ProcData.IsSended;

            if (ProcData.IsEnded)
            {
                ParentDlg.PKPage.DisableDelete();
            }
        }

        //Удалить отгрузку
        private void OnYes(object sender, EventArgs e)
        {
            // Exits with isDeleted true, so the parent closes this dialog and the active dialog
            // without a refresh.
            _model.IWTOModel.DeleteProc(ProcData.GUID);
            ParentDlg.Exit(true);
        }

        //Инфо
        private void OnHeader(object sender, EventArgs e)
        {
            if (_infoDlg == null)
            {
                // Brings the specification up to date before the info dialog reads it.
                if (ParentDlg.IsNeedReloadSpec)
                {
                    ParentDlg.SpecPage.ReloadSpec();
                }

                _infoDlg = new IWTOInfoDlg(this);
                Navigation.PushModalAsync(_infoDlg);
            }
        }


        //Закрыть шапку
        public void CloseInfoDlg()
        {
            if (_infoDlg != null)
            {
                // The pop is not awaited; the field is cleared at once, so the header button can
                // open a new dialog straight away.
                Navigation.PopModalAsync();
                _infoDlg = null;
            }
        }

    }
}
