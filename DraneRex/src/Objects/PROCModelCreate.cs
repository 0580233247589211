using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Base of the job creation of a process (XModelCreate): the basis the user chose in the
    /// settings (all goods, groups, planogram units or zones), the ids of that basis, the
    /// download from the server and the retry when it fails; the process writes its STJob row.
    /// </summary>
    public class PROCModelCreate
    {
        /// <summary>Тип события журнала терминала (MainModel.SaveToTerminalLog)</summary>
        protected enum SmReportType
        {
            /// <summary>Начало сессии процесса</summary>
            rtJobStart = 3
        }

        /// <summary>Процедуры терминала для журнала терминала</summary>
        protected enum ProcType : ushort
        {
            /// <summary>Начало сессии справки о товаре (записывается как начало сессии)</summary>
            SmTerminalProcClassifGoodsHelp = SmReportType.rtJobStart
        }

        private PROCModel _model;
        /// <summary>Основание сессии, выбранное в настройках</summary>
        protected SmJobBase _jobBase;
        /// <summary>Номер действующей планограммы (основание по планограмме)</summary>
        protected string _pgID;

        public MainModel MainModel { get { return _model.MainModel; } }

        public PROCModelCreate(PROCModel model)
        {
            _model = model;
            _jobBase = SmJobBase.All;
            _pgID = string.Empty;
        }

        /// <summary>Страница, поверх которой открываются диалоги создания сессии</summary>
        public ContentPage GetParent()
        {
            return _model.ParentDlg;
        }

        public MainModel GetModel()
        {
            return MainModel;
        }

        /// <summary>
        /// Fills the fields every job row has: GUID, location, database, user and start time.
        /// </summary>
        public static void InitJob(Smt_Job job, MainModel model)
        {
            job.GUID = Guid.NewGuid().ToString();
            job.LocID = model.UserData.LocationId;
            job.LocName = model.UserData.LocName ?? string.Empty;
            job.DataBase = model.UserData.Database ?? string.Empty;
            job.User = model.UserData.Login ?? string.Empty;
            job.StartTime = DateTime.Now;
            job.EndTime = DateTime.MinValue;
            job.SendTime = DateTime.MinValue;
        }

        /// <summary>
        /// InitJob plus the basis of the job and its lists, as LoadData stored them.
        /// </summary>
        protected void SaveBaseData(Smt_Job job)
        {
            InitJob(job, MainModel);
            job.JobBase = (int)_jobBase;
            job.PlanogrammaID = _pgID ?? string.Empty;
            switch (_jobBase)
            {
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                    job.Classifs = MainModel.GetProcClassifOrMatrixs(_jobBase == SmJobBase.ByClassifs);
                    break;
                case SmJobBase.ByPGUnits:
                    job.PgUnits = MainModel.GetPGUnits();
                    break;
                case SmJobBase.ByInventoryZones:
                    job.InvZones = MainModel.GetPGInvZones();
                    break;
            }
        }

        /// <summary>
        /// Collects the ids of the chosen basis from the lists the settings stored and starts
        /// the job; a planogram basis first asks the server for the current planogram.
        /// </summary>
        protected void LoadData()
        {
            _pgID = string.Empty;
            int[] ids = null;
            switch (_jobBase)
            {
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                    ids = MainModel.GetProcClassifOrMatrixs(_jobBase == SmJobBase.ByClassifs).Select(x => x.ID).ToArray();
                    break;
                case SmJobBase.ByPGUnits:
                    ids = MainModel.GetPGUnits().Select(x => x.ID).ToArray();
                    break;
                case SmJobBase.ByInventoryZones:
                    ids = MainModel.GetPGInvZones().Select(x => x.ID).ToArray();
                    break;
            }
            if (_jobBase != SmJobBase.ByPGUnits && _jobBase != SmJobBase.ByInventoryZones)
            {
                CreateNewJob(ids);
                return;
            }
            MainModel.GetPGIdSRV(_model.BO, (sndr, pgID) =>
            {
                if (string.IsNullOrEmpty(pgID))
                {
                    if (MainModel.LastException != null)
                        ErrorHandler.Report(MainModel.LastException);
                    else
                        MessageBox.Show("Не найдена действующая планограмма!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                _pgID = pgID;
                CreateNewJob(ids);
            });
        }

        /// <summary>
        /// The groups, matrices, inventory zones or planogram units of a basis that is made of them, read from the server
        /// and checked by the user, are stored for LoadData, then done runs; any other basis goes straight on.
        /// </summary>
        protected void SelectBaseItems(Action done)
        {
            switch (_jobBase)
            {
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                    bool isByClassif = _jobBase == SmJobBase.ByClassifs;
                    EventHandler onRead = (sndr, ev) =>
                    {
                        SelectItems(isByClassif ? "Группы товаров" : "Номенклатуры", new SelectClassifierModel(MainModel, !isByClassif).GetClassifs().Select(c => new ListItem(c.ID, c.Tree + " " + c.Name)),
                            ids => MainModel.InsertProcClassifOrMatrixs(ids.Select(id => new ClassifierTreeNode { ID = id }).ToList()), done);
                    };
                    if (isByClassif)
                        MainModel.GetClassifsSRV(_model.BO, onRead);
                    else
                        MainModel.GetMatrixsSRV(_model.BO, onRead);
                    break;
                case SmJobBase.ByInventoryZones:
                case SmJobBase.ByPGUnits:
                    MainModel.GetPGIdSRV(_model.BO, (sndr, pgID) =>
                    {
                        // Without a planogram LoadData tells the user so.
                        if (string.IsNullOrEmpty(pgID))
                            done();
                        else if (_jobBase == SmJobBase.ByInventoryZones)
                            MainModel.GetPGInvZSRV(_model.BO, pgID, (s, zones) => SelectItems("Зоны инвентаризации", zones?.Select(z => new ListItem(z.ZoneID, z.ZoneName)),
                                ids => MainModel.InsertPGInvZones(zones.Where(z => ids.Contains(z.ZoneID)).ToArray()), done));
                        else
                            MainModel.GetPGUnitsSRV(_model.BO, pgID, (s, units) => SelectItems("Элементы планограммы", units?.Select(u => new ListItem(u.ID, u.Name)),
                                ids => MainModel.InsertPGUnits(units.Where(u => ids.Contains(u.ID)).ToArray()), done));
                    });
                    break;
                default:
                    done();
                    break;
            }
        }

        /// <summary>A failed read is reported; the items read are offered for checking, and what was checked is stored.</summary>
        void SelectItems(string header, IEnumerable<ListItem> items, Action<int[]> store, Action done)
        {
            if (!MainModel.IsDataReaded)
            {
                if (MainModel.LastException != null)
                    ErrorHandler.Report(MainModel.LastException);
                return;
            }
            GetParent().Navigation.PushModalAsync(new SelectListItemsDlg(header, items.ToList(), (sndr, ids) =>
            {
                GetParent().Navigation.PopModalAsync();
                if (ids == null)
                    return;
                store(ids);
                done();
            }));
        }

        /// <summary>Запрос данных сессии по основанию</summary>
        protected virtual void CreateNewJob(int[] ids)
        {
            GetDataSRV();
        }

        /// <summary>Повторный запрос данных с сервера</summary>
        protected virtual void GetDataSRV()
        {
        }

        /// <summary>Запись сессии в локальную базу</summary>
        protected virtual void CreateJobDB()
        {
        }

        /// <summary>Закрыть открытые диалоги создания сессии</summary>
        protected virtual void CloseCurActiveDlg()
        {
        }

        /// <summary>
        /// End of the download: the job is written when the data came, otherwise the user is
        /// offered a retry (after the error report when there was one).
        /// </summary>
        protected void GetDataSRV_Completed(object sender, EventArgs e)
        {
            if (MainModel.IsDataReaded)
            {
                CreateJobDB();
                return;
            }
            if (MainModel.LastException != null)
                IsReloadByExeption();
            else
                IsReloadData();
        }

        protected void IsReloadByExeption()
        {
            ErrorHandler.Report(MainModel.LastException, (sndr, ev) => IsReloadData());
        }

        protected void IsReloadData()
        {
            MessageBox.Show("Данные не были получены. Повторить?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                    GetDataSRV();
                else
                    CloseCurActiveDlg();
            });
        }
    }
}
