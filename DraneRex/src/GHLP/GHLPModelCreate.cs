/*
 * Drives the creation and reloading of the goods-help job. The settings dialog hands its choices
 * to OnSelectSettings, and the base class's LoadData leads to CreateNewJob, which builds the card
 * filter. GetData then downloads the reference data inside a progress worker. On a new job,
 * CreateJobDB writes the single STJobGHLP row and restarts GHLPModel. When ReloadData has set
 * _parentProc, the same dialog is pushed over the procedure dialog, old data is kept, and
 * completion goes to Reload_Completed, which closes the dialog and notifies the procedure.
 */
using System;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;
using DraneRex.Dialogs;
using DraneRex.Scanner;

namespace DraneRex.GHLP
{
    public class GHLPModelCreate : PROCModelCreate
    {
        #region |  Fields  |

        private GHLPModel _model;
        private SmtCardFilter2 _filter;
        private GHLPSettingsDlg _settingsDlg;
        /// <summary>
        /// Chosen in the settings dialog and read again from saved settings in CreateJobDB; it
        /// decides whether card images are downloaded.
        /// </summary>
        private bool _isLoadImage;

        private bool _isOnlyNullRemain;
        private bool _isByPG;

        private Smt_GHLPJob _procData;
        /// <summary>
        /// Non-null only during a reload. It switches the completion handler, stops the old data
        /// from being deleted, and chooses which page pops the settings dialog.
        /// </summary>
        private GHLPProcDlg _parentProc;
        private EventHandler<bool> _reloadProcHandler;

        #endregion |  Fields  |

        public GHLPModelCreate(GHLPModel model)
            : base(model)
        {
            _model = model;
            _procData = null;

            _isLoadImage = false;
            _settingsDlg = null;
        }

        #region |  Создание процедуры  |

        public void CreateGHLP()
        {
            if (_settingsDlg == null)
            {
                _settingsDlg = new GHLPSettingsDlg(this);
                _model.ParentDlg.Navigation.PushModalAsync(_settingsDlg);
            }
        }

        public void CloseSettingsDlg()
        {
            if (_settingsDlg != null)
            {
                // During a reload the dialog was pushed on the procedure dialog, so it is popped
                // there. The handler gets false, and both reload fields are cleared so later calls
                // act as a new creation.
                if (_parentProc != null)
                {
                    _parentProc.Navigation.PopModalAsync();
                    _reloadProcHandler(null, false);
                    _parentProc = null;
                    _reloadProcHandler = null;
                }
                else
                    _model.ParentDlg.Navigation.PopModalAsync();

                _settingsDlg = null;
            }
        }

        /// <summary>
        /// Stores the options for later steps before LoadData starts the download.
        /// </summary>
        public void OnSelectSettings(SmJobBase jobBase, bool isLoadImage, bool isOnlyNullRemain, bool isByPG)
        {
            _jobBase = jobBase;
            _isLoadImage = isLoadImage;
            _isOnlyNullRemain = isOnlyNullRemain;
            _isByPG = isByPG;
            LoadData();
        }

        protected override void CreateNewJob(int[] ids)
        {
            // The job base comes from the stored settings choice, together with the given ids and
            // the base class's _pgID.
            _filter = new SmtCardFilter2(MainModel.UserData.LocationId, (int)_jobBase, ids, _pgID);
            GetData(_filter, GetDataSRV_Completed);
        }

        /// <summary>
        /// The settings dialog is closed before the base class closes its own dialogs.
        /// </summary>
        protected override void CloseCurActiveDlg()
        {
            CloseSettingsDlg();
            base.CloseCurActiveDlg();
        }

        #endregion |  Создание процедуры  |

        #region |  Получение данных  |

        protected override void GetDataSRV()
        {
            if (_parentProc != null)
                this.GetData(_filter, Reload_Completed);
            else
                this.GetData(_filter, GetDataSRV_Completed);
        }

        /// <summary>
        /// If the read succeeded, the settings dialog is closed; that also runs the reload handler.
        /// On failure, an exception leads to an error report and otherwise to a retry prompt.
        /// </summary>
        protected void Reload_Completed(object sender, EventArgs e)
        {
            if (!this.GetModel().IsDataReaded)
            {
                if (this.GetModel().LastException != null)
                    IsReloadByExeption();
                else
                    IsReloadData();
            }
            else
            {
                CloseSettingsDlg();
            }
        }

