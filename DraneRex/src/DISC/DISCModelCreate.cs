/*
 * Builds a new markdown job on the terminal, either from data already stored on the device or from
 * fresh data read from the application server, and records the job header in the local SQLite
 * database. CreateDISC either goes straight to CreateJobDB or pushes the DISCSettings dialog. The
 * dialog's choice comes back through OnSelectInvSettings, which stores the job base and the remain
 * flag and then calls base.LoadData. CreateNewJob builds the filter that GetData and GetDataSRV
 * reuse, so it must run before either of them. GetData clears old markdown data, connects and runs
 * a background worker that reads reference data through one shared ModalWorkerProgress.
 * CreateJobDB inserts the job row and hands control back to the model through ContinueDISC.
 */
using System;
using System.Linq;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

using Xamarin.Forms;

using DraneRex.Server;

namespace DraneRex.DISC
{
    public class DISCModelCreate : PROCModelCreate
    {
        #region Fields

        /// <summary>
        /// The owning model: its ParentDlg hosts the modal dialogs, and it supplies the database,
        /// the business object name and the markdown continuation calls.
        /// </summary>
        DISCModel _model;

        /// <summary>
        /// Built in CreateNewJob and reused by GetDataSRV, so it stays null until a job has been
        /// started.
        /// </summary>
        SmtCardDISCFilter _filter;
        /// <summary>
        /// Non-null while the settings dialog is on the modal stack; this stops a second dialog
        /// from being pushed and tells CloseSettingsDlg whether there is anything to pop.
        /// </summary>
        DISCSettings _settingsDlg;
        Smt_DISCJob _procData;
        /// <summary>
        /// Set only by OnSelectInvSettings and passed into the filter that CreateNewJob builds.
        /// </summary>
        bool _isOnlyNullRemain;
        #endregion
        #region Constructors

        public DISCModelCreate(DISCModel model) : base(model)
        {
            _model = model;
            _procData = null;
            _isOnlyNullRemain = false;
            _settingsDlg = null;
        }
        #endregion

