/*
 * Loads storage locations, units of measure, packing lists and planogram data from the application
 * server through TerminalNetConnector, and mirrors them into the local SQLite database at
 * DB.DBPath. The asynchronous methods wrap a synchronous server call in ModalWorker.Run: the work
 * delegate makes the call, the completion delegate records or reports errors, and the caller's
 * handler gets the result, or null or false on failure. These methods share model state.
 * IsDataReaded is cleared before a read and set by the work delegate. LastException is cleared and
 * then filled. Measurements caches the unit list. A scanned packing list is checked against
 * STProcDocPK, fetched, stored in three tables, shown in PKDlg, and linked to the process only
 * when the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex
{
    public partial class MainModel
    {
        #region Местоположения
        /// <summary>
        /// Получить ООО ФСРАР для данного места хранения
        /// </summary>
        /// <param name="BO"></param>
        /// <param name="locId"></param>
        /// <param name="getLocationHandler"></param>
        public void GetLocationSRV(string BO, int locId, EventHandler<bool> getLocationHandler)
        {
            // loc stays null unless the completion delegate gets a result; the finally block uses
            // it both to decide on the database write and to pick the boolean passed to the
            // handler.
            SmtLocation loc = null;
            // The completion delegate appends error text to this local, and each retry calls
            // GetLocationSRV again, so every attempt starts from the bare message.
            string errorMessage = "Ошибка чтения данных места хранения";

            // The connection is attempted first; if it fails, no worker is started and the handler
            // receives false straight away.
            TryConnectServer(true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        // IsConnected is checked again after the callback reported success; if it
                        // is false, the user sees a message and the handler gets false only once
                        // that message is closed.
                        if(IsConnected)
                        {
                            ModalWorker.Run("Чтение данных места хранения", null,
                                delegate (object sndr, TaskWorkEventArgs<object, SmtLocation> ev)
                                {
                                    ev.Sleep(500);
                                    
                                    // Calls the "GetLocationById" web method on the given business
                                    // object with locId and expects a single SmtLocation in the
                                    // result array.
                                    var res = TerminalNetConnector.ExecuteBO(BO, "GetLocationById", new Type[] { typeof(SmtLocation) }, locId);
                                    
                                    // Only the first element is used; if it is not an SmtLocation,
                                    // the as cast leaves Result null, and the completion delegate
                                    // treats that as a failed read.
                                    if(res != null && res.Length >= 0 && res[0] != null)
                                    {
                                        ev.Result = res[0] as SmtLocation;
                                    }
                                },
                                delegate (object sndr, RunWorkerCompletedEventArgs<SmtLocation> ev)
                                {
                                    try
                                    {
                                        // A null result with no error also counts as a failure, so
                                        // the user is offered a retry even when the server simply
                                        // returned nothing.
                                        if (ev.Error != null || ev.Result == null)
                                        {

                                            if (ev.Error != null)
                                            {
                                                // The worker error and its inner exception, if any,
                                                // are appended to the message, each on a new line.
                                                errorMessage += "\n\r" + ev.Error.Message;
                                            }

                                            if (ev.Error != null && ev.Error.InnerException != null)
                                            {
                                                errorMessage += "\n\r" + ev.Error.InnerException.Message;
                                            }

                                            // Answering Yes starts a fresh GetLocationSRV with the
                                            // same arguments, connection attempt included. The
                                            // finally block below still invokes getLocationHandler
                                            // with false for this attempt, so an accepted retry
                                            // leads to a further invocation of the same handler.
                                            ErrorHandler.Report(new Exception(errorMessage), delegate (object sndr2, DialogResult ev2)
                                            {
                                                MessageBox.Show("Повторить чтение данных места хранения с сервера?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    delegate (object sndr1, DialogResult ev1)
                                                    {
                                                        if (ev1 == DialogResult.Yes)
                                                        {
                                                            GetLocationSRV(BO, locId, getLocationHandler);
                                                        }
                                                    }
                                                    );
                                            }
                                            );
                                        }
                                        else if (ev.Result != null)
                                        {
                                            loc = ev.Result;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Exceptions raised while handling the result are only
                                        // stored in LastException, not reported, and the finally
                                        // block still notifies the caller.
                                        LastException = e;
                                    }
                                    finally
                                    {
                                        if (loc != null)
                                        {
                                            // Only a location that was actually read is written
                                            // through InsertLocationsBD, and this happens before
                                            // the handler runs, so the row is already stored when
                                            // the caller is told of success.
                                            InsertLocationsBD(new SmtLocation[] { loc });
                                        }

                                        // The handler receives the worker's sender and true
                                        // exactly when a location was obtained.
                                        getLocationHandler.Invoke(sndr, loc != null);
                                    }



                                });
                        }
                        else
                        {
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно считать идентификатор организации в ФСРАР с сервера", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                delegate (object sndr, DialogResult ev)
                                {
                                    getLocationHandler.Invoke(null, false);
                                });
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception thrown while starting the worker is reported with
                        // errorMessage as context; on this path the handler is never invoked.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    // A failed connection is reported to the handler as false, with this model as
                    // the sender.
                    getLocationHandler.Invoke(this, false);
                }
            });
        }
        /// <summary>
        /// Получить все места хранения из локальной БД
        /// </summary>
        /// <param name="isNotNegative">выбирать только положительные ID Мест хранения</param>
        /// <returns></returns>
        public List<Smt_Location> GetLocationsDB(bool isNotNegative)
        {


            // Each call opens its own connection, and the using block disposes it before the list
            // is returned.
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // DISTINCT removes duplicate rows from STStoreLocations.
                string select = "SELECT DISTINCT ID, Name, IDClass, LocType, ParentLoc FROM STStoreLocations";
                // The filter keeps ID 0 as well as positive IDs; for example, IDs -1, 0 and 5
                // yield 0 and 5.
                if (isNotNegative) select += " WHERE ID >=0";

                // Columns are mapped onto Smt_Location by name; an empty table yields whatever
                // empty result Query returns.
                return db.Query<Smt_Location>(select);


            }


        }

        #endregion

        #region Единицы измерения

        /// <summary>
        /// Cached unit-of-measure list read by IsMeaseFract and replaced by GetMeasurementsSRVBO;
        /// the private setter keeps replacement inside MainModel.
        /// </summary>
        public SmtMeasurement[] Measurements
        {
            get
            {
                // The database is read only on the first access while no list is set. That read's
                // result is stored, so if it comes back null, every later access
                // returns null until the server load assigns the list.
                if (_measurements == null && !isMeasReaded)
                { isMeasReaded = true; _measurements = SelectMeasurementBD(); }
                return _measurements;
            }
            private set
            {
                // The setter leaves isMeasReaded unchanged; once a server load has assigned a
                // non-null list, the getter returns it without touching the database.
                _measurements = value;
            }
        }

        /// <summary>
        /// записать в локальную БД данные справочника ЕИ
        /// </summary>
        /// <param name="measurements"></param>
        /// <param name="isClear"></param>
        private void InsertMeasurementBD(SmtMeasurement[] measurements, bool isClear)
        {
            // Writes the unit list into STMeasurement, optionally emptying the table first.
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // The delete runs before BeginTransaction, so it is not part of the transaction;
                // if an insert later fails, the table is left empty.
                if (isClear)
                    db.Execute("DELETE FROM STMeasurement;");

                // All inserts share one transaction, so a failure part-way does not leave half of
                // the list committed.
                db.BeginTransaction();

                try
                {
                    if (measurements != null && measurements.Length > 0)
                    {
                        foreach (SmtMeasurement meas in measurements)
                        {
                            // INSERT OR REPLACE overwrites a row that clashes with an existing
                            // unique key instead of failing the batch. MesType is stored as its
                            // integer value.
                            db.Execute(
                                SqlText.Format("INSERT OR REPLACE INTO STMeasurement (ID, Name, Abbrev, Prec, MesType, UnitName, IDParent, RateParent, BaseType, Code, CodeISO) " +
                                "values ({0:U},{1:S},{2:S},{3:U},{4:U},{5:S},{6:U},{7:N},{8:U},{9:S},{10:S});",
                                                meas.Id, meas.Name, meas.Abbrev, meas.Prec, Convert.ToInt32(meas.MesType), meas.UnitName, meas.IdParent, meas.RateParent, meas.BaseType, meas.Code, meas.CodeISO));
                        }
                    }

                    // The commit is reached only when every insert succeeded; an empty or null
                    // array commits nothing.
                    db.Commit();
                }
                finally
                {
                    // Rollback runs in finally on every path: after a successful Commit it follows
                    // the commit, and after an exception it is what discards the uncommitted
                    // inserts.
                    db.Rollback();
                }
            }
        }

        /// <summary>
        /// записать в локальную БД данные справочника ЕИ
        /// </summary>
        /// <param name="measurements"></param>
        private void InsertMeasurementBD(SmtMeasurement[] measurements)
        {
            // This overload keeps existing rows and only adds or replaces rows.
            InsertMeasurementBD(measurements, false);
        }

        /// <summary>
        /// Читает содержимое таблици справочника ЕИ из БД
        /// </summary>
        /// <returns></returns>
        private SmtMeasurement[] SelectMeasurementBD()
        {
            // The result stays null when the table is empty, so callers see null rather than an
            // empty array.
            SmtMeasurement[] measurement = null;
            try
            {
                using (var db = new SQLiteConn(DB.DBPath))
                {
                    string query = "SELECT * FROM STMeasurement";

                    // Rows are read as Smt_Measurement and then converted one by one with
                    // ToSmtMeas into the array that callers use.
                    var mesData = db.Query<Smt_Measurement>(query);

                    if (mesData != null && mesData.Count > 0)
                    {
                        measurement = new SmtMeasurement[mesData.Count];

                        for (int i = 0; i < mesData.Count; i++) measurement[i] = mesData[i].ToSmtMeas();
                    }
                }

                return measurement;
            }
            catch (Exception)  
            {
                // Any failure, including a missing table, yields null; because the Measurements
                // getter sets isMeasReaded before calling this, the read is not attempted again.
                return null;
            }

        }

        /// <summary>
        /// Получить данные с сервера  по таблице Единиц измерения с сервера WEB API
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="getMeasurementCompletedHandler"></param>
        public void GetMeasurementsSRV(string typeBO, EventHandler<SmtMeasurement[]> getMeasurementCompletedHandler)
        {

            // IsDataReaded is cleared before the worker starts; in the completion delegate, a
            // value that is still false turns into LastException.
            IsDataReaded = false;
            var errorMessage = "Ошибка чтения единиц измерения с сервера приложений";
            // Clearing LastException here means a stale error from an earlier call is not mistaken
            // for this call's result.
            LastException = null;

            try
            {
                ModalWorker.Run("Чтение справочника единиц измерения", null,
                    delegate (object sndr, TaskWorkEventArgs<object[], object[]> ev)
                    {
                        // The synchronous load runs on the worker; besides returning the raw
                        // result array, it replaces Measurements and rewrites STMeasurement.
                        ev.Result = GetMeasurementsSRVBO();
                    },
                    delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                    {
                        try
                        {
                            // The read's outcome is judged only by IsDataReaded, not by ev.Error
                            // or by the returned array.
                            if (!IsDataReaded) LastException = new Exception(errorMessage);
                        }
                        catch (Exception e)
                        {
                            LastException = e;
                        }
                        finally
                        {
                            SmtMeasurement[] measurement = null;
                            // The unit array is element 0 of the returned result; the handler gets
                            // null when the load returned null, the array was empty, or element 0
                            // was not a SmtMeasurement[].
                            if (ev.Result != null && ev.Result.Count() > 0 && ev.Result[0] != null) measurement = ev.Result[0] as SmtMeasurement[];

                            // The handler is invoked in finally, so the caller is notified even
                            // when the completion logic throws.
                            getMeasurementCompletedHandler.Invoke(this, measurement);
                        }

                    });
            }
            catch (Exception e)
            {
                // Only exceptions thrown while starting the worker reach this report; the handler
                // is not invoked on this path.
                ErrorHandler.Report(new Exception(errorMessage, e));
            }

        }
        /// <summary>
        /// Получить данные с сервера  по таблице Единиц измерения с сервера WEB API
        /// </summary>
        public object[] GetMeasurementsSRVBO()
        {
            // определение массива типов возвращаемых результатов веб-метода
            Type[] types = new Type[] { typeof(SmtMeasurement[]) };
            //загрузка данных Единиц измерения с сервера
            var res = TerminalNetConnector.ExecuteLongBO("TerminalBO", "GetMeasures", types);

            // The cache and table are touched only when element 0 is non-null; otherwise the
            // method returns null and leaves both unchanged.
            if (res != null && res.Count() > 0 && res[0] != null)
            {
                // The cache is replaced before the database write, so the in-memory list is
                // current even if the insert throws; if element 0 is not a SmtMeasurement[], the
                // cache becomes null.
                Measurements = res[0] as SmtMeasurement[];
                // isClear true empties STMeasurement first, so the local table ends up holding
                // exactly the server list; a null list empties it completely.
                InsertMeasurementBD(Measurements, true);

                // The full result array is returned so that GetMeasurementsSRV can take element 0
                // itself.
                return res;
            }
            return null;
        }

        /// <summary>
        /// Признак того, что указанная ЕИ дробная
        /// </summary>
        /// <param name="measureId">ID единиц измерения</param>
        /// <param name="prec">Точность округления</param>
        /// <param name="name">Краткое наименование ЕИ</param>
        /// <returns></returns>
        public bool IsMeaseFract(int measureId, out int prec, out string name)
        {
            // The out values default to precision 0 and an empty name for every path that does not
            // find a unit.
            prec = 0;
            name = string.Empty;

            if (Measurements != null)
            {
                // SingleOrDefault throws InvalidOperationException if two cached units share the
                // same Id.
                var meas = Measurements.SingleOrDefault(x => x.Id == measureId);

                if (meas != null)
                {
                    name = meas.Abbrev;
                    prec = meas.Prec;
                    // A unit counts as fractional exactly when its Prec is negative: Prec -3
                    // returns true with prec -3, while Prec 0 or 2 returns false.
                    return prec < 0;
                }

                // An Id missing from a loaded list is treated as non-fractional, with prec 0 and
                // an empty name.
                return false;
            }
            else
                // чтобы можно было моключить авторизацию без подключения к серверу (если Measurements == null)
                if (measureId == 1)
            {
                // Without any unit list, Id 1 gets precision -3 and counts as fractional, while
                // its name stays empty; every other Id returns false.
                prec = -3;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Признак того, что указанная ЕИ дробная
        /// </summary>
        /// <param name="measureId">ID единиц измерения</param>
        /// <returns></returns>
        public bool IsMeaseFract(int measureId)
        {
            // Overload for callers that only need the flag; the precision and name are discarded.
            int prec = 0;
            string name = string.Empty;
            return IsMeaseFract(measureId, out prec, out name);

        }

        #endregion

        #region Процессы

        /// <summary>
        /// Чтение и проверка Пакинг листа по заданному шкабркоду с сервера 
        /// </summary>
        /// <param name="parentDlg"></param>
        /// <param name="typeBO"></param>
        /// <param name="barcode"></param>
        /// <param name="procID"></param>
        /// <param name="procType"></param>
        /// <param name="getPKCompletedHandler"></param>
        public void GetAndCheckPKSRV(VisualElement parentDlg, string typeBO, string barcode, string procID, string procType, EventHandler<SmtDocPK> getPKCompletedHandler)
        {
            // удаляем PK|
            var pkGuid = barcode.Substring(3);

            // Надо проверить, не присутствовал ли данный документ уже в процессе на проверяемом устройстве
            if (IsPersistPKProcBD(pkGuid, procID, procType))
            {
                // The packing list is already linked to this process, so the user is warned and
                // the server is not contacted. This check only finds a previous scan when the
                // server's docPK.ID, which is what AddProcDocPK stores, equals the barcode text
                // after its first three characters.
                MessageBox.Show($"Упаковочный лист {pkGuid} уже присутствует в процессе!", "Внимание!",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);

                // The caller gets a null document, which is the same signal used for cancel and
                // failure below.
                getPKCompletedHandler.Invoke(null, null);
                return;
            }

            // Получить данные ПЛ для GUID Штрих-кода с сервера
            GetPKSRV(typeBO, barcode, delegate (object sndr, Tuple<SmtDocPK, SmtCardRecord[]> docPKData)
            {
                // проверить, если присутствуют необходимо блокирующие документы
                if (docPKData != null && docPKData.Item1 != null && !string.IsNullOrEmpty(docPKData.Item1.ID))
                {
                    // Item1 is the packing list header with its lines, and Item2 holds the product
                    // cards returned by the server, which may be null.
                    var docPK = docPKData.Item1;
                    var cards = docPKData.Item2;

                    // dlg is declared before it is assigned so that the close callback can clear
                    // it.
                    PKDlg dlg;
                    List<Smt_SpecPK> specification = new List<Smt_SpecPK>();

                    if (docPK.Specification != null && docPK.Specification.Length > 0)
                    {
                        foreach (var sp in docPK.Specification)
                        {
                            string name = string.Empty;
                            bool isMarked = false;
                            bool isAlcohol = false;

                            // Product cards are optional; without them, every specification row
                            // keeps an empty name and both flags stay false.
                            if (cards != null && cards.Length > 0)
                            {
                                // A card is matched by article; SingleOrDefault throws if two
                                // cards share the same article.
                                var card = cards.SingleOrDefault(x => x.Article == sp.Article);

                                if (card != null)
                                {
                                    name = card.ShortName;
                                    isMarked = card.IsMarked;
                                    isAlcohol = card.IsAlcohol;
                                }
                            }

                            // Each specification line is copied into a display row, with the name
                            // and marking and alcohol flags taken from the matching card.
                            specification.Add(new Smt_SpecPK() { SpecItem = sp.SpecItem, Article = sp.Article, ShortName = name, Quantity = sp.Quantity, IsMarked = isMarked, IsAlcohol = isAlcohol });
                        }
                    }

                    // Marked-product rows are copied one for one, with no lookup.
                    List<Smt_MarkPK> mark = new List<Smt_MarkPK>();
                    if (docPK.Mark != null && docPK.Mark.Length > 0)
                    {
                        foreach (var m in docPK.Mark)
                        {
                            mark.Add(new Smt_MarkPK() { SpecItem = m.SpecItem, MarkCode = m.MarkCode, Barcode = m.Barcode, Quantity = m.Quantity });
                        }
                    }

                    // The dialog is given the document built by SmtDocPK.GetDoc, while the handler
                    // later receives the original docPK.
                    var doc = SmtDocPK.GetDoc(docPK);
                    dlg = new PKDlg(ModePKDlg.Add, doc, specification, mark,
                                    delegate (object sndr1, DialogResult dlgRes)
                                    {
                                        // The close callback first pops the modal page and then
                                        // reports the outcome to the caller.
                                        parentDlg.Navigation.PopModalAsync();
                                        dlg = null;

                                        // Only OK links the packing list to the process, so a
                                        // cancelled dialog leaves it free to be scanned again.
                                        if (dlgRes == DialogResult.OK)
                                        {
                                            // Записать GUID пакинг листа в список ранее отсканированных пакинг листов
                                            AddProcDocPK(docPK.ID, procID, procType);

                                            // The handler receives the original docPK with a null
                                            // sender.
                                            getPKCompletedHandler.Invoke(null, docPK);
                                        }
                                        else
                                        {
                                            getPKCompletedHandler.Invoke(null, null);
                                        }
                                    });
                    // PushModalAsync is not awaited, so this method returns while the dialog is
                    // still open; the result arrives through the close callback.
                    parentDlg.Navigation.PushModalAsync(dlg);
                }
                else
                {
                    // A missing document, an empty ID or a failed read all reach the caller as
                    // null; the error itself has already been reported inside GetPKSRV.
                    getPKCompletedHandler.Invoke(null, null);
                }
            });

        }


        #region Чтение ПЛ
        /// <summary>
        /// Получить данные ПЛ для GUID Штрих-кода с сервера
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="barcode"></param>
        /// <param name="getPKCompletedHandler"></param>
        public void GetPKSRV(string typeBO, string barcode, EventHandler<Tuple<SmtDocPK, SmtCardRecord[]>> getPKCompletedHandler)
        {
            // IsDataReaded is set to true only if the worker finishes the server read without
            // throwing.
            IsDataReaded = false;

            string errorMessage = "Ошибка чтения упаковочного листа с сервера приложений";
            LastException = null;

            // doc and cards are captured by both delegates: the worker fills them, and the
            // completion delegate passes them on. cards is filled through the out parameter, so it
            // can already be set when a later step throws and doc stays null.
            SmtDocPK doc = null;
            SmtCardRecord[] cards = null;
            try
            {
                ModalWorker.Run("Чтение упаковочного листа", null,
                    delegate (object sndr, TaskWorkEventArgs<object, object[]> ev)
                    {
                        ev.Sleep(500);
                        // The private overload takes its arguments in the order barcode, then
                        // business object.
                        doc = GetPKSRV(barcode, typeBO, out cards);
                        ev.Result = new object[1];
                        ev.Result[0] = doc;
                        IsDataReaded = true;
                    },
                    delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                    {
                        // Worker errors, including "not found", are stored and reported here, and
                        // the caller still receives a tuple whose Item1 is null.
                        if (ev.Error != null)
                        {
                            LastException = ev.Error;
                            ErrorHandler.Report(LastException);
                        }

                        // The handler always receives a tuple, never null, so callers must check
                        // Item1 themselves.
                        getPKCompletedHandler.Invoke(sndr, new Tuple<SmtDocPK, SmtCardRecord[]>(doc, cards));
                    });
            }
            catch (Exception e)
            {
                // Only failures while starting the worker land here; the handler is not invoked on
                // this path.
                ErrorHandler.Report(new Exception(errorMessage, e));
            }
        }

        /// <summary>
        /// Чтение содержимого Пакинг листа по заданному шкабркоду с сервера 
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        private SmtDocPK GetPKSRV(string barcode, string BO, out SmtCardRecord[] cards)
        {
            SmtDocPK doc = null;
            cards = null;
            // определение массива типов возвращаемых результатов веб-метода
            Type[] types = new Type[] { typeof(SmtDocPK), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]) };
            // The full scanned barcode and the user's location are sent to the "GetPK" web method,
            // which is expected to return the header, the cards and the barcode rows.
            var res = TerminalNetConnector.ExecuteBO(BO, "GetPK", types, barcode, UserData.LocationId);

            // Fewer than three result slots is treated the same as a missing packing list.
            if (res != null && res.Length >= 3)
            {
                doc = res[0] as SmtDocPK;

                // A header without an ID counts as not found, and the exception reaches the
                // completion delegate as ev.Error.
                if (doc == null || string.IsNullOrEmpty(doc.ID))
                {
                    throw new Exception($"Упаковочный лист с штрихкодом \"{barcode}\" не найден!");
                }

                cards = res[1] as SmtCardRecord[];
                SmtBarCodeRecord1[] barcodeRows = res[2] as SmtBarCodeRecord1[];

                // For "OperInventoryBO", the packing list goes through
                // OINV.OINVProcModel.IsValidPK instead of storing cards and barcodes; every other
                // business object saves both locally.
                switch (BO)
                {
                    case "OperInventoryBO":
                        OINV.OINVProcModel.IsValidPK(doc, DB.DBPath);
                        break;
                    default:
                        SaveCardsBD(cards, false);
                        SaveBarcodesBD(barcodeRows, false);
                        break;
                }
                // The packing list itself is stored for every business object, and only after the
                // validation or saves above have succeeded.
                InsertPKDocDB(doc);
            }
            else
            {
                throw new Exception($"Упаковочный лист с штрихкодом \"{barcode}\" не найден!");
            }

            return doc;
        }

        /// <summary>
        /// Записать в локальную БД полученный пакинг лист в 3 таблицы: заголовок, товарный состав и состав маркированной продукции
        /// </summary>
        /// <param name="doc"></param>
        private void InsertPKDocDB(SmtDocPK doc)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {

                // Затираем содержимое Таблиц локальное БД по отсканированному GUID пакинг листа
                db.Execute("delete from STDocPK where ID = ?", doc.ID);
                // The three deletes run outside the transaction, so a failed insert leaves this
                // packing list removed from all three tables.
                db.Execute("delete from STSpecPK where ID = ?", doc.ID);
                db.Execute("delete from STSpecTobaccoPK where ID = ?", doc.ID);
                // Header, specification and mark inserts share one transaction, so they are
                // committed together or not at all.
                db.BeginTransaction();

                try
                {

                    string sdoc = "INSERT INTO STDocPK(ID, CreatedAt, DocState, Location, LocationName, Length, Width, Height, IdMeasDim, Weight, IdMeasWeight, GrossWeight, GrossForFilter, LocationFirstDestTo, LocationFirstDestToName, LoadDate) ";
                    // LoadDate records the device's local time of storing, not a server value.
                    sdoc += SqlText.Format("values({0:S},{1:D},{2:U},{3:U},{4:S},{5:N},{6:N},{7:N},{8:U},{9:N},{10:U},{11:N},{12:U},{13:N},{14:S},{15:T})",
                                    doc.ID, doc.CreateDat, doc.DocState, doc.Location, doc.LocationName, doc.Length, doc.Width, doc.Height, doc.IdMeasDim, doc.Weight,
                                    doc.IdMeasWeight, doc.GrossWeight, doc.GrossForFilter, doc.LocationFirstDestTo, doc.LocationFirstDestToName, DateTime.Now);

                    db.Execute(sdoc);

                    // Specification rows are keyed by the packing list ID and SpecItem; a null or
                    // empty specification inserts only the header.
                    if (doc.Specification != null && doc.Specification.Length > 0)
                    {
                        foreach (var spec in doc.Specification)
                        {
                            sdoc = "INSERT INTO STSpecPK(ID, SpecItem, DisplayItem, Article, Quantity, Barcode, Country, Gtd, Excise, CertNum, ComplexArt, ComplexQuantity, ItemGrossWeight, TotalGrossWeight, PackName) ";
                            sdoc += SqlText.Format("values({0:S},{1:U},{2:U},{3:S},{4:N},{5:S},{6:S},{7:S},{8:S},{9:S},{10:S},{11:N},{12:S},{13:S},{14:S})",
                                            doc.ID, spec.SpecItem, spec.DisplayItem, spec.Article, spec.Quantity, spec.Barcode, spec.Country, spec.Gtd, spec.Excise, spec.CertNum,
                                            spec.ComplexArt, spec.ComplexQuantity, spec.ItemGrossWeight, spec.TotalGrossWeight, spec.PackName);
                            db.Execute(sdoc);
                        }
                    }

                    // Marked-product rows go to STSpecTobaccoPK with the same packing list ID, and
                    // GetMarkPKDB later reads them from there.
                    if (doc.Mark != null && doc.Mark.Length > 0)
                    {
                        foreach (var mark in doc.Mark)
                        {
                            sdoc = SqlText.Format("INSERT INTO STSpecTobaccoPK(ID, SpecItem, MarkCode, Barcode, Quantity) values({0:S},{1:U},{2:S},{3:S},{4:N})",
                                             doc.ID, mark.SpecItem, mark.MarkCode, mark.Barcode, mark.Quantity);

                            db.Execute(sdoc);
                        }
                    }

                    // The commit is reached only when the header and every row were inserted.
                    db.Commit();
                }
                finally
                {
                    // Rollback runs on every path, after Commit as well, and after an exception it
                    // is what discards the uncommitted rows.
                    db.Rollback();
                }
            }
        }


        #endregion

        /// <summary>
        /// Links a packing list to a process in STProcDocPK, which is the table that
        /// IsPersistPKProcBD, GetProcPK and IsPersistPKInProc query.
        /// </summary>
        public void AddProcDocPK(string docID, string procID, string procType)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // INSERT OR REPLACE lets the same link be recorded twice without an error.
                var sql = SqlText.Format("INSERT OR REPLACE INTO STProcDocPK(ID, ProcID, ProcType) values({0:S},{1:S},{2:S})", docID, procID, procType);
                db.Execute(sql);
            }
        }

        public bool IsPersistPKProcBD(string docID, string procID, string procType)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // The count is above zero when this packing list is already linked to this process
                // and process type.
                string select = SqlText.Format("SELECT COUNT(*) AS PKCount FROM STProcDocPK where ID = {0:S} and ProcID = {1:S} and ProcType = {2:S}", docID, procID, procType);
                // For "OINV", procID is ignored, so a packing list linked to any OINV process
                // counts as present.
                if (procType == "OINV") select = SqlText.Format("SELECT COUNT(*) AS PKCount FROM STProcDocPK where ID = {0:S}  and ProcType = {1:S}", docID, procType);

                // The scalar COUNT is compared with zero to turn it into the flag.
                return db.ExecuteScalar<int>(select) > 0;
            }
        }

        /// <summary>
        /// Признак того, что штрихкод является штрихкодом упаковочного листа
        /// </summary>
        public bool IsBarcodePK(string barcode)
        {
            // The barcode is upper-cased and trimmed before testing; for example, " pk|AB "
            // becomes "PK|AB" and passes.
            barcode = barcode.ToUpper().Trim();
            // The length check needs at least one character after the prefix, so "PK|" on its own
            // is rejected.
            if (barcode.Length < 4 || !barcode.StartsWith("PK|", true, CultureInfo.InvariantCulture)) return false;
            return true;
        }

        /// <summary>
        /// Список принятых пакинг листов для данного процесса или для операции
        /// </summary>
        /// <returns></returns>
        public List<Smt_DocPK> GetProcPK(string procID, string procType)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // Inner join: only packing lists that have both a link in STProcDocPK and a header
                // in STDocPK are returned, sorted by ID, each with the constant DocType 'PK'.
                string select = SqlText.Format("select PK.ID, 'PK' as DocType, PK.CreatedAt, PK.DocState, PK.Location, PK.LocationName, PK.LocationFirstDestTo, PK.LocationFirstDestToName from STDocPK PK, STProcDocPK P where PK.ID = P.ID and P.ProcID = {0:S} and ProcType = {1:S} order by PK.ID", procID, procType);
                // For "OINV", the list covers every OINV process, matching the rule in
                // IsPersistPKProcBD.
                if (procType == "OINV") select = SqlText.Format("select PK.ID, 'PK' as DocType, PK.CreatedAt, PK.DocState, PK.Location, PK.LocationName, PK.LocationFirstDestTo, PK.LocationFirstDestToName from STDocPK PK, STProcDocPK P where PK.ID = P.ID and ProcType = {0:S} order by PK.ID", procType);

                return db.Query<Smt_DocPK>(select);
            }
        }

        public bool IsPersistPKInProc(string procID, string procType)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // The count is above zero when at least one packing list is linked to this
                // process.
                string select = SqlText.Format("SELECT COUNT(*) AS CountPK FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S}", procID, procType);

                // For "OINV", any linked packing list of that type counts, whatever its procID.
                if (procType == "OINV") select = SqlText.Format("SELECT COUNT(*) AS CountPK FROM STProcDocPK WHERE ProcType = {0:S}", procType);

                return db.ExecuteScalar<int>(select) > 0;
            }
        }

        public List<Smt_SpecPK> GetSpecPKDB(string docPK)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // The inner join with STCard drops specification rows whose article has no card
                // row, so the result can be shorter than the stored specification.
                string select = SqlText.Format("select PK.SpecItem, PK.Article, C.ShortName, PK.Quantity, C.IsMarked, C.IsAlcohol,  C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU from STSpecPK PK, STCard C where C.Article = PK.Article and PK.ID = {0:S} Order by PK.SpecItem", docPK);
                return db.Query<Smt_SpecPK>(select);
            }
        }

        public List<Smt_MarkPK> GetMarkPKDB(string docPK)
        {
            using (var db = new SQLiteConn(DB.DBPath))
            {
                // Marked-product rows of one packing list, read from the table that InsertPKDocDB
                // fills, sorted by specification item.
                string select = SqlText.Format("select SpecItem, MarkCode, Barcode, Quantity from STSpecTobaccoPK where ID = {0:S} Order by SpecItem", docPK);
                return db.Query<Smt_MarkPK>(select);
            }
        }

        #endregion


        #region Планограммы
        /// <summary>
        /// Получить номер действующей планограммы для связной пары BO
        /// </summary>
        /// <param name="typeBO"></param>
        /// <returns></returns>
        private string GetPGIdSRV(string typeBO)
        {
            // The empty default is never returned, because a missing result throws instead.
            var pgID = string.Empty;

            // определение массива типов возвращаемых результатов веб-метода
            Type[] types = new Type[] { typeof(string) };
            // Asks the "GetPlanogrammaID" web method for the user's location and expects a single
            // string back.
            var res = TerminalNetConnector.ExecuteBO(typeBO, "GetPlanogrammaID", types, UserData.LocationId);

            // A null or empty result raises BaseException, which reaches the asynchronous overload
            // as the worker's ev.Error.
            if (res != null && res.Length > 0 && res[0] != null) pgID = res[0].ToString();
            else throw new BaseException("Ошибка получения действующей планограммы с сервера");

            return pgID;
        }

        /// <summary>
        /// Получить номер действующей планограммы
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="getPGCompletedHandler"></param>
        public void GetPGIdSRV(string typeBO, EventHandler<string> getPGCompletedHandler)
        {

            // LastException and IsDataReaded are reset so that the caller can inspect them after
            // the handler runs.
            LastException = null;
            IsDataReaded = false;

            string errorMessage = "Ошибка получения действующей планограммы с сервера";

            string pgID = string.Empty;

            // Without a connection, no worker is started and the handler receives null.
            TryConnectServer(true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.Run("Чтение номера действующей планограммы с сервера приложений", null,
                            delegate (object sndr, TaskWorkEventArgs<object, object[]> ev)
                            {
                                ev.Sleep(500);
                                // pgID is a captured local; the worker fills it, and the
                                // completion delegate passes it on.
                                pgID = GetPGIdSRV(typeBO);
                                IsDataReaded = true;
                            },
                            delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                            {
                                // Errors are only stored, not reported; the handler then receives
                                // an empty string, as opposed to null when there was no
                                // connection.
                                if (ev.Error != null)
                                    LastException = ev.Error;

                                getPGCompletedHandler.Invoke(sndr, pgID);
                            });
                    }
                    catch (Exception e)
                    {
                        // Only failures while starting the worker are reported here, and the
                        // handler is not invoked on this path.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    getPGCompletedHandler.Invoke(this, null);
                }
            });

        }

        /// <summary>
        /// Получить элементы указанной действующей планограммы для связной пары BO
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="pgID"></param>
        /// <returns></returns>
        private SmtPlanogrammaUnit[] GetPGUnitsSRV(string typeBO, string pgID)
        {
            SmtPlanogrammaUnit[] units = null;

            // The filter pairs the planogram ID with the user's location for the server call.
            SmtPGFilter filter = new SmtPGFilter(pgID, UserData.LocationId);

            // определение массива типов возвращаемых результатов веб-метода
            Type[] types = new Type[] { typeof(SmtPlanogrammaUnit[]), typeof(string) };
            // "GetPGUnits" is expected to return the units together with an error message string.
            var res = TerminalNetConnector.ExecuteBO(typeBO, "GetPGUnits", types, filter);

            String errorMsg = string.Empty;
            // Both slots must be non-null, so the server has to send at least an empty message
            // string for the units to be accepted.
            if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
            {
                units = res[0] as SmtPlanogrammaUnit[];

                if (res[1] != null) errorMsg = res[1].ToString();
                // A non-empty server message is thrown as BaseException even when units arrived
                // with it.
                if (!string.IsNullOrEmpty(errorMsg)) throw new BaseException(errorMsg);
            }
            else throw new BaseException("Ошибка получения элементов действующей планограммы с сервера");


            // The units array is returned only when the server's message was empty.
            return units;
        }

        /// <summary>
        /// Получить элементы указанной планограммы
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="pgID"></param>
        /// <param name="getPGUnitsCompletedHandler"></param>
        public void GetPGUnitsSRV(string typeBO, string pgID, EventHandler<SmtPlanogrammaUnit[]> getPGUnitsCompletedHandler)
        {

            // Both shared flags are reset before the worker runs, as in the planogram ID read.
            LastException = null;
            IsDataReaded = false;

            string errorMessage = "Ошибка получения элементов планограммы с сервера";
            // pgUnits is a captured local; it stays null on failure, and that null is what the
            // handler then receives.
            SmtPlanogrammaUnit[] pgUnits = null;

            try
            {
                ModalWorker.Run("Чтение элементов планограммы с сервера приложений", null,
                    delegate (object sndr, TaskWorkEventArgs<object, object[]> ev)
                    {
                        ev.Sleep(500);
                        // Any BaseException from the server read ends up in ev.Error, and
                        // IsDataReaded stays false.
                        pgUnits = GetPGUnitsSRV(typeBO, pgID);
                        ev.Result = new object[1];
                        ev.Result[0] = pgUnits;
                        IsDataReaded = true;
                    },
                    delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                    {
                        if (ev.Error != null)
                            LastException = ev.Error;

                        // The handler is given the captured pgUnits rather than ev.Result, and
                        // errors are only stored in LastException.
                        getPGUnitsCompletedHandler.Invoke(sndr, pgUnits);
                    });
            }
            catch (Exception e)
            {
                // Only failures while starting the worker are reported here; the handler is not
                // invoked on this path.
                ErrorHandler.Report(new Exception(errorMessage, e));
            }
        }

        /// <summary>
        /// Получить зоны инвентаризации указанной действующей планограммы для связной пары BO
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="pgID"></param>
        /// <returns></returns>
        private SmtInventoryZone[] GetPGInvZonesSRV(string typeBO, string pgID)
        {
            // Same pattern as GetPGUnitsSRV, but it calls "GetInvZones" and returns inventory
            // zones.
            SmtInventoryZone[] zones = null;

            SmtPGFilter filter = new SmtPGFilter(pgID, UserData.LocationId);

            // определение массива типов возвращаемых результатов веб-метода
            Type[] types = new Type[] { typeof(SmtInventoryZone[]), typeof(string) };
            // The zones and an error message string are requested for the planogram and the user's
            // location.
            var res = TerminalNetConnector.ExecuteBO(typeBO, "GetInvZones", types, filter);

            String errorMsg = string.Empty;
            // As with the units, both slots must be non-null, so a missing message string is
            // treated as a failed read.
            if (res != null && res.Length > 1 && res[0] != null && res[1] != null)
            {
                zones = res[0] as SmtInventoryZone[];

                if (res[1] != null) errorMsg = res[1].ToString();
                // A non-empty server message is thrown as BaseException even when zones were
                // returned.
                if (!string.IsNullOrEmpty(errorMsg)) throw new BaseException(errorMsg);
            }
            else throw new BaseException("Ошибка получения зон инвентаризации действующей планограммы с сервера");

            // The zones array is returned only when the server's message was empty.
            return zones;
        }

        #endregion

    }
}
