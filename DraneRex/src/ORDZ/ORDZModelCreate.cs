/*
 * Starts a new order: CreateORDZ opens the settings dialog, and OnSelectSettings takes the chosen
 * basis. For a supply agreement, the user picks one from the server's list; for any other basis,
 * the user selects base items. CreateNewJob builds the card filter from the location, the basis,
 * the chosen ids and _pgID, and GetDataSRV then reads barcodes, cards and awaited supplies into
 * the device. CreateJobDB writes the job row and its agreement rows and passes the job to
 * ORDZModel.ContinueORDZ. _docsCQ carries the chosen agreement through all these steps: it is null
 * unless an agreement was picked, it is passed to the card read and it is stored with the job.
 */
using System;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// New order: the basis chosen in the settings (groups, nomenclatures, zones, planogram units or a supply agreement
    /// chosen from the server's list), the goods of that basis with their levels, supply data and awaited supplies read
    /// from the server into the device, then the job row.
    /// </summary>
    public class ORDZModelCreate : PROCModelCreate
    {
        ORDZModel _model;
        SmtCardFilter2 _filter;
        /// <summary>
        /// The chosen agreement as the full record from the server list; it is set only after an
        /// agreement is picked in the selection dialog.
        /// </summary>
        SmtDocCQ[] _docsCQ;
        /// <summary>
        /// Non-null while the settings dialog is open, which keeps CreateORDZ from pushing a second
        /// one.
        /// </summary>
        ORDZSettingsDlg _settingsDlg;

        public ORDZModelCreate(ORDZModel model) : base(model)
        {
            _model = model;
        }

        public void CreateORDZ()
        {
            if (_settingsDlg == null)
            {
                _settingsDlg = new ORDZSettingsDlg(this);
                _model.ParentDlg.Navigation.PushModalAsync(_settingsDlg);
            }
        }

        public void CloseSettingsDlg()
        {
            if (_settingsDlg != null)
            {
                // This pops the top modal page, which is the settings dialog only when nothing was
                // pushed over it; clearing the field lets CreateORDZ open the dialog again.
                _model.ParentDlg.Navigation.PopModalAsync();
                _settingsDlg = null;
            }
        }

        public void OnSelectSettings(SmJobBase jobBase)
        {
            _jobBase = jobBase;
            // Cleared so an agreement picked during an earlier choice does not carry over into a
            // basis of another kind.
            _docsCQ = null;
            if (_jobBase == SmJobBase.ByDocsCQ)
                SelectDocCQ();
            else
                SelectBaseItems(LoadData);
        }

        /// <summary>
        /// Supply agreements of the location (OrderZBO.GetDocsCQ); the one chosen is the order's basis.
        /// </summary>
        private void SelectDocCQ()
        {
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                    return;
                // The location ID is the worker's argument; GetDocsCQ answers with the agreements
                // and a message text.
                ModalWorker.Run<int, object[]>("Чтение соглашений о поставках", MainModel.UserData.LocationId, (s, ev) =>
                {
                    ev.Result = TerminalNetConnector.ExecuteBO(_model.BO, "GetDocsCQ", new Type[] { typeof(SmtDocCQ[]), typeof(string) }, ev.Argument);
                }, (s, ev) =>
                {
                    SmtDocCQ[] docs = ev.Result?[0] as SmtDocCQ[];
                    // A null list without an exception is reported with the server's message from
                    // the second result item.
                    if (ev.Error != null || docs == null)
                    {
                        ErrorHandler.Report(ev.Error ?? new BaseException(Convert.ToString(ev.Result?[1])));
                        return;
                    }
                    if (docs.Length == 0)
                    {
                        MessageBox.Show("Соглашения о поставках не найдены", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // DocSelectDlg lists Smt_Doc items, so each agreement is copied into an Smt_CQ
                    // with document type CQ.
                    Smt_Doc[] items = docs.Select(d => (Smt_Doc)new Smt_CQ { ID = d.ID, DocType = "CQ", DocState = d.DocState, CreatedAt = d.CreateDat,
                        ClientID = d.ClientID, ClientName = d.ClientName, IDCO = d.IDCO, NumCO = d.NumCO, ContractType = d.ContractType }).ToArray();
                    var dlg = new DocSelectDlg(items, (s1, doc) =>
                    {
                        // The selection dialog is closed before the null check, so cancelling the
                        // pick also closes it.
                        _model.ParentDlg.Navigation.PopModalAsync();
                        if (doc == null)
                            return;
                        // The pick is matched back by ID to the server records, so the job keeps
                        // every field of the agreement.
                        _docsCQ = docs.Where(d => d.ID == doc.ID).ToArray();
                        LoadData();
                    });
                    _model.ParentDlg.Navigation.PushModalAsync(dlg);
                });
            });
        }

        protected override void CreateNewJob(int[] ids)
        {
            // A null array is not refused here and goes into the filter as it is; only an empty
            // selection stops the creation.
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

        /// <summary>
        /// Reads the weight prefixes, barcodes and cards of the basis (the agreement's goods for an agreement) and the
        /// awaited supplies of the goods from the server into the device.
        /// </summary>
        protected override void GetDataSRV()
        {
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // Taken before connecting, so the worker gets the agreement IDs as a plain array; it
            // is null when no agreement was chosen.
            string[] docs = _docsCQ?.Select(d => d.ID).ToArray();
            MainModel.TryConnectServer(true, (sndr, isConnected) =>
            {
                if (!isConnected)
                {
                    // Without a connection the completion handler still runs, so the caller learns
                    // that the reading ended.
                    GetDataSRV_Completed(this, EventArgs.Empty);
                    return;
                }
                ModalWorker.RunProgress<SmtCardFilter2, object[]>(_model.PROCNAME, _filter, (sndr1, ev) =>
                {
                    var prog = new ModalWorkerProgress("Чтение префикса весового штрихкода");
                    MainModel.GetWeightBarCodeSRV(_model.BO, ev, prog);
                    MainModel.GetBarCodesSRV(_model.BO, ev, prog, ev.Argument);
                    MainModel.GetCardsSRV(_model.BO, ev, prog, ev.Argument, docs);
                    prog.Operation = "Чтение ожидаемых поставок";
                    ev.ReportProgress(prog);
                    // Supply dates are read for the whole location; SaveSupplyDatesDB keeps only
                    // those whose article is in STArticlesORDZ, so this read follows the card
                    // read.
                    object[] res = TerminalNetConnector.ExecuteBO(_model.BO, "GetSupplyDates", new Type[] { typeof(SmtSupplyDate[]) }, ev.Argument.LocID);
                    // A missing list is stored as empty, which still clears the dates left from an
                    // earlier order.
                    SaveSupplyDatesDB(res[0] as SmtSupplyDate[] ?? new SmtSupplyDate[0]);
                    ev.Result = new object[] { true };
                }, (sndr1, ev) => MainModel.FinalGetDataSRV(sndr1, ev, GetDataSRV_Completed, "Ошибка чтения данных заказа с сервера приложений"));
            });
        }

        /// <summary>Awaited supplies of the goods of the order (others are not kept)</summary>
        private void SaveSupplyDatesDB(SmtSupplyDate[] dates)
        {
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                // The table holds the dates of one order at a time, so it is emptied before the
                // inserts.
                conn.Execute("DELETE FROM STSupplyDateORDZ");
                foreach (SmtSupplyDate d in dates)
                    conn.Execute("INSERT INTO STSupplyDateORDZ (Article, SupplyDate, Quantity) SELECT ?,?,? WHERE EXISTS (SELECT 1 FROM STArticlesORDZ WHERE Article = ?)",
                        d.Article, d.SupplyDate, d.Quantity, d.Article);
            }
        }

        protected override void CreateJobDB()
        {
            Smt_ORDZJob job = new Smt_ORDZJob();
            SaveBaseData(job);
            job.Documents = _docsCQ;
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                // The next JobID is one past the highest in both the job and the log tables, so an
                // ID still in the log is not reused: a job max of 4 and a log max of 7 give 8, and
                // two empty tables give 1.
                job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) + 1 FROM (SELECT JobID FROM STJobORDZ UNION ALL SELECT JobID FROM STLogORDZ)");
                conn.Execute("INSERT INTO STJobORDZ (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, JobBase, PlanogrammaID, Commentary) " +
                    "VALUES (?,?,?,?,?,?,?,?,?,?,?,?)", job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User,
                    job.StartTime, job.EndTime, job.SendTime, job.JobBase, job.PlanogrammaID, job.Commentary);
                if (_docsCQ != null)
                    foreach (SmtDocCQ doc in _docsCQ)
                        conn.Execute("INSERT INTO STDocORDZ (ID, DocType, GUID) VALUES (?,?,?)", doc.ID, "CQ", job.GUID);
            }
            MainModel.SaveToTerminalLog((int)SmReportType.rtJobStart, job.InfoStr);
            // The settings dialog is closed before the order is continued.
            CloseCurActiveDlg();
            _model.ContinueORDZ(job, true);
        }
    }
}