        #region Methods
        /// <summary>
        /// With isByOld the job is created at once from data already on the terminal. Otherwise the
        /// settings dialog is pushed, but only if one is not already open.
        /// </summary>
        public void CreateDISC(bool isByOld)
        {
            if (isByOld)
            {
                _jobBase = SmJobBase.ByOldData;
                this.CreateJobDB();
            }
            else
            {
                if (_settingsDlg == null)
                {
                    _settingsDlg = new DISCSettings(this);
                    _model.ParentDlg.Navigation.PushModalAsync(_settingsDlg);
                }
            }
        }
        /// <summary>
        /// Pops whatever page is on top of the parent's modal stack, which is expected to be the
        /// settings dialog. Clearing the field lets CreateDISC open a new one later.
        /// </summary>
        public void CloseSettingsDlg()
        {
            if (_settingsDlg != null)
            {
                _model.ParentDlg.Navigation.PopModalAsync();
                _settingsDlg = null;
            }
        }
        public void OnSelectInvSettings(SmJobBase jobBase, bool isOnlyNullRemain)
        {
            _jobBase = jobBase;
            _isOnlyNullRemain = isOnlyNullRemain;
            base.LoadData();
        }
        /// <summary>
        /// The filter carries the user's location, an empty string, the remain flag, the job base
        /// as an int, the given ids and _pgID. An old-data job needs no server call and writes its
        /// job row directly. Any other base downloads data first, with GetDataSRV_Completed as the
        /// completion handler.
        /// </summary>
        protected override void CreateNewJob(int[] ids)
        {
            _filter = new SmtCardDISCFilter(MainModel.UserData.LocationId, string.Empty, _isOnlyNullRemain, (int)_jobBase, ids, _pgID);
            if (_jobBase == SmJobBase.ByOldData)
            {
                CreateJobDB();
            }
            else
            {
                GetData(_filter, GetDataSRV_Completed);
            }
        }
        /// <summary>
        /// The calling dialog, when one is given, and the top modal page of the parent are both
        /// closed before either branch runs. On the old-data branch CreateNewJob gets null ids, so
        /// the filter carries none.
        /// </summary>
        public void CreateDISC(INavigation oldDlg, bool byOld)
        {
            if (oldDlg != null)
            {
                oldDlg.PopModalAsync();
            }
            _model.ParentDlg.Navigation.PopModalAsync();
            if (!byOld)
            {
                // Old markdown data is deleted first. CreateDISC(false) then opens the settings
                // dialog for a fresh job.
                _model.DeleteOldDISCData();
                CreateDISC(false);
            }
            else
            {
                _jobBase = SmJobBase.ByOldData;
                CreateNewJob(null);
                _model.ContinueDISC();
            }

        }
        /// <summary>
        /// The settings dialog is closed as well, before the base class closes its own active
        /// dialog.
        /// </summary>
        protected override void CloseCurActiveDlg()
        {
            CloseSettingsDlg();
            base.CloseCurActiveDlg();
        }
        protected override void GetDataSRV()
        {
            GetData(_filter, GetDataSRV_Completed);
        }
        /// <summary>
        /// Sets progress to an indeterminate state (MaxValue 0) and pauses so the message can be
        /// read. It then queries the count and reports the step as done by setting CurValue to 1.
        /// </summary>
        private int GetCountDiscArticlesSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev
                                                    , ModalWorkerProgress progress, params object[] arguments)
        {

            progress.Operation = "Чтение количества уценочных артикулов";
            progress.CurValue = 0;
            progress.MaxValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500); //время на прочитать сообщение
            int countRecords = GetCountDiscArticlesSRV(typeBO, arguments);
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500); //время на прочитать сообщение
            return countRecords;
        }
        /// <summary>
        /// Calls GetDiscArticlesCount on the server business object with the caller's arguments. A
        /// null first result throws BaseException rather than being read as a count of zero.
        /// </summary>
        private int GetCountDiscArticlesSRV(string typeBO, object[] inputValues)
        {
            int countLocations = 0;
            Type[] paramTypes = { typeof(int) };
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetDiscArticlesCount", paramTypes, inputValues);
            if (results[0] != null)
            {
                countLocations = Convert.ToInt32(results[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества уценочных артикулов с сервера");
            }
            return countLocations;
        }

        #region Чтение уценочных артикулов
        //типовой метод чтение уценочных артикулов
        private void SaveDiscArticlesToDB<TArgument, TResult>(TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev
                                                 , ModalWorkerProgress progress, object arguments)
        {
            ev.Interrogate();
            SmtDiscArticle[] arts = arguments as SmtDiscArticle[];
            MainModel.SaveDiscArticlesBD(arts);
            // Progress is capped at the maximum. For example, with MaxValue 120, CurValue 100 and
            // a batch of 50, the new value is 120, not 150.
            progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + arts.Length);
            ev.ReportProgress(progress);
        }
        /// <summary>
        /// Paged download. The count is read first, and when it is zero nothing else is requested
        /// and 0 is returned. ReadDiscArticlesFirst returns a finished flag and the first batch.
        /// ReadDiscArticlesNext is then called with no input values and continues the read that the
        /// first call started.
        /// </summary>
        public int GetDiscArticlesSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev
                                                  , ModalWorkerProgress progress, params object[] arguments)
        {
            int countRecords = GetCountDiscArticlesSRV<TArgument, TResult>(typeBO, ev, progress, arguments);
            if (countRecords > 0)
            {
                //шаг - чтение уценочных артикулов =====
                progress.Operation = "Чтение уценочных артикулов";
                progress.CurValue = 0;
                progress.MaxValue = countRecords;
                ev.ReportProgress(progress);
                Type[] paramTypes = { typeof(bool), typeof(SmtDiscArticle[]) };
                object[] results = TerminalNetConnector.ExecuteBO(typeBO, "ReadDiscArticlesFirst", paramTypes, arguments);
                if ((results != null) && (results.Length > 1) && (results[0] != null) && (results[1] != null))
                {
                    SaveDiscArticlesToDB<TArgument, TResult>(ev, progress, results[1]);
                }
                else
                {
                    throw new BaseException("Ошибка получения уценочных артикулов с сервера");
                }
                // A true flag marks the last batch. While it stays false, further batches are
                // requested and each one is saved before the flag is checked again.
                bool isOk = Convert.ToBoolean(results[0]);
                while (!isOk)
                {
                    results = TerminalNetConnector.ExecuteBO(typeBO, "ReadDiscArticlesNext", paramTypes);
                    if ((results != null) && (results.Length > 1) && (results[0] != null) && (results[1] != null))
                    {
                        isOk = Convert.ToBoolean(results[0]);
                        SaveDiscArticlesToDB<TArgument, TResult>(ev, progress, results[1]);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения уценочных артикулов с сервера");
                    }
                }
            }
            return countRecords;
        }
        #endregion

        #region причины уценки
        /// <summary>
        /// All reasons are written inside one transaction. INSERT OR REPLACE overwrites an already
        /// stored reason instead of failing when its ID collides with a unique column.
        /// </summary>
        public void SaveDiscReasonsToDB(SmtDiscReason[] disccReasons)
        {
            string sql = string.Empty;
            using (SQLiteConn sqliteconn = new SQLiteConn(_model.DB.DBPath))
            {
                sqliteconn.BeginTransaction();
                try
                {
                    foreach (SmtDiscReason dr in disccReasons)
                    {
                        sql = SqlText.Format(@"INSERT OR REPLACE INTO STDiscReason (ID, Reason) values ({0:U},{1:S});", dr.Id, dr.Reason);
                        sqliteconn.Execute(sql);
                    }
                    sqliteconn.Commit();
                }
                finally
                {
                    sqliteconn.Rollback();
                }
            }
        }
        /// <summary>
        /// A one-step progress (0 of 1). The server returns every reason in results[0], and a
        /// missing or null result throws BaseException.
        /// </summary>
        public int GetDiscReasonsSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress
                                                            , params object[] arguments)
        {
            int countRecords = 0;

            //шаг - чтение причин уценки =====
            progress.Operation = "Чтение причин уценки";
            progress.CurValue = 0;
            progress.MaxValue = 1;
            ev.ReportProgress(progress);
            Type[] paramTypes = { typeof(SmtDiscReason[]) };
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetDiscReasons", paramTypes);
            if ((results != null) && (results.Length > 0) && (results[0] != null))
            {
                SaveDiscReasonsToDB(results[0] as SmtDiscReason[]);
            }
            else
            {
                throw new BaseException("Ошибка получения причин уценки с сервера");
            }
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500); //время на прочитать сообщение
            return countRecords;
        }
        #endregion

        /// <summary>
        /// Old markdown data is deleted before connecting, and the read flag and last exception are
        /// reset. If no connection is made, the handler is called at once with null arguments and
        /// no worker runs. An exception raised while starting the worker is wrapped with
        /// errorMessage and reported instead of being rethrown.
        /// </summary>
        public void GetData(SmtCardDISCFilter filter, EventHandler getDataCompletedHandler)
        {
            _model.DeleteOldDISCData();

            string errorMessage = "Ошибка чтения данных уценки с сервера приложений";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;

            MainModel.TryConnectServer(true, (sndr11, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.RunProgress<SmtCardDISCFilter, object[]>("Уценка", filter, (sndr, ev) =>
                        {
                            ModalWorkerProgress progress = new ModalWorkerProgress("Чтение префикса весового штрихкода");
                            MainModel.GetWeightBarCodeSRV(_model.BO, ev, progress);
                            GetDiscReasonsSRV(_model.BO, ev, progress, filter);
                            // An old-data job refreshes only the weight barcode prefix and the
                            // reasons, and skips the item downloads. Both branches end with the
                            // same single-element true result.
                            if ( filter.JobBase != (int) SmJobBase.ByOldData)
                            {
                                MainModel.GetBarCodesSRV(_model.BO, ev, progress, filter);

                                MainModel.GetCardsSRV(_model.BO, ev, progress, filter);

                                GetDiscArticlesSRV(_model.BO, ev, progress, filter);
                                // Properties, manufacturers and price date sets take a
                                // SmtCardFilter2 built from the same location, job base, ids and
                                // PlanogrammaID.
                                var f = new SmtCardFilter2(filter.LocID, filter.JobBase, filter.JobBaseIDs, filter.PlanogrammaID);

                                MainModel.GetPropertiesSRV(_model.BO, ev, progress, f);
                                MainModel.GetManufacturersSRV(_model.BO, ev, progress, f);
                                // Price date sets are read only when
                                // MainModel.IsValidZentemexVersion accepts the arguments "1.44"
                                // and 1.
                                if (MainModel.IsValidZentemexVersion("1.44",1))
                                {
                                    MainModel.GetPriceDateSetsSRV(_model.BO, ev, progress, f);
                                }
                                ev.Result = new object[1];
                                ev.Result[0] = true;

                            }
                            else
                            {
                                ev.Result = new object[1];
                                ev.Result[0] = true;
                            }
                        }, (sndr, ev) => MainModel.FinalGetDataSRV(sndr, ev, getDataCompletedHandler, errorMessage)
                        );
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }
                }
                else
                {
                    getDataCompletedHandler(this, null);
                }
            });

        }



        /// <summary>
        /// Fresh jobs record a download attempt with SmJobBase.Invalid and the current time, while
        /// old-data jobs read the last download instead. The job start is logged before the row is
        /// inserted.
        /// </summary>
        protected override void CreateJobDB()
        {
            _procData = new Smt_DISCJob();
            this.SaveBaseData(_procData);

            if (_jobBase != SmJobBase.ByOldData)
            {
                UserSettings.SetLastDownLoad(SmJobBase.Invalid, DateTime.Now, _pgID); //попытка загрузить данные
            }
            else
            {
                SmJobBase jb; DateTime dt; string user;
                UserSettings.GetLastDownLoad(out jb, out dt, out user);
            }
            MainModel.SaveToTerminalLog((int)SmReportType.rtJobStart, "Уценка. " + _procData.InfoStr);

            using (SQLiteConn sqliteconn = new SQLiteConn(MainModel.DB.DBPath))
            {
                // IFNULL makes an empty table give 0, so the first job gets ID 1. If the highest
                // stored ID is 4, the new job gets 5.
                string maxID_ = SafeString.AvoidNull(sqliteconn.ExecuteScalar<string>("SELECT IFNULL(MAX(JobID),0) AS JobID FROM STJobDISC;"));
                _procData.JobID = Convert.ToInt32(maxID_) + 1;
                string LocName = SafeString.ToDotNetSqlStr(_procData.LocName);
                string User = SafeString.ToDotNetSqlStr(_procData.User);
                string sql = SqlText.Format(@"INSERT INTO STJobDISC (JobID, GUID, LocID, LocName, DataBase, User, StartTime) values ({0:U},{1:S},{2:U},{3:S},{4:S},{5:S},{6:T});",
                                            _procData.JobID, _procData.GUID, _procData.LocID, LocName, _procData.DataBase, User, _procData.StartTime);
                sqliteconn.Execute(sql);
            }
            // The active dialogs are closed before ContinueDISC takes over with the new job.
            CloseCurActiveDlg();
            _model.ContinueDISC(_procData);
        }
        #endregion
    }
}
