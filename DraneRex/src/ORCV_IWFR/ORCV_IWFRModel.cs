using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Objects;
using DraneRex.ORCV;
using DraneRex.IWFR;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// Приём поставки: открывает список документов приёма (ORCV_IWFRNewDlg), из которого начинается или
    /// продолжается приём по заказу (ORCV) или приём перемещения (IWFR). Сессии обоих процессов - Jobs.
    /// </summary>
    public class ORCV_IWFRModel : PROCModel
    {
        private ORCV_IWFRNewDlg _newDlg;

        public override string BO
        {
            get { return "OrderReceiveBO"; }
        }

        public override string SHORT_PROCNAME
        {
            get { return "ORCV_IWFR"; }
        }

        public override string PROCNAME
        {
            get { return "Приём поставки"; }
        }

        /// <summary>Незавершённые сессии приёма по заказу и приёма перемещения</summary>
        public List<Smt_Job> Jobs { get; private set; }

        public ORCV_IWFRModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        public override List<Smt_Job> GetJobsDB()
        {
            Jobs = new ORCVModel(MainModel, ParentDlg).GetJobsDB().Concat(new IWFRModel(MainModel, ParentDlg).GetJobsDB()).ToList();
            return Jobs;
        }

        /// <summary>Список документов; сессия, начатая ранее, сразу предлагается продолжить</summary>
        public void Start()
        {
            OpenNewDlg();
            _newDlg.ContinueJob();
        }

        /// <summary>Приём по отсканированному штрихкоду документа ("OR|…", "IW|…")</summary>
        public void StartByNum(string barcode)
        {
            OpenNewDlg();
            _newDlg.OnScan(this, barcode);
        }

        private void OpenNewDlg()
        {
            ProcStarted = true;
            GetJobsDB();
            _newDlg = new ORCV_IWFRNewDlg(this);
            ParentDlg.Navigation.PushModalAsync(_newDlg);
        }

        public void Close()
        {
            if (_newDlg != null)
            {
                ParentDlg.Navigation.PopModalAsync();
                _newDlg = null;
            }
        }
    }
}
