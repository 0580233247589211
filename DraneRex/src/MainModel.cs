/*
 * Holds the terminal's working state and connects a local SQLite database with a remote
 * application server. Most local helpers open a short-lived SQLiteConn on DB.DBPath, so DB is
 * created first in the constructor. The server reads (the FSRARID list, production zones, price
 * types and user operations) share one pattern. TryConnectServer reports through a callback; a
 * ModalWorker task then calls TerminalNetConnector.ExecuteBO, and a completion delegate reports
 * errors with a retry prompt. That delegate caches zones, price types and user operations in
 * SQLite and hands the result to the caller's callback from a finally block. Failures are stored
 * in the shared LastException, and several features are gated by the server version held in
 * UserData.
 */
using DraneRex.Core;
using DraneRex.DataBase;
using DraneRex.Dialogs;
using DraneRex.Messinger;
using DraneRex.Objects;
using DraneRex.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraneRex
{
    public partial class MainModel
    {
        public const int MAXLEN_BARCODE = 50;
        public const string UNKNOWNBARCODE = "Неизвестный штрихкод";
        public const string UNKNOWNGOODS = "Неизвестный товар";
        /// <summary>
        /// Holds the FSRARID selection dialog while it is on screen. GetFSRARID sets it when
        /// pushing the dialog, clears it once a choice is made, and checks it to avoid opening a
        /// second dialog.
        /// </summary>
        private SelectFSRARIDDlg _selFSRARDlg;
        /// <summary>
        /// The four DELLOG_* codes are distinct (-1, 0, 1, 2), with -1 set apart from the
        /// non-negative choices, so a new code must not reuse any of these values.
        /// </summary>
        public const int DELLOG_NOTSELECT = -1;
        public const int DELLOG_CURRENT = 0;
        public const int DELLOG_SELECTED = 1;
        public const int DELLOG_ALL = 2;
        public const int MODEEVENTLOG_SELECT = 2;
        public const int MODEEVENTLOG_START = 3;
        private List<SmtBCParam> _barcodeWeigthPrefixs;
        private bool[] _additionalTypesWeightBC;

        //Потоки работ 
        private SmProcess[] _processes;

        // Режим мобильного термнала сбора данных
        public ModePage ModeDlg { get; set; }
        int _procIdx;

        //Реквизиты БД на телефоне
        public DBase DB { get; }

        /// <summary>
        /// Shared error slot. The server completion handlers and FinalGetDataSRV write to it
        /// instead of throwing, and GetLastExceptionMsg reads it back.
        /// </summary>
        public Exception LastException { get; set; }

        /// <summary>
        /// Assigned only by FinalGetDataSRV, from the first element of a server result.
        /// </summary>
        public bool IsDataReaded { get; set; }

#region Лицензия
        public Smt_Lic Lic { get; set; }
#endregion

        public EventHandler<SmtMessageIn> EventMessInHandler { get; set; }
        protected const int REQ_BARCODE_UNDEFINITE = 0;
        protected const int REQ_BARCODE_YES = 1;
        protected const int REQ_BARCODE_NOT = -1;
        /// <summary>
        /// With the three REQ_BARCODE_* constants this field is a tri-state. It starts at 0
        /// (undefined), so code can tell "not decided yet" apart from 1 or -1.
        /// </summary>
        protected int _reqBarCodeFromSrv = REQ_BARCODE_UNDEFINITE;

        public const string ERR_REFRESH = "Ошибка запроса версии в сетевом каталоге";

        /// <summary>
        /// _userData supplies the BdGUID that the parameterless SetGUIDBD stores.
        /// </summary>
        private RegisterUserData _userData;
        private RegisterUserData _userDataPrev;

        private ProcessTypes _workMode;

        private bool[] _rights;

        /// <summary>
        /// Character code 29 is the ASCII group separator control character.
        /// </summary>
        protected char MARK_1D = (char)29;

        private int sendedDocs;

        private bool isMeasReaded;
        private SmtMeasurement[] _measurements;

        /// <summary>
        /// The order of the steps matters. DB and Lic are assigned before LoadStoredData and
        /// CreateProcesses run, so both are already available to those calls.
        /// </summary>
        public MainModel(ModePage parentDlg)
        {
            ModeDlg = parentDlg;
            // Every SQLiteConn created in this class uses DB.DBPath, so the database object has to
            // exist before any helper is called.
            this.DB = new DBase();
            // the licence is read before any connection: the menus check it through IsRight
            Lic = License.GetLicData();

            LoadStoredData();

            CreateProcesses();
        }

        /// <summary>
        /// Walks LastException down its InnerException chain and keeps the last non-empty message,
        /// which is the deepest one. Example: an outer "load failed" wrapping "timeout", which
        /// wraps an exception with an empty message, yields "timeout". With no LastException the
        /// loop never runs and the result is an empty string.
        /// </summary>
        public string GetLastExceptionMsg()
        {
            Exception ex = LastException;
            string message = string.Empty;
            while (ex != null)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    message = ex.Message;
                }
                ex = ex.InnerException;
            }
            return message;
        }


        /// <summary>
        /// Reads the database identifier stored under the key DBID in STSysInfo.
        /// </summary>
        public string GetGUIDBD()
        {
            return this.FromSysInfo("DBID");
        }

        public void SetGUIDBD(string guid)
        {
            this.ToSysInfo("DBID", guid);
        }

        /// <summary>
        /// Stores the BdGUID of the current _userData. _userData must already be set, otherwise
        /// reading BdGUID throws.
        /// </summary>
        public void SetGUIDBD()
        {
            SetGUIDBD(this._userData.BdGUID);
        }

        /// <summary>
        /// Runs a single-value query on STSysInfo by parameter name and disposes the connection
        /// afterwards. The scalar is passed through SafeString.AvoidNull before it is returned.
        /// </summary>
        private string FromSysInfo(string parName)
        {
            string retVal = string.Empty;
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                retVal = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT ParamValue FROM STSysInfo WHERE ParamName = ?;", parName));
            }
            return retVal;
        }

        /// <summary>
        /// SQLite's INSERT OR REPLACE replaces a row only when the insert collides with a unique or
        /// primary key. With ParamName keyed that way, each name holds one value and a later call
        /// overwrites an earlier one.
        /// </summary>
        private void ToSysInfo(string parName, string value)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("INSERT OR REPLACE INTO STSysInfo (ParamName, ParamValue) values (?,?)",
                             parName, value);
            }
        }

        /// <summary>
        /// Shorthand for the two-argument check with a required service pack of 0.
        /// </summary>
        public bool IsValidZentemexVersion(string minVersion)
        {
            return IsValidZentemexVersion(minVersion, 0);
        }

        /// <summary>
        /// Compares the required version and service pack with SmVersion and ServPack from UserData
        /// through ServiceFunc.IsValidVersion. UserData must be loaded before any of the version
        /// gates below is evaluated.
        /// </summary>
        public bool IsValidZentemexVersion(string minVersion, int minServPack)
        {
            return ServiceFunc.IsValidVersion(minVersion, minServPack, this.UserData.SmVersion, this.UserData.ServPack);
        }
        /// <summary>
        /// True when the server is at version 1.43 or later according to the version check above.
        /// </summary>
        public bool IsCanLongBO()
        {
            return IsValidZentemexVersion("1.43");
        }

        /// <summary>
        /// Finds the article of a store unit by exact barcode. Unlike FromSysInfo, the scalar is
        /// returned without SafeString.AvoidNull, so callers have to handle a barcode that has no
        /// row.
        /// </summary>
        public string GetArticleByBarcodeBD(string barcode)
        {
            string article;
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                article = conn.ExecuteScalar<string>("SELECT Article FROM STStoreUnits WHERE BarCode = ?;", barcode);
            }
            return article;
        }

        /// <summary>
        /// Formatting is delegated to ServiceFunc together with the Legislation value from
        /// UserData, so the same price can render differently depending on that setting.
        /// </summary>
        public string ToPriceStr(decimal price)
        {
            return ServiceFunc.ToPriceStr(this.UserData.Legislation, price);
        }

        /// <summary>
        /// Rights is indexed by the numeric value of the enum. The length test makes an index past
        /// the end count as not granted instead of throwing. Example: with Rights of length 4, a
        /// right whose value is 6 returns false.
        /// </summary>
        public bool IsRight(SmtRights right)
        {
            if ((Rights.Length > (int)right) && Rights[(int)right])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check plus the licence. Lic.IsNotForbiddenProc(abbrev) is consulted only after the
        /// right itself is granted, because &amp;&amp; stops at the first false operand.
        /// </summary>
        public bool IsRight(SmtRights right, string abbrev)
        {
            if ((Rights.Length > (int)right) && Rights[(int)right] && Lic.IsNotForbiddenProc(abbrev))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With a null connection it opens its own, calls itself once with it and disposes it. With
        /// a caller's connection every DELETE runs on that connection, so the caller can wrap the
        /// whole clear-out in its own transaction. STSysInfo, STProdZone, STPriceType, STUserOp and
        /// STMessagesIn are not in the list, so the database identifier, the cached reference lists
        /// and the messages survive.
        /// </summary>
        public void DeleteBaseBD(SQLiteConn conn)
        {
            if (conn == null)
            {
                using (conn = new SQLiteConn(DB.DBPath))
                {
                    DeleteBaseBD(conn);
                }
            }
            else
            {
                conn.Execute("DELETE FROM STDocBase");
                conn.Execute("DELETE FROM STDocBaseSpec;");
                conn.Execute("DELETE FROM STStoreUnits;");
                conn.Execute("DELETE FROM STCard;");
                conn.Execute("DELETE FROM STDocPK;");
                conn.Execute("DELETE FROM STSpecPK;");
                conn.Execute("DELETE FROM STSpecTobaccoPK;");
                conn.Execute("DELETE FROM STProcDocPK;");
                conn.Execute("DELETE FROM STProcessInvZones;");
                conn.Execute("DELETE FROM STProcessUnitsPG;");
                conn.Execute("DELETE FROM STCardMatrix;");
                conn.Execute("DELETE FROM STCardProperties;");
                conn.Execute("delete from STPlanogramma");
                conn.Execute("delete from STPlanogrammaShelfs");
                conn.Execute("delete from STPlanogrammaUnits");
                conn.Execute("delete from STPlanogrammaZones");
                conn.Execute("DELETE FROM STLayout;");
            }
        }

        /// <summary>
        /// Fetches FSRARID entries from the server object named by BO. When the connection attempt
        /// fails, the handler gets this model as sender and null data. When the callback reports
        /// success but IsConnected is false, a message is shown first and the handler then gets two
        /// nulls.
        /// </summary>
        public void GetFSRARIDSRV(string BO, EventHandler<SmtFSRARID[]> getFSRARIDHandler)
        {
            SmtFSRARID[] fsrarids = null;
            // Base error text. The worker error's message and its inner message are appended to
            // it, each preceded by "\n\r".
            string errorMessage = "Ошибка запроса идентификаторов организаций в ФСРАР";
            this.TryConnectServer(true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        if (this.IsConnected)
                        {
                            ModalWorker.Run("Чтение идентификатора организации в ФСРАР с сервера приложений", null,
                                            delegate (object sndr, TaskWorkEventArgs<object, SmtFSRARID[]> ev)
                                            {
                                                ev.Sleep(500);
                                                // The first element of the returned array is cast
                                                // with as, so any type other than SmtFSRARID[]
                                                // yields a null result, which the completion treats
                                                // as a failure.
                                                object[] objs = TerminalNetConnector.ExecuteBO(BO, "GetFSRARID1", new Type[] { typeof(SmtFSRARID[]) });
                                                if (objs != null && objs.Length >= 0)
                                                {
                                                    ev.Result = objs[0] as SmtFSRARID[];
                                                }
                                            },
                                            delegate (object sndr, RunWorkerCompletedEventArgs<SmtFSRARID[]> ev)
                                            {
                                                try
                                                {
                                                    // An error, a null result and an empty array all
                                                    // count as failure here. Example: the server returns
                                                    // an empty array, so the base text is reported and
                                                    // the retry question follows.
                                                    if (ev.Error != null || ev.Result == null || ev.Result.Length == 0)
                                                    {
                                                        if (ev.Error != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.Message;
                                                        }
                                                        if (ev.Error != null && ev.Error.InnerException != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.InnerException.Message;
                                                        }

                                                        // The retry question appears only after the error
                                                        // report is dismissed. Choosing Yes restarts the
                                                        // whole request, including TryConnectServer.
                                                        ErrorHandler.Report(new Exception(errorMessage),
                                                                            delegate (object sndr2, DialogResult ev2)
                                                                            {
                                                                                MessageBox.Show("Повторить чтение идентификаторов организаций в ФСРАР с сервера?",
                                                                                                "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, delegate (object sndr1, DialogResult ev1)
                                                                                                {
                                                                                                    if (ev1 == DialogResult.Yes)
                                                                                                    {
                                                                                                        GetFSRARIDSRV(BO, getFSRARIDHandler);
                                                                                                    }
                                                                                                });
                                                                            });
                                                    }
                                                    else
                                                    {
                                                        if (ev.Result != null)
                                                        {
                                                            fsrarids = ev.Result;
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    this.LastException = e;
                                                }
                                                finally
                                                {
                                                    // Runs in finally, so the handler receives ev.Result
                                                    // after success and failure alike. If the user chose
                                                    // to retry, it is called again when the new request
                                                    // completes.
                                                    getFSRARIDHandler(sndr, ev.Result);
                                                }
                                            });
                        }
                        else
                        {
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно считать идентификатор организации в ФСРАР с сервера",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand, delegate (object sndr1, DialogResult ev1)
                                            {
                                                getFSRARIDHandler(null, null);
                                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions raised while starting the worker or showing the message are
                        // wrapped, with the base text as message and the original as inner
                        // exception, and then reported.
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }
                }
                else
                {
                    getFSRARIDHandler(this, null);
                }
            });
        }

        /// <summary>
        /// Turns the FSRARID list into a two-element string array for onGetHandler. Element 0 holds
        /// an error text and element 1 the chosen identifier.
        /// </summary>
        public void GetFSRARID(ContentPage parent, string BO, EventHandler<string[]> onGetHandler)
        {
            GetFSRARIDSRV(BO, (object sender, SmtFSRARID[] fsrars) =>
            {
                // With no entries, the error text names the storage location from UserData.LocName
                // and the identifier is left empty.
                if (fsrars == null || fsrars.Length == 0)
                {
                    string errStr = string.Format("Для места хранения \"{0}\" отсутствует идентификатор организации в ФСРАР.", this.UserData.LocName);
                    onGetHandler(null, new string[2] { errStr, string.Empty });
                    return;
                }

                string fsrarid = string.Empty;

                // While a dialog is already shown, no second one is opened, and the handler is
                // called at once with two empty strings.
                if (this._selFSRARDlg == null)
                {
                    // The selection callback closes the modal page and clears _selFSRARDlg so a
                    // later call can open a new dialog. Only then does it report the chosen
                    // identifier.
                    this._selFSRARDlg = new SelectFSRARIDDlg(fsrars, (object sndr, string fsrar) =>
                    {
                        fsrarid = fsrar;
                        parent.Navigation.PopModalAsync();
                        _selFSRARDlg = null;

                        onGetHandler(null, new string[2] { string.Empty, fsrarid });
                    });

                    // PushModalAsync is not awaited. The result reaches the caller only through
                    // the dialog's callback.
                    parent.Navigation.PushModalAsync(_selFSRARDlg);
                } else
                    onGetHandler(null, new string[2] { string.Empty, fsrarid });
            });
        }

        /// <summary>
        /// Same flow as GetFSRARIDSRV, with three differences: a progress dialog, the location id
        /// from UserData as the request argument, and caching of the result in STProdZone before
        /// the handler is called.
        /// </summary>
        public void GetProdZonesSRV(string BO, EventHandler<SmtProductZone[]> getProdZonesHandler)
        {
            SmtProductZone[] zones = null;
            string errorMessage = "Ошибка запроса зон производства(цехов)";
            this.TryConnectServer(true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        if (this.IsConnected)
                        {
                            ModalWorker.RunProgress("Чтение зон производства(цехов) с сервера приложений", this.UserData.LocationId,
                                            delegate (object sndr, TaskWorkEventArgs<int, object[], ModalWorkerProgress> ev)
                                            {
                                                // Progress goes from 0 of 1 before the server call
                                                // to 1 of 1 after it, with a 100 ms pause after each
                                                // report.
                                                ModalWorkerProgress prg = new ModalWorkerProgress("");
                                                prg.CurValue = 0;
                                                prg.MaxValue = 1;
                                                ev.ReportProgress(prg);
                                                ev.Sleep(100);
                                                // ev.Result receives the raw object array. zones is
                                                // also taken from element 0 here, and the completion
                                                // reads element 0 again.
                                                object[] objs = ev.Result = TerminalNetConnector.ExecuteBO(BO, "GetProductZones", new Type[] { typeof(SmtProductZone[]), typeof(string) }, this.UserData.LocationId);
                                                if (objs != null && objs.Length >= 0)
                                                {
                                                    zones = objs[0] as SmtProductZone[];
                                                }
                                                prg.CurValue = 1;
                                                ev.ReportProgress(prg);
                                                ev.Sleep(100);
                                            },
                                            delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                                            {
                                                try
                                                {
                                                    // Unlike the FSRARID request, an empty array is not
                                                    // a failure here. The else branch reads element 0
                                                    // only when the array has items.
                                                    if (ev.Error != null || ev.Result == null)
                                                    {
                                                        if (ev.Error != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.Message;
                                                        }
                                                        if (ev.Error != null && ev.Error.InnerException != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.InnerException.Message;
                                                        }

                                                        ErrorHandler.Report(new Exception(errorMessage),
                                                                            delegate (object sndr2, DialogResult ev2)
                                                                            {
                                                                                MessageBox.Show("Повторить чтение зон производства(цехов) с сервера?",
                                                                                                "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, delegate (object sndr1, DialogResult ev1)
                                                                                                {
                                                                                                    if (ev1 == DialogResult.Yes)
                                                                                                    {
                                                                                                        GetProdZonesSRV(BO, getProdZonesHandler);
                                                                                                    }
                                                                                                });
                                                                            });
                                                    }
                                                    else
                                                    {
                                                        if (ev.Result != null && ev.Result.Length != 0)
                                                        {
                                                            zones = ev.Result[0] as SmtProductZone[];
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    this.LastException = e;
                                                }
                                                finally
                                                {
                                                    // Caching runs before the handler, so a handler that
                                                    // reads STProdZone sees the new rows. A null or
                                                    // empty zones array leaves the table as it was.
                                                    InserProdZonesBD(zones);
                                                    getProdZonesHandler(sndr, zones);
                                                }
                                            });
                        }
                        else
                        {
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно считать зоны производства(цеха) с сервера",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand, delegate (object sndr1, DialogResult ev1)
                                            {
                                                getProdZonesHandler(null, null);
                                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }
                }
                else
                {
                    getProdZonesHandler(this, null);
                }
            });
        }

        /// <summary>
        /// Replaces the cached zones only when data arrived. The DELETE runs before
        /// BeginTransaction, so it is outside the transaction that batches the inserts.
        /// SqlText.Format builds each statement, using the U and S specifiers for ID and Title.
        /// </summary>
        private void InserProdZonesBD(SmtProductZone[] zones)
        {
            if (zones != null && zones.Length > 0)
            {
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    conn.Execute("DELETE FROM STProdZone;");
                    conn.BeginTransaction();
                    try
                    {
                        foreach (SmtProductZone zone in zones)
                        {
                            conn.Execute(SqlText.Format("INSERT OR REPLACE INTO STProdZone (ID, Title) values ({0:U},{1:S});",
                                                        zone.ZoneId, zone.ZoneName));
                        }
                        conn.Commit();
                    }
                    finally
                    {
                        conn.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// Completion step for data downloads: it sets IsDataReaded or LastException from ev.Result
        /// and then calls getDataCompletedHandler. A null Result stores errorMessage, and an empty
        /// Result stores a fixed message about the article list. Otherwise element 0 goes through
        /// Convert.ToBoolean. Example: {true} sets IsDataReaded to true and leaves LastException
        /// untouched, while {"False"} sets it to false and stores errorMessage.
        /// </summary>
        public void FinalGetDataSRV(object sndr, RunWorkerCompletedEventArgs<object[]> ev, EventHandler getDataCompletedHandler,
                                    string errorMessage)
        {
            try
            {
                if (ev.Result == null)
                {
                    this.LastException = new Exception(errorMessage);
                }
                else
                {
                    if (ev.Result.Length == 0)
                    {
                        this.LastException = new Exception("Список артикулов в задании пуст.");
                    }
                    else
                    {
                        this.IsDataReaded = Convert.ToBoolean(ev.Result[0]);

                        if (!this.IsDataReaded)
                            this.LastException = new Exception(errorMessage);
                    }
                }
                // A return inside try still runs finally, so the handler is called on every path.
                // That includes a Convert.ToBoolean exception, which the catch stores in
                // LastException first.
                return;
            }
            catch (Exception ex)
            {
                this.LastException = ex;
            }
            finally
            {
                getDataCompletedHandler(sndr, ev);
            }

        }

        /// <summary>
        /// Reports ev.Error only when it carries a non-empty message. Either way the optional
        /// handler is then called with a null sender and null data, so the caller continues the
        /// same way on both paths.
        /// </summary>
        public void ShowSrvError(RunWorkerCompletedEventArgs<object[]> ev, EventHandler<object[]> getArtCompletedHandler = null)
        {
            if ((ev.Error != null) && (!String.IsNullOrEmpty(ev.Error.Message)))
            {
                ErrorHandler.Report(ev.Error);

                getArtCompletedHandler?.Invoke(null, null);
            }
            else
            {
                getArtCompletedHandler?.Invoke(null, null);
            }
        }

        /// <summary>
        /// Same flow as GetProdZonesSRV, reading price types for the location and caching them in
        /// STPriceType.
        /// </summary>
        public void GetPriceTypesSRV(string BO, EventHandler<SmtPriceType[]> getPriceTypesHandler)
        {
            SmtPriceType[] priceTypes = null;
            string errorMessage = "Ошибка запроса видов цен";
            this.TryConnectServer(true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        if (this.IsConnected)
                        {
                            ModalWorker.RunProgress("Чтение видов цен с сервера приложений", this.UserData.LocationId,
                                            delegate (object sndr, TaskWorkEventArgs<int, object[], ModalWorkerProgress> ev)
                                            {
                                                ModalWorkerProgress prg = new ModalWorkerProgress("");
                                                prg.CurValue = 0;
                                                prg.MaxValue = 1;
                                                ev.ReportProgress(prg);
                                                ev.Sleep(100);
                                                object[] objs = ev.Result = TerminalNetConnector.ExecuteBO(BO, "GetPriceTypes", new Type[] { typeof(SmtPriceType[]), typeof(string) }, this.UserData.LocationId);
                                                if (objs != null && objs.Length >= 0)
                                                {
                                                    priceTypes = objs[0] as SmtPriceType[];
                                                }
                                                prg.CurValue = 1;
                                                ev.ReportProgress(prg);
                                                ev.Sleep(100);
                                            },
                                            delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                                            {
                                                try
                                                {
                                                    if (ev.Error != null || ev.Result == null)
                                                    {
                                                        if (ev.Error != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.Message;
                                                        }
                                                        if (ev.Error != null && ev.Error.InnerException != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.InnerException.Message;
                                                        }

                                                        ErrorHandler.Report(new Exception(errorMessage),
                                                                            delegate (object sndr2, DialogResult ev2)
                                                                            {
                                                                                MessageBox.Show("Повторить чтение видов цен с сервера?",
                                                                                                "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, delegate (object sndr1, DialogResult ev1)
                                                                                                {
                                                                                                    if (ev1 == DialogResult.Yes)
                                                                                                    {
                                                                                                        GetPriceTypesSRV(BO, getPriceTypesHandler);
                                                                                                    }
                                                                                                });
                                                                            });
                                                    }
                                                    else
                                                    {
                                                        if (ev.Result != null && ev.Result.Length != 0)
                                                        {
                                                            priceTypes = ev.Result[0] as SmtPriceType[];
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    this.LastException = e;
                                                }
                                                finally
                                                {
                                                    // The cache is written before the handler runs. A
                                                    // null or empty priceTypes array keeps the rows
                                                    // already stored.
                                                    InserPriceTypesBD(priceTypes);
                                                    getPriceTypesHandler(sndr, priceTypes);
                                                }
                                            });
                        }
                        else
                        {
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно считать виды цен с сервера",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand, delegate (object sndr1, DialogResult ev1)
                                            {
                                                getPriceTypesHandler(null, null);
                                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }
                }
                else
                {
                    getPriceTypesHandler(this, null);
                }
            });
        }

        /// <summary>
        /// Same pattern as InserProdZonesBD: the old rows are deleted only when data arrived, then
        /// ID and Name are inserted inside a transaction.
        /// </summary>
        private void InserPriceTypesBD(SmtPriceType[] priceTypes)
        {
            if (priceTypes != null && priceTypes.Length > 0)
            {
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    conn.Execute("DELETE FROM STPriceType;");
                    conn.BeginTransaction();
                    try
                    {
                        foreach (SmtPriceType priceType in priceTypes)
                        {
                            conn.Execute(SqlText.Format("INSERT OR REPLACE INTO STPriceType (ID, Name) values ({0:U},{1:S});",
                                                       priceType.ID, priceType.Name));
                        }
                        conn.Commit();
                    }
                    finally
                    {
                        conn.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// Groups unread messages in STMessagesIn by employee. IsReaded is compared with the text
        /// 'FALSE', rows without Employee are left out, and each group yields its latest
        /// MessageTime and message count. The aliases MaxMessageTime and CountUnreaded are the
        /// column names the query returns for mapping onto Smt_Employe.
        /// </summary>
        public List<Smt_Employe> GetStaffNotSendedMess()
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                return conn.Query<Smt_Employe>("SELECT Employee, Max(MessageTime) as MaxMessageTime, Count(MessageTime) as CountUnreaded  " +
                                             "FROM STMessagesIn WHERE IsReaded = 'FALSE' and Employee is not null group by Employee");
            }
        }

        /// <summary>
        /// Fire and forget: Task.Run queues the work and this method returns at once, with no
        /// success or failure reported back to the caller.
        /// </summary>
        public void SaveToTerminalLog(int eventType, string commentary)
        {
            Task.Run(() =>
            {
                SaveToTerminalLogEvent(eventType, commentary);
            });
        }

        /// <summary>
        /// Sends only to servers at version 1.46 or later. The location id, event type and
        /// commentary travel as one object array of three items. The empty catch swallows every
        /// exception, including one from the version check, so a logging failure never reaches the
        /// caller.
        /// </summary>
        private void SaveToTerminalLogEvent(int eventType, string commentary)
        {
            try
            {
                if (IsValidZentemexVersion("1.46"))
                {
                    object[] objAssGUID = new object[3] { UserData.LocationId, eventType, commentary };
                    TerminalNetConnector.ExecuteBO("TerminalBO", "SaveToTerminalLog", false, new Type[] { typeof(object) }, objAssGUID);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The version gate comes before any connection attempt: below 1.46 the handler gets two
        /// nulls at once. Otherwise the flow matches GetPriceTypesSRV, without a location argument,
        /// and caches into STUserOp.
        /// </summary>
        public void GetUserOperationsSRV(string BO, EventHandler<SmtUserOp[]> getUserOpsHandler)
        {
            if (!IsValidZentemexVersion("1.46"))
            {
                getUserOpsHandler(null, null);
                return;
            }
            SmtUserOp[] userOperations = null;
            string errorMessage = "Ошибка запроса пользовательских операций";
            this.TryConnectServer(true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        if (this.IsConnected)
                        {
                            ModalWorker.RunProgress("Чтение пользовательских операций с сервера приложений", null,
                                            delegate (object sndr, TaskWorkEventArgs<object, object[], ModalWorkerProgress> ev)
                                            {
                                                ModalWorkerProgress prg = new ModalWorkerProgress("");
                                                prg.CurValue = 0;
                                                prg.MaxValue = 1;
                                                ev.ReportProgress(prg);
                                                ev.Sleep(100);
                                                // Unlike the zone and price requests, no argument
                                                // follows the type list here.
                                                object[] objs = ev.Result = TerminalNetConnector.ExecuteBO(BO, "GetUserOperations", new Type[] { typeof(SmtUserOp[]), typeof(string) });
                                                if (objs != null && objs.Length >= 0)
                                                {
                                                    userOperations = objs[0] as SmtUserOp[];
                                                }
                                                prg.CurValue = 1;
                                                ev.ReportProgress(prg);
                                                ev.Sleep(100);
                                            },
                                            delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                                            {
                                                try
                                                {
                                                    if (ev.Error != null || ev.Result == null)
                                                    {
                                                        if (ev.Error != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.Message;
                                                        }
                                                        if (ev.Error != null && ev.Error.InnerException != null)
                                                        {
                                                            errorMessage = errorMessage + "\n\r" + ev.Error.InnerException.Message;
                                                        }

                                                        ErrorHandler.Report(new Exception(errorMessage),
                                                                            delegate (object sndr2, DialogResult ev2)
                                                                            {
                                                                                MessageBox.Show("Повторить чтение пользовательских операций с сервера?",
                                                                                                "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, delegate (object sndr1, DialogResult ev1)
                                                                                                {
                                                                                                    if (ev1 == DialogResult.Yes)
                                                                                                    {
                                                                                                        GetUserOperationsSRV(BO, getUserOpsHandler);
                                                                                                    }
                                                                                                });
                                                                            });
                                                    }
                                                    else
                                                    {
                                                        if (ev.Result != null && ev.Result.Length != 0)
                                                        {
                                                            userOperations = ev.Result[0] as SmtUserOp[];
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    this.LastException = e;
                                                }
                                                finally
                                                {
                                                    // Runs even when the request failed; with null
                                                    // userOperations the cached STUserOp rows are kept.
                                                    if (userOperations != null)
                                                        InsertUserOperationsBD(userOperations);
                                                    getUserOpsHandler(sndr, userOperations);
                                                }
                                            });
                        }
                        else
                        {
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно считать пользовательские операции с сервера",
                                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand, delegate (object sndr1, DialogResult ev1)
                                            {
                                                getUserOpsHandler(null, null);
                                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }
                }
                else
                {
                    getUserOpsHandler(this, null);
                }
            });
        }

        /// <summary>
        /// Public and without a null check, so userOps must not be null; foreach over null throws.
        /// GetUserOperationsSRV checks this before calling. The DELETE runs even for an empty
        /// array, so an empty server list clears the cached operations, unlike InserProdZonesBD and
        /// InserPriceTypesBD.
        /// </summary>
        public void InsertUserOperationsBD(SmtUserOp[] userOps)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STUserOp;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtUserOp userOp in userOps)
                    {
                        // Entries with ID -1 or an empty Title are skipped. Example: of {5,
                        // "Recount"}, {-1, "X"} and {7, ""}, only the first is stored.
                        if (userOp.ID != -1 && !String.IsNullOrEmpty(userOp.Title))
                        {
                            conn.Execute(SqlText.Format("INSERT OR REPLACE INTO STUserOp (ID, Title, SysOp) values ({0:U},{1:S},{2:U});",
                                                        userOp.ID, userOp.Title, userOp.SysOp));
                        }
                    }
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        private const string _TEMP = "TEMP";
        private List<byte> _fileBody;

        private const char versDivader = '_';
        private const string fileNameHeaderPart = "DraneRex";

        /// <summary>
        /// Returns every STCardProperties row for the article, matched exactly through the bound
        /// parameter.
        /// </summary>
        public List<Smt_Props> GetProps(string article)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "SELECT * from STCardProperties where Article = ?";
                return conn.Query<Smt_Props>(sql, article);
            }
        }

        /// <summary>
        /// Only the first matching STLayout row is used, and without ORDER BY SQLite does not
        /// define which row comes first when an article has several. A null or empty result gives
        /// an empty string.
        /// </summary>
        public string GetLayout(string article)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "SELECT Description from STLayout where Article = ?";
                var l = conn.Query<Smt_Layout>(sql, article);
                if (l != null && l.Count > 0)
                    return l[0].Description;

                return string.Empty;
            }
        }

        /// <summary>
        /// From version 1.48 the printer is PriceTsdPrinter, or an empty string when none is set.
        /// Older servers fall back to the default network printer from UserSettings.PCTR.
        /// </summary>
        public string GetPricePrinter()
        {
            if (IsValidZentemexVersion("1.48"))
            {
                if (PriceTsdPrinter == null)
                    return string.Empty;
                else
                    return PriceTsdPrinter.FullName;
            }
            else
            {
                return UserSettings.PCTR.GetDefaultNetPrinter();
            }
        }
    }
}
