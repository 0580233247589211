using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Dialogs;
using DraneRex.Server;

using ScannerHT380KLib;

namespace DraneRex.OCPI
{

#if OCPI_SECOND_COPY
    public partial class OCPIContinueModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        MainModel MainModel => _model.MainModel;

        public string NameStore
        {
            get { return _model.ProcData.LocName; }
        }

        public string BDAndUser
        {
            get { return _model.ProcData.BDAndUser; }
        }

        public string ProcTime
        {
            get { return _model.ProcData.ProcTime; }
        }

        public string SendTimeStr
        {
            get { return ServiceFunc.DateTimeToStrShort(_model.ProcData.SendTime); }
        }

        /// <summary>
        /// An unset supply date gives an empty string, which is shown as "Не задано".
        /// </summary>
        public string DeliveryTimeStr
        {
            get
            {
                string result = _model.ProcData.SupplyDateTimeStrShort;
                if (String.IsNullOrEmpty(result))
                {
                    result = "Не задано";
                }
                return result;
            }
        }


        public bool IsEnded
        {
            get { return _model.ProcData.IsEnded; }
        }

        public bool IsSended
        {
            get { return _model.ProcData.IsSended; }
        }


        public string HeaderText
        {
            get { return "Приступить к комплектации заказа" + "\r\n" + _model.ProcData.DocID; }
        }

        public string ClientName
        {
            get { return _model.ProcData.ClientName; }
        }


        public OCPIModel OCPIModel
        {
            get { return _model; }
        }

        public Xamarin.Forms.Color EndDateColor
        {
            get { return _model.ProcData.IsCanceled ? Xamarin.Forms.Color.Maroon : BaseControl.TextColor; }
        }

        public OCPIContinueModel(OCPIModel model)
        {
            _model = model;
        }

        public void Refresh()
        {
            // EndTimeStr is not a member of this class, so bindings to it only refresh when they
            // resolve it elsewhere.
            OnPropertyChanged("EndTimeStr");
            OnPropertyChanged("SendTimeStr");
            OnPropertyChanged("IsEnded");
            OnPropertyChanged("IsSended");
        }
    }

    public partial class OCPIAddModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }


        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Index 0 maps to "OC"; any other index, including the initial -1, reads as "SO".
        /// Likewise, any name other than "OC" selects 1.
        /// </summary>
        public string DocTypeName
        {
            get
            {
                if (_selectedIndex == 0)
                {
                    return "OC";
                }
                else
                {
                    return "SO";
                }
            }
            set
            {
                if (value == "OC")
                {
                    SelectedIndex = 0;
                }
                else
                {
                    SelectedIndex = 1;
                }
            }
        }

        public OCPIAddModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // -1 leaves no option selected until DocTypeName or SelectedIndex is set.
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keys match SelectedIndex values and the mapping in DocTypeName.
        /// </summary>
        private void LoadData()
        {

            OptionsList.Add(0, new RadioButtonData("заказ от клиента", true, 0));
            OptionsList.Add(1, new RadioButtonData("складское требование", true, 0));
        }

    }

