/*
 * Continue-screen model for the PORD process that reports whether a job exists and creates or
 * deletes it in the local SQLite database. A null ProcData means no job, and the header, persist
 * flags, order time and arrow type all switch on it. Forwarding options come from saved user
 * settings when there is no job, and from the job otherwise. CreateJobDB inserts a new job and
 * assigns it to both PORDModel.ProcData and this.ProcData; DeleteJobDB empties the PORD tables and
 * nulls both. Refresh raises change notifications for the properties that depend on that state.
 */
using System;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.PORD
{
    public partial class PORDContinueModel : PROCModelContinue
    {
        #region Public properties
        public string HeaderText
        {
            get
            {
                return this.ProcData != null ? "Приступить к предзаказу от клиента?" : "Начать к предзаказ от клиента?";
            }
        }

        public bool IsPersistData
        {
            get { return this.ProcData != null; }
        }
        public bool IsNotPersistData
        {
            get { return this.ProcData == null; }
        }
        public MainModel MainModel
        {
            get
            {
                return this.PORDModel.MainModel;
            }
        }
        public string OrderTime
        {
            get
            {
                // Shows "Не начато" when there is no job or its OrderTime is still
                // DateTime.MinValue; otherwise the short date-time string.
                return this.ProcData != null && this.PORDModel.ProcData.OrderTime != DateTime.MinValue ? 
                        ServiceFunc.DateTimeToStrShort(this.PORDModel.ProcData.OrderTime) : "Не начато";
            }
        }
        public TypeViewCtrlInf TypeViewCtrOpt
        {
            get
            {
                // An existing job gets TypeViewCtrlInf.None, a missing one TypeViewCtrlInf.Arrow.
                return this.ProcData != null ? TypeViewCtrlInf.None : TypeViewCtrlInf.Arrow;
            }
        }
        public bool IsOrderForwarding
        {
            get
            {
                return this._isOrderForwarding;
            }
            set
            {
                this._isOrderForwarding = value;
            }
        }
        public bool IsRemain
        {
            get
            {
                return this._isRemain;
            }
            set
            {
                this._isRemain = value;
            }
        }
        public string OptionStr
        {
            get
            {
                // IsRemain matters only when forwarding is on; with forwarding off the text is "Не
                // задано" whatever IsRemain holds.
                return this._isOrderForwarding ? (this._isRemain ? "Недостающий товар перенаправить поставщику" : "Перенаправить весь заказ поставщику") : "Не задано";
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor reads model.ProcData directly, so the option fields reflect the job as
        /// it is at construction time.
        /// </summary>
        public PORDContinueModel(PORDModel model) : base(model, model.ProcData)
        {
            this.PORDModel = model;
            if (model.ProcData == null)
            {
                // With no job, both defaults are written into the backing fields through the out
                // parameters of UserSettings.PORD.GetPORDSettings.
                UserSettings.PORD.GetPORDSettings(out this._isOrderForwarding, out this._isRemain);
            }
            else
            {
                this._isOrderForwarding = model.ProcData.IsOrderForwarding;
                this._isRemain = model.ProcData.IsRemain;
            }
        }

        /// <summary>
        /// Only properties derived from ProcData are announced; TypeViewCtrOpt and OptionStr are
        /// not included.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            OnPropertyChanged("HeaderText");
            OnPropertyChanged("IsPersistData");
            OnPropertyChanged("IsNotPersistData");
            OnPropertyChanged("OrderTime");
        }
        #endregion

        #region Public & Private methods
        /// <summary>
        /// The flags passed in, not the _isOrderForwarding and _isRemain fields, go into the job
        /// and into the inserted row.
        /// </summary>
        public void CreateJobDB(bool isOrderForwarding, bool isRemain)
        {
            this.PORDModel.ProcData = new Smt_PORDJob();
            // The INSERT reads GUID, LocID, LocName, DataBase, User and StartTime from the new
            // job, so this initialisation has to come before it.
            PROCModelCreate.InitJob(this.PORDModel.ProcData, MainModel);
            this.PORDModel.ProcData.IsOrderForwarding = isOrderForwarding;
            this.PORDModel.ProcData.IsRemain = isRemain;
            MainModel.SaveToTerminalLog(3, "Предзаказ от клиента.");
            using (SQLiteConn conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                string locName = SafeString.ToDotNetSqlStr(this.PORDModel.ProcData.LocName);
                string user = SafeString.ToDotNetSqlStr(this.PORDModel.ProcData.User);
                // The two flags are stored as 1 or 0 through Convert.ToInt32.
                string cmdSQL = SqlText.Format("INSERT INTO STJobPORD (GUID, LocID, LocName, DataBase, User, StartTime, IsOrderForwarding, isRemain) values ({0:S},{1:U},{2:S},{3:S},{4:S},{5:T},{6:U},{7:U});"
                                                        , this.PORDModel.ProcData.GUID, this.PORDModel.ProcData.LocID, locName, this.PORDModel.ProcData.DataBase
                                                        , user, this.PORDModel.ProcData.StartTime, Convert.ToInt32(isOrderForwarding), Convert.ToInt32(isRemain));
                conn.Execute(cmdSQL);
            }
            // this.ProcData is assigned only after Execute returns; if the insert throws,
            // PORDModel.ProcData already holds the new job while this.ProcData does not.
            this.ProcData = this.PORDModel.ProcData;
        }
        /// <summary>
        /// Deletes every row of the job, spec and article tables, then clears the in-memory job in
        /// both models.
        /// </summary>
        public void DeleteJobDB()
        {
            using (SQLiteConn conn = new SQLiteConn(this.MainModel.DB.DBPath))
            {
                conn.Execute("DELETE FROM STJobPORD");
                conn.Execute("DELETE FROM STSpecPORD");
                conn.Execute("DELETE FROM STArticlesPORD");
                this.PORDModel.ProcData = null;
                this.ProcData = this.PORDModel.ProcData;
            }
        }
        #endregion
    }
}
