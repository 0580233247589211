/*
 * Builds a new alcohol-count job by chaining modal dialogs, downloading reference data from the
 * application server into the local SQLite database, and then writing a job row to STJobALCC.
 * Control starts at NewJob and moves through dialog callbacks. The FSRAR ID is checked first. Then
 * one of two paths runs: a TTN dialog (optionally followed by an OR/WE document dialog), or a UTM
 * dialog followed by a settings dialog that returns through OnSelectSettings and CreateNewJob. The
 * choices are kept in private fields that GetDataSRV and CreateJobDB read later, so they must be
 * set before the download starts. Each dialog field is non-null only while its page is open, and
 * this stops the same dialog from being pushed twice.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using DraneRex.Core;
using DraneRex.Server;
using DraneRex.Dialogs;

using DraneRex.Objects;
using DraneRex.ALCC;

namespace DraneRex.ALCC
{
    public class ALCCModelCreate : PROCModelCreate
    {
        // Параметры задания
        bool                    _isInputQR = false;
        /// <summary>
        /// The TTN keys `_bornIn` and `_glid` make IsByTTN true only when both are set.
        /// CreateNewJob resets them to empty and -1 to mark a job that is not based on a TTN.
        /// </summary>
        string                  _bornIn;
        int                     _glid;
        int                     _checkMarkType;
        /// <summary>
        /// The default is true. It changes only when the UTM dialog returns a check-mark type of
        /// zero or more.
        /// </summary>
        bool                    _isOnlyValid = true;
        Smt_OR                  _docOR;
        Smt_MARK                _docWE;
        /// <summary>
        /// This is null for jobs chosen through the TTN or OR dialogs. CreateNewJob builds it, and
        /// GetDataSRV replaces it with a JobBase -1 filter on the TTN branch.
        /// </summary>
        SmtCardALCCFilter       _filter;
        /// <summary>
        /// CreateJobDB builds this record from the fields above just before it is stored.
        /// </summary>
        Smt_ALCCJob             _procData;

        //Самостоятельные диалоги
        ALCCIsByTTNDlg          _isByTTNDlg;
        /// <summary>
        /// Each dialog field is non-null only while its modal page is on the stack, and its
        /// callback clears it. The Select methods push nothing while the field is set.
        /// </summary>
        ALCCSettingsDlg         _settingsDlg;
        ALCCSelectTTNDlg        _selectTTNDlg;
        ALCCSelectORDlg         _selectORDlg;
        ALCCIsByUTMDlg          _utmSetupDlg;


        /// <summary>
        /// The second element of the GetFSRARID reply fills this. If it stays empty, the flow
        /// stops, and the value is copied into every job created afterwards.
        /// </summary>
        public string                   FSRARID { get; set; }
        public ALCCModel                ALCCModel { get; set; }

        #region Устанвка состояния
        /// <summary>
        /// Set by SelectOR. When true, GetDataSRV skips the barcode and card download and reads
        /// only WE specs and alcohol codes.
        /// </summary>
        bool IsByOR
        {
            get
            {
                return _docOR != null;
            }
        }
        /// <summary>
        /// A WE document is set only together with an OR document in SelectOR, so IsByWE implies
        /// IsByOR.
        /// </summary>
        bool IsByWE
        {
            get
            {
                return _docWE != null;
            }
        }
        /// <summary>
        /// Both parts are needed: `_glid` 0 with a non-empty `_bornIn` gives true, but `_glid` -1
        /// gives false whatever `_bornIn` holds.
        /// </summary>
        bool IsByTTN
        {
            get
            {
                return _glid >= 0 && !String.IsNullOrEmpty(_bornIn);
            }
        }
        #endregion

        #region  Конструктор
        /// <summary>
        /// Passes the model to the base and also keeps it typed as ALCCModel for the calls specific
        /// to alcohol counting.
        /// </summary>
        public ALCCModelCreate(ALCCModel model) : base(model)
        {
            ALCCModel = model;

            FSRARID = String.Empty;
        }
        #endregion

        #region  Обработка Source
        /// <summary>
        /// When a previous job is reused, it is stamped with job base 5 and a fresh GUID so the
        /// stored copy has its own identity. AddJobToDB then gives it a new JobID and starts the
        /// model, with no server download.
        /// </summary>
        public void NewJob(Smt_ALCCJob oldJob, bool isByOld)
        {
            if (isByOld && oldJob != null)
            {
                oldJob.JobBase = 5; // По предыдущим данным
                oldJob.GUID = Guid.NewGuid().ToString();
                AddJobToDB(GetParent(), oldJob);
            }
            else
                NewJob();
        }

        /// <summary>
        /// Opens the dialog that asks whether to work by TTN and by OR. The reply is read as
        /// [isByTTN, isByOR]. A null or shorter array closes the dialog and ends the flow with no
        /// message.
        /// </summary>
        public void NewJob()
        {
            bool isByTTN = false;
            bool isByOR = false;

            if (_isByTTNDlg == null)
            {
                // Определяем есть ли в ППО постовщики
                _isByTTNDlg = new ALCCIsByTTNDlg(MainModel, (sndr, settings) =>
                {
                    // The page is popped and the field cleared before continuing, so a later
                    // NewJob call can open the dialog again.
                    GetParent().Navigation.PopModalAsync();

                    _isByTTNDlg = null;

                    if (settings != null && settings.Length >= 2)
                    {
                        isByTTN = settings[0];
                        isByOR = settings[1];

                        NewJob(isByTTN, isByOR);
                    }
                });
                GetParent().Navigation.PushModalAsync(_isByTTNDlg);
            }
        }

        /// <summary>
        /// The FSRAR reply is read as [error text, ID]. An empty ID stops the flow with a warning.
        /// For example, with no error text on the TTN path, the message becomes the default text
        /// followed by " Приём по ТТН невозможен".
        /// </summary>
        void NewJob(bool isByTTN, bool isByOR)
        {
            MainModel.GetFSRARID(GetParent(), ALCCModel.BO, (sndr, fsrar) =>
            {
                string strError = String.Empty;

                if (fsrar != null && fsrar.Length >= 2)
                {
                    strError = fsrar[0];
                    FSRARID = fsrar[1];

                    if (String.IsNullOrEmpty(FSRARID))
                    {
                        if (String.IsNullOrEmpty(strError))
                            strError = "Не задан идентификатор организации в ФСРАР.";
                        if (isByTTN)
                            strError += " Приём по ТТН невозможен";

                        MessageBox.Show(strError, "Предупреждение!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                        (sndr1, ev1) => { });
                        return;
                    }

                    if (isByTTN)
                        SelectTTN(isByOR);
                    else
                        SelectUTMSettings();
                }
            });
        }

        /// <summary>
        /// A null reply means cancel: the TTN dialog is popped and forgotten. Otherwise the TTN
        /// either starts the download directly or is passed to the OR dialog. In both cases the TTN
        /// dialog stays open as the parent page.
        /// </summary>
        void SelectTTN(bool isByOR)
        {
            if (_selectTTNDlg == null)
            {
                _selectTTNDlg = new ALCCSelectTTNDlg(this, (sndr, settings) =>
                {
                    if (settings == null)
                    {
                        GetParent().Navigation.PopModalAsync();

                        _selectTTNDlg = null;
                    }
                    else
                    {
                        // On the plain TTN path, every other source (filter, OR, WE, QR input) is
                        // cleared so that only IsByTTN is true during the download.
                        if (!isByOR)
                        {
                            _isInputQR = false;

                            _filter = null;
                            _bornIn = settings.BornInTTN;
                            _glid = settings.GlidTTN;

                            _docOR = null;
                            _docWE = null;

                            GetDataSRV(_selectTTNDlg, GetDataSRV_Completed);
                        }
                        else
                            SelectOR(_selectTTNDlg, settings);
                    }
                });
                GetParent().Navigation.PushModalAsync(_selectTTNDlg);
            }
        }

        /// <summary>
        /// The OR dialog is pushed onto the TTN dialog's navigation. Its callback pops it from
        /// there and closes its scanner before dropping the reference.
        /// </summary>
        void SelectOR(ALCCSelectTTNDlg parent, SmtDocTTN ttn)
        {
            if (_selectORDlg == null)
            {
                _selectORDlg = new ALCCSelectORDlg(this, (sndr, settings) =>
                {
                    parent.Navigation.PopModalAsync();
                    _selectORDlg.СloseScanner();

                    _selectORDlg = null;
                    // A null reply or a missing OR document leaves everything unchanged. Item2 may
                    // be null, which means an OR without a WE document.
                    if (settings != null && settings.Item1 != null)
                    {
                        _isInputQR = false;

                        _filter = null;
                        _bornIn = ttn.BornInTTN;
                        _glid = ttn.GlidTTN;

                        _docOR = settings.Item1;
                        _docWE = settings.Item2;

                        GetDataSRV(parent, GetDataSRV_Completed);
                    }
                });
                parent.Navigation.PushModalAsync(_selectORDlg);
            }
        }

        /// <summary>
        /// Asks for the UTM check-mark settings when working without a TTN. A negative type means
        /// cancel, and no settings dialog follows.
        /// </summary>
        void SelectUTMSettings()
        {
            if (_utmSetupDlg == null)
            {
                _utmSetupDlg = new ALCCIsByUTMDlg(FSRARID, (sndr, settings) =>
                {
                    GetParent().Navigation.PopModalAsync();

                    _utmSetupDlg = null;

                    int checkMarkType = settings.Item1;
                    bool isOnlyValid = settings.Item2;

                    // The settings dialog only gets pushed here. The two fields are assigned right
                    // after and are read only later, in CreateJobDB, so this order is harmless.
                    if (checkMarkType >= 0)
                    {
                        //Выбираем параметры сравнения QR кодов
                        SelectSettingsWithoutTTN();
                        // Параметры сравнения QR кодов
                        _checkMarkType = checkMarkType;
                        _isOnlyValid = isOnlyValid;
                    }
                });
                GetParent().Navigation.PushModalAsync(_utmSetupDlg);
            }
        }

        /// <summary>
        /// The settings dialog gets this object and reports back through OnSelectSettings and
        /// CloseSettingsDlg.
        /// </summary>
        void SelectSettingsWithoutTTN()
        {
            if (_settingsDlg == null)
            {
                _settingsDlg = new ALCCSettingsDlg(this);
                GetParent().Navigation.PushModalAsync(_settingsDlg);
            }
        }

        /// <summary>Выбор основания загрузки в диалоге настроек</summary>
        public void OnSelectSettings(SmJobBase jobBase)
        {
            // `_jobBase` comes from the base class. LoadData continues the base flow, which
            // reaches CreateNewJob with the selected ids.
            _jobBase = jobBase;
            LoadData();
        }

        /// <summary>
        /// Pops the page only if the settings dialog is open, so calling this again does nothing.
        /// </summary>
        public void CloseSettingsDlg()
        {
            if (_settingsDlg != null)
            {
                GetParent().Navigation.PopModalAsync();
                _settingsDlg = null;
            }
        }
        #endregion

        #region  Обработки сообщений от диалога выбора алкокода
        /// <summary>
        /// The settings dialog belongs to this class, so it is closed before the base closes its
        /// own active dialog.
        /// </summary>
        protected override void CloseCurActiveDlg()
        {
            CloseSettingsDlg();
            base.CloseCurActiveDlg();
        }

        /// <summary>
        /// Builds the server filter from the user's location, the job base and the selected ids. It
        /// clears the TTN and OR state so the download follows the filter branch. For ByOldData, no
        /// server read is started.
        /// </summary>
        protected override void CreateNewJob(int[] ids)
        {
            _filter = new SmtCardALCCFilter(MainModel.UserData.LocationId, (int)_jobBase, ids);
            _bornIn = String.Empty;
            _glid = -1;

            _docOR = null;
            _docWE = null;

            if (_jobBase != SmJobBase.ByOldData)
            {
                GetDataSRV(null, GetDataSRV_Completed);
            }
        }
        #endregion

        #region Работа с сервером

        /// <summary>
        /// Clears the old alcohol data and resets the read flags, then connects. If the connection
        /// fails, the handler is called with a null argument. Otherwise a progress worker reads the
        /// weight barcode prefix, then the barcodes and cards (unless the source is an OR), then
        /// the WE spec, and finally the alcohol codes in pages. FinalGetDataSRV receives the
        /// outcome.
        /// </summary>
        void GetDataSRV(ContentPage parent, EventHandler getDataCompletedHandler)
        {
            ALCCModel.DeleteOldALCCData(false, false);

            // The completion lambda captures this variable, so it sees the empty-list text if the
            // worker replaces the message.
            var errorMessage = "Ошибка чтения данных подсчета алкоголя с сервера приложений";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;

            MainModel.TryConnectServer(true, (sndr1, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.RunProgress<object, object[]>("Подсчёт алкоголя", _filter, (sndr, ev) =>
                        {
                            var progr = new ModalWorkerProgress("Чтение префикса весового штрихкода");
                            MainModel.GetWeightBarCodeSRV(ALCCModel.BO, ev, progr);

                            if (!IsByOR)
                            {
                                // The second deletion pass runs only for non-OR jobs, right before
                                // barcodes and cards are downloaded again.
                                ALCCModel.DeleteOldALCCData(false, true);

                                // Job base 8 skips barcodes, cards and, further down, alcohol
                                // codes.
                                if (_filter != null && _filter.JobBase != 8)       // ТТН не сохраняем
                                {
                                    MainModel.GetBarCodesSRV(ALCCModel.BO, ev, progr, _filter);
                                    MainModel.GetCardsSRV(ALCCModel.BO, ev, progr, _filter);
                                    ev.Result = new object[] { true };
                                }
                                else if (IsByTTN)
                                {
                                    // On the TTN branch, the filter is replaced with one that has
                                    // JobBase -1. The TTN keys travel alongside it in `pars`.
                                    // Because the new filter's JobBase is not 8, the alcohol-code
                                    // step below also runs.
                                    _filter = new SmtCardALCCFilter(MainModel.UserData.LocationId, -1, null);
                                    object[] pars = { _filter, _glid, _bornIn };
                                    MainModel.GetBarCodesSRV(ALCCModel.BO, ev, progr, pars);
                                    MainModel.GetCardsSRV(ALCCModel.BO, ev, progr, pars);
                                    ev.Result = new object[] { true };
                                }
                                else
                                {
                                    // No filter and no TTN means there is nothing to fetch here,
                                    // but the result is still marked as a success.
                                    ev.Result = new object[] { true };
                                }
                            }       // !IsByOR

                            if (IsByWE)
                            {
                                progr.Operation = "Чтение спецификации накладной поставщика";
                                progr.MaxValue = 1;
                                progr.CurValue = 0;
                                ev.ReportProgress(progr);
                                GetSpecWE();
                            }

                            // On the OR path `_filter` is null, so this condition lets alcohol
                            // codes be read even though barcodes and cards were skipped.
                            if (_filter == null || _filter.JobBase != 8)       // ТТН не сохраняем
                            {
                                #region Получение алкокодов
                                progr.Operation = "Чтение количества алкокодов";
                                progr.MaxValue = 1;
                                progr.CurValue = 0;
                                ev.ReportProgress(progr);

                                // The count only sets the progress range. The actual paging stops
                                // on the server's finish flag, not on this number.
                                int cntRows = GetCountAlcCode();

                                if (cntRows > 0)
                                {
                                    progr.Operation = "Чтение алкогольных кодов";
                                    progr.MaxValue = cntRows;
                                    progr.CurValue = 0;
                                    ev.ReportProgress(progr);

                                    // Each page reply is read as [isFinish, SmtAlcCode[]]. The
                                    // first call opens the read with the same filter and TTN keys
                                    // as the count, and later calls take no arguments.
                                    Type[] types = { typeof(bool), typeof(SmtAlcCode[]) };
                                    object[] objs = TerminalNetConnector.ExecuteBO(ALCCModel.BO, "ReadAlcCodesFirst", types, _filter, _glid, _bornIn);
                                    if (objs[0] != null)
                                    {
                                        ev.Interrogate();
                                        var alcdata = objs[1] as SmtAlcCode[];
                                        InsertAlcCodesBD(alcdata);
                                        // Progress is capped at the count. For example, with a
                                        // count of 1000 and pages of 400 and 700 codes, CurValue
                                        // goes 400, then min(1000, 1100) = 1000.
                                        progr.CurValue = Math.Min(progr.MaxValue, alcdata.Length);
                                        ev.ReportProgress(progr);
                                    }
                                    else
                                        throw new BaseException("Ошибка получения алкогольных кодов с сервера");

                                    bool isFinish = Convert.ToBoolean(objs[0]);

                                    while (!isFinish)
                                    {
                                        objs = TerminalNetConnector.ExecuteBO(ALCCModel.BO, "ReadAlcCodesNext", types, new object[] { });
                                        ev.Interrogate();
                                        if (objs != null && objs.Length >= 2 && objs[0] != null)
                                        {
                                            isFinish = Convert.ToBoolean(objs[0]);

                                            var alcdata = objs[1] as SmtAlcCode[];
                                            InsertAlcCodesBD(alcdata);
                                            progr.CurValue = Math.Min(progr.MaxValue, progr.CurValue + alcdata.Length);
                                            ev.ReportProgress(progr);
                                        }
                                        else
                                            throw new BaseException("Ошибка получения алкогольных кодов с сервера");
                                    }       // while

                                    // With a zero count, no page is read. Result keeps whatever an
                                    // earlier branch set, and only the error text changes.
                                    ev.Result = new object[] { true };
                                }
                                else
                                    errorMessage = "Список алкогольных кодов в задании пуст.";
                                #endregion
                            }
                        }, (sndr, ev) =>
                        {
                            MainModel.FinalGetDataSRV(sndr, ev, getDataCompletedHandler, errorMessage);
                        });

                    }
                    catch (Exception ex1)
                    {
                        // The error is wrapped with the current error text as the outer message.
                        ErrorHandler.Report(new Exception(errorMessage, ex1));
                    }
                }       //if (isconnected)
                else
                    getDataCompletedHandler(this, null);

            });
        }

        /// <summary>
        /// Reads the WE document's article quantities by its ID. An empty spec leaves STDocBaseSpec
        /// as it was, and a missing reply throws inside the worker.
        /// </summary>
        void GetSpecWE()
        {
            Type[] types = { typeof(SmtArticleQty[]) };
            object[] objs = TerminalNetConnector.ExecuteBO(ALCCModel.BO, "GetSpecWE", types, _docWE.ID);
            if (objs != null && objs.Length >= 1)
            {
                var spec = objs[0] as SmtArticleQty[];
                if (spec != null && spec.Length > 0)
                    SaveSpecWEBD(spec);
            }
            else
                throw new BaseException("Ошибка получения спецификации накладной поставщика");
        }

        /// <summary>
        /// Sends the same filter and TTN keys as ReadAlcCodesFirst, so the count matches the rows
        /// that the paging returns. A null reply throws instead of returning 0.
        /// </summary>
        int GetCountAlcCode()
        {
            int ret = 0;
            Type[] types = { typeof(int) };
            object[] objs = TerminalNetConnector.ExecuteBO(ALCCModel.BO, "GetAlcCodesCount", types, _filter, _glid, _bornIn);
            if (objs != null && objs.Length >= 1 && objs[0] != null)
                ret = Convert.ToInt32(objs[0]);
            else
                throw new BaseException("Ошибка получения количества алкогольных кодов товара с сервера");
            return ret;
        }
        #endregion

        #region Работа модели с БД

        /// <summary>
        /// Copies the chosen source and UTM settings into a new job record. ORID and WEID are empty
        /// when no document was chosen. The TTN analysis result and message are stored with the
        /// job.
        /// </summary>
        protected override void CreateJobDB()
        {
            _procData = new Smt_ALCCJob();
            _procData.BornInTTN = _bornIn;
            _procData.GLIDTTN = _glid;
            _procData.FSRARID = FSRARID;

            _procData.IsInputQr = _isInputQR;

            _procData.CheckMarkTypeByUTM = _checkMarkType;
            _procData.IsIncludeOnlyValidMark = _isOnlyValid;

            _procData.ORID = IsByOR ? _docOR.ID : String.Empty;
            _procData.WEID = IsByWE ? _docWE.ID : String.Empty;

            string msg = String.Empty;
            _procData.IsTTNUniqueArtAlccode = ALCCModel.AnalyseTTN(_procData.BornInTTN, _procData.GLIDTTN, out msg);
            _procData.MsgTTNUniqueArtAlccode = msg;

            SaveBaseData(_procData);
            MainModel.SaveToTerminalLog(3, _procData.InfoStr);

            // For ByOldData, the job takes the base of the last download instead. For classifier
            // or matrix bases, it also gets the current list from MainModel.
            if (_jobBase != SmJobBase.ByOldData)
                UserSettings.SetLastDownLoad(_jobBase, DateTime.Now, String.Empty);
            else
            {
                SmJobBase lastdwl = SmJobBase.ClassifsWPrms;
                DateTime dtlastdwl = DateTime.Now;
                string terminalid = String.Empty;
                UserSettings.GetLastDownLoad(out lastdwl, out dtlastdwl, out terminalid);
                _procData.JobBase = (int)lastdwl;
                if (_procData.JobBase == (int)SmJobBase.ClassifsWPrms || _procData.JobBase == (int)SmJobBase.Matrixs)
                    _procData.Classifs = MainModel.GetProcClassifOrMatrixs(_procData.JobBase == (int)SmJobBase.ClassifsWPrms);
            }

            // The job starts over the TTN dialog when it is still open, and over the parent page
            // otherwise.
            AddJobToDB((_selectTTNDlg != null ? _selectTTNDlg : GetParent()), _procData);
        }

        void AddJobToDB(ContentPage parentDlg, Smt_ALCCJob jobData)
        {
            MainModel.SaveToTerminalLog(3, jobData.InfoStr);

            using (SQLiteConn db = new SQLiteConn(MainModel.DB.DBPath))
            {
                // IFNULL turns an empty table into 0, so the first job gets JobID 1. If the table
                // already holds JobID 7, the next job gets 8.
                string curjobid = SafeString.AvoidNull(db.ExecuteScalar<string>("SELECT IFNULL(MAX(JobID),0) AS JobID FROM STJobALCC;"));
                jobData.JobID = Convert.ToInt32(curjobid) + 1;

                // The location and user names are escaped because they are formatted straight into
                // the SQL text.
                string locname = SafeString.ToDotNetSqlString(jobData.LocName);
                string user = SafeString.ToDotNetSqlString(jobData.User);

                string qry = "INSERT INTO STJobALCC (JobID, GUID, " +
                      "LocID, LocName, DataBase, User, " +
                      "StartTime, BornInTTN, GLIDTTN, " +
                      "IsInputQr, FSRARID, CheckMarkTypeByUTM, IsIncludeOnlyValidMark ";
                // The values list is left without its closing bracket so that optional columns can
                // be added to both lists. The closing brackets are added just before execution.
                string values = SqlText.Format("values ({0:U},{1:S},{2:U},{3:S},{4:S},{5:S},{6:T},{7:S},{8:U},{9:U},{10:S},{11:U},{12:U}",
                        jobData.JobID, jobData.GUID,
                        jobData.LocID, locname,
                        jobData.DataBase, user,
                        jobData.StartTime,
                        jobData.BornInTTN, jobData.GLIDTTN,
                        jobData.IsInputQr ? 1 : 0, jobData.FSRARID, jobData.CheckMarkTypeByUTM, jobData.IsIncludeOnlyValidMark ? 1 : 0);
                var prms = new List<object>();
                // WEID is added only inside the ORID branch, matching SelectOR, which sets a WE
                // only along with an OR. The two IDs are bound as parameters.
                if (!String.IsNullOrEmpty(jobData.ORID))
                {
                    qry += ", ORID";
                    values += ",?";
                    prms.Add(jobData.ORID);
                    if (!String.IsNullOrEmpty(jobData.WEID))
                    {
                        qry += ", WEID";
                        values += ",?";
                        prms.Add(jobData.WEID);
                    }
                }
                qry += ")" + values + ")";
                db.Execute(qry, prms.ToArray());

                // The active dialog is closed before the model starts on the chosen parent page.
                CloseCurActiveDlg();
                ALCCModel.Start(parentDlg);
            }       //using (SQLiteConn db = new SQLiteConn(MainModel.DB.DBPath))
        }

        /// <summary>
        /// Clears all of STDocBaseSpec first, so only the current WE document's rows remain. Each
        /// row is tagged with DocType "WE".
        /// </summary>
        void SaveSpecWEBD(SmtArticleQty[] spec)
        {
            using (SQLiteConn db = new SQLiteConn(MainModel.DB.DBPath))
            {
                db.Execute("Delete from STDocBaseSpec");
                foreach (var itm in spec)
                {
                    string qry = SqlText.Format("INSERT INTO STDocBaseSpec (DocID" +
                      ", Article, Quantity, DocType" +
                      ") values({0:S},{1:S},{2:N},{3:S})",
                      _docWE.ID, itm.Article, itm.Qantity, "WE");
                    db.Execute(qry);
                }
            }
        }

        /// <summary>
        /// Opens one connection per page. INSERT OR REPLACE replaces a row that conflicts with a
        /// unique key instead of failing, so codes repeated across pages or repeated downloads do
        /// not stop the insert.
        /// </summary>
        void InsertAlcCodesBD(SmtAlcCode[] alcRecords)
        {
            using (SQLiteConn db = new SQLiteConn(MainModel.DB.DBPath))
            {
                foreach (var item in alcRecords)
                {
                    db.Execute("INSERT OR REPLACE INTO STEgaisArticles" +
                            " (Article, AlcCode) values" +
                            " (?,?)", item.Article, item.AlcCode);
                }
            }
        }
        #endregion

        #region Установка состояния модели
        /// <summary>
        /// Same as the single-argument overload, but it also records whether marks are entered as
        /// QR codes. CreateJobDB saves that flag as IsInputQr.
        /// </summary>
        public void OnSelectSettings(SmJobBase jobBase, bool isInputQR)
        {
            _jobBase = jobBase;
            _isInputQR = isInputQR;
            LoadData();
        }
        #endregion
    }
}
