using System;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// What the two receiving processes (ORCVModel, IWFRModel) do alike: their continue dialog over the list of
    /// documents, the reading of a document from the server and the sending of a job to it.
    /// </summary>
    public abstract class ReceiveModel : PROCModel
    {
        private ContentPage _continueDlg;

        /// <summary>Диалог продолжения закрыт (true - сессия удалена)</summary>
        public event EventHandler<bool> JobClosed;

        protected ReceiveModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public override string BO
        {
            get { return "OrderReceiveBO"; }
        }

        protected void ShowContinueDlg(Func<ContentPage> createDlg)
        {
            if (_continueDlg == null)
            {
                _continueDlg = createDlg();
                ParentDlg.Navigation.PushModalAsync(_continueDlg);
            }
        }

        public void CloseContinueJobDlg(bool isDeleted)
        {
            if (_continueDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _continueDlg = null;
                JobClosed?.Invoke(this, isDeleted);
            }
        }

        /// <summary>Закрыть диалог продолжения, когда сессия удалена из диалога приёма</summary>
        public void CloseCurActiveDlg(bool isDeleted)
        {
            CloseContinueJobDlg(isDeleted);
        }

        /// <summary>A server request under a progress page; onResult gets its answer, or null after an error.</summary>
        protected void RunSRV<T>(string caption, T arg, Func<T, object[]> request, EventHandler<object[]> onResult)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onResult(this, null);
                    return;
                }
                ModalWorker.Run<T, object[]>(caption, arg, (sndr1, ev) => ev.Result = request(ev.Argument), (sndr1, ev) =>
                {
                    if (ev.Error != null)
                        ErrorHandler.Report(ev.Error, (sndr2, ev2) => onResult(this, null));
                    else
                        onResult(this, ev.Cancelled ? null : ev.Result);
                });
            });
        }

        /// <summary>
        /// Sends a job (send returns the server's answer: done, message); on success the job gets its send time in
        /// jobTable. onCompleted runs in every case: the caller tells success by the job's IsSended.
        /// </summary>
        protected void SendJobSRV(Smt_Job job, string jobTable, string docInfo, Func<object[]> send, bool isShowMessage, EventHandler onCompleted)
        {
            RunSRV("Передача данных процесса \"" + PROCNAME + "\" на сервер приложений", job, j =>
            {
                object[] res = send();
                if (res == null || res[0] == null || !Convert.ToBoolean(res[0]))
                    throw new BaseException("Сервер не принял данные процесса \"" + PROCNAME + "\".\n" + (res?[1] ?? string.Empty));
                return res;
            }, (sndr, res) =>
            {
                if (res == null)
                {
                    onCompleted(this, EventArgs.Empty);
                    return;
                }
                job.SendTime = DateTime.Now;
                using (var conn = new SQLiteConn(DB.DBPath))
                    conn.Execute("UPDATE " + jobTable + " SET SendTime = ? WHERE GUID = ?", job.SendTime, job.GUID);
                MainModel.SaveToTerminalLog(3, PROCNAME + " передан. " + docInfo);
                if (isShowMessage)
                    MessageBox.Show(Convert.ToString(res[1]), PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                else
                    onCompleted(this, EventArgs.Empty);
            });
        }
    }
}
