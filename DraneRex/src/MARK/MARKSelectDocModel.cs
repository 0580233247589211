/*
 * Fetches document headers and full documents of three kinds, WE, IW and UI, from the server, and
 * stores the chosen document's lines and mark codes in the terminal's SQLite database. Each kind
 * follows one path. A public Read method asks MainModel.TryConnectServer for a connection and runs
 * a ModalWorker with a two-step progress bar. Inside it, a private Get method calls a named remote
 * method on MARKModel.BO through TerminalNetConnector.ExecuteBO, and the result then goes to the
 * caller's handler. Full-document reads also pass cards and barcodes to MainModel and then rewrite
 * the local spec rows for that document and type. MainModel.LastException is cleared when a read
 * starts and is set before the handler runs if the read finds nothing or fails.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Plugin.Settings;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex.MARK
{
    /// <summary>
    /// Модель выбора документа
    /// </summary>
    public class MARKSelectDocModel
        {
        /// <summary>
        /// Модель создания документа
        /// </summary>
        public MARKModelCreate MARKModelCreate { get; set; }

        /// <summary>
        /// Главная модель
        /// </summary>
        public MainModel MainModel { get { return MARKModelCreate.MainModel; } }

        /// <summary>
        /// Модель
        /// </summary>
        public MARKModel MARKModel { get { return MARKModelCreate.MARKModel; } }

       
        #region Методы

        /// <summary>
        /// Takes the create model that every other member reaches through. MainModel and MARKModel
        /// are read from it on each access, so a null argument makes any later read or save throw.
        /// </summary>
        public MARKSelectDocModel(MARKModelCreate model)
        {
            this.MARKModelCreate = model;
        }

        #region Накладная поставщика

        /// <summary>
        /// Считать список накладных на прихода от поставщика (асинхронно)
        /// </summary>
        public void ReadWEListSRV(string partId, int deltaDays, EventHandler<SmtDocWE[]> getWECompletedHandler)
        {
            // Used as the text of LastException when the worker yields a null result, and as the
            // wrapper message when starting the worker throws.
            string errorMessage = "Ошибка чтения заголовков накладных поставщика";
            // Cleared together with LastException before the connection attempt; this class only
            // ever sets IsDataReaded to false.
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // Captured by both worker lambdas: the work step assigns it and the completion step
            // hands it to the handler. The handler therefore gets this variable rather than
            // ev.Result, and it stays null if the work step never reaches the assignment.
            SmtDocWE[] docs = null;
            // The callback receives a connection flag. Server work starts only when it is true;
            // otherwise the handler is called with this model as sender and null docs.
            MainModel.TryConnectServer(true, ((sndr1, isconnected) =>
            {
                if (isconnected == true)
                {
                    try
                    {
                        // The int argument is the user's location ID, while partId and deltaDays
                        // reach the work lambda through the closure. The object[] type argument is
                        // what lets the completion step test ev.Result.Length.
                        ModalWorker.RunProgress<int, object[]>("Чтение заголовков накладных поставщика", MainModel.UserData.LocationId, (sndr, ev) =>
                        {
                               // Progress runs from 0 to 1 with MaxValue 1. There is one report
                               // before the server call and one after, each followed by
                               // ev.Sleep(500), so the bar shows an empty state and then a full
                               // one.
                               ModalWorkerProgress rp = new ModalWorkerProgress("Чтение заголовков накладных поставщика");

                           rp.CurValue = 0;
                           rp.MaxValue = 1;
                           ev.ReportProgress(rp);
                           ev.Sleep(500);

                           // A null here means the server reply had no usable header array, and
                           // the completion step turns that into the generic error.
                           docs = GetWEListSRV(partId, deltaDays);
                           // The SmtDocWE[] is stored as the object[] result through array
                           // covariance, so an empty list reaches the completion step with Length
                           // 0.
                           ev.Result = docs;

                           rp.CurValue = 1;
                           ev.ReportProgress(rp);
                           ev.Sleep(500);

                        }, (sndr, ev) =>
                        {
                            // Maps the outcome to LastException: a null result gives errorMessage,
                            // an empty array gives the not-found text, and any other result leaves
                            // LastException null.
                            try
                            {
                                if (ev.Result == null)
                                    MainModel.LastException = new Exception( errorMessage);
                                else if (ev.Result.Length == 0)
                                    MainModel.LastException = new Exception("Накладные поставщика не найдены.");
                            }
                            catch (Exception ex)
                            {
                                // Only exceptions raised by the checks themselves land here. They
                                // are stored but, unlike in the single-document reads, not passed
                                // to ErrorHandler.
                                MainModel.LastException = ex;
                            }
                            finally
                            {
                                // Placed in finally so the handler runs whatever the checks did.
                                // For example, an empty header list still reaches it as an empty
                                // array, with LastException holding the not-found message.
                                getWECompletedHandler(sndr, docs);
                            }                           
                        });

                       
                    }
                    catch (Exception e)
                    {
                        // Covers exceptions thrown while starting the worker. The original is kept
                        // as the inner exception, and the handler is not called on this path.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    // With no connection, the handler receives null directly from the connection
                    // callback.
                    getWECompletedHandler(this, null);
                }
            }));
        }

        /// <summary>
        /// Считать список накладных на прихода от поставщика с сервера
        /// </summary>
        /// <exception cref="RPCException">При выполнении произошла ошибка</exception>
        /// <exception cref="SoapException">При выполнении произошла ошибка</exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private SmtDocWE[] GetWEListSRV(string partId, int deltaDays)
        {
            // Stays null unless the server returns a non-empty array whose first slot holds an
            // SmtDocWE[].
            SmtDocWE[] docs = null;

            // One expected result type: the remote call reports a single header array in slot 0 of
            // the reply.
            Type[] paramTypes = { typeof(SmtDocWE[])};
            // Arguments are positional for the remote GetWEHeaders call: part ID, the user's
            // location ID, then the day window deltaDays.
            object[] param = new object[] { partId, MainModel.UserData.LocationId, deltaDays  };
            // The reply replaces the argument array, and its slots follow the order of paramTypes.
            param = TerminalNetConnector.ExecuteBO(MARKModel.BO, "GetWEHeaders", paramTypes, param);
            if (param != null && param.Length != 0)
            {
                // The as cast yields null rather than throwing if slot 0 holds another type.
                if (param[0] != null)
                    docs = param[0] as SmtDocWE[];
            }
            return docs;
        }

        /// <summary>
        /// Считать накладную поставщика (асинхронно)
        /// </summary>
        public void ReadWESRV (string docNum, EventHandler<SmtDocWE> getWECompletedHandler)
        {
            // Same connect, worker and completion flow as the header read, but for one document
            // chosen by number. This text becomes LastException when the worker yields a null
            // result.
            string errorMessage = "Ошибка чтения накладных поставщика";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // Shared by the work and completion lambdas. The handler receives it, not ev.Result,
            // so it is null when GetWESRV returned null or threw before returning.
            SmtDocWE doc = null;
            MainModel.TryConnectServer(true, ((sndr1, isconnected) =>
            {
                if (isconnected == true)
                {
                    try
                    {
                        // The string argument is docNum. The document comes back wrapped in a
                        // one-element object[], so ev.Result carries it in slot 0.
                        ModalWorker.RunProgress<string, object[] >("Чтение накладной поставщика для подсчёта", docNum, (sndr, ev) =>
                        {                       
                                // Same two-step progress as the header read: 0 of 1 before the
                                // call and 1 of 1 after, with a pause after each report.
                                ModalWorkerProgress rp = new ModalWorkerProgress("Чтение документа для подсчёта");

                            rp.CurValue = 0;
                            rp.MaxValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);


                                // Fetches the document and, on the way, saves its cards, barcodes
                                // and spec rows locally before returning.
                                doc = GetWESRV(docNum);
                           ev.Result = new object[] { doc};

                                rp.CurValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                            }, (sndr, ev) =>
                            {
                            // A null result maps to errorMessage and an empty array to the
                            // not-found text.
                            try
                            {
                                if (ev.Result == null)
                                    MainModel.LastException = new Exception( errorMessage);
                                else if (ev.Result.Length == 0)
                                    MainModel.LastException = new Exception( "Накладная поставщика не найдена.");
                            }
                            catch (Exception ex)
                            {
                                // Unlike in the header reads, an exception here is both stored and
                                // passed to ErrorHandler.
                                MainModel.LastException = ex;
                                ErrorHandler.Report(MainModel.LastException);
                            }
                            finally
                            {
                                // Runs in finally, so once the worker completes the handler is
                                // called with the captured doc.
                                getWECompletedHandler(sndr, doc);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // Starting the worker failed. The error is reported with errorMessage and
                        // the original as inner exception, and the handler is not called.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    // Without a connection, the handler gets this model as sender and a null
                    // document.
                    getWECompletedHandler( this, null);
                }
            }));
        }

        /// <summary>
        /// Считать документ, карточки и штрихкоды товаров с сервера
        /// </summary>
        /// <exception cref="RPCException">При выполнении произошла ошибка</exception>
        /// <exception cref="SoapException">При выполнении произошла ошибка</exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private SmtDocWE GetWESRV (string docNum)
        {
            // Returned as null when the server reply has fewer than four slots.
            SmtDocWE doc = null;

            // Four expected results, in this order: the document, its product cards, its barcodes,
            // and a server message string.
            Type[] paramTypes = { typeof(SmtDocWE), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]), typeof(string) };
            // Argument order differs from the header call: location ID first, then the document
            // number.
            object[] param = new object[] { MainModel.UserData.LocationId, docNum };
            param = TerminalNetConnector.ExecuteBO(MARKModel.BO, "GetWE", paramTypes, param);
            // All four slots must be present; a shorter reply skips every local write and returns
            // null.
            if (param != null && param.Length > 3)
            {
                string resultMessage = param[3] as string;    // Сообщение об ошибке из сервера, если его вернут
                // A non-blank message aborts before anything is written locally, and the exception
                // carries the server's text. A slot 3 holding only spaces counts as blank and
                // passes.
                if (!string.IsNullOrWhiteSpace(resultMessage))
                    throw new Exception(resultMessage);

                //' Заливка результата в классы
                doc = param[0] as SmtDocWE;
                // Either cast gives null if its slot is empty or holds another type, and that null
                // is passed on to the MainModel save calls.
                var cards = param[1] as SmtCardRecord[];
                var barcodes = param[2] as SmtBarCodeRecord1[];
                // Cards are saved before barcodes, and both are saved before the document rows;
                // each call passes true as its flag.
                MainModel.SaveCardsBD(cards, true);
                MainModel.SaveBarcodesBD(barcodes, true);
                // Called even when doc is null. SaveWEDB then fails on doc.DocID inside its try
                // and rethrows the failure as BaseException.
                SaveWEDB(doc);
            }
            return doc;
        }

        /// <summary>
        /// Сохранить на тсд
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <exception cref="BaseException"></exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private void SaveWEDB(SmtDocWE doc)
        {
            // Opens the terminal database at MainModel.DB.DBPath; the using block disposes the
            // connection on every exit.
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                // The deletes and inserts below share one transaction, so the document's rows are
                // replaced together on Commit.
                conn.BeginTransaction();
                try
                {
                    // This type code is stored with every row, so WE, IW and UI documents that
                    // share a DocID keep separate rows.
                    string docType = "WE";
                    // Removing the old rows first makes a repeated read of the same document
                    // replace its lines and mark codes rather than add duplicates.
                    conn.Execute(SqlText.Format("delete from STSpecMARK where ID = {0:S} and DocType = {1:S}", doc.DocID, docType));
                    conn.Execute(SqlText.Format("delete from STSpecTobaccoMARK where ID = {0:S} and DocType = {1:S}", doc.DocID, docType));

                    // A null or empty specification leaves the document with no rows at all after
                    // the deletes.
                    if (doc.Specification != null && doc.Specification.Length != 0)
                    {
                        foreach (var item in doc.Specification)
                        {
                            // One row per specification line, keyed by DocID, SpecItem and
                            // DocType. For example, two lines, the first with three mark codes and
                            // the second with none, give two STSpecMARK rows and three
                            // STSpecTobaccoMARK rows.
                            var SQL = SqlText.Format ("INSERT INTO STSpecMARK (ID, SpecItem, Article, Quantity, DocType) values({0:S},{1:U},{2:S},{3:N},{4:S})",
                               doc.DocID, item.SpecItem, item.Article, item.Quantity, docType);
                            conn.Execute(SQL);

                            if (item.Items != null && item.Items.Length != 0)
                            {
                                foreach (var itemT in item.Items)
                                {
                                    // Mark-code rows reuse the parent line's SpecItem, which is
                                    // what ties each code to its line.
                                    SQL = SqlText.Format("INSERT INTO STSpecTobaccoMARK (ID, SpecItem, MarkCode, DocType) values({0:S},{1:U},{2:S},{3:S})",
                                        doc.DocID, item.SpecItem, itemT.MarkCode, docType);
                                    conn.Execute(SQL);
                                }
                            }

                        }
                    }


                    // The rows are kept only if every delete and insert before this point
                    // succeeded.
                    conn.Commit();
                }
                catch (Exception e)
                {
                    // Any failure, including a null doc, is rethrown as BaseException with the
                    // original message appended; the original exception object is not attached.
                    throw new BaseException(string.Format("Ошибка сохранения документа для подсчёта. {0}", e.Message));
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }
        #endregion

        #region Накладные на перемещение

        /// <summary>
        /// Считать список накладных на перемещение (асинхронно)
        /// </summary>
        public void ReadIWListSRV(string partId, int deltaDays, EventHandler<SmtDocIW[]> getIWCompletedHandler)
        {
            // Same flow as ReadWEListSRV, for IW headers. This text is used when the worker yields
            // a null result or when starting the worker throws.
            string errorMessage = "Ошибка чтения заголовков накладных на перемещение";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // Captured by both lambdas. The handler receives this variable, so it is null unless
            // GetIWListSRV returned an array.
            SmtDocIW[] docs = null;
            // Server work starts only on a true connection flag; otherwise the handler is called
            // with null.
            MainModel.TryConnectServer(true, ((sndr1, isconnected) =>
            {
                if (isconnected == true)
                {
                    try
                    {
                        // The location ID is passed as the worker argument, while partId and
                        // deltaDays reach the work lambda through the closure.
                        ModalWorker.RunProgress<int, object[]>("Чтение заголовков накладных на перемещение", MainModel.UserData.LocationId, (sndr, ev) =>
                        {
                            // Two progress reports, 0 of 1 and then 1 of 1, each followed by a
                            // pause.
                            ModalWorkerProgress rp = new ModalWorkerProgress( "Чтение заголовков накладных на перемещение");

                            rp.CurValue = 0;
                            rp.MaxValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                            docs = GetIWListSRV( partId, deltaDays);
                            // Array covariance lets the SmtDocIW[] stand as the object[] result,
                            // so an empty list reaches the completion step with Length 0.
                            ev.Result = docs;

                            rp.CurValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                        }, (sndr, ev) =>
                        {
                            try
                            {
                                // A null result gives errorMessage, and a zero-length array gives
                                // the not-found text.
                                if ( ev.Result == null)
                                    MainModel.LastException = new Exception( errorMessage);
                                else if (ev.Result.Length == 0)
                                    MainModel.LastException = new Exception( "Накладные на перемещение не найдены.");
                            }
                            catch (Exception ex)
                            {
                                // Stored only, not reported, as in the other header reads.
                                MainModel.LastException = ex;
                            }
                            finally
                            {
                                // Called in finally with the captured docs, including an empty
                                // array when nothing matched.
                                getIWCompletedHandler(sndr, docs);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // A start-up failure is reported, and the handler is not called.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    getIWCompletedHandler(this, null);
                }
            }));
        }

        /// <summary>
        /// Считать список накладных на перемещение с сервера
        /// </summary>
        /// <exception cref="RPCException">При выполнении произошла ошибка</exception>
        /// <exception cref="SoapException">При выполнении произошла ошибка</exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private SmtDocIW[] GetIWListSRV(string partId, int deltaDays)
        {
            // Null unless slot 0 of the reply holds an SmtDocIW[].
            SmtDocIW[] docs = null;
            Type[] paramTypes = { typeof(SmtDocIW[]) };
            // Positional arguments for GetIWHeaders, in the same order as the WE header call.
            object[] param = new object[] { partId, MainModel.UserData.LocationId, deltaDays };
            // The reply array is read by slot in paramTypes order.
            param = TerminalNetConnector.ExecuteBO(MARKModel.BO, "GetIWHeaders", paramTypes, param);
            if (param != null && param.Length != 0)
            {
                if (param[0] != null)
                    docs = param[0] as SmtDocIW[];
            }
            return docs;
        }

        /// <summary>
        /// Считать накладную на перемещение (асинхронно)
        /// </summary>
        public void ReadIWSRV (string docNum, EventHandler<SmtDocIW> getIWCompletedHandler)
        {
            // Reads one IW document by number through the same connect, worker and completion
            // steps as ReadWESRV.
            string errorMessage = "Ошибка чтения накладных на перемещение";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // The handler receives this captured value, which is filled only when GetIWSRV
            // returns.
            SmtDocIW doc = null;
            MainModel.TryConnectServer(true, ((sndr1, isconnected) =>
            {
                if (isconnected == true)
                {
                    try
                    {
                        // docNum is the worker argument, and the document is returned wrapped in a
                        // one-element object[].
                        ModalWorker.RunProgress<string, object[] >("Чтение накладной на перемещение для подсчёта", docNum, (sndr, ev) =>
                        {
                            ModalWorkerProgress rp = new ModalWorkerProgress("Чтение документа для подсчёта");

                            rp.CurValue = 0;
                            rp.MaxValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                            // Saves cards, barcodes and IW spec rows locally as part of the fetch.
                            doc = GetIWSRV(docNum);
                            ev.Result = new object[] { doc };

                            rp.CurValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                        }, (sndr, ev) =>
                        {
                            try
                            {
                                // Same mapping as for WE: a null result gives errorMessage, and an
                                // empty array gives the not-found text.
                                if (ev.Result == null)
                                    MainModel.LastException = new Exception(errorMessage);
                                else if (ev.Result.Length == 0)
                                    MainModel.LastException = new Exception("Накладная на перемещение не найдена.");
                            }
                            catch (Exception ex)
                            {
                                // Stored and also sent to ErrorHandler, as in the other
                                // single-document reads.
                                MainModel.LastException = ex;
                                ErrorHandler.Report(MainModel.LastException);
                            }
                            finally
                            {
                                // Reached whenever the completion step runs, and passes the
                                // captured doc.
                                getIWCompletedHandler(sndr, doc);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // The handler is not called on this path.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    getIWCompletedHandler(this, null);
                }
            }));
        }

        /// <summary>
        /// Считать документ, карточки и штрихкоды товаров с сервера
        /// </summary>
        /// <exception cref="RPCException">При выполнении произошла ошибка</exception>
        /// <exception cref="SoapException">При выполнении произошла ошибка</exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private SmtDocIW GetIWSRV(string docNum)
        {
            // Stays null unless the reply has all four slots.
            SmtDocIW doc = null;

            // Slots in order: document, cards, barcodes, server message.
            Type[] paramTypes = { typeof(SmtDocIW), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]), typeof(string) };
            // Location ID, then document number, as for GetWE.
            object[] param = new object[] { MainModel.UserData.LocationId, docNum };
            param = TerminalNetConnector.ExecuteBO(MARKModel.BO, "GetIW", paramTypes, param);
            // A shorter reply skips all local writes and returns null.
            if (param != null && param.Length > 3)
            {
                string resultMessage = param[3] as string;    // Сообщение об ошибке из сервера, если его вернут
                // A server-reported error aborts before any local write.
                if (!string.IsNullOrWhiteSpace(resultMessage))
                    throw new Exception( resultMessage);

                //' Заливка результата в классы
                doc = param[0] as SmtDocIW;
                var cards = param[1] as SmtCardRecord[];
                var barcodes = param[2] as SmtBarCodeRecord1[];
                // Cards, then barcodes, then the document rows, in the same order as for WE.
                MainModel.SaveCardsBD(cards, true);
                MainModel.SaveBarcodesBD(barcodes, true);
                // A null doc fails inside SaveIWDB and comes back as BaseException.
                SaveIWDB(doc);
            }
            return doc;
        }

        /// <summary>
        /// Сохранить на тсд
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <exception cref="BaseException"></exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private void SaveIWDB(SmtDocIW doc)
        {
            // Same replace-in-one-transaction scheme as SaveWEDB, with rows tagged IW.
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    // Keeps IW rows apart from WE and UI rows that have the same DocID.
                    string docType = "IW";
                    // Old rows for this document and type are removed first, so a re-read replaces
                    // them.
                    conn.Execute(SqlText.Format("delete from STSpecMARK where ID = {0:S} and docType = {1:S}", doc.DocID, docType));
                    conn.Execute(SqlText.Format("delete from STSpecTobaccoMARK where ID = {0:S} and docType = {1:S}", doc.DocID, docType));

                    // A null or empty specification leaves no rows for the document.
                    if (doc.Specification != null && doc.Specification.Length != 0)
                    {
                        foreach (var item in doc.Specification)
                        {
                            // One STSpecMARK row per line; the mark codes below reuse its SpecItem
                            // as the link.
                            var SQL = SqlText.Format("INSERT INTO STSpecMARK (ID, SpecItem, Article, Quantity, DocType) values({0:S},{1:U},{2:S},{3:N},{4:S})",
                                                      doc.DocID, item.SpecItem, item.Article, item.Quantity, docType);
                            conn.Execute(SQL);

                            if (item.Items != null && item.Items.Length != 0)
                            {
                                foreach (var itemT in item.Items)
                                {
                                    SQL = SqlText.Format("INSERT INTO STSpecTobaccoMARK (ID, SpecItem, MarkCode, DocType) values({0:S},{1:U},{2:S},{3:S})",
                                        doc.DocID, item.SpecItem, itemT.MarkCode, docType);
                                    conn.Execute(SQL);
                                }
                            }

                        }
                    }

                    // Commits only after all statements have succeeded.
                    conn.Commit();
                }
                catch (Exception e)
                {
                    // Rethrown as BaseException with the original message appended.
                    throw new BaseException(string.Format("Ошибка сохранения документа для подсчёта. {0}", e.Message) );
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }
        #endregion

        #region Накладная УПД

        /// <summary>
        /// Считать список УПД на приход (асинхронно)
        /// </summary>
        public void ReadUIListSRV(string partId, int deltaDays, EventHandler<SmtDocUI[]> getUICompletedHandler)
        {
            // Same flow as the other header reads, for UI headers.
            string errorMessage = "Ошибка чтения заголовков УПД на приход";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // Captured and handed to the handler after the worker completes; it stays null until
            // GetUIListSRV returns.
            SmtDocUI[] docs = null;


            // If the connection fails, the handler gets null at once.
            MainModel.TryConnectServer(true, ((sndr1, isconnected) =>
            {
                if (isconnected == true)
                {
                    try
                    {
                            // The location ID is the worker argument; the other inputs come in
                            // through the closure.
                            ModalWorker.RunProgress<int, object[]>("Чтение заголовков УПД на приход", MainModel.UserData.LocationId, (sndr, ev) =>
                        {
                            ModalWorkerProgress rp = new ModalWorkerProgress("Чтение заголовков УПД на приход");

                            rp.CurValue = 0;
                            rp.MaxValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                            docs = GetUIListSRV(partId, deltaDays);
                            // An empty array reaches the completion step with Length 0 and yields
                            // the not-found message.
                            ev.Result = docs;

                            rp.CurValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                        }, (sndr, ev) =>
                        {
                            try
                            {
                                // A null result gives errorMessage, and an empty array gives the
                                // not-found text.
                                if (ev.Result == null)
                                    MainModel.LastException = new Exception(errorMessage);
                                else if (ev.Result.Length == 0)
                                    MainModel.LastException = new Exception("УПД на приход не найдены.");
                            }
                            catch (Exception ex)
                            {
                                // Stored, not reported.
                                MainModel.LastException = ex;
                            }
                            finally
                            {
                                // Runs after every completion and passes the captured docs.
                                getUICompletedHandler(sndr, docs);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // The handler is not called when starting the worker fails.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    getUICompletedHandler(this, null);
                }
            }));
        }

        /// <summary>
        /// Считать список УПД на приход с сервера
        /// </summary>
        /// <exception cref="RPCException">При выполнении произошла ошибка</exception>
        /// <exception cref="SoapException">При выполнении произошла ошибка</exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private SmtDocUI[] GetUIListSRV(string partId, int deltaDays)
        {
            // Null unless slot 0 holds an SmtDocUI[].
            SmtDocUI[] docs = null;

            Type[] paramTypes = { typeof(SmtDocUI[]) };
            // Same argument order as the other header calls: part ID, location ID, day window.
            object[] param = new object[] { partId, MainModel.UserData.LocationId, deltaDays };
            // Calls GetUIHeaders on the same business object used for WE and IW.
            param = TerminalNetConnector.ExecuteBO(MARKModel.BO, "GetUIHeaders", paramTypes, param);
            if (param != null && param.Length != 0)
            {
                if (param[0] != null)
                    docs = param[0] as SmtDocUI[];
            }
            return docs;
        }

        /// <summary>
        /// Считать выбранный УПД на приход (асинхронно)
        /// </summary>
        public void ReadUISRV(string docNum, EventHandler<SmtDocUI> getUICompletedHandler)
        {
            // Reads one UI document by number through the same steps as the other single-document
            // reads.
            string errorMessage = "Ошибка чтения УПД на приход";
            MainModel.IsDataReaded = false;
            MainModel.LastException = null;
            // Captured; the handler receives it whether or not GetUISRV filled it.
            SmtDocUI doc = null;
            MainModel.TryConnectServer(true, ((sndr1, isconnected) =>
            {
                if (isconnected == true)
                {
                    try
                    {
                        // docNum is the worker argument, and the result is wrapped in a
                        // one-element object[].
                        ModalWorker.RunProgress<string, object[]>("Чтение УПД на приход для подсчёта", docNum, (sndr, ev) =>
                        {
                            ModalWorkerProgress rp = new ModalWorkerProgress("Чтение УПД на приход для подсчёта");

                            rp.CurValue = 0;
                            rp.MaxValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                            // Also writes cards, barcodes and UI spec rows locally.
                            doc = GetUISRV(docNum);
                            ev.Result = new object[] { doc };

                            rp.CurValue = 1;
                            ev.ReportProgress(rp);
                            ev.Sleep(500);

                        }, (sndr, ev) =>
                        {
                            try
                            {
                                // A null result gives errorMessage, and an empty array gives the
                                // not-found text.
                                if (ev.Result == null)
                                    MainModel.LastException = new Exception(errorMessage);
                                else if (ev.Result.Length == 0)
                                    MainModel.LastException = new Exception("УПД на приход не найден.");
                            }
                            catch (Exception ex)
                            {
                                // Stored and also reported through ErrorHandler.
                                MainModel.LastException = ex;
                                ErrorHandler.Report(MainModel.LastException);
                            }
                            finally
                            {
                                // The handler receives the captured doc after completion.
                                getUICompletedHandler(sndr, doc);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // The handler is not called on this path.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    // With no connection, the handler gets a null document.
                    getUICompletedHandler(this, null);
                }
            }));
        }

        /// <summary>
        /// Считать документ, карточки и штрихкоды товаров с сервера
        /// </summary>
        /// <exception cref="RPCException">При выполнении произошла ошибка</exception>
        /// <exception cref="SoapException">При выполнении произошла ошибка</exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private SmtDocUI GetUISRV(string docNum)
        {
            // Stays null unless the reply has all four slots.
            SmtDocUI doc = null;

            // Document, cards, barcodes, then the server message, read back in this slot order.
            Type[] paramTypes = { typeof(SmtDocUI), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]), typeof(string) };
            object[] param = new object[] { MainModel.UserData.LocationId, docNum };
            param = TerminalNetConnector.ExecuteBO(MARKModel.BO, "GetUI", paramTypes, param);
            // A shorter reply means nothing is saved.
            if (param != null && param.Length > 3)
            {
                string resultMessage = param[3] as string;    // Сообщение об ошибке из сервера, если его вернут
                // A non-blank server message stops the read before any local write.
                if (!string.IsNullOrWhiteSpace(resultMessage))
                    throw new Exception(resultMessage);

                //' Заливка результата в классы
                doc = param[0] as SmtDocUI;
                var cards = param[1] as SmtCardRecord[];
                var barcodes = param[2] as SmtBarCodeRecord1[];
                // Cards, then barcodes, then the UI rows.
                MainModel.SaveCardsBD(cards, true);
                MainModel.SaveBarcodesBD(barcodes, true);
                // A null doc fails inside SaveUIDB and is rethrown as BaseException.
                SaveUIDB(doc);
            }
            return doc;
        }

        /// <summary>
        /// Сохранить на тсд
        /// </summary>
        /// <param name="doc">Документ</param>
        /// <exception cref="BaseException"></exception>
        /// <exception cref="T:System.Exception">При выполнении произошла ошибка</exception>
        private void SaveUIDB(SmtDocUI doc)
        {
            // Same replace-in-one-transaction scheme as the other save methods, with rows tagged
            // UI.
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    // Keeps UI rows separate from WE and IW rows that have the same DocID.
                    string docType = "UI";

                    // Deleting first means a re-read of the same UI document replaces its rows.
                    conn.Execute(SqlText.Format("delete from STSpecMARK where ID = {0:S} and docType = {1:S}", doc.DocID, docType));
                    conn.Execute(SqlText.Format("delete from STSpecTobaccoMARK where ID = {0:S} and docType = {1:S}", doc.DocID, docType));

                    // A null or empty specification leaves only the deletes in effect.
                    if (doc.Specification != null && doc.Specification.Length != 0)
                    {
                        foreach (var item in doc.Specification)
                        {
                            // One row per line. For example, a UI document with one line holding
                            // two mark codes gives one STSpecMARK row and two STSpecTobaccoMARK
                            // rows, all with DocType UI.
                            var SQL = SqlText.Format("INSERT INTO STSpecMARK (ID, SpecItem, Article, Quantity, DocType) values({0:S},{1:U},{2:S},{3:N},{4:S})",
                                                      doc.DocID, item.SpecItem, item.Article, item.Quantity, docType);
                            conn.Execute(SQL);

                            if (item.Items != null && item.Items.Length != 0)
                            {
                                foreach (var itemT in item.Items)
                                {
                                    SQL = SqlText.Format("INSERT INTO STSpecTobaccoMARK (ID, SpecItem, MarkCode, DocType) values({0:S},{1:U},{2:S},{3:S})",
                                        doc.DocID, item.SpecItem, itemT.MarkCode, docType);
                                    conn.Execute(SQL);
                                }
                            }

                        }
                    }


                    // Commits only when every statement has succeeded.
                    conn.Commit();
                }
                catch (Exception e)
                {
                    // UI save failures get their own message text, with the original message
                    // appended.
                    throw new BaseException( string.Format("Ошибка сохранения УПД на приход для подсчёта. {0}", e.Message));
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }
        #endregion
                          

        #endregion
    }
}
