/*
 * Loads reference tables from the application server into the local SQLite database and exposes
 * the user's session data, saved settings and client lookups. Each Get...SRV method runs a modal
 * background worker with progress. The worker first asks the server for a record count and a
 * control value and compares them with the local row count and the control value saved in
 * STSysInfo. If they differ, or the count is zero, it pulls pages with a First call and then Next
 * calls until the server flags the end. The first page clears the target table and later pages
 * append to it. The completion delegate sets IsDataReaded and LastException and then calls the
 * caller's handler, which is where callers read the outcome.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Xamarin.Forms;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.DataBase;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex
{
    public partial class MainModel
    {
        /// <summary>
        /// Выполняет загрузку всех классификаторов карточек с сервера в базу данных
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="getClassifCompletedHandler"></param>
        public void GetClassifsSRV(string typeBO, EventHandler getClassifCompletedHandler)
        {
            // Both flags are reset before the asynchronous work starts, so a handler reading
            // IsDataReaded and LastException sees only the outcome of this run.
            IsDataReaded = false;
            string errorMessage = "Ошибка чтения классификаторов с сервера приложений";
            LastException = null;

            // The callback receives the connection result. The download only starts when it is
            // true; otherwise the handler is called at once with null event args.
            TryConnectServer(true, delegate (object sender, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        // The work delegate stores its outcome in ev.Result, and the completion
                        // delegate below reads that same value as ev.Result.
                        ModalWorker.RunProgress<object, object[]>("Чтение данных", null, (sndr, ev) =>
                        {
                            bool isReaded = false;
                            // A single progress object is reused for both phases: a one-step count
                            // check, then the record download with its own Operation, CurValue and
                            // MaxValue.
                            ModalWorkerProgress mp = new ModalWorkerProgress("Чтение количества");
                            mp.Operation = "Чтение информации о классификаторе";
                            mp.CurValue = 0;
                            mp.MaxValue = 1;
                            ev.ReportProgress(mp);
                            ev.Sleep(500);

                            int countClassif;
                            string controlValue;

                            // This returns true when the local table must be reloaded. It throws
                            // BaseException if the server gives no count, and that exception
                            // leaves the work delegate before any table is touched.
                            var isDifferent = GetCountClassifSRV(typeBO, out controlValue, out countClassif);

                            mp.CurValue = 1;
                            ev.ReportProgress(mp);
                            ev.Sleep(500);
                            // The branch is taken when the server count is zero or the local data
                            // differs. For example, with 120 server records, 120 local rows and
                            // equal non-empty control values, nothing is downloaded and the run
                            // still counts as read.
                            if (countClassif == 0 | isDifferent)
                            {
                                mp.Operation = "Чтение классификаторов";
                                mp.CurValue = 0;
                                // The server count becomes the progress maximum; CurValue is
                                // clamped to it below, so a server sending more records than
                                // announced cannot push the bar past its end.
                                mp.MaxValue = countClassif;
                                ev.ReportProgress(mp);
                                // The expected response is element 0, the end-of-data flag, and
                                // element 1, the page of records.
                                var types = new Type[] { typeof(bool), typeof(SmtCardClassRecord[]) };
                                // If element 0 comes back null, no page is inserted and the table
                                // is not cleared, and Convert.ToBoolean(null) gives false, so the
                                // loop below continues with Next calls.
                                object[] fld_values = TerminalNetConnector.ExecuteBO(typeBO, "ReadClassifsFirst", types);
                                if (fld_values[0] != null)
                                {
                                    ev.Interrogate();
                                    SmtCardClassRecord[] cardclassRecords = fld_values[1] as SmtCardClassRecord[];
                                    // Passing true empties STCardClass first, so a full reload
                                    // replaces the table rather than merging with stale rows.
                                    InsertClassifs(cardclassRecords, true);
                                    // Worked example: MaxValue 120 with pages of 50 gives CurValue
                                    // 50, then 100, then Math.Min(120, 150) = 120.
                                    mp.CurValue = Math.Min(mp.MaxValue, cardclassRecords.Length);
                                    ev.ReportProgress(mp);
                                }

                                // A true flag on the first response means that page held
                                // everything, and the loop is skipped.
                                bool isEnd = Convert.ToBoolean(fld_values[0]);
                                while (!isEnd)
                                {
                                    // Each Next call returns the following page. A response with a
                                    // null flag leaves isEnd unchanged, so the same call is simply
                                    // repeated.
                                    fld_values = TerminalNetConnector.ExecuteBO(typeBO, "ReadClassifsNext", types);
                                    if (fld_values[0] != null)
                                    {
                                        isEnd = Convert.ToBoolean(fld_values[0]);
                                        ev.Interrogate();
                                        SmtCardClassRecord[] cardclassRecords = fld_values[1] as SmtCardClassRecord[];
                                        // Later pages go through the appending overload, so rows
                                        // from earlier pages are kept.
                                        InsertClassifs(cardclassRecords);
                                        mp.CurValue = Math.Min(mp.MaxValue, mp.CurValue + cardclassRecords.Length);
                                        ev.ReportProgress(mp);
                                    }

                                }

                                // The control value is saved only after every page is inserted. An
                                // exception during paging skips this, and the next count check
                                // then sees a mismatch and reloads again.
                                if (!string.IsNullOrEmpty(controlValue))
                                    ToSysInfo("ClassifCtrValue", controlValue);

                                isReaded = true;
                            }
                            else
                            {
                                // The local table already matches the server, so the run is a
                                // success with no download.
                                isReaded = true;
                            }
                            ev.Result = new object[] { isReaded };
                        },

                        delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                        {
                            try
                            {
                                // A missing or empty result, for example when the work delegate
                                // ended without setting it, is treated as a failure with the
                                // generic error message.
                                if (ev.Result == null || ev.Result.Length == 0)
                                {
                                    LastException = new Exception(errorMessage);
                                }
                                else
                                {
                                    // The first result element is the success flag set by the work
                                    // delegate. False is turned into a LastException so callers
                                    // can test a single field.
                                    IsDataReaded = Convert.ToBoolean(ev.Result[0]);
                                    if (!IsDataReaded)
                                        LastException = new Exception(errorMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                LastException = ex;
                            }
                            finally
                            {
                                // The handler runs in finally, so it is called even if reading the
                                // result throws. Callers should check IsDataReaded and
                                // LastException rather than the event args.
                                getClassifCompletedHandler(sndr, ev);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        // This catch only covers exceptions thrown while starting the worker. On
                        // this path the completion handler is never called.
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }

                }
                else
                {
                    // The handler receives null args here, with IsDataReaded left false and
                    // LastException left null.
                    getClassifCompletedHandler(this, null);
                }
            });
        }

        /// <summary>
        /// Выполняет проверку: совпадает ли контрольное количество классификаторов на сервере с
        /// тем, которое отражено в настройках
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="controlValue"></param>
        /// <param name="countСlassif"></param>
        /// <returns></returns>
        private bool GetCountClassifSRV(string typeBO, out string controlValue, out int countСlassif)
        {
            // Defaults are assigned first so the out parameters are set on every path; a true
            // return value means a reload is needed.
            controlValue = string.Empty;
            countСlassif = 0;
            var types = new Type[] { typeof(int), typeof(string) };
            // The server answers with a count in element 0 and an optional control string in
            // element 1.
            object[] fld_values = TerminalNetConnector.ExecuteBO(typeBO, "GetClassifsCount", types);
            if (fld_values[0] != null)
            {
                countСlassif = Convert.ToInt32(fld_values[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества классификаторов с сервера");
            }

            // Without a server control value the method falls through to return true, so every run
            // does a full reload.
            if (fld_values[1] != null)
            {
                controlValue = Convert.ToString(fld_values[1]);
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    // The local row count is read from the same table that InsertClassifs fills.
                    int countRows = conn.ExecuteScalar<int>("SELECT COUNT(*) AS countRows FROM STCardClass;");

                    // MAX yields one value even if several ClassifCtrValue rows exist, and NULL
                    // when none exist.
                    string controlValueOld = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT MAX(ParamValue) FROM STSysInfo WHERE ParamName = 'ClassifCtrValue'"));

                    // All four conditions must hold to skip the reload. A zero server count, a
                    // differing row count, a changed control value or an empty one all force a
                    // reload.
                    if (countRows == countСlassif && countСlassif > 0 && controlValue == controlValueOld && !string.IsNullOrEmpty(controlValue))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The DELETE runs before BeginTransaction, so the clearing is not part of the insert
        /// transaction.
        /// </summary>
        private void InsertClassifs(SmtCardClassRecord[] cardclassRecords, bool isClear)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {

                if (isClear)
                    conn.Execute($"DELETE FROM STCardClass;");

                conn.BeginTransaction();

                try
                {
                    foreach (var item in cardclassRecords)
                    {
                        string name = SafeString.ToDotNetSqlString(item.Name);
                        string normTree = ClassifierTreeNode.NormalizeTree(item.Tree);

                        // The ID is written into the SQL text. Tree, name and normTree bind to the
                        // three ? placeholders in that order.
                        conn.Execute($"INSERT INTO STCardClass (ID, Tree, Name, NormTree) values ({item.ID},?,?,?);", item.Tree, name, normTree);
                    }

                    // If any insert throws, Commit is skipped and the finally block rolls back the
                    // rows added in this call.
                    conn.Commit();

                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// The append-only form, used for every page after the first.
        /// </summary>
        private void InsertClassifs(SmtCardClassRecord[] cardclassRecords)
        {
            InsertClassifs(cardclassRecords, false);
        }


        /// <summary>
        /// Выполняет загрузку всех классификаторов номенклатуры с сервера в базу данных
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="getMatrixCompletedHandler"></param>
        public void GetMatrixsSRV(string typeBO, EventHandler getMatrixCompletedHandler)
        {
            // This mirrors GetClassifsSRV but targets STCardMatrixClass and the
            // MatrixClassifCtrValue key, with its own server operations.
            IsDataReaded = false;
            string errorMessage = "Ошибка чтения номенклатуры с сервера приложений";
            LastException = null;

            // As in the classifier load, the handler gets null args when the server cannot be
            // reached.
            TryConnectServer(true, delegate (object sender, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.RunProgress<object, object[]>("Чтение данных", null, (sndr, ev) =>
                        {
                            bool isReaded = false;
                            ModalWorkerProgress mp = new ModalWorkerProgress("Чтение количества");
                            mp.Operation = "Чтение информации о классификаторе номенклатуры";
                            mp.CurValue = 0;
                            mp.MaxValue = 1;
                            ev.ReportProgress(mp);
                            ev.Sleep(500);

                            int countClassif;
                            string controlValue;

                            // GetCountMatrixSRV throws if the server count is missing, and returns
                            // true when STCardMatrixClass must be reloaded.
                            var isDifferent = GetCountMatrixSRV(typeBO, out controlValue, out countClassif);

                            mp.CurValue = 1;
                            ev.ReportProgress(mp);
                            ev.Sleep(500);
                            // The skip condition is the same as for card classifiers: a nonzero
                            // server count together with a matching local state.
                            if (countClassif == 0 | isDifferent)
                            {
                                mp.Operation = "Чтение классификаторов номенклатуры";
                                mp.CurValue = 0;
                                mp.MaxValue = countClassif;
                                ev.ReportProgress(mp);
                                // The nomenclature pages use the same SmtCardClassRecord type as
                                // the card classifiers; only the target table differs.
                                var types = new Type[] { typeof(bool), typeof(SmtCardClassRecord[]) };
                                object[] fld_values = TerminalNetConnector.ExecuteBO(typeBO, "ReadMatrixClassifsFirst", types);
                                if (fld_values[0] != null)
                                {
                                    ev.Interrogate();
                                    SmtCardClassRecord[] cardclassRecords = fld_values[1] as SmtCardClassRecord[];
                                    // true clears STCardMatrixClass before the first page is
                                    // inserted.
                                    InsertMatrixs(cardclassRecords, true);
                                    mp.CurValue = Math.Min(mp.MaxValue, cardclassRecords.Length);
                                    ev.ReportProgress(mp);
                                }

                                bool isEnd = Convert.ToBoolean(fld_values[0]);
                                while (!isEnd)
                                {
                                    // A null flag in a response repeats the Next call with isEnd
                                    // unchanged.
                                    fld_values = TerminalNetConnector.ExecuteBO(typeBO, "ReadMatrixClassifsNext", types);
                                    if (fld_values[0] != null)
                                    {
                                        isEnd = Convert.ToBoolean(fld_values[0]);
                                        ev.Interrogate();
                                        SmtCardClassRecord[] cardclassRecords = fld_values[1] as SmtCardClassRecord[];
                                        InsertMatrixs(cardclassRecords);
                                        // This accumulates across pages with the same clamp to the
                                        // server count as the classifier load.
                                        mp.CurValue = Math.Min(mp.MaxValue, mp.CurValue + cardclassRecords.Length);
                                        ev.ReportProgress(mp);
                                    }
                                }

                                // The new control value is saved only after all pages are stored,
                                // under the matrix-specific key.
                                if (!string.IsNullOrEmpty(controlValue))
                                    ToSysInfo("MatrixClassifCtrValue", controlValue);

                                isReaded = true;
                            }
                            else
                            {
                                isReaded = true;
                            }
                            ev.Result = new object[] { isReaded };
                        },

                        delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                        {
                            try
                            {
                                // Failure handling is the same: an empty result or a false flag
                                // sets LastException.
                                if (ev.Result == null || ev.Result.Length == 0)
                                {
                                    LastException = new Exception(errorMessage);
                                }
                                else
                                {
                                    IsDataReaded = Convert.ToBoolean(ev.Result[0]);
                                    if (!IsDataReaded)
                                        LastException = new Exception(errorMessage);
                                }
                            }
                            catch (Exception ex)
                            {
                                LastException = ex;
                            }
                            finally
                            {
                                // This is called whether or not the result could be read.
                                getMatrixCompletedHandler(sndr, ev);
                            }

                        });
                    }
                    catch (Exception ex)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, ex));
                    }

                }
                else
                {
                    getMatrixCompletedHandler(this, null);
                }
            });
        }


        /// <summary>
        /// Выполняет проверку: совпадает ли контрольное количество классификаторов номенклатуры на сервере с
        /// тем, которое отражено в настройках
        /// </summary>
        /// <param name="typeBO"></param>
        /// <param name="controlValue"></param>
        /// <param name="countСlassif"></param>
        /// <returns></returns>
        private bool GetCountMatrixSRV(string typeBO, out string controlValue, out int countСlassif)
        {
            controlValue = string.Empty;
            countСlassif = 0;
            var types = new Type[] { typeof(int), typeof(string) };
            // The count and control value come from the matrix-specific server operation.
            object[] fld_values = TerminalNetConnector.ExecuteBO(typeBO, "GetMatrixClassifsCount", types);
            if (fld_values[0] != null)
            {
                countСlassif = Convert.ToInt32(fld_values[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества классификаторов номенклатуры товара с сервера");
            }

            if (fld_values[1] != null)
            {
                controlValue = Convert.ToString(fld_values[1]);
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    int countRows = conn.ExecuteScalar<int>("SELECT COUNT(*) AS countRows FROM STCardMatrixClass;");

                    string controlValueOld = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT MAX(ParamValue) FROM STSysInfo WHERE ParamName = 'MatrixClassifCtrValue'"));

                    // The reload is skipped only when the local row count, the server count and
                    // the saved and received control values all agree and the control value is not
                    // empty.
                    if (countRows == countСlassif && countСlassif > 0 && controlValue == controlValueOld && !string.IsNullOrEmpty(controlValue))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same insert scheme as InsertClassifs, writing to STCardMatrixClass; the optional DELETE
        /// again runs outside the transaction.
        /// </summary>
        private void InsertMatrixs(SmtCardClassRecord[] cardclassRecords, bool isClear)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {

                if (isClear)
                    conn.Execute($"DELETE FROM STCardMatrixClass;");

                conn.BeginTransaction();

                try
                {
                    foreach (var item in cardclassRecords)
                    {
                        string name = SafeString.ToDotNetSqlString(item.Name);
                        string normTree = ClassifierTreeNode.NormalizeTree(item.Tree);

                        // ID is placed in the SQL text; the other three values bind to the
                        // placeholders.
                        conn.Execute($"INSERT INTO STCardMatrixClass (ID, Tree, Name, NormTree) values ({item.ID},?,?,?);", item.Tree, name, normTree);
                    }

                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        private void InsertMatrixs(SmtCardClassRecord[] cardclassRecords)
        {
            InsertMatrixs(cardclassRecords, false);
        }

        /// <summary>
        /// Client rows use INSERT OR REPLACE, so an ID repeated across pages overwrites the earlier
        /// row instead of failing.
        /// </summary>
        private void InsertClientsBD(SmtClient[] clients, bool isClear)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                if (isClear)
                    conn.Execute($"DELETE FROM STClient;");

                conn.BeginTransaction();

                try
                {
                    // A null or empty page inserts nothing, but the transaction is still
                    // committed.
                    if (clients != null && clients.Length > 0)
                        foreach (var value in clients)
                        {
                            // The doubled braces in the interpolated string become the literal
                            // placeholders {0:U} and {1:S}, which SqlText.Format then fills with
                            // the ID and Name.
                            conn.Execute(SqlText.Format(
                                $"INSERT OR REPLACE INTO STClient (ID, Name) values ({{0:U}},{{1:S}});",
                                value.ID, value.Name));
                        }

                    conn.Commit();


                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Appends without clearing; it is used for the Next pages of the client download.
        /// </summary>
        private void InsertClientsBD(SmtClient[] priceTypes)
        {
            InsertClientsBD(priceTypes, false);
        }

        /// <summary>
        /// Выполняет загрузку всех контрагентов с сервера в базу данных
        /// </summary>
        public void GetClientsSRV(string typeBO, EventHandler getClientsCompletedHandler)
        {
            // Unlike the two classifier loads, this method starts the worker without calling
            // TryConnectServer first.
            IsDataReaded = false;
            string errorMessage = "Ошибка чтения контрагентов с сервера приложений";
            LastException = null;

            try
            {
                ModalWorker.RunProgress<object, object[]>("Чтение контрагентов", null, (sndr, ev) =>
                {
                    bool isReaded = false;
                    ModalWorkerProgress mp = new ModalWorkerProgress("Чтение количества контрагентов");
                    mp.Operation = "Чтение информации о контрагентах";
                    mp.CurValue = 0;
                    mp.MaxValue = 1;
                    ev.ReportProgress(mp);
                    ev.Sleep(100);

                    int countPriceType;
                    string controlValue;

                    // countPriceType holds the server's client count; a true result means STClient
                    // must be reloaded.
                    var isDifferent = GetCountClientsSRV(typeBO, out controlValue, out countPriceType);

                    mp.CurValue = 1;
                    ev.ReportProgress(mp);
                    ev.Sleep(100);
                    // The download runs when the server count is zero or the local clients differ
                    // from the server.
                    if (countPriceType == 0 | isDifferent)
                    {
                        mp.Operation = "Чтение контрагентов";
                        mp.CurValue = 0;
                        mp.MaxValue = countPriceType;
                        ev.ReportProgress(mp);
                        var types = new Type[] { typeof(bool), typeof(SmtClient[]) };
                        object[] fld_values = TerminalNetConnector.ExecuteBO(typeBO, "ReadClientsFirst", types);

                        // A null or empty response skips the first insert, so STClient is not
                        // cleared.
                        if (fld_values != null && fld_values.Length > 0 && fld_values[0] != null)
                        {
                            ev.Interrogate();
                            SmtClient[] clientsRecords = fld_values[1] as SmtClient[];
                            InsertClientsBD(clientsRecords, true);
                            // A null page counts as zero records for progress.
                            mp.CurValue = Math.Min(mp.MaxValue, clientsRecords == null ? 0 : clientsRecords.Length);
                            ev.ReportProgress(mp);
                        }

                        // A missing flag converts to false, which sends the loop to
                        // ReadClientsNext.
                        bool isEnd = Convert.ToBoolean(fld_values[0]);
                        while (!isEnd)
                        {
                            fld_values = TerminalNetConnector.ExecuteBO(typeBO, "ReadClientsNext", types);
                            if (fld_values[0] != null)
                            {
                                isEnd = Convert.ToBoolean(fld_values[0]);
                                ev.Interrogate();
                                SmtClient[] clientsRecords = fld_values[1] as SmtClient[];
                                // Later pages append; INSERT OR REPLACE keeps one row per ID.
                                InsertClientsBD(clientsRecords);
                                mp.CurValue = Math.Min(mp.MaxValue, mp.CurValue + clientsRecords.Length);
                                ev.ReportProgress(mp);
                            }

                        }

                        // Saving ClientsCtrValue only after paging finishes lets the next check
                        // skip the download.
                        if (!string.IsNullOrEmpty(controlValue))
                            ToSysInfo("ClientsCtrValue", controlValue);

                        isReaded = true;
                    }
                    else
                    {
                        isReaded = true;
                    }
                    ev.Result = new object[] { isReaded };
                },

                delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                {
                    try
                    {
                        // The result is interpreted the same way as in the classifier loads,
                        // ending with the handler call in finally.
                        if (ev.Result == null || ev.Result.Length == 0)
                        {
                            LastException = new Exception(errorMessage);
                        }
                        else
                        {
                            IsDataReaded = Convert.ToBoolean(ev.Result[0]);
                            if (!IsDataReaded)
                                LastException = new Exception(errorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        LastException = ex;
                    }
                    finally
                    {
                        getClientsCompletedHandler(sndr, ev);
                    }

                });
            }
            catch (Exception ex)
            {
                // Only failures to start the worker land here, and then the completion handler is
                // not called.
                ErrorHandler.Report(new Exception(errorMessage, ex));
            }

        }

        /// <summary>
        /// Выполняет проверку: совпадает ли контрольное количество контрагентов на сервере с
        /// тем, которое отражено в настройках
        /// </summary>
        private bool GetCountClientsSRV(string typeBO, out string controlValue, out int countClients)
        {
            controlValue = string.Empty;
            countClients = 0;
            var types = new Type[] { typeof(int), typeof(string) };
            // The server answers with the client count and an optional control string.
            object[] fld_values = TerminalNetConnector.ExecuteBO(typeBO, "GetClientsCount", types);
            if (fld_values[0] != null)
            {
                countClients = Convert.ToInt32(fld_values[0]);
            }
            else
            {
                // Thrown inside the worker when the server gives no count.
                throw new BaseException("Ошибка получения количества контрагентов с сервера");
            }

            if (fld_values[1] != null)
            {
                controlValue = Convert.ToString(fld_values[1]);
                string controlValueOld = string.Empty;

                //контрольное количество отличается,если количество записей в этой таблице не равно контрольному количеству из БД
                //или, если это первоначальная загрузка
                if (GetCountClientsBD(true, out controlValueOld) == countClients && countClients > 0 && controlValue == controlValueOld && !string.IsNullOrEmpty(controlValue))
                    return false;

            }
            // Reached when there is no server control value or any comparison fails, so a reload
            // follows.
            return true;
        }



        /// <summary>
        /// Получает количество сохраненных в БД контрагентов
        /// </summary>
        /// <param name="isGetControlVal">Требуется ли получить контрольное значение</param>
        /// <param name="controlValue">Контрольное значение количества</param>
        /// <returns></returns>
        private int GetCountClientsBD(bool isGetControlVal, out string controlValue)
        {
            // The control value stays empty unless it is requested.
            controlValue = string.Empty;

            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // The saved control value is read only when asked, using the same MAX query as the
                // classifier checks.
                if (isGetControlVal)
                    controlValue = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT MAX(ParamValue) FROM STSysInfo WHERE ParamName = 'ClientsCtrValue'"));

                // The count covers every row in STClient, not a filtered subset.
                return conn.ExecuteScalar<int>("SELECT COUNT(*) AS countRows FROM STClient;");
            }
        }

        public int GetCountClientsBD()
        {
            // Convenience overload that returns only the row count and ignores the control value.
            string controlValue = string.Empty;

            return GetCountClientsBD(false, out controlValue);
        }

        /// <summary>
        /// Получает таблицу сохраненных в БД контрагентов 
        /// </summary>
        public List<Objects.Smt_Client> GetClientsBD(string filter)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // The filter is trimmed and uppercased, so matching ignores case on Name. For
                // example, "ab" becomes the pattern "%AB%", tested against ID and UPPER(Name).
                filter = filter.Trim().ToUpper();

                string query = "SELECT ID, Name FROM STClient";
                List<object> args = new List<object>();
                // An empty filter after trimming adds no WHERE clause, so every client is
                // returned.
                if (!string.IsNullOrEmpty(filter))
                {
                    query += " WHERE ID Like(?)";
                    query += " OR UPPER(NAME) Like(?)";
                    args.Add("%" + filter + "%");
                    // The same pattern is added twice because the query has two ? placeholders,
                    // one for ID and one for Name.
                    args.Add("%" + filter + "%");
                }

                // Results are always ordered by ID.
                return conn.Query<Objects.Smt_Client>(query + "  ORDER BY ID", args.ToArray());
            }
        }

        public Objects.Smt_Client GetClientByID(int id)
        {
            // -3 returns the fixed SelectClientDlg.RetailByer object without touching the
            // database.
            if (id == -3)
            {
                return SelectClientDlg.RetailByer;
            }

            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // The integer id is formatted straight into the query text.
                string query = string.Format("SELECT ID, Name FROM STClient where ID = {0}", id);

                List<Objects.Smt_Client> list = conn.Query<Objects.Smt_Client>(query);

                if (list != null && list.Count > 0)
                {
                    return list[0];
                }

                // An unknown id returns null, so callers must check the result.
                return null;
            }
        }

        public SmtStaff[] Staffs { get; set; }

        public SmtStaff[] OfficeStaffs { get; set; }

        public Objects.Smt_PrinterInfo DocTsdPrinter { get; set; }
        public Objects.Smt_PrinterInfo PriceTsdPrinter { get; set; }

        public string BDAndUser
        {
            get
            {
                // Example: Database "Main" and Login "user1" give "Main (user1)".
                return UserData.Database + " (" + UserData.Login + ")";
            }
        }

        public string NameStore
        {
            get
            {
                return UserData.LocName;
            }
        }
        public RegisterUserData UserData
        {
            get => _userData;
            set => _userData = value;
        }

        public string[] UsersList
        {
            get
            {
                // The list is read again from UserSettings on every access.
                string[] users = UserSettings.GetUsers();

                return users;
            }
        }

        public bool[] Rights
        {
            // The array is returned by reference, so changes made by callers affect the array that
            // SaveStoredData saves.
            get { return _rights; }
            set { _rights = value; }
        }

        public bool IsConnected { get; set; }

        /// <summary>
        ///   Загрузка сохраненных данных пользователя
        /// </summary>
        private void LoadStoredData()
        {
            // The same call also fills _workMode and _rights through out parameters.
            _userData = UserSettings.GetLastData(out _workMode, out _rights);
            // The copy is kept as a baseline for CheckUserDataChanged, which compares the current
            // data against it.
            _userDataPrev = _userData.Copy();
        }

        /// <summary>
        /// Сохранение данных пользователя
        /// </summary>
        public void SaveStoredData()
        {
            // User data and rights are saved together.
            if (_userData != null)
            {
                UserSettings.SetLastData(_userData, _rights);
            }

            // The current login is added to the saved user list only if it is missing, so the list
            // holds no duplicates.
            List<string> _users = new List<string>(UserSettings.GetUsers());
            if (!_users.Contains(_userData.Login))
            {
                _users.Add(_userData.Login);
                UserSettings.SetUsers(_users.ToArray());

            }
        }

        private void CheckUserDataChanged()
        {
            // Compares against the snapshot taken in LoadStoredData; when they are equal, no
            // messaging data is touched.
            if (!_userData.IsEqual(_userDataPrev))
            {
                // Данные пользователя изменились, сбрасываем настройки обмена сообщениями
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    // Both the incoming and outgoing message tables are emptied.
                    conn.Execute("DELETE FROM STMessagesIn");
                    conn.Execute("DELETE FROM STMessagesOut");
                }
                // Resetting the minimum incoming number to 0 goes with the cleared STMessagesIn
                // table.
                UserSettings.Messinger.SetMinNumMessageIn(0);
            }
        }

        /// <summary>
        /// Static, so it works without a MainModel instance; it runs a plain worker with no
        /// progress reporting.
        /// </summary>
        public static void SetSystemTimeEx()
        {
            string errorMessage = "Ошибка синхронизации с сервером приложений";

            try
            {
                ModalWorker.Run<object, object[]>("Синхронизация", null, (sndr, e) =>
                {
                    var types = new Type[] { typeof(string), typeof(int) };
                    // The response holds the server time as a string in element 0 and an optional
                    // integer in element 1.
                    object[] fld_values = TerminalNetConnector.ExecuteBO("TerminalBO", "GetSystemTimeEx", types);
                    e.Result = fld_values;
                },
                delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                {
                    // A missing time is reported, and the device clock is left unchanged.
                    if (ev.Result == null || ev.Result.Length == 0 || ev.Result[0] == null)
                    {
                        ErrorHandler.Report(new Exception(errorMessage));
                        return;
                    }

                    // The text must match "dd.MM.yyyy H:mm:ss" exactly under the invariant
                    // culture, so the hour may have one digit while every other field has two.
                    DateTime systemTime = DateTime.ParseExact(ev.Result[0].ToString(), "dd.MM.yyyy H:mm:ss", CultureInfo.InvariantCulture);
                    int speedId = 0;

                    // speedId stays 0 when the server sends no second element.
                    if (ev.Result.Length > 1 && ev.Result[1] != null)
                    {
                        speedId = Convert.ToInt32(ev.Result[1]);
                    }

                    // The parsed time and speedId are passed together to
                    // ServiceFunc.SetSystemTime.
                    ServiceFunc.SetSystemTime(systemTime, speedId);
                });
            }
            catch (Exception ex)
            {
                // This reports exceptions thrown while starting the worker.
                ErrorHandler.Report(new Exception(errorMessage, ex));
            }
        }

    }
}
