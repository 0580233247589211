/*
 * Moves files and data between the handheld and the application server, and picks the barcode
 * scanner driver for the device. Downloads go through ReadFileSRV, which uses stored settings to
 * decide whether to resume a partly written temp file. Uploads go through SendFileSRV, which pulls
 * 10,240-byte parts from ReadFilePartProc; its _fileBody buffer is kept between calls and dropped
 * at the end of the file. Stock remains arrive in batches and are written to the STCard table. The
 * update check runs from GetLastVersionSRV through TryRefreshVersion and TryRefreshVersionLocal to
 * RefreshVersionLocal, handing the caller's onSelect callback along to whichever step closes the
 * dialog chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Droid;
using DraneRex.Scanner;
using DraneRex.Server;
using DraneRex.DataBase;
using AndroidX.AppCompat.App;
using Android.App;
using Android.Net;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;


namespace DraneRex
{
    public partial class MainModel
    {
        #region Methods
        /// <summary>
        /// Чтение файла с сервера
        /// </summary>
        public void ReadFileSRV(SmtFileLoadData fileData, string header, string errorMessage, EventHandler readFileCompletedHandler)
        {
            // Resets the read flag and the last error, which completion code such as GetError
            // inspects, so that a previous call's outcome does not leak into this one.
            IsDataReaded = false;
            LastException = null;
            // Only the part after the last backslash names the temp file, so "dir\app.apk" gives
            // "app.apk" plus the _TEMP suffix, placed in the directory from License.GetTempPath.
            string srvFileName = GetSrvFileName(fileData.Name);
            string tempFileExt = srvFileName + _TEMP;
            string filePathTemp = null;
            string filePath = string.Empty;
            filePathTemp = Path.Combine(License.GetTempPath(), tempFileExt);
            bool isPersist = false;
            // A resume is considered when a temp file already exists or the caller passed a
            // non-zero position. The saved state from UserSettings is reused only when its temp
            // path, name and length all match the request; otherwise the download restarts at
            // position 0.
            if (File.Exists(filePathTemp) || fileData.Position > 0)
            {
                //если перезалив после ошибки
                string tmpFilePath;
                SmtFileLoadData cur_fileData = UserSettings.GetFileData(out tmpFilePath);
                if (tmpFilePath == filePathTemp && cur_fileData.Name == fileData.Name && cur_fileData.Length == fileData.Length)
                {
                    fileData = cur_fileData;
                    isPersist = true;
                }
                else
                {
                    fileData.Position = 0;
                }
                // Even with matching saved state, a missing temp file forces position 0, since
                // there are no earlier bytes to append to.
                if (!File.Exists(filePathTemp))
                {
                    fileData.Position = 0;
                }
            }
            if (!isPersist)
            {
                //если залив нового файла, удаляем предыдущий, даже по ошибке
                string ext = Path.GetExtension(tempFileExt);
                // Whatever Directory.GetFiles returns for this extension pattern in the temp
                // directory is deleted. A failing delete throws out of this method, because it
                // sits outside the try below.
                string[] files = Directory.GetFiles(License.GetTempPath(), ext);
                if ((files != null) && (files.Length > 0))
                    foreach (string file in files)
                    {
                        File.Delete(file);
                    }
            }


            try
            {
                // ReadFileSRV_default receives the temp path and the resume flag. Any exception it
                // throws is reported wrapped in the caller's errorMessage rather than rethrown.
                ReadFileSRV_default(fileData, header, errorMessage, filePathTemp, isPersist, readFileCompletedHandler);
            }
            catch (Exception e)
            {
                ErrorHandler.Report(new Exception(errorMessage, e));
            }
        }

        private string GetSrvFileName(string filePath)
        {
            // With no backslash, LastIndexOf returns -1, so Substring(0) yields the whole name;
            // forward slashes are not treated as separators.
            int i = filePath.LastIndexOf("\\");
            return filePath.Substring(i + 1);
        }

        private string GetError(SmtFileLoadData fileData, string filePath)
        {
            string errorMessage = string.Empty;
            string errorHeader = "Ошибка чтения файла. ";
            // An exception already recorded takes precedence. Only without one is the CRC of the
            // file at filePath compared with the expected checksum. An empty result means neither
            // check failed.
            if (LastException != null)
            {
                errorHeader += GetLastExceptionMsg();
                errorMessage = errorHeader;
            }
            else
            if ((int)Core.ServiceFunc.CalculateCRC(filePath) != fileData.Checksum)
            {
                errorHeader += "Контрольные суммы не совпадают.";
                errorMessage = errorHeader;
            }

            return errorMessage;
        }

        /// <summary>
        /// Чтение обновления с сервера
        /// </summary>
        public void ReadUpdateFileSRV(SmtFileLoadData fileData, EventHandler readFileCompletedHandler)
        {
            // TryRefreshVersion reads this download's result as a success flag followed by the
            // local file path.
            ReadFileSRV(fileData, "Чтение файла обновления КБ", "Ошибка чтения обновления с сервера приложений", readFileCompletedHandler);
        }

        /// <summary>
        /// Чтение остатков сервера
        /// </summary>
        public void GetCardRemainsSRV(string typeBO, int countRemains, TaskWorkEventArgs<SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            // With a zero or negative count, nothing is requested from the server and no progress
            // is shown.
            if (countRemains > 0)
            {                                
                progress.Operation = "Чтение остатков";
                progress.CurValue = 0;
                progress.MaxValue = countRemains;
                ev.ReportProgress(progress);
                // Each server reply is expected as a finished flag followed by a batch of
                // SmtRemain records.
                Type[] types = new Type[] { typeof(bool), typeof(SmtRemain[]) };

                // Only the first request carries the caller's arguments; the following Next calls
                // pass none. A null flag at any step aborts with BaseException after the earlier
                // batches have already been written.
                object[] res = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardRemainFirst", types, arguments);
                if (res[0] != null)
                {
                    SaveCardRemainsToDB(typeBO, ev, progress, res[1]);
                }
                else
                {
                    throw new BaseException("Ошибка получения остатков с сервера");
                }
                // The first batch is saved before its flag is tested, so a single-batch result is
                // written and the loop is skipped. Example: 1000 remains sent as 600 and 400
                // records give flag false then true, two calls in all.
                bool fin = Convert.ToBoolean(res[0]);
                while (!fin)
                {
                    res = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardRemainNext", types);
                    if (res[0] != null)
                    {
                        fin = Convert.ToBoolean(res[0]);
                        SaveCardRemainsToDB(typeBO, ev, progress, res[1]);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения остатков с сервера");
                    }
                }
            }
        }

        /// <summary>
        /// Сохранение остатков в БД
        /// </summary>
        private void SaveCardRemainsToDB(string typeBO, TaskWorkEventArgs<SmtCardFilter2, object[], ModalWorkerProgress> ev,
            ModalWorkerProgress progress, object arguments)
        {
            ev.Interrogate();
            SmtRemain[] remainRecords = arguments as SmtRemain[];
            this.SaveCardRemainsBD(remainRecords);

            // Progress grows by the batch size but is clamped to MaxValue. With a maximum of 1000,
            // batches of 600 and 600 show 600 and then 1000 rather than 1200.
            progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + remainRecords.Length);
            ev.ReportProgress(progress);
        }

        /// <summary>
        /// Сохранение остатков в БД
        /// </summary>
        public void SaveCardRemainsBD(SmtRemain[] remainRecords)
        {
            // One connection serves all records, and each record becomes one UPDATE keyed by
            // article. Articles absent from STCard change no rows, and an empty array executes
            // nothing.
            using (DraneRex.Core.SQLiteConn sqlConn = new DraneRex.Core.SQLiteConn(DB.DBPath))
            {
                foreach (SmtRemain rem in remainRecords)
                {
                    // IsInMatrix is converted to 0 or 1 before it is formatted into the statement.
                    string sql = SqlText.Format(@"UPDATE STCard SET RemainStart = {0:N}, ShowLevel = {1:N}, IsInMatrix = {2:U} WHERE article = {3:S};",
                        rem.Remain, rem.ShowLevel, Convert.ToInt32(rem.IsInMatrix), rem.Article);
                    sqlConn.Execute(sql);
                }
            }
        }

        /// <summary>
        /// Чтение остатка по таре с сервера 
        /// </summary>
        public void GetRemainSRV(string typeBO, string article, EventHandler<object[]> getArtCompletedHandler)
        {
            // IsDataReaded becomes true only at the end of the background work, so the completion
            // step can tell that a run did not reach its end.
            IsDataReaded = false;
            // _res is captured by both the work and completion lambdas, so the completion handler
            // gets whatever the server call stored, possibly null.
            object[] _res = null;
            string errorMessage = "Ошибка чтения остатков товара";
            LastException = null;
            TryConnectServer(true, true, (sndr11, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        object[] input = new object[2];
                        // The request sends the user's location id first and the article second.
                        input[0] = UserData.LocationId;
                        input[1] = article;
                        ModalWorker.Run("Чтение остатков товара", input,
                            (sndr, ev) =>
                            {

                                Type[] types = new Type[] { typeof(SmtRemain) };
                                _res = TerminalNetConnector.ExecuteBO(typeBO, "GetCardRemain", types, input);
                                ev.Result = _res;
                                // Only a non-null first element is saved to the local table; the
                                // raw array is still passed to the handler either way.
                                if (_res != null && _res.Length > 0 && _res[0] != null)
                                {
                                    SmtRemain remainRecord = _res[0] as SmtRemain;
                                    SmtRemain[] remainRecords = new SmtRemain[] { remainRecord };
                                    this.SaveCardRemainsBD(remainRecords);
                                }
                                IsDataReaded = true;
                            },
                            (sndr, ev) =>
                            {
                                try
                                {
                                    // A run that did not finish leaves LastException set to the
                                    // generic message.
                                    if (!IsDataReaded)
                                    {
                                        LastException = new Exception(errorMessage);
                                    };
                                }
                                catch (Exception e)
                                {
                                    LastException = e;
                                }
                                finally
                                {
                                    // An error carrying a message goes to ShowSrvError together
                                    // with the handler; otherwise the handler is invoked directly
                                    // with the result.
                                    if (ev.Error != null && !String.IsNullOrEmpty(ev.Error.Message))
                                    {
                                        ShowSrvError(ev, getArtCompletedHandler);
                                    }
                                    else
                                    {
                                        getArtCompletedHandler.Invoke(sndr, _res);
                                    }
                                }
                            });

                    }
                    catch (Exception e)
                    {
                        // Exceptions thrown while starting the worker are reported wrapped in
                        // errorMessage.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    // Without a connection, the handler is passed to ISBarCodeFromSrv instead of
                    // querying the server.
                    ISBarCodeFromSrv(getArtCompletedHandler);
                }
            });
        }

        public IScanner GetScanner(EventHandler<string> eventHandle)
        {
            // This instance overload always builds the device scanner and discards the detection
            // flag.
            bool isPersist = false;
            return GetScanner(false, out isPersist, eventHandle);
        }

        public static IScanner GetScanner(bool isOnlyCheck, out bool isPersist, EventHandler<string> eventHandle)
        {
            // Falls back to ScannerEmpty when no manufacturer and model strings match. Checks run
            // top to bottom and the first match wins, so order matters if two branches could match
            // the same strings.
            IScanner sn = new ScannerEmpty(eventHandle);
            DeviceID deviceId = MainActivity.Device;
            // isPersist reports whether the device was recognised. With isOnlyCheck true, the
            // device-specific constructors are skipped, so only this flag is computed and the
            // returned object stays the empty scanner.
            isPersist = false;
            if (deviceId.Manufacturer == "M3Mobile")
            {
                if (!isOnlyCheck)
                    sn = new ScannerM3Mobile(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "JB" && (deviceId.DeviceName == "HT380K" || deviceId.DeviceName == "JB-HT380D"))
            {
                if (deviceId.DeviceName == "JB-HT380D")
                {
                    // For this model the driver depends on a stored setting: a value from
                    // GetScannerType(100) equal to 100 selects ScannerDT92_6603, and anything else
                    // selects ScannerDT94_N3680.
                    if (UserSettings.GetScannerType(100) == 100)
                    {
                        if (!isOnlyCheck)
                            sn = new ScannerDT92_6603(eventHandle);
                    }
                    else
                    {
                        if (!isOnlyCheck)
                            sn = new ScannerDT94_N3680(eventHandle);
                    }
                }
                else if (DeviceID.Is6603())
                {
                    // For the other model of this manufacturer, DeviceID.Is6603 chooses between
                    // ScannerDT92_6603 and ScannerHT380K.
                    if (!isOnlyCheck)
                        sn = new ScannerDT92_6603(eventHandle);
                }
                else
                {
                    if (!isOnlyCheck)
                        sn = new ScannerHT380K(eventHandle);
                }
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "alps" && deviceId.DeviceName == "HT380KT")
            {
                if (!isOnlyCheck)
                    sn = new ScannerDT92_6603(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "F20" || deviceId.DeviceName == "F20" || deviceId.Manufacturer == "i9" || deviceId.DeviceName == "i9" || deviceId.DeviceName == "IWRIST i9")
            {
                // This branch matches either the manufacturer or the device name, unlike most
                // branches, which require both. The true argument distinguishes it from the later
                // branch that builds the same class with false.
                if (!isOnlyCheck)
                    sn = new ScannerJasonI9(true, eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "Datalogic")
            {
                if (!isOnlyCheck)
                    sn = new ScannerDataLogic(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "Honeywell" && (deviceId.DeviceName == "EDA50K" || deviceId.DeviceName == "EDA50"))
            {
                if (!isOnlyCheck)
                    sn = new ScannerHoneyWell(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "Zebra Technologies" && deviceId.DeviceName == "TC20")
            {
                if (!isOnlyCheck)
                    sn = new ScannerZebra(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "alps" && (deviceId.DeviceName == "PDA" || deviceId.DeviceName == "PL-45L"))
            {
                if (!isOnlyCheck)
                    sn = new ScannerCaribePL45(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "Urovo" && (deviceId.DeviceName == "DT40" || deviceId.DeviceName == "RT40" || deviceId.DeviceName == "DT50"))
            {
                if (!isOnlyCheck)
                    sn = new ScannerUrovoDT40(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "ATOL" && deviceId.DeviceName == "ATOL Smart.Lite")
            {
                if (!isOnlyCheck)
                    sn = new ScannerAtolSmartLite(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "Mobydata" && deviceId.DeviceName == "m71")
            {
                if (!isOnlyCheck)
                    sn = new ScannerMobyDataM71(eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "alps" && deviceId.DeviceName == "k62v1_64_bsp")
            {
                // Same class as the earlier either-name branch, but constructed with false.
                if (!isOnlyCheck)
                    sn = new ScannerJasonI9(false, eventHandle);
                isPersist = true;
            }
            else if (deviceId.Manufacturer == "SEUIC" && deviceId.DeviceName == "AUTOID Q9")
            {
                if (!isOnlyCheck)
                    sn = new ScannerSeuicQ9(eventHandle);
                isPersist = true;
            }
            return sn;
        }

        public static bool IsScanner()
        {
            bool isPersist = false;
            // Runs detection only, with a null handler, and keeps just the flag; no device driver
            // is constructed.
            MainModel.GetScanner(true, out isPersist, null);

            return isPersist;
        }

        /// <summary>
        /// Отправка файла на сервер
        /// </summary>
        public bool SendFileSRV(TaskWorkEventArgs<List<ListItem>, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress, string procType, string procId, string fileName)
        {
            // Validates the file and computes its length and CRC; the part size is 10,240 bytes,
            // starting at position 0.
            SmtFileLoadData fileAtributes = MainModel.GetFileAtributes(fileName);
            byte[] fileBodyPart;

            string addInfo = System.IO.Path.GetFileName(fileName);
            progress.Operation = string.Format("Передача файла \"{0}\"", addInfo);
            // MaxValue uses integer division, so 25,000 bytes / 10,240 gives 2 although three
            // parts are sent; the Min below keeps the bar at 2.
            progress.MaxValue = Convert.ToInt32(fileAtributes.Length / fileAtributes.Portion);
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(300);

            // ReadFilePartProc returns false while it produced a part and true once the position
            // is past the end. A 25,000-byte file is therefore sent at positions 0, 10,240 and
            // 20,480, and the loop stops at 30,720.
            while (!ReadFilePartProc(ref fileAtributes, out fileBodyPart))
            {
                Type[] types = new Type[] { typeof(bool) };
                // Servers passing the version check against "1.49" get the long-running call
                // variant, and older ones the plain call, with the same arguments and part.
                if (IsValidZentemexVersion("1.49", 0))
                {
                    TerminalNetConnector.ExecuteLongBO("TerminalBO", "SendInsertionDocPart", types, fileAtributes, procType, procId, fileBodyPart);
                }
                else
                {
                    TerminalNetConnector.ExecuteBO("TerminalBO", "SendInsertionDocPart", types, fileAtributes, procType, procId, fileBodyPart);
                }
                // The position advances here, not inside ReadFilePartProc, so the caller owns the
                // offset carried in fileAtributes.
                fileAtributes.Position = fileAtributes.Position + fileAtributes.Portion;
                progress.CurValue = Math.Min(progress.CurValue + 1, progress.MaxValue);
                ev.ReportProgress(progress);
            }
            // True is returned once every part is sent; failing server calls or reads throw
            // instead.
            return true;
        }
        public static SmtFileLoadData GetFileAtributes(string fileName)
        {
            // An empty name or missing file throws BaseException before any length or CRC work.
            CheckPersistFile(fileName);
            long fileLength = new FileInfo(fileName).Length;
            long fileCS = ServiceFunc.CalculateCRC(fileName);
            SmtFileLoadData fileAtributes = new SmtFileLoadData(fileName, fileLength, fileCS, 0, 10 * 1024);
            return fileAtributes;
        }
        private static void CheckPersistFile(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
                throw new BaseException("Не задано имя файла");
            if (!File.Exists(fileName))
                throw new BaseException(String.Concat("Файл \"", fileName, "\" отсутствует."));
        }

        public bool ReadFilePartProc(ref SmtFileLoadData fileData, out byte[] fileBodyPart)
        {

            // если передача первой части или смена файла - перечитываем весь файл.
            if (_fileBody == null || fileData.Position == 0)
                _fileBody = ReadFileToBuffer(fileData.Name);

            // размер возвращаемой части
            fileBodyPart = null;
            // Part length is the portion or the bytes left, whichever is smaller; position 20,480
            // of a 25,000-byte file gives 4,520.
            int length = Math.Min(Convert.ToInt32(fileData.Portion), _fileBody.Count - Convert.ToInt32(fileData.Position));
            // A zero or negative length means the end was reached. The buffer is dropped so the
            // next transfer starts with a fresh read, and fileBodyPart stays null.
            if (length <= 0)
            {
                _fileBody = null;
                return true;
            }
            // возвращаем тело
            fileBodyPart = new byte[length];
            // Copies from the cached whole-file list, so the file is read from disk once per
            // transfer rather than once per part.
            _fileBody.CopyTo(Convert.ToInt32(fileData.Position), fileBodyPart, 0, length);
            return false;
        }
        public List<byte> ReadFileToBuffer(string fileName)
        {
            byte[] buffer = null;
            // The stream is opened with FileShare.None, so other opens of the file fail while it
            // is read. An open failure is not wrapped, since the constructor sits outside the try.
            using (FileStream fileStreamIn = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                try
                {
                    buffer = new byte[fileStreamIn.Length];
                    int toRead = (int)fileStreamIn.Length;
                    int n = 0;
                    // Read may return fewer bytes than asked, so the loop continues until the
                    // length is filled or Read returns 0 at end of stream, in which case the rest
                    // of the buffer stays zero.
                    while (toRead > 0)
                    {
                        int read = fileStreamIn.Read(buffer, n, toRead);
                        if (read == 0) break;
                        n += read;
                        toRead -= read;
                    }
                    toRead = buffer.Length;
                }
                catch (Exception ex)
                {
                    // Read errors are rethrown as BaseException with the file name, keeping the
                    // original as inner exception.
                    throw new BaseException(String.Format("Ошибка считывания файла \"{0}\" с ТСД.", fileName), ex);
                }
            }
            return new List<byte>(buffer);

        }

        /// <summary>
        /// Запрос последней версии приложения
        /// </summary>
        public void GetLastVersionSRV(EventHandler onSelect)
        {
            //проверка обновления на сервере                        
            Version serverAPKFileVers = new Version(0, 0, 0, 0);
            SmtFileLoadData serverAPKFileData = null;
            string errorMessage = MainModel.ERR_REFRESH;
            try
            {
                // Without a connection, the server query is skipped entirely.
                if (IsConnected)
                {
                    ModalWorker.Run("Запрос обновления с сервера приложений", null, (sndr, ev) =>
                    {
                        ev.Sleep(500);
                        // The reply is expected as file data and a version string, in that order.
                        Type[] types = new Type[] { typeof(SmtFileLoadData), typeof(string) };
                        object[] res = TerminalNetConnector.ExecuteBO("TerminalBO", "GetLastApkFileData", types);
                        ev.Result = res;
                    },
                        (sndr, ev) =>
                        {
                            // A missing or short result counts as a failure just like an error;
                            // the error and inner exception messages are appended to the report
                            // text.
                            if (ev.Error != null || ev.Result == null || ev.Result.Length < 2)
                            {
                                if (ev.Error != null)
                                {
                                    errorMessage = errorMessage + "\n\r" + ev.Error.Message;
                                }
                                if (ev.Error != null && ev.Error.InnerException != null)
                                {
                                    errorMessage = errorMessage + "\n\r" + ev.Error.InnerException.Message;
                                }
                                // After the report, the user chooses: Yes repeats the whole check
                                // recursively, and No continues with the local file only.
                                ErrorHandler.Report(new Exception(errorMessage), (sndr1, ev1) =>
                                {//повторить попытку
                                    MessageBox.Show("Повторить проверку обновления на сервере?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr2, ev2) =>
                                    {
                                        if (ev2 == DialogResult.Yes)
                                        {
                                            GetLastVersionSRV(onSelect);
                                        }
                                        else
                                        {
                                            //команда проверки обновления в NFS
                                            TryRefreshVersion(serverAPKFileData, serverAPKFileVers, onSelect);
                                        }
                                    });
                                });
                            }
                            else
                            {
                                if (ev.Result[0] != null && ev.Result[1] != null)
                                {
                                    string serverAPKFileName = ev.Result[1].ToString();
                                    serverAPKFileData = ev.Result[0] as SmtFileLoadData;

                                    serverAPKFileVers = (serverAPKFileData == null || String.IsNullOrEmpty(serverAPKFileName)) ? new Version(0, 0, 0, 0) : new Version(serverAPKFileName);
                                }
                                //команда проверки обновления в NFS
                                TryRefreshVersion(serverAPKFileData, serverAPKFileVers, onSelect);
                            }
                        });
                }
                else
                {
                    //команда проверки обновления в NFS
                    TryRefreshVersion(serverAPKFileData, serverAPKFileVers, onSelect);
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown while starting the check are reported, and the local-only path
                // still runs, so the callback chain continues.
                ErrorHandler.Report(new Exception(errorMessage, e));
                //команда проверки обновления в NFS
                TryRefreshVersion(serverAPKFileData, serverAPKFileVers, onSelect);
            }
        }
        /// <summary>
        /// Команда обновления с сервера
        /// </summary>
        private void TryRefreshVersion(SmtFileLoadData serverAPKFileData, Version serverAPKFileVers, EventHandler onSelect)
        {
            string mess;
            //проверка обновления локальной версии
            string localAPKFile = string.Empty;
            // This call also deletes every older downloaded package and keeps only the newest.
            Version localAPKFileVers = GetLocalAPKFileVers(out localAPKFile);
            //текущая версия локального файла
            int innerApkVer;
            // The running assembly's version is the baseline that both candidates must exceed.
            string strInnerApkVer = ServiceFunc.GetVersion(Assembly.GetExecutingAssembly().GetName(), out innerApkVer);
            Version curAPKFileVers = new Version(strInnerApkVer);

            //если на сервере обнаружена новая версия (она должна быть больше и текущего шаблона и загруженного)
            if ((serverAPKFileData != null) && (serverAPKFileVers > curAPKFileVers) && (serverAPKFileVers > localAPKFileVers))
            {
                // The server version must be above both the running version and the downloaded
                // one, so an already downloaded package of equal version is not fetched again.
                mess = $" На сервере обнаружена версия {VersionToStr(serverAPKFileVers)}.\n\rЗагрузить версию для обновления?";
                MessageBox.Show(mess, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == DialogResult.Yes)//загрузить на терминал новую апгрейдную версию
                    {
                        // The download handler expects a true flag and a file path in Result
                        // before it offers installation. If the download fails or the path is
                        // empty, no dialog follows and onSelect is not invoked from here.
                        ReadUpdateFileSRV(serverAPKFileData,
                            (sender, e) =>
                            {
                                RunWorkerCompletedEventArgs<object[]> args = e as RunWorkerCompletedEventArgs<object[]>;
                                if ((args.Error == null) && (args != null) && (args.Result != null) && (args.Result.Length > 1) && (Convert.ToBoolean(args.Result[0])))
                                {
                                    string filePath = Convert.ToString(args.Result[1]);
                                    if (!string.IsNullOrEmpty(filePath))
                                    {
                                        //предложить установить пересчитанный шаблон
                                        mess = $"Установить версию {VersionToStr(serverAPKFileVers)} обновления?";
                                        MessageBox.Show(mess, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr2, ev2) =>
                                        {
                                            if (ev2 == DialogResult.Yes)
                                            {
                                                RefreshVersionLocal(filePath, onSelect);
                                            }
                                            else
                                            {
                                                onSelect.Invoke(this, null);
                                            }
                                        });
                                    }
                                }
                            });
                    }
                    else//загрузить на терминал текущую версию
                    {
                        // Declining the server version falls back to the downloaded package check.
                        TryRefreshVersionLocal(localAPKFile, localAPKFileVers, curAPKFileVers, onSelect);
                    }
                });
            }
            else
            {
                TryRefreshVersionLocal(localAPKFile, localAPKFileVers, curAPKFileVers, onSelect);
            }
        }
        private string VersionToStr(Version vers)
        {
            return $"{vers.Major}_{vers.Minor}_{vers.Build}_{vers.Revision}";
        }
        /// <summary>
        /// Проверка версии загруженного файла
        /// </summary>
        private void TryRefreshVersionLocal(string localAPKFile, Version localAPKFileVers, Version curAPKFileVers, EventHandler onSelect)
        {
            //предложение об установке локального обновления
            if ((!string.IsNullOrEmpty(localAPKFile)) && (localAPKFileVers > curAPKFileVers))
            {
                // Offered only when a downloaded package exists and is newer than the running
                // version.
                string mess = "Обнаружена загруженная версия " + VersionToStr(localAPKFileVers) + ".\n\rУстановить новую версию?";
                MessageBox.Show(mess, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            if (!String.IsNullOrEmpty(localAPKFile))
                                //по умолчанию
                                RefreshVersionLocal(localAPKFile, onSelect);
                        }
                        else
                        {
                            // Declining deletes the package, ignoring delete errors, so that it is
                            // not offered again.
                            if (!String.IsNullOrEmpty(localAPKFile))
                            {
                                try
                                {
                                    File.Delete(localAPKFile);
                                }
                                catch { }
                            }
                            onSelect.Invoke(null, null);
                        }
                    });
            }
            else
            {
                // A package that is not newer is removed as stale, with delete errors ignored, and
                // the callback is still invoked.
                if (!String.IsNullOrEmpty(localAPKFile))
                {
                    try
                    {
                        File.Delete(localAPKFile);
                    }
                    catch { }
                }
                onSelect.Invoke(null, null);
            }
        }
        /// <summary>
        /// Команда обновления из локального файла
        /// </summary>
        private void RefreshVersionLocal(string localAPKFile, EventHandler onSelect)
        {
            if ((int)Build.VERSION.SdkInt >= 24)
            {
                    string packageName = Android.App.Application.Context.PackageName;

                    // The authority string must match a provider declared in the app manifest;
                    // otherwise GetUriForFile throws.
                    Android.Net.Uri apkUri = AndroidX.Core.Content.FileProvider.GetUriForFile(MainActivity.Instance, "DraneRex.Android.fileprovider", new Java.IO.File(localAPKFile));

                    Intent intent = new Intent("android.intent.action.INSTALL_PACKAGE", apkUri);
                    intent.SetDataAndType(apkUri, "application/vnd.android.package-archive");
                    // NewTask is required to start an activity from the application context.
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                    intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                    Android.App.Application.Context.StartActivity(intent);
            }
            else
            {
                Intent intent = new Intent(Intent.ActionView);
                var fileUri = Android.Net.Uri.FromFile(new Java.IO.File(localAPKFile));
                intent.SetDataAndType(fileUri, "application/vnd.android.package-archive");
                intent.SetFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
            // The callback runs right after the installer activity is started, not after
            // installation finishes.
            onSelect.Invoke(this, null);
        }
        public class APKFileComparer : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                Version x_version = MainModel.GetVersFile(x);
                Version y_version = MainModel.GetVersFile(y);
                // The arguments are swapped, so sorting is descending and the highest version
                // comes first.
                return y_version.CompareTo(x_version);
            }
        }
        /// <summary>
        /// Получение версии последнего файла образа в локальном каталоге телефона
        /// </summary>
        private Version GetLocalAPKFileVers(out string filename)
        {
            filename = String.Empty;
            List<string> files = FindAPKFiles();
            if ((files == null) || (files.Count == 0))
            {
                return new Version(0, 0, 0, 0);
            }
            else
            {
                // Index 0 holds the highest version after the descending sort; every other match
                // is deleted, with failures ignored.
                for (int i = 1; i < files.Count; i++)
                {
                    try
                    {
                        File.Delete(files[i]);
                    }
                    catch { }
                }
                //последний файл - максимально последний
                filename = files[0];
                return GetVersFile(files[0]);
            }
        }
        public static List<string> FindAPKFiles()
        {
            // Matches files named with the header prefix and the .apk extension in the
            // License.GetTempPath directory; returns null, not an empty list, when none exist.
            string ext = String.Concat(fileNameHeaderPart, "*.apk");
            string[] files = Directory.GetFiles(License.GetTempPath(), ext);
            if ((files != null) && (files.Length > 0))
            {
                APKFileComparer comparer = new APKFileComparer();
                Array.Sort(files, comparer);
                return new List<string>(files);
            }
            return null;
        }
        private static int GetIntFromString(string[] strVers, int index)
        {
            // An index beyond the array, a non-numeric part or a negative value all yield 0.
            if (strVers.Length <= index)
                return 0;
            int res;
            if (!int.TryParse(strVers[index].Trim(), out res) || res < 0)
                res = 0;
            return res;
        }
        public static Version GetVersFile(string fileName)
        {
            string ver = System.IO.Path.GetFileName(fileName).Substring(fileNameHeaderPart.Length + 1);
            int idx = ver.IndexOf('.');
            // A dot at the very start is not cut, because only an index greater than 0 triggers
            // the removal.
            if (idx > 0)
            {
                ver = ver.Remove(idx, ver.Length - idx);

            }
            string[] strVers = ver.Split(new char[] { '_' });
            int major = GetIntFromString(strVers, 0);
            int minor = GetIntFromString(strVers, 1);
            int build = GetIntFromString(strVers, 2);
            int revision = GetIntFromString(strVers, 3);
            return new Version(major, minor, build, revision);
        }
        /// <summary>
        /// Получение отображаемой версии программы в СУПЕРМАГ терминал версия  
        /// </summary>
        public string GetVersionTxt()
        {
            int revision;
            // In file-work mode only the app version is shown. Otherwise the server version and a
            // nonzero service pack are prepended, so SmVersion "5.1" and ServPack 3 give "5.1 сп
            // 3" before the app version.
            if (MainActivity.Instance.IsFileWork)
            {
                string v = ServiceFunc.GetVersion(Assembly.GetExecutingAssembly().GetName(), out revision);
                return $"СM Мобайл {v}";
            }
            else
            {
                string s = "Супермаг+ ";
                if (!string.IsNullOrEmpty(UserData.SmVersion))
                {
                    s += UserData.SmVersion;
                }
                if (UserData.ServPack != 0)
                {
                    s += " сп " + UserData.ServPack;
                }
                string v = ServiceFunc.GetVersion(Assembly.GetExecutingAssembly().GetName(), out revision);
                s += ";  СM Мобайл " + v;
                return s;
            }
        }

        /// <summary>
        /// Отправка ключа на сервер
        /// </summary>
        public void SendKeyFileSRV(TaskWorkEventArgs<Object, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            progress.Operation = "Сохранение ключа устройства";
            ev.ReportProgress(progress);
            ev.Sleep(300);
            // The server receives the device id, whether a scanner was detected, the demo flag and
            // a constant true, in that order.
            object[] inputData = new object[4];
            inputData[0] = License.DeviceID;
            inputData[1] = MainModel.IsScanner();
            inputData[2] = Lic.IsDemo;
            inputData[3] = true;
            Type[] types = new Type[] { typeof(bool) };
            TerminalNetConnector.ExecuteBO("TerminalBO", "SendKey", types, inputData);
            // Progress jumps to the fixed step 4 after the call; LoadLicFileSRV later sets step 5.
            progress.CurValue = 4;
            ev.ReportProgress(progress);
        }
        /// <summary>
        /// Чтение и загрузка файла лицензии с сервера
        /// </summary>
        public void LoadLicFileSRV(TaskWorkEventArgs<Object, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            progress.Operation = "Чтение лицензии";
            ev.ReportProgress(progress);
            ev.Sleep(300);


            object[] inputData = new object[3];
            inputData[0] = License.DeviceID;
            inputData[1] = true;
            // The request carries the device id, a constant true and the fixed string "2.4".
            inputData[2] = "2.4";
            Type[] types = new Type[] { typeof(bool), typeof(string) };
            object[] res = TerminalNetConnector.ExecuteBO("TerminalBO", "LoadLicense", types, inputData);
            // The licence is saved and reloaded only when the reply has a true flag and a
            // non-empty string; otherwise Lic keeps its current value.
            if ((res != null) && (res.Length >= 2) && (res[0] != null) && (res[1] != null) && (Convert.ToBoolean(res[0])))
            {
                string licString = res[1].ToString();
                if (!string.IsNullOrEmpty(licString))
                {
                    License.SaveLicenseIDFile(licString);
                    Lic = License.GetLicData();
                }
            }
            progress.CurValue = 5;
            ev.ReportProgress(progress);
        }
        #endregion Methods

        private class Smt_Layout
        {
            public string Description { get; set; }
        }

        private class StoreUnits
        {
            public decimal Quantity { get; set; }
        }
    }
}