#endif
    public partial class OCPISortFieldsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }


        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public OCPISortFieldsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Ascending sort, index 0, is preselected.
            _selectedIndex = 0;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {

            OptionsList.Add(0, new RadioButtonData("по возрастанию", true, MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(1, new RadioButtonData("по убыванию", true, MainActivity.BaseControl.MinSizeButton));
        }
    }
    /// <summary>
    /// Комплектация заказа: заказы от клиента (OC) и складские требования (SO) места хранения загружаются с сервера
    /// (OrderPickingBO), по каждому выбранному заказу создаётся сессия (STJobOCPI) с его спецификацией (STDocOCPI,
    /// STSpecOCPI) и отсканированными марками (STSpecMarkOCPI, STSpecAlcoOCPI); результат передаётся на сервер.
    /// </summary>
    public class OCPIModel : PROCJobModel<Smt_OCPIJob>
    {
        private OCPINewDlg _newDlg;

        public override string BO
        {
            get { return "OrderPickingBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "OCPI"; }
        }

        public override string PROCNAME
        {
            get { return "Комплектация заказа"; }
        }

        public OCPIModel(MainModel model, Xamarin.Forms.ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>Список заказов: сессии устройства и заказы, загруженные с сервера.</summary>
        public void Start()
        {
            ProcStarted = true;
            GetJobsDB();
            if (_newDlg == null)
            {
                _newDlg = new OCPINewDlg(this);
                ParentDlg.Navigation.PushModalAsync(_newDlg);
            }
        }

        public void CloseNewDlg()
        {
            if (_newDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _newDlg = null;
            }
        }

        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                Jobs = conn.Query<Smt_OCPIJob>("SELECT * FROM STJobOCPI ORDER BY JobID");
            return Jobs.Cast<Smt_Job>().ToList();
        }

        /// <summary>
        /// Заказы места хранения за deltaDays дней по фильтру; обработчик получает null, если их не удалось получить.
        /// </summary>
        public void GetDocsSRV(int deltaDays, Smt_OCPIFilter filter, EventHandler<SmtDocEx[]> onCompleted)
        {
            RunSRV("Загрузка заказов с сервера приложений", deltaDays, days =>
            {
                object[] res = TerminalNetConnector.ExecuteBO(BO, "GetOrders", new[] { typeof(SmtDocEx[]) },
                    MainModel.UserData.LocationId, days, filter.DocName ?? string.Empty, filter.ClientName ?? string.Empty,
                    filter.TextGood ?? string.Empty, filter.DateDoc, filter.DateDocFrom, filter.DateDocTo);
                return (res?[0] as SmtDocEx[]) ?? new SmtDocEx[0];
            }, onCompleted);
        }

        /// <summary>
        /// Заказ с сервера: его строки, карточки и штрихкоды товаров записываются в базу устройства вместе с новой
        /// сессией; обработчик получает сессию или null.
        /// </summary>
        public void LoadDocSRV(string docType, string docId, EventHandler<Smt_OCPIJob> onCompleted)
        {
            LoadJobSRV("Загрузка заказа " + docId, docId, id =>
            {
                object[] res = TerminalNetConnector.ExecuteBO(BO, "GetOrder",
                    new[] { typeof(SmtDocEx), typeof(SmtSpecOR[]), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]) }, docType, id);
                if (res == null || res[0] == null)
                    throw new BaseException(string.Format("Заказ № {0} не получен с сервера", id));
                MainModel.SaveCardsBD((SmtCardRecord[])res[2], false);
                MainModel.SaveBarcodesBD((SmtBarCodeRecord1[])res[3], false);
                return CreateJob((SmtDocEx)res[0], (SmtSpecOR[])res[1]);
            }, onCompleted);
        }

        /// <summary>Новая сессия по заказу: заголовок, строки (собранное ранее количество) и строка сессии.</summary>
        public Smt_OCPIJob CreateJob(SmtDocEx doc, SmtSpecOR[] spec)
        {
            var job = new Smt_OCPIJob()
            {
                DocID = doc.ID,
                DocType = doc.DocType,
                DocState = doc.DocState,
                ClientName = doc.ClientName ?? string.Empty,
                SupplyDate = doc.SupplyDate,
                SupplyTime = doc.SupplyTime.ToString(),
                NewSupplyDate = doc.SupplyDate,
                NewSupplyTime = doc.SupplyTime.ToString(),
            };
            PROCModelCreate.InitJob(job, MainModel);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) + 1 FROM STJobOCPI");
                    conn.Execute("INSERT INTO STJobOCPI (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, DocID, DocType, DocState, " +
                        "ClientName, SupplyDate, SupplyTime, NewSupplyDate, NewSupplyTime, IsCanceled, IsAgree) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,0,0)",
                        job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User, job.StartTime, job.EndTime, job.SendTime, job.DocID,
                        job.DocType, job.DocState, job.ClientName, job.SupplyDate, job.SupplyTime, job.NewSupplyDate, job.NewSupplyTime);
                    conn.Execute("INSERT INTO STDocOCPI (ID, DocType, GUID) VALUES (?,?,?)", doc.ID, doc.DocType, job.GUID);
                    foreach (SmtSpecOR s in spec)
                        conn.Execute("INSERT INTO STSpecOCPI (ID, DocType, SpecItem, DisplayItem, Article, Quantity, Price, RealQuantity, IsAvaliable) VALUES (?,?,?,?,?,?,?,?,1)",
                            doc.ID, doc.DocType, s.SpecItem, s.DisplayItem, s.Article, s.Quantity, s.Price, s.QuantityReceived);
                });
            }
            return job;
        }

        /// <summary>Диалог продолжения комплектации заказа сессии.</summary>
        public void ContinueOCPI(Smt_OCPIJob job)
        {
            ShowContinueDlg(job, () => new OCPIContinueDlg(this));
        }

        /// <summary>Закрытие диалога продолжения; список заказов показывает новое состояние сессий.</summary>
        public override void CloseContinueJobDlg(bool isDeleted)
        {
            base.CloseContinueJobDlg(isDeleted);
            GetJobsDB();
            _newDlg?.RefreshDocs();
        }

        /// <summary>
        /// Удаление сессии после подтверждения; неотправленные данные удаляются только по отдельному вопросу.
        /// Обработчик получает true, если сессия удалена.
        /// </summary>
        public void DeleteNotSended(EventHandler<bool> onCompleted)
        {
            string question = ProcData.IsSended
                ? string.Format("Удалить комплектацию заказа № {0}?", ProcData.DocID)
                : string.Format("Комплектация заказа № {0} не отправлена на сервер. Удалить её данные?", ProcData.DocID);
            MessageBox.Show(question, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                    DeleteProc(ProcData.GUID);
                onCompleted(this, ev == DialogResult.Yes);
            });
        }

        /// <summary>Сессия, её заказ, спецификация и марки</summary>
        public void DeleteProc(string guid)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    foreach (string table in new[] { "STSpecOCPI", "STSpecMarkOCPI", "STSpecAlcoOCPI" })
                        conn.Execute("DELETE FROM " + table + " WHERE ID IN (SELECT ID FROM STDocOCPI WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STDocOCPI WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STJobOCPI WHERE GUID = ?", guid);
                });
            }
            GetJobsDB();
        }

        /// <summary>Строки заказа сессии с остатком, признаками карточки и отсканированными марками.</summary>
        public List<OCPISpecRow> GetSpec(string guid)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                List<OCPISpecRow> rows = conn.Query<OCPISpecRow>("SELECT S.SpecItem, S.DisplayItem, S.Article, IFNULL(C.ShortName,'') AS ShortName, S.Quantity, " +
                    "IFNULL(S.RealQuantity,0) AS RealQuantity, IFNULL(S.Price,0) AS Price, IFNULL(S.IsAvaliable,1) AS IsAvaliable, IFNULL(C.RemainStart,0) AS Remain, " +
                    "IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsAlcohol,0) AS IsAlcohol, IFNULL(C.MasurementId,0) AS MasurementId " +
                    "FROM STDocOCPI D JOIN STSpecOCPI S ON S.ID = D.ID LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = '' " +
                    "WHERE D.GUID = ? ORDER BY S.DisplayItem", guid);
                List<OCPISpecMarkRow> marks = conn.Query<OCPISpecMarkRow>("SELECT M.DisplayItem, M.SpecItem, M.Barcode, M.Mark, M.Quantity " +
                    "FROM STDocOCPI D JOIN STSpecMarkOCPI M ON M.ID = D.ID WHERE D.GUID = ? ORDER BY M.DisplayItem", guid);
                List<OCPISpecAlcoRow> alco = conn.Query<OCPISpecAlcoRow>("SELECT A.DisplayItem, A.SpecItem, A.Barcode, A.Mark " +
                    "FROM STDocOCPI D JOIN STSpecAlcoOCPI A ON A.ID = D.ID WHERE D.GUID = ? ORDER BY A.DisplayItem", guid);
                foreach (OCPISpecRow row in rows)
                {
                    row.Marks = marks.Where(m => m.SpecItem == row.SpecItem).ToList();
                    row.AlcoMarks = alco.Where(m => m.SpecItem == row.SpecItem).ToList();
                    row.GoodsID = row.Article;
                }
                return rows;
            }
        }

        /// <summary>
        /// Передача комплектации в OrderPickingBO: собранное количество строк, марки, новая дата поставки, согласование
        /// или отмена заказа. onCompleted вызывается всегда; об успехе говорит ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_OCPIJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "комплектации заказа", "Комплектация заказа передана. Заказ: " + procData.DocID + "." + procData.InfoStr, () =>
            {
                List<OCPISpecRow> spec = GetSpec(procData.GUID);
                SmtSpecOCPI[] rows = spec.Select(r => new SmtSpecOCPI(r.SpecItem, r.Article, r.Quantity, r.RealQuantityEx, r.IsAvaliable)).ToArray();
                SmtMarkOCPI[] marks = spec.SelectMany(r => r.Marks.Select(m => new SmtMarkOCPI(r.SpecItem, m.Barcode, m.Mark, m.Quantity, false))
                    .Concat(r.AlcoMarks.Select(m => new SmtMarkOCPI(r.SpecItem, m.Barcode, m.Mark, 1, true)))).ToArray();
                int newTime;
                ServiceFunc.TryParseInt(procData.NewSupplyTime, out newTime);
                return TerminalNetConnector.ExecuteBO(BO, "SendOrderPicking", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.DocType, procData.DocID, procData.IsAgree, procData.IsCanceled, procData.NewSupplyDate, newTime,
                    procData.StartTime, procData.EndTime, rows, marks);
            }, isShowMessage, onCompleted);
        }
    }
}
