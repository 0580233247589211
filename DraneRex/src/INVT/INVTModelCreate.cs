/*
 * Sets up a new inventory job. CreateINVT opens the settings page, and OnSelectSettings stores the
 * chosen basis and passes LoadData to the base class's SelectBaseItems. CreateNewJob either writes
 * the job at once or builds a card filter from the chosen list IDs and starts the server load.
 * CreateJobDB inserts the STJobINVT row under an ID shared with file-based counts and logs the job
 * start. It then closes the settings page and opens the continue dialog. LoadGoodsSRV is also
 * called by INVT_FModel to read all goods.
 */
using System;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    /// <summary>
    /// New count: the basis chosen in the settings, the goods of that basis read from the server into the device
    /// (none for a count by the data read before or with the goods asked in the course of work), then the job row.
    /// </summary>
    public class INVTModelCreate : PROCModelCreate
    {
        INVTModel _model;
        SmtCardFilter2 _filter;
        INVTSettingsDlg _settingsDlg;

        public INVTModelCreate(INVTModel model) : base(model)
        {
            _model = model;
        }

        public void CreateINVT()
        {
            // The null check keeps a repeated call from pushing a second settings page;
            // CloseSettingsDlg clears the field so the page can be opened again.
            if (_settingsDlg == null)
            {
                _settingsDlg = new INVTSettingsDlg(this, _model.GetCardsCountDB());
                _model.ParentDlg.Navigation.PushModalAsync(_settingsDlg);
            }
        }

        public void CloseSettingsDlg()
        {
            if (_settingsDlg != null)
            {
                _model.ParentDlg.Navigation.PopModalAsync();
                _settingsDlg = null;
            }
        }

        public void OnSelectSettings(SmJobBase jobBase)
        {
            _jobBase = jobBase;
            SelectBaseItems(LoadData);
        }

        protected override void CreateNewJob(int[] ids)
        {
            // These two bases load nothing from the server, so the job row is written right away.
            if (_jobBase == SmJobBase.ByOldData || _jobBase == SmJobBase.OnLine)
            {
                CreateJobDB();
                return;
            }
            // A null ids array goes on into the filter; only an empty, non-null array stops here
            // with a warning.
            if (ids != null && ids.Length == 0)
            {
                MessageBox.Show("Не выбран список для загрузки товаров!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _filter = new SmtCardFilter2(MainModel.UserData.LocationId, (int)_jobBase, ids, _pgID);
            GetDataSRV();
        }

        protected override void CloseCurActiveDlg()
        {
            CloseSettingsDlg();
        }

        protected override void GetDataSRV()
        {
            LoadGoodsSRV(MainModel, _model.BO, _model.PROCNAME, _filter, GetDataSRV_Completed);
        }

        /// <summary>
        /// Reads the weight prefixes, barcodes and cards of a basis from the server into the device; completed then
        /// finds MainModel.IsDataReaded set, or MainModel.LastException.
        /// </summary>
        public static void LoadGoodsSRV(MainModel mm, string bo, string caption, SmtCardFilter2 filter, EventHandler completed)
        {
            // Both flags are reset first, so the completed handler sees only this call's outcome.
            // With no connection, it is called with IsDataReaded false and LastException null.
            mm.IsDataReaded = false;
            mm.LastException = null;
            mm.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    completed(mm, EventArgs.Empty);
                    return;
                }
                // The progress worker reads the weight-barcode prefixes, then barcodes and cards
                // under the same filter. FinalGetDataSRV receives the completed handler and the
                // error caption.
                ModalWorker.RunProgress<SmtCardFilter2, object[]>(caption, filter, (sndr1, ev) =>
                {
                    var prog = new ModalWorkerProgress("Чтение префикса весового штрихкода");
                    mm.GetWeightBarCodeSRV(bo, ev, prog);
                    mm.GetBarCodesSRV(bo, ev, prog, ev.Argument);
                    mm.GetCardsSRV(bo, ev, prog, ev.Argument);
                    ev.Result = new object[] { true };
                }, (sndr1, ev) => mm.FinalGetDataSRV(sndr1, ev, completed, "Ошибка чтения данных инвентаризации с сервера приложений"));
            });
        }

        protected override void CreateJobDB()
        {
            Smt_INVTJob job = new Smt_INVTJob();
            SaveBaseData(job);
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                // The ID is taken on the same connection just before the insert that uses it.
                job.JobID = INVTModel.NewJobID(conn);
                conn.Execute("INSERT INTO STJobINVT (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, JobBase, PlanogrammaID) " +
                    "VALUES (?,?,?,?,?,?,?,?,?,?,?)", job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User,
                    job.StartTime, job.EndTime, job.SendTime, job.JobBase, job.PlanogrammaID);
            }
            MainModel.SaveToTerminalLog((int)SmReportType.rtJobStart, job.InfoStr);
            // The settings page is popped before the continue dialog is shown.
            CloseCurActiveDlg();
            _model.ContinueINVT(job, true);
        }
    }
}