        public void GetData(SmtCardFilter2 filter, EventHandler getDataCompletedHandler)
        {
            // A fresh download starts from empty tables, but a reload keeps the current data.
            if (_parentProc == null)
                _model.DeleteOldGHLPData();
            string errorMessage = "Ошибка чтения данных справки о товаре с сервера приложений";

            // Both flags are reset before the run, so the completion handlers see only this run's
            // result.
            MainModel.IsDataReaded = false;
            this.MainModel.LastException = null;

            MainModel.TryConnectServer(true, (sndr11, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.RunProgress<SmtCardFilter2, object[]>("Справка о товаре", filter,
                        (sndr, ev) =>
                        {
                            //Считывание префикса весового штрихкода
                            ModalWorkerProgress workerProgr = new ModalWorkerProgress("Чтение префикса весового штрихкода");
                            MainModel.GetWeightBarCodeSRV(_model.BO, ev, workerProgr);

                            // For the classifier-only job base, only the weight-barcode prefix is
                            // read. Any other base also downloads barcodes and cards, and then
                            // properties, layouts, images and planogram data when the version
                            // checks and options allow.
                            if (filter.JobBase != (int)SmJobBase.SmtClassifGoodsHelp)
                            {
                                MainModel.GetBarCodesSRV(_model.BO, ev, workerProgr, new object[] { filter });
                                MainModel.GetCardsSRV(_model.BO, ev, workerProgr, new object[] { filter });
                                if (MainModel.IsValidZentemexVersion("1.40", 1))
                                    MainModel.GetPropertiesSRV(_model.BO, ev, workerProgr, new object[] { filter });
                                if (MainModel.IsValidZentemexVersion("1.49.1", 2))
                                    MainModel.GetLayoutsSRV(_model.BO, ev, workerProgr, new object[] { filter });

                                if (_isLoadImage)
                                    MainModel.GetCardImageSRV(_model.BO, ev, workerProgr, new object[] { filter });

                                // The filter is passed by reference, so the planogram load can
                                // change the filter used after it.
                                if (_isByPG)
                                    MainModel.LoadPlanogrammaData(_model.BO, ref filter, ev, workerProgr);

                                ev.Result = new object[] { true };
                            }
                            else
                                ev.Result = new object[] { true };
                        },
                        (sndr, ev) =>
                        {
                            // Completion is handed to MainModel, which calls
                            // getDataCompletedHandler with this run's outcome.
                            MainModel.FinalGetDataSRV(sndr, ev, getDataCompletedHandler, errorMessage);
                        });
                    }
                    catch (Exception e)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                    getDataCompletedHandler(this, null);
            });
        }

        #endregion |  Получение данных  |

        #region |  Запись данных  |

        protected override void CreateJobDB()
        {
            _procData = new Smt_GHLPJob();
            this.SaveBaseData(_procData);

            bool isOnlyNullRemain, isByPG;
            SmJobBase lastJobBase;
            DateTime lastDownLoadTime;
            String lastConnectName;
            UserSettings.GetLastDownLoad(out lastJobBase, out lastDownLoadTime, out lastConnectName);
            // The job base and the image flag are read back from the saved settings, so what is
            // written matches what was stored.
            _procData.JobBase = (int)UserSettings.GHLP.GetLoadSettings(out _isLoadImage, out isOnlyNullRemain, out isByPG);
            _procData.IsLoadImage = _isLoadImage;
            _procData.IsByPG = _isByPG;
            MainModel.SaveToTerminalLog((ushort)ProcType.SmTerminalProcClassifGoodsHelp, _procData.InfoStr);

            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                string sLocName = _procData.LocName.ToDotNetSqlStr();
                string sUserLogin = _procData.User.ToDotNetSqlStr();

                // Clearing the table first keeps a single job row, which Start relies on when it
                // takes Jobs[0].
                conn.Execute("DELETE FROM STJobGHLP;");
                string sql = SqlText.Format("INSERT INTO STJobGHLP (LocID, LocName, DataBase, User, IsLoadImage, IsByPG) " +
                            "values ({0:U},{1:S},{2:S},{3:S},{4:U},{5:U});", _procData.LocID, sLocName,
                            _procData.DataBase, sUserLogin, _isLoadImage ? "1" : "0", _isByPG ? "1" : "0");
                conn.Execute(sql);
            }
            // After the dialogs close, Start finds the new row and opens the procedure dialog.
            CloseCurActiveDlg();
            _model.Start();
        }

        #endregion |  Запись данных  |

        #region |  Перечитать данные  |

        /// <summary>
        /// Called from the procedure dialog; setting _parentProc routes the next download through
        /// Reload_Completed, with no deletion of old data.
        /// </summary>
        public void ReloadData(GHLPProcDlg parent, EventHandler<bool> reloadCompletedHandler)
        {
            _parentProc = parent;
            _reloadProcHandler = reloadCompletedHandler;

            if (_settingsDlg == null)
            {
                _settingsDlg = new GHLPSettingsDlg(this);
                parent.Navigation.PushModalAsync(_settingsDlg);
            }
        }

        #endregion |  Перечитать данные  |
    }
}
