using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Server;

namespace DraneRex.Objects
{
    /// <summary>
    /// What the process entry models with a job table STJob&lt;SHORT_PROCNAME&gt; do alike: their jobs, the continue
    /// dialog over the list of documents, a request to the server under a progress page and the sending of a job.
    /// </summary>
    public abstract class PROCJobModel<TJob> : PROCModel where TJob : Smt_Job, new()
    {
        protected ContentPage _continueDlg;

        /// <summary>Диалог продолжения закрыт (true - сессия удалена)</summary>
        public event EventHandler<bool> JobClosed;

        public TJob ProcData { get; set; }

        public List<TJob> Jobs { get; set; }

        protected PROCJobModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                Jobs = conn.Query<TJob>("SELECT * FROM STJob" + SHORT_PROCNAME);
            return Jobs.Cast<Smt_Job>().ToList();
        }

        /// <summary>A job left in the device (the first one) is continued, otherwise newJob makes one.</summary>
        protected void StartFirstJob(Action<TJob> continueJob, Action newJob)
        {
            ProcStarted = true;
            ProcData = GetJobsDB().Cast<TJob>().FirstOrDefault();
            if (ProcData != null)
                continueJob(ProcData);
            else
                newJob();
        }

        /// <summary>
        /// Reads the weight prefixes and the price categories, then runs onRead. Without a connection, or when the
        /// reading fails, onRead does not run.
        /// </summary>
        protected void GetPriceDataSRV(string errorMessage, Action onRead)
        {
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                    return;
                ModalWorker.RunProgress<SmtCardFilter2, object[]>(PROCNAME, null, (sndr1, ev) =>
                {
                    var progress = new ModalWorkerProgress("Чтение префикса весового штрихкода");
                    MainModel.GetWeightBarCodeSRV(BO, ev, progress);
                    MainModel.GetPriceCategoryesSRV(BO, ev, progress);
                    ev.Result = new object[] { true };
                }, (sndr1, ev) => MainModel.FinalGetDataSRV(sndr1, ev, (sndr2, ev2) =>
                {
                    if (MainModel.IsDataReaded)
                        onRead();
                    else if (MainModel.LastException != null)
                        ErrorHandler.Report(MainModel.LastException);
                }, errorMessage));
            });
        }

        protected void ShowContinueDlg(TJob job, Func<ContentPage> createDlg)
        {
            ProcData = job;
            if (_continueDlg == null)
            {
                _continueDlg = createDlg();
                ParentDlg.Navigation.PushModalAsync(_continueDlg);
            }
        }

        public void CloseContinueDlg()
        {
            CloseContinueJobDlg(false);
        }

        public virtual void CloseContinueJobDlg(bool isDeleted)
        {
            if (_continueDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _continueDlg = null;
                JobClosed?.Invoke(this, isDeleted);
            }
        }

        /// <summary>Начало подсчёта: время начала записывается при первом входе в задание</summary>
        public void StartJob()
        {
            if (ProcData.IsStarted)
                return;
            ProcData.StartTime = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJob" + SHORT_PROCNAME + " SET StartTime = ? WHERE GUID = ?", ProcData.StartTime, ProcData.GUID);
        }

        /// <summary>The process dialog has closed: the continue dialog goes with it when the job is deleted.</summary>
        public void CloseCurActiveDlg(bool isDeleted)
        {
            if (isDeleted)
                CloseContinueJobDlg(true);
        }

        /// <summary>A job with its document (STDoc&lt;SHORT_PROCNAME&gt;) and the tables of its lines (specTables), its log and packing lists</summary>
        protected void DeleteJobDB(string guid, params string[] specTables)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    foreach (string table in specTables)
                        conn.Execute("DELETE FROM " + table + " WHERE ID IN (SELECT ID FROM STDoc" + SHORT_PROCNAME + " WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STDoc" + SHORT_PROCNAME + " WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STLog" + SHORT_PROCNAME + " WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = ?", guid, SHORT_PROCNAME);
                    conn.Execute("DELETE FROM STJob" + SHORT_PROCNAME + " WHERE GUID = ?", guid);
                });
            }
        }

        /// <summary>
        /// Sends the arguments that prepare makes once the server is connected to the server's method sendMethod under a
        /// progress page (caption); a refusal, an error or a cancel is reported (error), otherwise the job gets its send time in
        /// jobTable and isShowResult shows the server's answer. completed runs in every case.
        /// </summary>
        protected void SendResultSRV(Smt_Job job, string jobTable, string caption, string error, Func<object[]> prepare, string sendMethod,
            bool isShowResult, EventHandler completed)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    completed(this, EventArgs.Empty);
                    return;
                }
                ModalWorker.Run<object[], object[]>(caption, prepare(), (s, ev) =>
                {
                    ev.Result = TerminalNetConnector.ExecuteBO(BO, sendMethod, new Type[] { typeof(bool), typeof(string) }, ev.Argument);
                }, (s, ev) =>
                {
                    if (ev.Error != null || ev.Result == null || !Convert.ToBoolean(ev.Result[0]))
                        ErrorHandler.Report(ev.Error ?? new BaseException(error), (s1, r) => completed(this, EventArgs.Empty));
                    else
                    {
                        job.SendTime = DateTime.Now;
                        using (var conn = new SQLiteConn(DB.DBPath))
                            conn.Execute("UPDATE " + jobTable + " SET SendTime = ? WHERE GUID = ?", job.SendTime, job.GUID);
                        if (isShowResult)
                            MessageBox.Show(Convert.ToString(ev.Result[1]), PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Information, (s1, r) => completed(this, EventArgs.Empty));
                        else
                            completed(this, EventArgs.Empty);
                    }
                });
            });
        }

        /// <summary>
        /// A job made of a document read from the server (load runs under a progress page, caption); then the jobs are read
        /// anew. onCompleted gets the job, or null.
        /// </summary>
        protected void LoadJobSRV(string caption, string docId, Func<string, TJob> load, EventHandler<TJob> onCompleted)
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onCompleted(this, null);
                    return;
                }
                ModalWorker.Run<string, TJob>(caption, docId, (sndr1, ev) => ev.Result = load(ev.Argument), (sndr1, ev) =>
                {
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error, (sndr2, ev2) => onCompleted(this, null));
                        return;
                    }
                    GetJobsDB();
                    onCompleted(this, ev.Cancelled ? null : ev.Result);
                });
            });
        }

        /// <summary>A server request under a progress page; onResult gets its answer, or null after an error.</summary>
        protected void RunSRV<T, TResult>(string caption, T arg, Func<T, TResult> request, EventHandler<TResult> onResult) where TResult : class
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    onResult(this, null);
                    return;
                }
                ModalWorker.Run<T, TResult>(caption, arg, (sndr1, ev) => ev.Result = request(ev.Argument), (sndr1, ev) =>
                {
                    if (ev.Error != null)
                        ErrorHandler.Report(ev.Error, (sndr2, ev2) => onResult(this, null));
                    else
                        onResult(this, ev.Cancelled ? null : ev.Result);
                });
            });
        }

        /// <summary>
        /// Sends a job (send returns the server's answer: done, message) as "данные " + dataName; on success the job gets
        /// its send time in STJob&lt;SHORT_PROCNAME&gt; and logText goes to the terminal's log. onCompleted runs in every case:
        /// the caller tells success by the job's IsSended.
        /// </summary>
        protected void SendJobSRV(Smt_Job job, string dataName, string logText, Func<object[]> send, bool isShowMessage, EventHandler onCompleted)
        {
            RunSRV("Передача данных " + dataName + " на сервер приложений", job, j =>
            {
                object[] res = send();
                if (res == null || res[0] == null || !Convert.ToBoolean(res[0]))
                    throw new BaseException("Сервер не принял данные " + dataName + ".\n" + (res?[1] ?? string.Empty));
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
                    conn.Execute("UPDATE STJob" + SHORT_PROCNAME + " SET SendTime = ? WHERE GUID = ?", job.SendTime, job.GUID);
                MainModel.SaveToTerminalLog(3, logText);
                if (isShowMessage)
                    MessageBox.Show(Convert.ToString(res[1]), PROCNAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, (sndr2, ev2) => onCompleted(this, EventArgs.Empty));
                else
                    onCompleted(this, EventArgs.Empty);
            });
        }
    }
}
