using System;
using System.Collections.Generic;
using DraneRex.DataBase;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Base of every process entry model (XModel): the main model, the page the process dialogs
    /// are pushed on, the process names and the job rows of its STJob table.
    /// </summary>
    public abstract class PROCModel
    {
        /// <summary>Бизнес-объект сервера приложений, который обслуживает процесс</summary>
        public abstract string BO { get; }
        /// <summary>Аббревиатура процесса (INVT, ORCV, …)</summary>
        public abstract string SHORT_PROCNAME { get; }
        /// <summary>Наименование процесса для пользователя</summary>
        public abstract string PROCNAME { get; }

        public MainModel MainModel { get; private set; }

        public DBase DB
        {
            get { return MainModel.DB; }
        }

        /// <summary>Страница, поверх которой открываются диалоги процесса</summary>
        public ContentPage ParentDlg { get; private set; }

        /// <summary>Процесс запущен (Start уже вызван)</summary>
        public bool ProcStarted { get; set; }

        /// <summary>Штрихкоды, не найденные в локальной базе за время процесса</summary>
        public SmUnknownArticles Unknowns { get; private set; }

        /// <summary>Пользователь может менять количество отсканированного товара</summary>
        public bool IsCanChangeQuantity { get; set; }

        protected PROCModel(MainModel model, ContentPage parent)
        {
            MainModel = model;
            ParentDlg = parent;
            ProcStarted = false;
            Unknowns = new SmUnknownArticles();
            IsCanChangeQuantity = true;
        }

        /// <summary>
        /// Сессии процесса из локальной базы
        /// </summary>
        public abstract List<Smt_Job> GetJobsDB();

        /// <summary>
        /// The process runs in demo mode when the licence forbids it or a temporary licence has
        /// expired (Smt_Lic.LicInfoFull tells the user the same).
        /// </summary>
        public bool IsDemoMode()
        {
            var lic = MainModel.Lic;
            if (lic == null)
                return true;
            if (!lic.IsNotForbiddenProc(SHORT_PROCNAME))
                return true;
            return lic.IsTemporally && DateTime.Now.Date > lic.DateTo.Date;
        }

        /// <summary>
        /// Наименование типа документа по его коду, как в диалогах выбора документа
        /// </summary>
        public static string GetFullDocType(string docType)
        {
            switch (docType)
            {
                case "OR": return "Заказ поставщику";
                case "IW": return "Накладная на перемещение";
                case "OC": return "Заказ от клиента";
                case "SO": return "Складское требование";
                case "WE": return "Приходная накладная";
                case "UI": return "УПД";
                default: return "Документ " + docType;
            }
        }
    }
}
