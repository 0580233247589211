/*
 * Builds a new stock-control job from user-chosen settings, in a fixed order of steps. CreateOINV
 * opens a settings modal. OnSelectSettings stores the chosen job base and loads data, picking base
 * items first unless the base is classifiers. CreateNewJob turns the base, the ids and _pgID into
 * a filter, and GetData uses it to read the weight-barcode prefix, the barcodes and the cards from
 * the server inside a progress worker. CreateJobDB then writes the job row to SQLite, closes the
 * dialogs and hands the job to the model to continue.
 */
using System;
using DraneRex.Dialogs;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.OINV
{
    public class OINVModelCreate : PROCModelCreate
    {
        OINVModel _model;
        /// <summary>
        /// Set only in CreateNewJob; GetDataSRV reuses whatever filter the last CreateNewJob call
        /// stored.
        /// </summary>
        SmtCardFilter2 _filter;
        /// <summary>
        /// Non-null exactly while the settings modal pushed by CreateOINV is open, so pushes and
        /// pops stay paired.
        /// </summary>
        OINVSettings _settingsDlg;
        Smt_Job _procData;

        public string BO { get { return _model.BO; } }

        public OINVModelCreate(OINVModel model) : base(model)
        {
            _model = model;
            _procData = null;
            _settingsDlg = null;
        }

        /// <summary>
        /// The null guard keeps repeated calls from stacking a second settings modal on top of the
        /// first.
        /// </summary>
        public void CreateOINV()
        {
            if (_settingsDlg == null)
            {
                _settingsDlg = new OINVSettings(this);
                _model.ParentDlg.Navigation.PushModalAsync(_settingsDlg);
            }
        }

        public void CloseSettingsDlg()
        {
            if (_settingsDlg != null)
            {
                _model.ParentDlg.Navigation.PopModalAsync();
                // Cleared after popping so a later CreateOINV can open the settings again.
                _settingsDlg = null;
            }
        }

        public void OnSelectSettings(SmJobBase jobBase)
        {
            _jobBase = jobBase;
            // OINVSettings checks the groups itself; the other bases' items are checked here.
            if (jobBase == SmJobBase.ByClassifs)
                LoadData();
            else
                SelectBaseItems(LoadData);
        }

        protected override void CreateNewJob(int[] ids)
        {
            _filter = new SmtCardFilter2(MainModel.UserData.LocationId, (int)_jobBase, ids, _pgID);
            GetData(_filter, GetDataSRV_Completed);
        }

        /// <summary>
        /// Pops the given older dialog if there is one and then the parent's top modal, discards
        /// the old data and starts the settings step again.
        /// </summary>
        public void CreateOINV(Xamarin.Forms.INavigation oldDlg, bool byOld)
        {
            if (oldDlg != null)
            {
                oldDlg.PopModalAsync();
            }
            _model.ParentDlg.Navigation.PopModalAsync();

            _model.DeleteOldINVData();
            CreateOINV();
        }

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
        /// Old data is deleted and the read flags are reset before connecting. On a failed
        /// connection the handler gets (this, null), so handlers must accept null event args. The
        /// worker sets a one-element result of true, and FinalGetDataSRV reports completion to the
        /// handler with the error text.
        /// </summary>
        public void GetData(SmtCardFilter2 filter, EventHandler getDataCompletedHandler)
        {
            _model.DeleteOldINVData();
            var errorMessage = "Ошибка чтения данных полной контроля остатков с сервера приложений";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            MainModel.TryConnectServer(true, (sndr1, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.RunProgress<SmtCardFilter2, object[]>("Контроль остатков",
                            filter, (sndr, ev) =>
                        {
                            var prog = new ModalWorkerProgress("Чтение префикса весового штрихкода");

                            // All three reads share the worker's event args and one progress
                            // object, with the weight prefix read first.
                            MainModel.GetWeightBarCodeSRV(_model.BO, ev, prog);
                            MainModel.GetBarCodesSRV(_model.BO, ev, prog, filter);
                            MainModel.GetCardsSRV(_model.BO, ev, prog, filter);

                            ev.Result = new object[1];
                            ev.Result[0] = true;
                        },
                        (sndr, ev) =>
                        {
                            MainModel.FinalGetDataSRV(sndr, ev, getDataCompletedHandler, errorMessage);
                        });
                    }
                    catch (Exception err)
                    {
                        // The caught exception is wrapped with the error text and reported; the
                        // handler is not called on this path.
                        ErrorHandler.Report(new Exception(errorMessage, err));
                    }
                }
                else
                {
                    getDataCompletedHandler(this, null);
                }
            });
        }

        protected override void CreateJobDB()
        {
            _procData = new Smt_Job();
            SaveBaseData(_procData);
            // MinValue marks a job that has been created but not yet started.
            _procData.StartTime = DateTime.MinValue;

            UserSettings.SetLastDownLoad(_jobBase, DateTime.Now, _pgID);

            MainModel.SaveToTerminalLog(3, "Контроль остатков. " + _procData.InfoStr);

            using (SQLiteConn conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                string loc = _procData.LocName.ToDotNetSqlStr();
                string user = _procData.User.ToDotNetSqlStr();
                string sql = SqlText.Format(
                    "INSERT INTO STJobOINV (GUID, LocID, LocName, DataBase, User,  " +
                    "PlanogrammaID, JobBase) values " +
                    "({0:S},{1:U},{2:S},{3:S},{4:S},{5:S},{6:U});",
                    _procData.GUID, _procData.LocID, loc, _procData.DataBase, user,
                    _procData.PlanogrammaID, _procData.JobBase);

                conn.Execute(sql);
            }

            // The CloseCurActiveDlg override pops the settings modal before the base dialogs close
            // and the job is handed to ContinueOINV.
            CloseCurActiveDlg();

            _model.ContinueOINV(_procData);
        }
    }
}
