/*
 * Downloads article images and product layouts from the application server in pages, keeps storage
 * locations and attached-document records in a local SQLite database, sends pending attachments,
 * and checks a product mark against an HTTP service. Server calls go through
 * TerminalNetConnector.ExecuteBO with a type array that describes the reply slots. Paged reads
 * call a First method with the caller's arguments, then call a Next method until slot 0 returns
 * true. Long operations run inside ModalWorker delegates that report ModalWorkerProgress, and
 * their completion delegates set the shared IsDataReaded and LastException fields before they
 * invoke the caller's handler. Attached files are tracked in STInsertionDoc by path and comment,
 * and images are saved as files under an Images folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex
{
    public partial class MainModel
    {
        /// <summary>
        /// Загрузка изображений карточек (только тех, что еще не загружены)
        /// здесь получает команду на серверном приложении, сколько нужно отправить
        /// а потом грузится выбранное количество
        /// </summary>
        /// <typeparam name="TArgument"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="typeBO"></param>
        /// <param name="ev"></param>
        /// <param name="progress"></param>
        /// <param name="arguments"></param>
        public void GetCardImageSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            // The count from GetCountImageSRV sets the progress range for both phases; a count of
            // zero or less ends the method before any server paging starts.
            int countImgs = GetCountImageSRV<TArgument, TResult>(typeBO, ev, progress, arguments);
            if (countImgs <= 0)
                return;
            // Phase one collects only article codes from every page; the images are fetched one by
            // one in phase two.
            List<string> articles = new List<string>();
            progress.Operation = "Подготовка к загрузке изображений";
            progress.MaxValue = countImgs;
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            // The type array tells ExecuteBO how to read the reply: slot 0 as the last-page flag
            // and slot 1 as a page of ImageArticleData1 records.
            Type[] ps = new Type[] { typeof(bool), typeof(ImageArticleData1[]) };
            // Only the First call carries the caller's arguments and the Next calls below pass
            // none, so First must run before the loop.
            object[] fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardsImageFirst", ps, arguments);
            // A null flag in slot 0 counts as a failed request and aborts the whole download with
            // a BaseException.
            if (fromSrv[0] != null)
            {
                ev.Interrogate();
                ImageArticleData1[] arts = fromSrv[1] as ImageArticleData1[];
                foreach (ImageArticleData1 art in arts)
                    articles.Add(art.Article);
                // Progress is clamped to MaxValue because a page can hold more articles than the
                // earlier count; e.g. a count of 50 and a first page of 80 shows 50.
                progress.CurValue = Math.Min(progress.MaxValue, arts.Length);
                ev.ReportProgress(progress);
            }
            else
                throw new BaseException("Ошибка подготовки к загрузке изображений");
            // A true flag means the first page was also the last one, so the loop body never runs.
            bool isLast = Convert.ToBoolean(fromSrv[0]);
            while (!isLast)
            {
                // ps is reused from the First call, so each Next reply is read with the same
                // flag-plus-array layout.
                fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardsImageNext", ps);
                ev.Interrogate();
                if (fromSrv[0] != null)
                {
                    isLast = Convert.ToBoolean(fromSrv[0]);
                    ImageArticleData1[] arts = fromSrv[1] as ImageArticleData1[];
                    foreach (ImageArticleData1 art in arts)
                        articles.Add(art.Article);
                    // Example: with MaxValue 100 and two pages of 60, CurValue becomes 60 and then
                    // Math.Min(100, 120) = 100.
                    progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + arts.Length);
                    ev.ReportProgress(progress);
                }
                else
                    throw new BaseException("Ошибка подготовки к загрузке изображений");
            }

            // Phase two restarts the bar at zero with the same maximum and advances one step per
            // article.
            progress.Operation = "Загрузка изображений";
            progress.MaxValue = countImgs;
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            foreach (string articul in articles)
            {
                progress.Operation = string.Format("Загрузка изображения артикула \"{0}\"", articul);
                ev.ReportProgress(progress);
                // GetArticleImage replies with a single ImageArticleData in slot 0.
                ps = new Type[] { typeof(ImageArticleData) };
                fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "GetArticleImage", ps, articul);
                // A null reply or an empty slot skips the save but still advances progress, so an
                // article without an image does not stop the loop.
                if (fromSrv != null && fromSrv[0] != null)
                {
                    ImageArticleData art = fromSrv[0] as ImageArticleData;
                    SaveImageFile(art, articul);
                }
                progress.CurValue++;
                ev.ReportProgress(progress);
            }
        }

        /// <summary>
        /// Сохранение файла
        /// </summary>
        /// <param name="filedata"></param>
        /// <param name="article"></param>
        private void SaveImageFile(ImageArticleData filedata, string article)
        {
            // Nothing is written for a missing record or an empty byte array, so an earlier file
            // for the article stays in place.
            if (filedata == null || filedata.Image == null || filedata.Image.Length == 0)
                return;
            // GetImagePath also creates the Images folder when needed, so the FileStream below has
            // a folder to write into.
            string file_path = GetImagePath(article);
            // An existing file is removed first so the new bytes replace it completely.
            if (File.Exists(file_path))
                File.Delete(file_path);
            if (!File.Exists(file_path))
            {
                // The whole array is written in one call, and FileShare.None blocks other opens of
                // the file until the stream is disposed.
                using (FileStream fs = new FileStream(file_path, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    fs.Write(filedata.Image, 0, filedata.Image.Length);
                }
            }
        }

        /// <summary>
        /// Получение пути для файла изображения
        /// </summary>
        /// <param name="article"></param>
        /// <returns></returns>
        public string GetImagePath(string article)
        {
            // Images are kept in an Images subfolder of License.GetTempPath(); DeleteImages
            // removes this same folder.
            string folder = Path.Combine(License.GetTempPath(), "Images");
            DirectoryInfo di = new DirectoryInfo(folder);
            // The folder is created as a side effect of only asking for a path.
            if (!di.Exists) di.Create();
            // The file name is the article code plus .jpg, e.g. article A100 maps to
            // Images\A100.jpg; SaveImageFile writes the received bytes as they are.
            string file_path = Path.Combine(folder, article + ".jpg");
            return file_path;
        }

        /// <summary>
        /// Удаление файлов изображений
        /// </summary>
        public void DeleteImages()
        {
            string imgpath = Path.Combine(License.GetTempPath(), "Images");
            DirectoryInfo di = new DirectoryInfo(imgpath);
            if (di.Exists)
            {
                // Directory.Delete without the recursive flag needs an empty folder, which is why
                // the files directly in it are deleted first.
                string[] files = Directory.GetFiles(imgpath, "*");
                if (files.Length > 0)
                    for (int i = 0; i < files.Length; i++)
                    {
                        File.Delete(files[i]);
                    }
                Directory.Delete(imgpath);
            }
        }

        /// <summary>
        /// Загрузить изображение с сервера
        /// </summary>
        /// <param name="article"></param>
        public void GetArticleImage(string typeBO, string article, EventHandler<object[]> getImageHandler)
        {
            // IsDataReaded and LastException are shared with the completion delegate; IsDataReaded
            // becomes true only when the work delegate reaches its last line.
            IsDataReaded = false;
            object[] _res = null;
            string errorMessage = "Ошибка чтения изображения товара";
            LastException = null;
            try //загрузка данных с сервера
            {
                // ModalWorker.Run gets the article as the worker argument, plus a work delegate
                // and a completion delegate; _res is captured so the completion delegate can pass
                // the raw server reply to the caller.
                ModalWorker.Run<string, object[]>(string.Format("Чтение изображения товара по артикулу \"{0}\"", article), article, (sndr, ev) =>
                {
                    //запрос на сервер подготовку файла с изображением
                    Type[] ps = new Type[] { typeof(ImageArticleData) };
                    _res = TerminalNetConnector.ExecuteBO(typeBO, "GetArticleImage", ps, article);
                    ev.Result = _res;
                    // The image is saved locally before the reply reaches the caller, so the
                    // handler can open the file at GetImagePath(article).
                    if (_res != null && _res.Length > 0 && _res[0] != null)
                    {
                        ImageArticleData filedata = _res[0] as ImageArticleData;
                        SaveImageFile(filedata, article);
                    }
                    IsDataReaded = true;
                }, (sndr, ev) =>
                {
                    try
                    {
                        // If the work delegate threw before its end, IsDataReaded is still false
                        // and a generic read error is stored in LastException.
                        if (!IsDataReaded)
                        {
                            LastException = new Exception(errorMessage);
                        }
                    }
                    catch (Exception ex)
                    {
                        LastException = ex;
                    }
                    finally
                    {
                        //ЗАКРЫТИЕ ДИАЛОГА
                        if (ev.Error != null && !string.IsNullOrEmpty(ev.Error.Message))
                        {
                            // When the worker reports an error, the caller's handler goes to
                            // ShowSrvError and is not invoked here; otherwise the handler gets the
                            // reply array, which may be null.
                            ShowSrvError(ev, getImageHandler);
                        }
                        else
                        {
                            getImageHandler.Invoke(sndr, _res);
                        }
                    }
                }//конец делегата для прочитанных данных
               );
            }
            catch (Exception ex)
            {
                // This catch covers only failures while the modal worker is being started; errors
                // inside the delegates come through ev.Error and LastException.
                ErrorHandler.Report(new Exception(errorMessage, ex));
            }
        }

        /// <summary>
        /// Передача вложенных файлов на сервер
        /// </summary>
        /// <param name="job"></param>
        /// <param name="procId"></param>
        /// <param name="shortProcName"></param>
        /// <param name="guid"></param>
        /// <param name="model"></param>
        /// <param name="onfinish"></param>
        public void SendInsertedDocs(Smt_Job job, string procId, string shortProcName, string guid, MainModel model, EventHandler<bool> onfinish)
        {
            // The handler is declared first and assigned on the next line, then passed to
            // RunProgress as the completion callback.
            EventHandler<RunWorkerCompletedEventArgs<object[]>> resultHandler = null;
            resultHandler = (sndr, ev) =>
            {
                //вызов основной события
                bool Cancel = false;
                // A worker error is shown to the user, and onfinish is still called afterwards.
                if (ev.Error != null && !string.IsNullOrEmpty(ev.Error.Message))
                    ShowSrvError(ev);
                // Cancel is never set to true, so onfinish always receives false.
                onfinish.Invoke(sndr, Cancel);
            };

            //весь код выполняется в другом рабочем потоке плюс ведется передача 

            sendedDocs = 0;
            // sendedDocs is reset just before this check, so it reads zero when nothing is sent;
            // in that case no worker starts and onfinish is not called.
            if (job.InsertedDocs != null && job.InsertedDocs.Count > 0)
            { //есть набор документов для отправки
                // Only items whose IsChecked flag is false are sent.
                var notSendedDocs = job.InsertedDocs.Where(x => !x.IsChecked);
                if (notSendedDocs != null && notSendedDocs.Count() > 0)
                {
                    // The pending items are copied into a list so the worker gets a fixed set that
                    // SendFileSRV walks by index.
                    List<ListItem> notSended = notSendedDocs.ToList();
                    ModalWorker.RunProgress("Передача вложенных документов", notSended, (sndr, ev) =>
                    {
                        //ЗДЕСЬ ОТПРАВКА ДОКУМЕНТОВ
                        SendFileSRV(ev.Argument, 0, procId, shortProcName, guid, model, ev);
                    }, resultHandler);
                }
            }
        }

        /// <summary>
        /// передача вложенных файлов на сервер
        /// </summary>
        /// <param name="job"></param>
        /// <param name="procId"></param>
        /// <param name="shortProcName"></param>
        /// <param name="guid"></param>
        /// <param name="model"></param>
        public void SendInsertedDocs(Smt_Job job, string procId, string shortProcName, string guid, MainModel model)
        {
            // This overload passes a handler that does nothing, for callers that need no
            // completion notice.
            SendInsertedDocs(job, procId, shortProcName, guid, model, (sndr, ev) => { return; }); //пустой обработчик)
        }

        /// <summary>
        /// Отправка файлов, рекурсия
        /// </summary>
        private void SendFileSRV(List<ListItem> docs, int idxDoc, string procId, string shortProcName, string guid, MainModel model, TaskWorkEventArgs<List<ListItem>, object[], ModalWorkerProgress> ev)
        {
            try
            {
                // Each call sends the document at idxDoc and then calls itself with idxDoc + 1;
                // the chain ends when idxDoc reaches docs.Count, so the recursion is as deep as
                // the number of documents.
                if (idxDoc < docs.Count)
                {
                    // Value holds the file path and Description holds the text shown in the
                    // progress line.
                    string path = docs[idxDoc].Value as string;
                    string description = docs[idxDoc].Description;
                    // Each document gets its own one-step progress object, so the bar shows
                    // progress per file rather than overall.
                    ModalWorkerProgress progress = new ModalWorkerProgress(string.Format("Передача вложенного документа \"{0}\"", description));
                    progress.MaxValue = 1;
                    progress.CurValue = 0;
                    ev.ReportProgress(progress);
                    // The overload that takes the progress object does the actual transfer of the
                    // file at path.
                    SendFileSRV(ev, progress, shortProcName, procId, path);
                    // sendedDocs counts the files whose transfer call returned without throwing.
                    sendedDocs++;
                    // The row is flagged as sent right after its own transfer, so a failure later
                    // in the chain leaves the flags of earlier files in place.
                    model.SetSendedInsertion(path, ServiceFunc.GetInsDocComment(shortProcName, guid));//при отправке каждого файла
                    idxDoc++;
                    SendFileSRV(docs, idxDoc, procId, shortProcName, guid, model, ev);
                }
            }
            catch (Exception ex)
            {
                // A failure is caught at the level of the failing document and ends the chain
                // there, so later documents are not sent; the document's description is reported
                // first and the original exception second.
                ErrorHandler.Report(new BaseException(string.Format("Ошибка передачи документа\"{0}\"", docs[idxDoc].Description)));
                ErrorHandler.Report(ex);
            }
        }

        /// <summary>
        /// Добавление записи данных вложенных файлов в БД для дальнейшей отправки на сервер
        /// </summary>
        /// <param name="path"></param>
        /// <param name="comment"></param>
        /// <returns></returns>
        public bool InsertionDocNew(string path, string comment)
        {
            // A missing file is rejected with a warning dialog and a return of false, and no row
            // is added.
            if (!File.Exists(path))
            {
                Dialogs.MessageBox.Show(string.Format("Файл \"{0}\" не найден и не будет добавлен", path), "Предупреждение", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Hand);
                return false;
            }
            // A non-null comment is trimmed and then cut to its first co255 characters when it is
            // longer; a null comment is passed on unchanged.
            if (comment != null)
            {
                comment = comment.Trim();
                if (comment.Length > UsingConst.TextLength.co255)
                    comment = comment.Substring(0, UsingConst.TextLength.co255);
            }
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // IsSended starts as Convert.ToInt32(false), which is 0, until SetSendedInsertion
                // sets it to 1 after a transfer.
                string sql = SqlText.Format("INSERT INTO STInsertionDoc (Path, Comment, IsSended) values({0:S},{1:S},{2:U})", path, comment, Convert.ToInt32(false));
                conn.Execute(sql);
            }
            return true;
        }

        /// <summary>
        /// Получение данных из базы по документу оформления
        /// </summary>
        /// <param name="comment"></param>
        /// <returns></returns>
        public List<Smt_Insertions> InsertionDocGet(string comment, SQLiteConn conn)
        {
            // Rows come back by descending Path, and a null comment is matched as an empty string.
            string sql = "SELECT Path, IsSended FROM STInsertionDoc WHERE comment = ? ORDER BY Path DESC";
            return GetInsertionDocBySQL(conn, sql, comment ?? string.Empty);
        }

        /// <summary>
        /// Runs the query on the caller's connection and leaves that connection open, or opens and
        /// disposes its own connection when conn is null.
        /// </summary>
        private List<Smt_Insertions> GetInsertionDocBySQL(SQLiteConn conn, string sql, params object[] args)
        {
            List<Smt_Insertions> res;
            if (conn == null)
            {
                using (conn = new SQLiteConn(DB.DBPath))
                {
                    res = conn.Query<Smt_Insertions>(sql, args);
                }
            }
            else
            {
                res = conn.Query<Smt_Insertions>(sql, args);
            }
            return res;
        }

        /// <summary>
        /// Удаление одного вложенного файла
        /// </summary>
        /// <param name="path"></param>
        /// <param name="comment"></param>
        public void InsertionDocDelete(string path, string comment)
        {
            // The file is deleted from disk before its row is removed; a file that is already gone
            // only skips this step.
            if (File.Exists(path))
                ServiceFunc.DeleteFileByPath(path);
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "DELETE FROM STInsertionDoc WHERE comment = ? AND path = ?";
                // A null comment or path is bound as an empty string, the same way InsertionDocGet
                // matches rows.
                conn.Execute(sql, comment ?? string.Empty, path ?? string.Empty);
            }
        }

        /// <summary>
        /// Удаление всех вложенных файлов
        /// </summary>
        /// <param name="comment"></param>
        public void InsertionDocsDelete(string comment)
        {
            // Passing null as the connection makes InsertionDocGet open a connection of its own.
            List<Smt_Insertions> insertedDocs = InsertionDocGet(comment, null);
            // When no rows match the comment, neither files nor rows are touched.
            if (insertedDocs.Count > 0)
            {
                foreach (Smt_Insertions insdoc in insertedDocs)
                {
                    if (File.Exists(insdoc.Path))
                        ServiceFunc.DeleteFileByPath(insdoc.Path);
                }
                // All rows for the comment are removed in one statement after the files, including
                // rows whose files were already missing.
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    string sql = "DELETE FROM STInsertionDoc WHERE comment = ?";
                    conn.Execute(sql, comment ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// Удаление всех вложенных файлов
        /// </summary>
        public void InsertionDocDeleteAll()
        {
            // Only Path is read from every row, so each attached file can be deleted before the
            // table is emptied.
            List<Smt_Insertions> insertedDocs = GetInsertionDocBySQL(null, "SELECT Path FROM STInsertionDoc");
            if (insertedDocs.Count > 0)
            {
                foreach (Smt_Insertions insdoc in insertedDocs)
                {
                    if (File.Exists(insdoc.Path))
                        ServiceFunc.DeleteFileByPath(insdoc.Path);
                }
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    conn.Execute("DELETE FROM STInsertionDoc");
                }
            }
        }

        /// <summary>
        /// Marks a row as sent; the match needs both the path and the comment that were used when
        /// the row was inserted.
        /// </summary>
        public void SetSendedInsertion(string path, string comment)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("UPDATE STInsertionDoc SET IsSended = 1 WHERE Path = {0:S} AND Comment = {1:S};", path, comment));
            }
        }

        #region Проверка марки
        /// <summary>
        /// Returns true when the mark passes every check or when the check could not be completed;
        /// errMess collects one line for each failed check.
        /// </summary>
        public bool GetDataMarkCRPT(string mark, out string errMess)
        {
            errMess = string.Empty;
            bool res = true;
            // A leading MARK_1D character is dropped before the mark is sent.
            if (mark.Length > 0 && mark[0] == MARK_1D)
                mark = mark.Substring(1);
            // The body is JSON with a single-element codes array and is posted to MarkURL plus
            // /mark.
            DataMarkCRPTIn data = new DataMarkCRPTIn { codes = new string[] { mark } };
            DataMarkCRPTOut markOut = null;
            HttpClient client = new HttpClient();
            HttpRequestMessage request = new HttpRequestMessage();
            request.RequestUri = new Uri(UserData.MarkURL + "/mark");
            request.Method = HttpMethod.Post;
            HttpContent content = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8, "application/json");
            request.Content = content;
            // The request is started here, and task.Result below waits for it synchronously.
            Task<HttpResponseMessage> task = client.SendAsync(request);

            // Any exception while waiting, reading or parsing is swallowed and res keeps its
            // initial true, so a network failure does not reject the mark.
            try
            {
                markOut = GetResultMarkCRPT(task.Result);
                if (markOut != null)
                {
                    // A non-zero code means the service reported an error, and its description
                    // becomes the message.
                    if (markOut.code != 0) //есть сообщение об ошибке
                    {
                        errMess = markOut.description;
                        res = false;
                    }
                    else if (markOut.codes != null && markOut.codes.Length > 0)//есть данные по марке
                    {
                        // Only the first entry is examined, which matches the single code that was
                        // sent.
                        CodeMarkCRPT code = markOut.codes[0];
                        if (code != null)
                        {
                            // The flags are checked one by one and their messages are joined with
                            // newlines; e.g. a mark that is not valid and also not found gives two
                            // lines and false.
                            if (!code.valid)
                            {
                                errMess = "Неверная структура марки";
                                res = false;
                            }
                            if (!code.verified)
                            {
                                if (!string.IsNullOrEmpty(errMess))
                                    errMess += "\n";
                                errMess += "Ошибка крипто-подписи марки";
                                res = false;
                            }
                            if (!code.found)
                            {
                                if (!string.IsNullOrEmpty(errMess))
                                    errMess += "\n";
                                errMess += "Марка не найдена в ГИС МТ";
                                res = false;
                            }
                            if (!code.realizable)
                            {
                                if (!string.IsNullOrEmpty(errMess))
                                    errMess += "\n";
                                errMess += "Марка выбыла из оборота";
                                res = false;
                            }
                            // Unlike the flags above, sold and IsExpireDateExeed fail the check
                            // when they are true.
                            if (code.sold)
                            {
                                if (!string.IsNullOrEmpty(errMess))
                                    errMess += "\n";
                                errMess += "Товар с маркой продан";
                                res = false;
                            }
                            if (code.IsExpireDateExeed)
                            {
                                if (!string.IsNullOrEmpty(errMess))
                                    errMess += "\n";
                                errMess += "Товар с маркой просрочен";
                                res = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// On a success status the body is deserialized into DataMarkCRPTOut; for any other status
        /// the method returns the object built at the top instead of content from the response.
        /// </summary>
        private DataMarkCRPTOut GetResultMarkCRPT(HttpResponseMessage response)
        {
            DataMarkCRPTOut res = new DataMarkCRPTOut();
            if (response.IsSuccessStatusCode)
            {
                // .Result blocks until the whole body has been read as a string.
                res = (DataMarkCRPTOut)JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result, typeof(DataMarkCRPTOut));
            }
            else
            {
                try
                {
                    var markOut = (DataOutError)JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result, typeof(DataOutError));
                }
                catch (Exception)
                {}
            }
            return res;
        }

        /// <summary>
        /// Reports the outcome to resComplHdr as a pair of (passed, message).
        /// </summary>
        public void GetDataMarkCRPTModal(string mark, EventHandler<Tuple<bool, string>> resComplHdr)
        {
            // With no MarkURL configured, the check is skipped and reported as passed with an
            // empty message, and no worker is started.
            if (string.IsNullOrEmpty(UserData.MarkURL))
            {
                resComplHdr.Invoke(this, new Tuple<bool, string>(true, string.Empty));
                return;
            }
            ModalWorker.Run<string, Tuple<bool, string>>("Проверка марки ", UserData.MarkURL,
                (sndr, ev) =>
                {
                    try
                    {
                        string errMsg;
                        // GetDataMarkCRPT blocks on the HTTP call inside the work delegate, so the
                        // modal dialog stays up until the service answers or fails.
                        bool res = GetDataMarkCRPT(mark, out errMsg);
                        ev.Result = new Tuple<bool, string>(res, errMsg);
                    }
                    catch
                    {
                        // Any exception, e.g. from building the request URI, is also reported as
                        // passed.
                        ev.Result = new Tuple<bool, string>(true, string.Empty);
                    }
                },
                (sndr, ev) =>
                {
                    // ev.Result holds the pair that the work delegate stored.
                    resComplHdr.Invoke(this, ev.Result);
                }
                );
        }
        #endregion

        #region Загрузка самой выкладки
        /// <summary>
        /// Чтение количества товаров выкладки с сервера
        /// </summary>
        /// <param name="typeBO"></param>
        /// <returns></returns>
        private int GetCountLayoutSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            // MaxValue and CurValue both start at 0 and CurValue becomes 1 after the server call,
            // which shows a single-step phase before the real range is known.
            progress.Operation = "Чтение количества данных выкладки товаров";
            progress.CurValue = 0;
            progress.MaxValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            // The non-generic overload makes the actual server call; this overload only wraps it
            // with progress reports and pauses.
            int countLays = GetCountLayoutSRV(typeBO, arguments);
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return countLays;
        }

        /// <summary>
        /// Чтение количества товаров выкладки с сервера
        /// </summary>
        /// <param name="typeBO"></param>
        /// <returns></returns>
        private int GetCountLayoutSRV(string typeBO, object[] inputValues)
        {
            int countLays = 0;
            Type[] ps = new Type[] { typeof(int) };
            // The reply is read as one int in slot 0, and a null slot is treated as failure and
            // thrown.
            object[] fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "GetLayoutCount", ps, inputValues);

            if (fromSrv[0] != null)
                countLays = Convert.ToInt32(fromSrv[0]);
            else
                throw new BaseException("Ошибка получения количества свойств данных выкладки с сервера");
            return countLays;
        }

        /// <summary>
        /// Загрузка данных о выкладке товаров с сервера
        /// ИНТЕРФЕЙС с ВЕБ-сервером
        /// Т.к. БО может быть разное, то передаем ИМЯ НЕОБХОДИМОГО ДЛЯ Н-А Бо
        /// </summary>
        /// <param name="typeBO"></param>
        public int GetLayoutsSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            // A count of zero skips paging and returns 0; otherwise the count is returned after
            // every page has been stored.
            int countLays = GetCountLayoutSRV<TArgument, TResult>(typeBO, ev, progress, arguments);
            if (countLays > 0)
            {
                progress.Operation = "Чтение данных выкладки товаров";
                progress.CurValue = 0;
                progress.MaxValue = countLays;
                ev.ReportProgress(progress);
                Type[] ps = new Type[] { typeof(bool), typeof(SmtLayout[]) };
                object[] fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "ReadLayoutFirst", ps, arguments);
                // Both the last-page flag and the data array must be present, otherwise the load
                // aborts with a BaseException.
                if (fromSrv != null && fromSrv.Length > 1 && fromSrv[0] != null && fromSrv[1] != null)
                {
                    SaveLayoutsToDB(ev, progress, fromSrv[1]);
                }
                else
                {
                    throw new BaseException("Ошибка получения данных выкладки товаров с сервера");
                }
                // A true flag on the first reply ends the load after one page.
                bool _islast = Convert.ToBoolean(fromSrv[0]);
                while (!_islast)
                {
                    // Next pages are requested without the caller's arguments and are read with
                    // the same layout as the first page.
                    fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "ReadLayoutNext", ps);  //Получить данные
                    if (fromSrv != null && fromSrv.Length > 1 && fromSrv[0] != null && fromSrv[1] != null)
                    {
                        _islast = Convert.ToBoolean(fromSrv[0]);
                        SaveLayoutsToDB(ev, progress, fromSrv[1]);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения данных выкладки товаров с сервера");
                    }
                }
            }
            return countLays;
        }

        /// <summary>
        /// Сохранность выкладки товаров в БД в отдельном потоке
        /// </summary>
        /// <typeparam name="TArgument"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="ev"></param>
        /// <param name="progress"></param>
        /// <param name="arguments">arguments[1]</param>
        private void SaveLayoutsToDB<TArgument, TResult>(TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, object arguments)
        {
            // Interrogate is called before each page is written.
            ev.Interrogate();
            // Slot 1 of the reply is cast to SmtLayout[] and stored by SaveLayoutsBD; progress is
            // clamped to the count read earlier.
            SmtLayout[] layouts = arguments as SmtLayout[];
            SaveLayoutsBD(layouts);
            progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + layouts.Length);
            ev.ReportProgress(progress);
        }
        #endregion

        #region Работа с местами хранения
        /// <summary>
        /// Writes storage locations into STStoreLocations inside one transaction, and with isClear
        /// the table is emptied first.
        /// </summary>
        public void InsertLocationsBD(SmtLocation[] locs, bool isClear)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                // The clearing DELETE runs before BeginTransaction, so it is not part of the
                // insert transaction.
                if (isClear)
                    conn.Execute("DELETE FROM STStoreLocations;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtLocation loc in locs)
                    {
                        // INSERT OR REPLACE overwrites a row that conflicts on a unique constraint
                        // instead of failing.
                        conn.Execute(SqlText.Format("INSERT OR REPLACE INTO STStoreLocations (ID, Name, IDClass, LocType, ParentLoc) values ({0:U},{1:S},{2:U},{3:U},{4:U});"
                            , loc.ID, loc.Name, loc.ClassifId, loc.LocType, loc.ParentLoc));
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
        /// The append form, used for every location page after the first.
        /// </summary>
        public void InsertLocationsBD(SmtLocation[] locs)
        {
            InsertLocationsBD(locs, false);
        }

        /// <summary>
        /// Получить с сервера места хранения 
        /// </summary>
        public void GetLocationsSRV(string typeBO, EventHandler getLocationsCompletedHandler)
        {
            // IsDataReaded is reset here and then set from the worker's result in the completion
            // delegate.
            IsDataReaded = false;
            string errorMessage = "Ошибка чтения мест хранения с сервера приложений";
            LastException = null;
            try //загрузка данных с сервера
            {
                // The worker returns object[1] holding a bool, which the completion delegate turns
                // into IsDataReaded and LastException.
                ModalWorker.RunProgress<object, object[]>("Чтение мест хранения", null, (sndr, ev) =>
                {
                    //результат передается как массив объектов: 
                    //0 - признак выполнения операции, bool;
                    bool res = false;
                    ModalWorkerProgress progress = new ModalWorkerProgress("Чтение количества мест хранения");
                    progress.Operation = "Чтение информации о местах хранения";
                    progress.CurValue = 0;
                    progress.MaxValue = 1;
                    ev.ReportProgress(progress);
                    ev.Sleep(100);
                    int countLocs;
                    string controlValue;

                    // GetCountLocsSRV returns false only when the local table already matches the
                    // server, and then nothing is downloaded.
                    bool isGetLocs = GetCountLocsSRV(typeBO, out controlValue, out countLocs);
                    progress.CurValue = 1;
                    ev.ReportProgress(progress);
                    ev.Sleep(100);
                    // The non-short-circuit | evaluates both sides; since GetCountLocsSRV returns
                    // true whenever countLocs is 0, the download runs exactly when isGetLocs is
                    // true.
                    if ((countLocs == 0) | isGetLocs)
                    {
                        progress.Operation = "Чтение мест хранения";
                        progress.CurValue = 0;
                        progress.MaxValue = countLocs;
                        ev.ReportProgress(progress);
                        Type[] ps = new Type[] { typeof(bool), typeof(SmtLocation[]) };
                        // The first page clears the table before inserting, so the local set is
                        // replaced rather than merged.
                        object[] fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "ReadLocationsFirst", ps, Array.Empty<object>());
                        if (fromSrv != null && fromSrv.Length > 0 && fromSrv[0] != null)
                        {
                            ev.Interrogate();
                            SmtLocation[] pricers = fromSrv[1] as SmtLocation[];
                            InsertLocationsBD(pricers, true);
                            progress.CurValue = Math.Min(progress.MaxValue, pricers.Length);
                            ev.ReportProgress(progress);
                        }
                        // The flag from the first reply decides whether Next pages are requested.
                        bool _islast = Convert.ToBoolean(fromSrv[0]);
                        while (!_islast)
                        {
                            fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "ReadLocationsNext", ps, Array.Empty<object>());
                            if (fromSrv[0] != null)
                            {
                                _islast = Convert.ToBoolean(fromSrv[0]);
                                ev.Interrogate();
                                SmtLocation[] pricers = fromSrv[1] as SmtLocation[];
                                // Later pages are appended to what the first page wrote.
                                InsertLocationsBD(pricers);
                                progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + pricers.Length);
                                ev.ReportProgress(progress);
                            }
                            else
                                throw new BaseException(errorMessage);
                        }
                        // The control value is saved only after every page is stored, so a load
                        // that throws midway does not record the new value.
                        if (!string.IsNullOrEmpty(controlValue))
                            ToSysInfo("LocationsCtrValue", controlValue);
                        // res is true on this path and on the else path, so the work delegate
                        // never stores false; failures reach the completion side as exceptions.
                        res = true;
                    }
                    else
                        res = true;
                    ev.Result = new object[1];
                    ev.Result[0] = res;
                }, (sndr, ev) =>
                {
                    try
                    {
                        // A missing or empty result counts as a read failure.
                        if (ev.Result == null || ev.Result.Length == 0)
                        {
                            LastException = new Exception(errorMessage);
                        }
                        else
                        {
                            IsDataReaded = Convert.ToBoolean(ev.Result[0]);
                            if (!IsDataReaded)
                            {
                                LastException = new Exception(errorMessage);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LastException = ex;
                    }
                    finally
                    {
                        // The caller's handler is invoked in every case, and it can inspect
                        // IsDataReaded and LastException to learn the outcome.
                        getLocationsCompletedHandler.Invoke(sndr, ev);
                    }
                });
            }
            catch (Exception ex)
            {
                ErrorHandler.Report(new Exception(errorMessage, ex));
            }
        }

        /// <summary>
        /// Количество мест хранения с сервера
        /// </summary>
        /// <param name="typeBO"></param>
        /// <returns></returns>
        private bool GetCountLocsSRV(string typeBO, out string controlValue, out int countLocs)
        {
            countLocs = 0;
            Type[] ps = new Type[] { typeof(int), typeof(string) };
            controlValue = string.Empty;
            object[] fromSrv = TerminalNetConnector.ExecuteBO(typeBO, "GetLocationsCount", ps, Array.Empty<object>());

            // Slot 0 holds the server's location count and slot 1 holds a control value; a null
            // count aborts with a BaseException.
            if (fromSrv[0] != null)
            {
                countLocs = Convert.ToInt32(fromSrv[0]);
            }
            else
                throw new BaseException("Ошибка получения количества мест хранения с сервера");
            // Without a control value the method returns true, and a full reload follows.
            if (fromSrv[1] != null)
            {
                controlValue = Convert.ToString(fromSrv[1]);
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    int count = conn.ExecuteScalar<int>("SELECT COUNT(*) AS countRows FROM STStoreLocations;", Array.Empty<object>());
                    // The stored value is the one GetLocationsSRV saved under LocationsCtrValue
                    // after its last complete load, read through SafeString.AvoidNull before the
                    // comparison.
                    string _controlValueOld = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT MAX(ParamValue) FROM STSysInfo WHERE ParamName = 'LocationsCtrValue'", Array.Empty<object>()));
                    // Example: the server reports 120 locations with the same control value as the
                    // stored one, and the local table has 120 rows, so false is returned and the
                    // load is skipped; 119 local rows or a changed value returns true.
                    if (count == countLocs && countLocs > 0 && controlValue == _controlValueOld && !string.IsNullOrEmpty(controlValue))
                        return false;
                }
            }
            return true;
        }
        #endregion
    }
}
