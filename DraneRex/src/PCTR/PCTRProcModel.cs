/*
 * Runs the price-label check process. A scanned barcode is resolved through the PCTRBCData held in
 * the base class's _bcData. Rows are written to the local SQLite table STLogPCTR under
 * PCTRModel.ProcData.JobID and shown on the log page. Labels are printed either directly on a
 * label printer (Bluetooth, direct LAN, or LAN relayed by the terminal server) or by the
 * application server. Rows are keyed by barcode, scan time and job ID, so the print paths can
 * later mark the same rows as printed through SetPriceControlLogRowPrinted. The Bluetooth and LAN
 * paths share the cached _labelDLan printer object. Print picks the batch path from user settings.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraneRex.PCTR
{
    /// <summary> Модель процесса контроля ценников - основная для обеспечения работы
    /// процесса контроля ценников </summary>
    public class PCTRProcModel : PROCProcModel
    {
        /// <summary>
        /// Printer object shared by the single-label print methods. It holds whichever
        /// LabelDirectLanPrinter or LabelBTPrinter was created last, and each method compares the
        /// IP address and port, or the printer name, before reusing it.
        /// </summary>
        private LabelData _labelDLan;

        /// <summary> Сканированные данные </summary>
        private PCTRBCData BCData
        {
            // The "as" cast yields null if _bcData is not a PCTRBCData. The constructor assigns
            // one, so every property below that reads BCData.Current relies on construction having
            // completed.
            get { return _bcData as PCTRBCData; }
        }

        /// <summary> Модель для работы с сетью </summary>
        public PCTRModel PCTRModel { get; set; }
        /// <summary> Страница с журналом </summary>
        private PCTRProcPageLog LogPage { get; set; }
        /// <summary> Категории ценников </summary>
        public List<Smt_PriceCategory> PriceCategoryes { get; set; }
        /// <summary> Текущая категория ценника </summary>
        public Smt_PriceCategory CurrentCategory { get; set; }
        /// <summary> Текущий индекс остатка на нужный уровень цены </summary>
        public string RemainText => Convert.ToString(BCData.Current.RemainStart);
        /// <summary> Уровень цен, который отображается </summary>
        public string ShowLevelText => Convert.ToString(BCData.Current.ShowLevel);
        /// <summary> Товар в матрице </summary>
        public bool IsInMatrix => BCData.Current.IsInMatrix;
        /// <summary> Товар есть в прайслистах или в матрицах </summary>
        public bool IsValidPrice => BCData.Current.IsValidPrice;
        /// <summary> Категория ценника, отображаемая при выводе на печать </summary>
        public int GoodsCategory
        { 
            // Category used for printing, chosen in priority order: the category already stored on
            // the current row, then the ID of CurrentCategory, then -1. For example, a null row
            // category with CurrentCategory.ID 3 gives 3.
            get
            {
                if (BCData.Current.PriceCategory != null)
                    return Convert.ToInt32(BCData.Current.PriceCategory);
                else if (CurrentCategory != null)
                    return CurrentCategory.ID;
                else
                    return -1;
            }
        }
        /// <summary> Дата времени последнего изменения цены </summary>
        public string LastChangePriceText => BCData.Current.LastChangePriceText;

        /// <summary> Конструктор процесса </summary>
        /// <param name="model"> Модель процесса - основная для обеспечения работы процесса </param>
        /// <param name="logPage"> Страница с журналом процесса </param>
        public PCTRProcModel(PCTRModel model, PCTRProcPageLog logPage) : base(model, logPage)
        {
            // The network model is kept both here and in the base class; the typed reference gives
            // access to JobID, LocID and the remote log calls.
            PCTRModel = model;
            // _bcData must be set before anything reads BCData, because every scan-related
            // property casts it.
            _bcData = new PCTRBCData(this);
            LogPage = logPage;
            // Categories are read from the local database once, at construction, so later changes
            // to STPriceListCategory are not seen by this instance.
            PriceCategoryes = GetPriceCategoryesBD();
        }

        /// <summary> Нажатие кнопки сканирования </summary>
        /// <param name="bCode"> Сканированный штрих-код </param>
        /// <param name="onGetBcData"> Событие на получения данных по сканированному штрих-коду </param>
        public void OnScan(string bCode, EventHandler<bool> onGetBcData) =>
            BCData.OnScan(bCode, onGetBcData);
            
        /// <summary> Добавить данные процесса в журнал</summary>
        /// <param name="priceCategory"> Категория, на которую надо вывести ценник </param>
        /// <param name="isCurrent"> true - если вывод на печать для текущих данных, false - для предыдущих</param>
        public bool AddLogRow(int priceCategory, bool isCurrent)
        {
            // isCurrent picks the current or the previous scan, and that row object is changed in
            // place, so its PriceCategory keeps the new value after the call.
            PCTRLogRow data = isCurrent ? BCData.Current : BCData.Previose;
            data.PriceCategory = priceCategory;
            return AddLogRow(data);
        }
        
        /// <summary> Добавить данные процесса в журнал</summary>
        /// <param name="data"> Данные по сканированному штрих-коду </param>
        public bool AddLogRow(PCTRLogRow data)
        {
            try
            {
                // A barcode longer than the allowed maximum is refused with a message and false,
                // before any database write.
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show($@"Товар не будет добавлен! Длина штрихкода {data.Barcode} больше максимально возможной ({MainModel.MAXLEN_BARCODE}).",
                                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The scan time is stamped on the row itself and stored as DateScan. Together with
                // barcode and job ID, it is the key that DeletePCTRLogRow and
                // SetPriceControlLogRowPrinted later match.
                data.TimeScan = DateTime.Now;
                using (var conn = new SQLiteConn(DB.DBPath))
                {
                    // IsPrinted is not listed, so the column takes whatever default the table
                    // defines. AddLogRowBD sets it explicitly.
                    string sql = SqlText.Format(@"INSERT INTO STLogPCTR (JobID, BarCode, DateScan, CategoryID) values ({0:U},{1:S},{2:T},{3:U});",
                                                PCTRModel.ProcData.JobID, data.Barcode, data.TimeScan, data.PriceCategory);
                    conn.Execute(sql);
                }
                // The object returned by Copy, not data itself, is what goes onto the log page.
                var row = data.Copy();
                // Inserting at index 0 keeps the newest entry at the top. A null LogRows skips the
                // page update, but the database row is already written.
                LogPage.LogRows?.Insert(0, row);
                // The reload flag is raised only after both the insert and the page update have
                // succeeded.
                IsReloadLog = true;
            }
            catch (Exception ex)
            {
                // Any failure becomes a message and false. If the failure happened after Execute,
                // the database row is already stored.
                MessageBox.Show(@"Ошибка добавления записи в журнал процесса:" + "\r\n" + ex.Message,
                    @"Внимание!",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary> Получить журнал процесса</summary>
        public List<PCTRLogRow> GetLog() =>
            PCTRModel.GetLog(PCTRModel.ProcData.JobID, false);

        /// <summary> Очистить журнал процесса (локально) </summary>
        public void DeleteLog()
        {
            // Removes every row of STLogPCTR, whatever its JobID.
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(@"DELETE FROM STLogPCTR;");
                // Resets the AUTOINCREMENT counter that SQLite keeps in sqlite_sequence, so new
                // rows are numbered from 1 again.
                conn.Execute(@"DELETE FROM sqlite_sequence WHERE name='STLogPCTR';");
            }
        }

        /// <summary> Очистить журнал процесса (в БД) </summary>
        public void DeletePCTRLog()
        {
            // Deletes the current job's log through PCTRModel; the local table is not touched
            // here.
            PCTRModel.DeletePCTRLog(PCTRModel.ProcData.JobID);
        }

        /// <summary> Удалить строку журнала перебора (в БД) </summary>
        public void DeletePCTRLogRow(string barcode, DateTime data)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Every row matching barcode, formatted scan time and job is deleted, so two scans
                // of one barcode stored with the same time are removed together.
                var sql = SqlText.Format(@"DELETE FROM STLogPCTR WHERE BarCode = {0:S} AND DateScan = {1:T} AND JobID = {2:U}",
                    barcode, data, PCTRModel.ProcData.JobID);
                conn.Execute(sql);
            }
        }

        /// <summary> Добавить данные процесса в журнал (в БД) </summary>
        public void AddLogRowBD(int categoryPrice, bool isPrinted)
        {
            // The category and printed flag are written onto the current row in place before it is
            // stored.
            BCData.Current.PriceCategory = categoryPrice;
            BCData.Current.IsPrinted = isPrinted;
            AddLogRowBD(BCData.Current);
        }

        /// <summary> Добавить данные процесса в журнал (в БД) </summary>
        public void AddLogRowBD(PCTRLogRow logRow)
        {
            // Same barcode length limit as AddLogRow, but here the refusal only shows the message,
            // since there is no return value.
            if (logRow.Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                MessageBox.Show($@"Товар не будет добавлен! Длина штрихкода {logRow.Barcode} больше максимально возможной ({MainModel.MAXLEN_BARCODE}).",
                                "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // This scan time is used only in the insert; logRow.TimeScan is left unchanged, so
                // a later match by barcode and time has to use the stored value.
                var timeScan = DateTime.Now;
                string sql = SqlText.Format(@"INSERT INTO STLogPCTR (JobID, BarCode, DateScan, CategoryID, IsPrinted) values ({0:U},{1:S},{2:T},{3:U},{4:U});",
                                            PCTRModel.ProcData.JobID, logRow.Barcode, timeScan, logRow.PriceCategory, logRow.IsPrinted ? 1 : 0);
                conn.Execute(sql);
            }
        }

        /// <summary> Поиск строки в локальном журнале (PCTR)</summary>
        private int FindInLogPCTR(int startRow, string findStr, string typeFind, int maxLoadCount)
        {
            var rows = GetLog();
            // The full log is read on every call, so maxLoadCount has no effect here. The returned
            // index is the position in the log of the first match at or after startRow.
            int i = startRow;
            foreach (var row in rows.Skip(startRow))
            {
                string str = row.ShortName;
                // typeFind selects the field to compare; any value other than the three listed
                // leaves the ShortName taken just above.
                if (typeFind == @"Штрихкод")
                {
                    str = row.Barcode;
                }
                else if (typeFind == @"Артикул")
                {
                    str = row.Article;
                }
                else if (typeFind == @"Название")
                {
                    str = row.ShortName;
                }
                // Сравнить найденную строку со строкой ввода
                if (ServiceFunc.FindSubStrInStr(str, findStr, true))
                    return i;
                // i starts at startRow because Skip drops the earlier rows, so the returned value
                // is an absolute index into the log.
                i++;
            }
            // -1 means no row at or after startRow matched.
            return -1;
        }

        /// <summary> Поиск строки в локальном журнале (PCTR)</summary>
        /// <param name="findStr"> Строка для поиска </param>
        /// <param name="typeFind"> Тип поиска </param>
        /// <param name="curRowNum"> Текущий номер строки </param>
        /// <param name="maxRowsNum"> Максимальное количество строк </param>
        /// <param name="maxLoadCount"> Максимальное количество за одну загрузку </param>
        public int FindInLogPCTR(string findStr, string typeFind, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            // The search runs in two passes: forward from the row after curRowNum in steps of
            // maxLoadCount while below maxRowsNum, then wrapping to 0 while below curRowNum.
            // maxLoadCount must be positive for startRow to advance.
            int startRow = curRowNum + 1;
            do
            {
                // Example: curRowNum 5, maxRowsNum 20 and maxLoadCount 10 call the private search
                // with 6 and 16, then with 0 in the wrap pass.
                var ret = FindInLogPCTR(startRow, findStr, typeFind, maxLoadCount);
                if (ret > -1)
                    return ret;
                startRow += maxLoadCount;
            }
            while (startRow < maxRowsNum);
            // The wrap pass scans from the first row. Since the forward pass found nothing after
            // curRowNum, it can return curRowNum itself when that row is the only match.
            startRow = 0;
            do
            {
                var ret = FindInLogPCTR(startRow, findStr, typeFind, maxLoadCount);
                if (ret > -1)
                    return ret;
                startRow += maxLoadCount;
            }
            while (startRow < curRowNum);
            // -1 only when neither pass found a match.
            return -1;
        }

        /// <summary> Максимальное количество строк в журнале </summary>
        public int GetMaxLogRowNum()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Counts every row in the local table, across all jobs.
                return conn.ExecuteScalar<int>(@"SELECT COUNT(*) AS countRows FROM STLogPCTR;");
            }
        }

        /// <summary> Закрыть текущий процесс </summary>
        public DateTime CloseProc()
        {
            // One timestamp is both stored as EndTime and returned, so the caller gets exactly the
            // stored value.
            var nowTime = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format(@"UPDATE STJobPCTR SET EndTime = {0:T} WHERE JobID = {1:U}",
                    nowTime, PCTRModel.ProcData.JobID);
                conn.Execute(sql);
            }
            return nowTime;
        }

        /// <summary> Список категорий из локальной БД </summary>
        public List<Smt_PriceCategory> GetPriceCategoryesBD()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Ordered by ID; this is the list the constructor keeps in PriceCategoryes.
                return conn.Query<Smt_PriceCategory>(@"SELECT * FROM STPriceListCategory ORDER BY ID");
            }
        }

        /// <summary> По ID категории получить ее название</summary>
        public string GetPriceCategoryName(int categoryId)
        {
            // A null or empty list, or an unknown ID, gives the fixed "unknown" text.
            // SingleOrDefault throws if two categories share one ID.
            if (PriceCategoryes != null && PriceCategoryes.Count > 0)
            {
                var catrgory = PriceCategoryes.SingleOrDefault(x => x.ID == categoryId);
                if (catrgory != null)
                    return catrgory.Category;
            }
            return @"Неизвестный";
        }

        /// <summary> Проверить, есть ли записи с аналигичными параметрами</summary>
        public void IsPrintPersistLog(EventHandler<bool> OnIsPersistData)
        {
            // Counts log rows already stored for the same article, pack quantity and
            // GoodsCategory.
            var countPrintedRows = PCTRModel.IsPersistLogRowDB(BCData.CurData.Article, BCData.CurData.QuantityBarcode,
                GoodsCategory);
            if (countPrintedRows > 0)
            {
                var nameCategory = GetPriceCategoryName(GoodsCategory);
                string message = $"В журнале уже присутствуют записи для артикула \"{BCData.CurData.Article}\" для упаковки {BCData.CurData.QuantityBarcode} и ценником \"{nameCategory}\" в количестве {countPrintedRows}.\n Добавить ценник?";
                // A pack quantity of 1 uses the shorter message that omits the pack size.
                if (BCData.CurData.QuantityBarcode == 1)
                {
                    message = $"В журнале уже присутствуют записи для артикула \"{BCData.CurData.Article}\" c ценником \"{nameCategory}\" в количестве {countPrintedRows}.\n Добавить ценник?";
                }
                MessageBox.Show(message, @"Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                {
                    // Only a Yes answer passes true to the callback; the sender is null in every
                    // branch.
                    OnIsPersistData.Invoke(null, (ev1 == DialogResult.Yes));
                });
            }
            else
            {
                // With no earlier rows, the callback gets true without asking the user.
                OnIsPersistData.Invoke(null, true);
            }
        }

        /// <summary> Печать ценника на ценникопринтере </summary>
        public void PrintLabel(IEnumerable<PCTRLogRow> notPrintedRows, EventHandler onPrint)
        {
            // The sequence is counted here and enumerated again inside the worker, so it must
            // yield the same rows both times.
            int countNotPrinted = notPrintedRows.Count();
            int printed = 0;

            // With no rows, no worker is started and onPrint is not called.
            if (countNotPrinted > 0)
            {
                ModalWorker.RunProgress<object, object[]>("Печать ценников", null,
                    (sndr, ev) =>
                    {
                        // Сетевые настройки
                        bool isBlueTooth;
                        bool isLocal;
                        bool isUpper;
                        bool isPrint;
                        CodingIndex coding;
                        // Printer settings are read inside the worker. The whole address goes to
                        // the Bluetooth path, while the LAN paths use the IP and port parsed from
                        // it.
                        string address = UserSettings.PCTR.GetLabelPrinterData(out isPrint, out isLocal,
                            out isBlueTooth, out isUpper, out coding);
                        PROCLabelPrinterDlg.ParseFullAdress(address, out string ipAddress, out int port);
                        var progress = new ModalWorkerProgress("Печать ценников");
                        // The maximum equals the row count, and the bar advances once per row,
                        // whether that row printed or failed.
                        progress.MaxValue = countNotPrinted;
                        progress.CurValue = 0;
                        ev.ReportProgress(progress);
                        ev.Sleep(300);
                        Exception primException = null;
                        foreach (var notPrintedRow in notPrintedRows)
                        {
                            try
                            {
                                if (isBlueTooth)
                                {
                                    // The mode is chosen per row in a fixed priority: Bluetooth
                                    // first, then direct LAN, then the server-relayed LAN path.
                                    if (PrintLabelBT(address, notPrintedRow.Article, notPrintedRow.Barcode, notPrintedRow.TimeScan,
                                            isUpper, coding, false))
                                        printed++;
                                }
                                else if (isLocal)
                                {
                                    if (PrintLabelDirectLan(ipAddress, port, notPrintedRow.Article, notPrintedRow.Barcode,
                                        notPrintedRow.TimeScan, isUpper, coding, false))
                                        printed++;
                                }
                                else
                                {
                                    if (PrintLabelLan(ipAddress, port, notPrintedRow.Article, notPrintedRow.Barcode, notPrintedRow.TimeScan,
                                        isUpper, coding, false))
                                        printed++;
                                }
                            }
                            catch (Exception e)
                            {
                                // An exception is reported on the main thread only when its
                                // message differs from the previous one, so a run of identical
                                // failures gives one report. The loop then moves on to the next
                                // row.
                                if (primException == null || primException.Message != e.Message)
                                    Device.BeginInvokeOnMainThread(() => { ErrorHandler.Report(e); });
                                primException = e;
                            }
                            progress.CurValue++;
                            ev.ReportProgress(progress);
                        }
                        // The result is {total rows, printed rows}; for example, 5 rows with 2
                        // failures give {5, 3}.
                        ev.Result = new object[2];
                        ev.Result[0] = countNotPrinted;
                        ev.Result[1] = printed;
                    }, (sndr, ev) =>
                    {
                        // Runs when the worker ends: any worker error is reported first, and then
                        // onPrint is called in every case.
                        if (ev.Error != null)
                            ErrorHandler.Report(ev.Error);
                        onPrint.Invoke(sndr, ev);
                    });
            }
        }

        /// <summary> Вызов печати ценника с сервера приложений </summary>
        public void PrintPricesSRV(IEnumerable<PCTRLogRow> notPrintedRows, string printer, EventHandler onPrint)
        {
            // Message used to wrap any exception caught by the outer catch of this method.
            string errorMessage = @"Ошибка печати ценников с сервера приложений";
            PCTRModel.MainModel.IsDataReaded = false;
            PCTRModel.MainModel.LastException = null;

            try
            {
                // One request item per row, in enumeration order. Positions in this array are what
                // SetPrintedState compares with the not-printed list that the server returns.
                SmtLogPriceControl[] pcLog = new SmtLogPriceControl[notPrintedRows.Count()];
                int i = 0;
                foreach (var row in notPrintedRows)
                {
                    pcLog[i] = new SmtLogPriceControl(row.Barcode, 
                        Convert.ToInt32(row.PriceCategory), row.TimeScan);
                    i++;
                }
                var notPrintedPrices = new List<int>();
                // An empty selection skips the server and calls onPrint at once with null sender
                // and arguments.
                if (pcLog.Length > 0)
                {
                    var arguments = new object[3];
                    arguments[0] = printer;
                    arguments[1] = PCTRModel.ProcData.LocID;
                    arguments[2] = pcLog;
                    var retArr = new object[0];
                    var execArguments = new Type[1];
                    execArguments[0] = typeof(SmtNotPrintedPrices);
                    ModalWorker.RunProgress<object, object[]>("Печать ценников", arguments,
                        (sndr, ev) =>
                        {
                            var progress = new ModalWorkerProgress("Печать ценников");
                            progress.MaxValue = 1;
                            progress.CurValue = 0;
                            ev.ReportProgress(progress);
                            ev.Sleep(500);
                            SmtNotPrintedPrices retPrices = null;
                            // Starts the server print job with the printer, location ID and rows.
                            // A response whose first element is null, or whose NotPrinted is null,
                            // leaves printEnd false so the polling loop below runs.
                            retArr = TerminalNetConnector.ExecuteBO(@"PriceControlBO", @"PrintPriceCardBeginEx", execArguments, arguments);

                            bool printEnd = false;
                            if (retArr[0] != null)
                            {
                                retPrices = (retArr[0] as SmtNotPrintedPrices);

                                if (retPrices.NotPrinted != null)
                                {
                                    ev.Interrogate();
                                    if (string.IsNullOrEmpty(errorMessage))
                                        errorMessage = retPrices.ErrorMess;
                                    notPrintedPrices.AddRange(retPrices.NotPrinted);
                                    progress.CurValue = 1;
                                    // When the first response already carries the list, progress
                                    // is set to 1 of 1 and polling is skipped.
                                    progress.MaxValue = progress.CurValue;
                                    ev.ReportProgress(progress);
                                    ev.Sleep(500);
                                    printEnd = true;
                                }
                                else
                                {
                                    progress.CurValue = 1;
                                    // While waiting, the maximum is kept one above the current
                                    // value so the bar is never shown full.
                                    progress.MaxValue = progress.CurValue + 1;
                                }
                            }
                            else
                            {
                                progress.CurValue = 1;
                                progress.MaxValue = progress.CurValue + 1;
                            }
                            // Polls PrintPriceCardEnd, pausing 500 ms after each response, until
                            // one carries a non-null NotPrinted list. For example, two empty polls
                            // after the start leave CurValue 3 and MaxValue 4.
                            while (!printEnd)
                            {
                                retArr = TerminalNetConnector.ExecuteBO(@"PriceControlBO", @"PrintPriceCardEnd", execArguments);

                                ev.Interrogate();
                                if (retArr[0] != null)
                                {
                                    retPrices = (retArr[0] as SmtNotPrintedPrices);

                                    if (retPrices.NotPrinted != null)
                                    {
                                        ev.Interrogate();
                                        if (string.IsNullOrEmpty(errorMessage))
                                            errorMessage = retPrices.ErrorMess;
                                        notPrintedPrices.AddRange(retPrices.NotPrinted);
                                        progress.CurValue++;
                                        progress.MaxValue = progress.CurValue;
                                        ev.ReportProgress(progress);
                                        ev.Sleep(500);
                                        printEnd = true;
                                    }
                                    else
                                    {
                                        progress.CurValue++;
                                        progress.MaxValue = progress.CurValue + 1;
                                        ev.ReportProgress(progress);
                                        ev.Sleep(500);
                                    }
                                }
                                else
                                {
                                    progress.CurValue++;
                                    progress.MaxValue = progress.CurValue + 1;
                                    ev.ReportProgress(progress);
                                    ev.Sleep(500);
                                }
                            }
                            // Marks as printed every row whose position is not in the collected
                            // not-printed list.
                            SetPrintedState(pcLog, notPrintedPrices, out int printed);
                            progress.CurValue = 1;
                            ev.ReportProgress(progress);
                            ev.Sleep(500);
                            ev.Result = new object[2];
                            // The result has the same {total, printed} shape as the direct batch
                            // path, so one onPrint handler can read both.
                            ev.Result[0] = notPrintedRows.Count();
                            ev.Result[1] = printed;
                        }, (sndr, ev) =>
                        {
                            if (ev.Error != null)
                                ErrorHandler.Report(ev.Error);
                            onPrint.Invoke(sndr, ev);
                        });
                }
                else
                    onPrint.Invoke(null, null);
            }
            catch (Exception e)
            {
                // Catches failures raised before or while starting the worker; these are reported
                // with the fixed message, and onPrint is not called.
                ErrorHandler.Report(new Exception(errorMessage, e));
            }
        }

        /// <summary> Попытка напечатать этикетку</summary>
        public void TryPrintLabel(string article, string barcode, DateTime dateScan, EventHandler<bool> onPrint)
        {
            // In demo mode only the message is shown, and onPrint is not called.
            if (PCTRModel.MainModel.Lic.IsDemo || PCTRModel.IsDemoMode())
            {
                MessageBox.Show(@"Действие невозможно! Демонстрационный режим!", @"Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string mess = @"Ошибка печати ценника";

            // Если указана ценникопечатающая машина - отправить данные на печать
            if (UserSettings.PCTR.GetIsPrintOnLabelPrinter())
            {
                // Сетевые настройки
                string address = UserSettings.PCTR.GetLabelPrinterData(out bool isPrint, out bool isLocal, 
                    out bool isBlueTooth, out bool isUpper, out CodingIndex coding);
                PROCLabelPrinterDlg.ParseFullAdress(address, out string ipAddress, out int port);
                // When the printer is disabled in settings, or label-printer printing is off,
                // onPrint gets false without any print attempt.
                if (isPrint)
                {
                    try
                    {
                        // Prints one label on a worker, choosing the mode in the same priority as
                        // the batch path. The bool result is handed to onPrint after any error has
                        // been reported.
                        ModalWorker.Run<object[], bool>(@"Печать ценника", null, (sndr, ev) =>
                        {
                            bool printed = false;
                            if (isBlueTooth)
                            {
                                printed = PrintLabelBT(address, article, barcode, dateScan, isUpper, coding, true);
                            }
                            else if (isLocal)
                            {
                                printed = PrintLabelDirectLan(ipAddress, port, article, barcode, dateScan, isUpper, coding, true);
                            }
                            else
                            {
                                printed = PrintLabelLan(ipAddress, port, article, barcode, dateScan, isUpper, coding, true);
                            }
                            ev.Result = printed;
                        }, (sndr, ev) =>
                        {
                            if (ev.Error != null)
                                ErrorHandler.Report(ev.Error);
                            onPrint.Invoke(sndr, ev.Result);
                        });
                    }
                    catch (Exception e)
                    {
                        // Catches failures raised while starting the worker, wrapped with the
                        // fixed message; onPrint is not called in that case.
                        ErrorHandler.Report(new Exception(mess, e));
                    }
                }
                else
                    onPrint.Invoke(null, false);
            }
            else
                onPrint.Invoke(null, false);
        }

        /// <summary> Попытка напечатать этикетку</summary>
        public void TryPrintLabel(EventHandler<bool> onPrint) =>
            TryPrintLabel(BCData.Current.Article, BCData.Current.Barcode, DateTime.Now, onPrint);

        /// <summary>
        /// A row counts as printed when its position is absent from notPrinted, and a null or empty
        /// list counts every row. Example: 4 rows with notPrinted {1, 3} mark rows 0 and 2, giving
        /// printed = 2. Each mark is a separate UPDATE.
        /// </summary>
        private void SetPrintedState(SmtLogPriceControl[] pcLog, List<int> notPrinted, out int printed)
        {
            // Признак транзакции по товару - напечатан ценник или нет
            int i = 0;
            printed = 0;
            foreach (var row in pcLog)
            {
                if (notPrinted == null || notPrinted.Count <= 0 || !notPrinted.Contains(i))
                {
                    printed++;
                    SetPriceControlLogRowPrinted(row.Barcode, row.DateScan, PCTRModel.ProcData.JobID);
                }
                i++;
            }
        }
        
        /// <summary> Печать методом Direct IP со смартфона</summary>
        public bool PrintLabelDirectLan(string ipAddress, int port, string article, string barcode, DateTime dateScan, 
            bool isUpper, CodingIndex coding, bool isExeption)
        {
            // A new printer object is created when none is cached or when the IP address or port
            // differs; otherwise the cached one is reused.
            if (_labelDLan == null || _labelDLan.IpAddress != ipAddress || _labelDLan.Port != port)
            {
                _labelDLan = new LabelDirectLanPrinter(ipAddress, port);
            }
            return PrintLabel(_labelDLan, article, barcode, dateScan, isUpper, coding, isExeption);
        }

        /// <summary> Печать через локальную сеть </summary>
        public bool PrintLabelLan(string ipAddress, int port, string article, string barcode, DateTime dateScan, 
            bool isUpper, CodingIndex coding, bool isExeption)
        {
            // When IsValidZentemexVersion accepts these arguments, label bytes are built on the
            // device and sent through TerminalBO.PrintLabelFile. Otherwise
            // PriceControlBO.PrintLabel is asked to print by article and location ID.
            if (MainModel.IsValidZentemexVersion(@"1.45", 2))
            {
                // Подключение к ценникопечатающей машине
                if (_labelDLan == null || _labelDLan.IpAddress != ipAddress || _labelDLan.Port != port)
                {
                    _labelDLan = new LabelDirectLanPrinter(ipAddress, port);
                }

                var cardData = PCTRModel.MainModel.GetCardDataDB(article);
                cardData.Manufacturer = PCTRModel.MainModel.GetManufacturer(article);
                cardData.Composition = PCTRModel.MainModel.GetComposition(article);
                cardData.PriceDateSet = PCTRModel.MainModel.GetLastPriceDate(article);
                // The barcode on the label comes from GetRealBC for the article and the scanned
                // barcode.
                cardData.Barcode = GetRealBC(article, barcode);
                cardData.Quantity = 1;

                try
                {
                    byte[] text = _labelDLan.CreateLabelData(cardData, 1, isUpper, coding, false);
                    Type[] execArguments = new Type[1];
                    execArguments[0] = typeof(object);
                    object[] arguments = new object[3];
                    arguments[0] = ipAddress;
                    arguments[1] = port;
                    arguments[2] = text;
                    object[] retVal = TerminalNetConnector.ExecuteBO("TerminalBO", "PrintLabelFile", execArguments, arguments);

                    // Any non-null first value counts as success here, whereas the other branch
                    // requires the value true.
                    if (retVal != null && retVal[0] != null)
                    {
                        // The log row is marked using the scanned barcode and scan time, the key
                        // it was stored under, not the label's barcode.
                        SetPriceControlLogRowPrinted(barcode, dateScan, PCTRModel.ProcData.JobID);
                        return true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                return false;
            }
            else
            {
                bool retPrint = false;
                Type[] execArguments = new Type[1];
                execArguments[0] = typeof(bool);
                object[] arguments = new object[5];
                arguments[0] = ipAddress;
                arguments[1] = port;
                arguments[2] = 1;
                arguments[3] = article;
                arguments[4] = PCTRModel.ProcData.LocID;
                object[] retVal = TerminalNetConnector.ExecuteBO(@"PriceControlBO", @"PrintLabel", execArguments, arguments);
                // Success requires a non-null first value that converts to true; only then is the
                // local row marked printed.
                if (retVal != null && retVal[0] != null && Convert.ToBoolean(retVal[0]))
                {
                    SetPriceControlLogRowPrinted(barcode, dateScan, PCTRModel.ProcData.JobID);
                    retPrint = true;
                }
                return retPrint;
            }
        }

        /// <summary> Печать через принтер Bluetooth</summary>
        public bool PrintLabelBT(string printerName, string article, string barcode, DateTime dateScan, bool isUpper,
            CodingIndex coding, bool isExeption)
        {
            // Подключение к ценникопечатающей машине
            if (_labelDLan == null || _labelDLan.PrinterName != printerName)
            {
                // The Bluetooth printer object is cached by name and replaces any cached LAN
                // printer object, and the reverse also holds.
                _labelDLan = new LabelBTPrinter(printerName);
            }
            return PrintLabel(_labelDLan, article, barcode, dateScan, isUpper, coding, isExeption);
        }

        /// <summary> Печать ценника на принтере </summary>
        /// <param name="ld"> Модель принтера </param>
        private bool PrintLabel(LabelData ld, string article, string barcode, DateTime dateScan, bool isUpper, 
            CodingIndex coding, bool isExeption)
        {
            // Повторяющиеся действия в методах печати этикеток
            var cardData = PCTRModel.MainModel.GetCardDataDB(article);
            // Card data for the label is gathered from the local database before printing:
            // manufacturer, composition, last price date, barcode and a quantity of one.
            cardData.Manufacturer = PCTRModel.MainModel.GetManufacturer(article);
            cardData.Composition = PCTRModel.MainModel.GetComposition(article);
            cardData.PriceDateSet = PCTRModel.MainModel.GetLastPriceDate(article);
            cardData.Barcode = GetRealBC(article, barcode);
            cardData.Quantity = 1;
            // Success means Printlabel returned without throwing; only then is the log row marked
            // printed.
            try
            {
                ld.Printlabel(cardData, 1, isUpper, coding, isExeption, false);
                SetPriceControlLogRowPrinted(barcode, dateScan, PCTRModel.ProcData.JobID);
                return true;
            }
            catch (Exception ex)
            {
                //Переходим в главный поток и ловим исключение уже там. 
                if (MainThread.IsMainThread)
                {
                    // On the main thread the error is reported here and false is returned. On a
                    // worker thread it is rethrown, so the worker's completion handler or the
                    // batch loop's catch reports it.
                    ErrorHandler.Report(ex);
                }
                else
                    throw;
                return false;
            }
        }

        /// <summary> Установить признак печати ценника для одной строки</summary>
        public void SetPriceControlLogRowPrinted(string barcode, DateTime timeScan, int jobID)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Marks every row matching barcode, scan time and job, so timeScan must equal the
                // stored DateScan as formatted by SqlText.
                string sql = SqlText.Format(@"UPDATE STLogPCTR SET IsPrinted = 1 WHERE BarCode = {0:S} AND DateScan = {1:T} AND JobID = {2:U};",
                                            barcode, timeScan, jobID);     
                conn.Execute(sql);
            }
        }

        /// <summary> Процесс печати ценников </summary>
        public void Print(IEnumerable<PCTRLogRow> notPrintedRows, EventHandler onPrint)
        {
            // The label-printer setting selects direct printing row by row; otherwise the rows go
            // to the application server, using the printer returned by GetPricePrinter.
            if (UserSettings.PCTR.GetIsPrintOnLabelPrinter())
                PrintLabel(notPrintedRows, onPrint);
            else
            {
                var printer = MainModel.GetPricePrinter();
                PrintPricesSRV(notPrintedRows, printer, onPrint);
            }
        }
    }
}
