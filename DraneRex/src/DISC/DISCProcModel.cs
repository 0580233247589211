/*
 * Drives one discount-relabelling job on the terminal: scans are resolved through a DISCBCData
 * helper, written as rows of the SQLite table STLogDISC under the current JobID, and read back as
 * totals, a searchable log and a grouped specification. The same rows then feed label or
 * price-card printing. Printing goes to a Bluetooth, direct-LAN or server-relayed label printer,
 * or to a server price printer. After a successful print the row's QuantityPrinted column is
 * raised, so later prints only cover what is still unprinted. Rows are keyed for updates and
 * deletes by barcode or article, disc article, scan time and JobID, so the scan time stamped on
 * insert must stay unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;


namespace DraneRex.DISC
{

    public class DISCProcModel : PROCProcModel
    {
        /// <summary>
        /// Typed view of the base class's _bcData. The cast only succeeds because the constructor
        /// replaces _bcData with a DISCBCData after the base constructor has run.
        /// </summary>
        private DISCBCData BCData { get { return (_bcData as DISCBCData); } }

        public DISCModel DISCModel { get; set; }

        DISCProcPageLog LogPage { get; set; }
        /// <summary>
        /// Cached label-printer object shared by the Bluetooth, direct-LAN and server-LAN paths. It
        /// is reused while the requested address and port, or printer name, match, and is replaced
        /// otherwise.
        /// </summary>
        private LabelData _labelDLan = null;

        #region current BCData

        public string Reason { get { return BCData.Current.Reason; } }
        public decimal QuantityBarcode { get { return BCData.Current.QuantityBarcode; } }
        public List<Smt_DiscArticle> DiscArticles { get { return BCData.Current.DiscArticles; } }
        public bool IsRefilDiscArticles { get { return BCData.Current.IsRefilDiscArticles; } }
        /// <summary>
        /// Needs at least one discount article for the current scan, and the base model must not
        /// report an empty article.
        /// </summary>
        public bool IsWithDisc { get { return (DiscArticles != null && DiscArticles.Count > 0) && !IsArticleEmpty; } }
        /// <summary>
        /// True only for exactly one discount article. CreateArticleInfoText relies on this to
        /// decide whether the single disc article can be shown in the label text.
        /// </summary>
        public bool IsOneDisc { get { return (DiscArticles != null && DiscArticles.Count == 1) && !IsArticleEmpty; } }
        /// <summary>
        /// Set only by CreateDiscArticleStr and left unchanged when no single discount article
        /// applies.
        /// </summary>
        public FormattedString DiscArticleLBText { get; set; }
        public string LastChangePriceText { get { return BCData.Current.LastChangePriceText; } }

        #endregion

        /// <summary>
        /// The base constructor runs first, so anything it does through BCData sees the base data
        /// object, not the DISCBCData created here.
        /// </summary>
        public DISCProcModel(DISCModel model, DISCProcPageLog logPage) : base(model, logPage)
        {
            DISCModel = model;
            _bcData = new DISCBCData(this);
            LogPage = logPage;
         }

        /// <summary>
        /// Passes the scan to DISCBCData, which resolves it and reports through onGetBcData whether
        /// data was found.
        /// </summary>
        public void OnScan(string bCode, int qtyScan, string reason, string descArticle, EventHandler<bool> onGetBcData)
        {
            BCData.OnScan(bCode, qtyScan, reason, descArticle, onGetBcData);
        }

        public void GetQtyScanned()
        {
            // Takes the barcode, article and sub-article from the current scan data and stores the
            // logged total in QtyScaned.
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);
        }

        /// <summary>
        /// Builds the base article text first, then adds the discount-article line only when
        /// exactly one discount article exists. With several, DiscArticleLBText keeps whatever
        /// value it had before.
        /// </summary>
        public override void CreateArticleInfoText()
        {
            base.CreateArticleInfoText();
            if (IsOneDisc) CreateDiscArticleStr(BCData.Current.DiscArticles[0]);
        }

        /// <summary>
        /// A null discArt leaves DiscArticleLBText untouched.
        /// </summary>
        public void CreateDiscArticleStr(Smt_DiscArticle discArt)
        {
            if (discArt != null)
            {
                DiscArticleLBText = new FormattedString();
                // The code span ends with a space so it does not run into the name span that
                // follows.
                DiscArticleLBText.Spans.Add(new Span { Text = discArt.DiscArticle + " ", FontAttributes = FontAttributes.Bold, ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                DiscArticleLBText.Spans.Add(new Span { Text = discArt.DiscName, ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight });
            }
        }

        /// <summary>
        /// Fills either the current or the previous scan record (Previose), then persists it
        /// through the other overload. Because the record itself is reused, its fields stay
        /// overwritten even if the insert is rejected.
        /// </summary>
        public bool AddLogRow(int countScan, decimal quantityBarcode, string reason, string discArticle, bool isCurrent, bool isPrinted)
        {
            var selData = isCurrent ? BCData.Current : BCData.Previose;
            selData.QuantityReading = countScan;
            selData.QuantityBarcode = quantityBarcode;
            selData.Reason = reason;
            selData.DiscArticle = discArticle;
            // PrintedQuantity is only touched when the scan was already printed. Otherwise the
            // record keeps its earlier value, and that value is written to the log.
            if (isPrinted)
                selData.PrintedQuantity = isPrinted ? Convert.ToInt32(countScan) : 0;

            return AddLogRow(selData);
        }

        /// <summary>
        /// Writes one scan to STLogDISC and, when the log page has rows loaded, puts a copy at the
        /// top of that list. Any failure is shown as a warning and reported as false instead of
        /// being thrown.
        /// </summary>
        public bool AddLogRow(DISCLogRow data)
        {
            try
            {
                // Barcodes longer than MainModel.MAXLEN_BARCODE are refused before any database
                // access.
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!",
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // This timestamp becomes DateScan. DeleteDISCLogRow and UpdatePrintedQuantity
                // later find the row by it, so the same in-memory value must be passed back to
                // them.
                data.TimeScan = DateTime.Now;

                using (var dbc = new SQLiteConn(DB.DBPath))
                {
                    var sql = SqlText.Format("INSERT INTO STLogDISC (JobID, BarCode, Article, SubArticle, QuantityBarCode, " +
                                             "QuantityScan, DateScan, DiscArticle, Reason, QuantityPrinted) values " +
                                             "({0:U},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:S},{9:N});",
                        DISCModel.ProcData.JobID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode,
                        data.QuantityReading,
                        data.TimeScan, data.DiscArticle, data.Reason, data.PrintedQuantity);

                    dbc.Execute(sql);
                }

                // A copy is inserted so that later edits to the reused current or previous record
                // do not change the row shown on the log page.
                var newLog = data.Copy();
                if (LogPage.LogRows != null)
                {
                    LogPage.LogRows.Insert(0, newLog);
                    // The parent dialog is flagged so the grouped specification is rebuilt with
                    // the new row.
                    LogPage.ParentDlg.IsNeedReloadSpec = true;
                }
                IsReloadLog = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        public List<DISCLogRow> GetLog()
        {
            // The second argument is passed as false here and in FindInLogDISC, so both read the
            // log the same way.
            return DISCModel.GetLog(DISCModel.ProcData.JobID, false);
        }

        /// <summary>
        /// Returns the number of log rows for the job, not the highest row number. For example, a
        /// job with 12 rows returns 12, whatever their ids are.
        /// </summary>
        public int GetMaxLogRowNum(int jobID)
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                return dbc.ExecuteScalar<int>(string.Format("SELECT COUNT(*) AS countRows FROM STLogDISC WHERE JobID = {0};", jobID));
            }
        }


        public int GetMaxLogRowNum()
        {
            return GetMaxLogRowNum(DISCModel.ProcData.JobID);
        }

        /// <summary>
        /// Clears STLogDISC for every job, not only the current one. Removing the table's
        /// sqlite_sequence entry restarts its AUTOINCREMENT ids from the beginning.
        /// </summary>
        public void DeleteLog()
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                dbc.Execute("DELETE FROM STLogDISC;");
                dbc.Execute("DELETE FROM sqlite_sequence WHERE name='STLogDISC';");
            }
        }

        public void DeleteDISCLog()
        {
            DISCModel.DeleteDISCLog(DISCModel.ProcData.JobID);
        }

        /// <summary>
        /// Removes the row matching barcode, scan time and job. Every stored row with that exact
        /// combination is deleted.
        /// </summary>
        public void DeleteDISCLogRow(string barcode, DateTime data)
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                string query = SqlText.Format("DELETE FROM STLogDISC WHERE BarCode = {0:S} AND DateScan = {1:T} AND JobID = {2:U}", barcode, data, DISCModel.ProcData.JobID);
                dbc.Execute(query);
            }
        }

        /// <summary>
        /// Sums the logged quantity as pieces per barcode times scan count. A missing
        /// QuantityBarCode counts as 1, and the factor 1.0 forces non-integer arithmetic. For
        /// example, rows (6, 2) and (null, 3) give 12 + 3 = 15.
        /// </summary>
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            // An empty barcode yields 0 without touching the database.
            if (string.IsNullOrEmpty(barcode))
                return 0;
            //Получим кол-во сканированного товара из журнала
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                string sql = string.Empty;
                object[] args;
                // Without an article the sum is taken per barcode. With an article it covers every
                // barcode of that article and sub-article in the job.
                if (string.IsNullOrEmpty(article))
                {
                    sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogDISC WHERE BarCode = ? AND JobID = ?;";
                    args = new object[] { barcode, DISCModel.ProcData.JobID };
                }
                else
                {
                    sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogDISC WHERE Article = ? AND SubArticle = ? AND JobID = ?;";
                    args = new object[] { article, subArticle, DISCModel.ProcData.JobID };
                }

                try
                {
                    return dbc.ExecuteScalar<decimal>(sql, args);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Rows from startRow up to maxLoadCount of them are searched, and the result is the row's
        /// position in the whole job log.
        /// </summary>
        private int FindInLogDISC(int startRow, string findStr, int maxLoadCount)
        {
            List<DISCLogRow> rows = DISCModel.GetLog(DISCModel.ProcData.JobID, false);

            // The end is clamped to the list size, so a block past the end of the log simply finds
            // nothing.
            int end = Math.Min(startRow + maxLoadCount, rows.Count);
            for (int i = startRow; i < end; i++)
            {
                var row = rows[i];
                if (ServiceFunc.FindSubStrInStr(row.Barcode, findStr, true)) return i;
                if (ServiceFunc.FindSubStrInStr(row.Article, findStr, true)) return i;
                if (ServiceFunc.FindSubStrInStr(row.ShortName, findStr, true)) return i;
                if (ServiceFunc.FindSubStrInStr(row.DiscArticle, findStr, true)) return i;
                if (ServiceFunc.FindSubStrInStr(row.DiscName, findStr, true)) return i;
            }

            startRow += maxLoadCount;

            return -1;
        }

        /// <summary>
        /// Wrapping search: it scans blocks of maxLoadCount rows from just after curRowNum up to
        /// maxRowsNum, then from row 0 until curRowNum. For example, with curRowNum 5, maxRowsNum
        /// 30 and a block size of 10, it checks 6-15, 16-25 and 26-35, then 0-9. Both loops run at
        /// least one block.
        /// </summary>
        public int FindInLogDISC(string findStr, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            int startRow = curRowNum + 1;
            do
            {
                int num = FindInLogDISC(startRow, findStr, maxLoadCount);
                if (num > -1) return num;
                startRow += maxLoadCount;
            } while (startRow < maxRowsNum);

            startRow = 0;
            do
            {
                int num = FindInLogDISC(startRow, findStr, maxLoadCount);
                if (num > -1) return num;
                // The wrap-around block can include rows after curRowNum, because each block
                // covers up to maxLoadCount rows.
                startRow += maxLoadCount;
            } while (startRow < curRowNum);

            return -1;
        }

        /// <summary>
        /// Builds the specification: log rows joined to the product card and the discount article,
        /// grouped per article, sub-article and disc article. Quantity is the sum of scans, and
        /// SumQuantity is scans times pieces per barcode. Rows without a matching card or discount
        /// entry drop out of the inner join.
        /// </summary>
        public List<DISCSpecRow> GetSpec()
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                var sql = string
                    .Format("SELECT DISTINCT IL.Article AS Article, IL.SubArticle AS SubArticle, C.ShortName, SUM(IL.QuantityScan) AS Quantity, SUM(IL.QuantityPrinted) as QuantityPrinted, SUM(IL.QuantityScan * IL.QuantityBarcode) AS SumQuantity, IL.DiscArticle,  C2.DiscName, IFNULL(C.Price, 0) as Price, IFNULL(C2.DiscPrice, 0) as DiscPrice, C.IsAlcohol " +
                                               "FROM STLogDISC IL, STCard C, STArticlesDISC C2 WHERE IL.Article = C.Article  AND C2.DiscArticle = IL.DiscArticle AND C2.Article = C.Article AND IL.JobID = {0} GROUP BY IL.Article, IL.SubArticle, C.ShortName, IL.DiscArticle, C2.DiscName, C.Price, C2.DiscPrice ORDER BY IL.Article", DISCModel.ProcData.JobID);
                return dbc.Query<DISCSpecRow>(sql);
            }
        }

        /// <summary>
        /// Records the job's end time in STJobDISC and returns the same value, so the caller can
        /// show exactly what was stored.
        /// </summary>
        public DateTime CloseProc()
        {
            DateTime endTime = DateTime.Now;
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                dbc.Execute(SqlText.Format("UPDATE STJobDISC SET EndTime = {0:T} WHERE JobID = {1:U}",
                    endTime, DISCModel.ProcData.JobID));
            }

            return endTime;
        }

        public List<Smt_DiscArticle> GetDiscArticles(string article)
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                return dbc.Query<Smt_DiscArticle>("SELECT * FROM STArticlesDISC WHERE Article = ?", article);
            }
        }

        /// <summary>
        /// Returns null unless the pair matches exactly one discount entry, so duplicates count as
        /// not found.
        /// </summary>
        public Smt_DiscArticle GetDiscArticle(string article, string discArticle)
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                var result = dbc.Query<Smt_DiscArticle>("SELECT * FROM STArticlesDISC WHERE Article = ? and DiscArticle = ?", article, discArticle);
                return (result == null || result.Count != 1) ? null : result[0];
            }
        }

        public List<Smt_DiscReason> GetDiscReasons()
        {
            using (var dbc = new SQLiteConn(DB.DBPath))
            {
                return dbc.Query<Smt_DiscReason>("SELECT * FROM STDiscReason ORDER BY Reason");
            }
        }

        /// <summary>
        /// Picks label-printer or server price-card printing from the user settings. IsReloadLog is
        /// set once the chosen path returns, whatever its outcome.
        /// </summary>
        public void Print(IEnumerable<DISCLogRow> notPrintedRows, EventHandler onPrint)
        {
            if (UserSettings.PCTR.GetIsPrintOnLabelPrinter())
                PrintLabel(notPrintedRows, onPrint);
            else
            {
                string printer = MainModel.GetPricePrinter();
                PrintPricesSRV(notPrintedRows, printer, onPrint);
            }
            IsReloadLog = true;
        }

        /// <summary>
        /// Total labels still to print. Rows with zero or negative QuantityForPrint add nothing.
        /// </summary>
        private int GetCountForPrint(IEnumerable<DISCLogRow> notPrintedRows)
        {
            int countNotPrinted = 0;
            foreach (var row in notPrintedRows)
            {
                if (row.QuantityForPrint > 0)
                    countNotPrinted += row.QuantityForPrint;
            }
            return countNotPrinted;
        }

        /// <summary>
        /// Prints every row on the configured label printer inside a progress worker, trying
        /// Bluetooth first, then direct LAN, then the server-relayed LAN path. The result passed to
        /// onPrint holds the requested and printed label counts. When nothing is to print, no
        /// worker runs and onPrint is not called.
        /// </summary>
        public void PrintLabel(IEnumerable<DISCLogRow> notPrintedRows, EventHandler onPrint)
        {
            Int32 countNotPrinted = GetCountForPrint(notPrintedRows);
            Int32 printed = 0;
            if (countNotPrinted > 0)
            {
                ModalWorker.RunProgress<object, object[]>("Печать этикеток", null,
                    (sndr, ev) =>
                    {
                        bool labelAutoContour;
                        bool isPrintDirectLan;
                        bool isBluetooth;
                        bool isUpper;
                        CodingIndex coding;
                        string address = UserSettings.PCTR.GetLabelPrinterData(out labelAutoContour, out isPrintDirectLan,
                            out isBluetooth, out isUpper, out coding);
                        string ipAddress; int port;
                        // The printer setting holds one combined address, split here into IP and
                        // port for the LAN paths. The Bluetooth path uses the unsplit value as the
                        // printer name.
                        PROCLabelPrinterDlg.ParseFullAdress(address, out ipAddress, out port);
                        var prog = new ModalWorkerProgress("Печать этикеток");
                        prog.MaxValue = countNotPrinted;
                        prog.CurValue = 0;
                        ev.ReportProgress(prog);
                        ev.Sleep(300);

                        foreach (var row in notPrintedRows)
                        {
                            if (isBluetooth)
                            {
                                if (PrintLabelBT(address, row, isUpper, coding))
                                    printed += row.QuantityForPrint;
                            }
                            else if (isPrintDirectLan)
                            {
                                if (PrintLabelDirectLan(ipAddress, port, row, isUpper, coding))
                                    printed += row.QuantityForPrint;
                            }
                            else
                            {
                                if (PrintLabelLan(ipAddress, port, row, isUpper, coding))
                                    printed += row.QuantityForPrint;
                            }
                            prog.CurValue++;
                            ev.ReportProgress(prog);
                        }


                        ev.Result = new object[] { countNotPrinted, printed };
                    },
                    (sndr, ev) =>
                    {
                        if (ev.Error != null) ErrorHandler.Report(ev.Error);
                        onPrint(sndr, ev);
                    });
            }
        }

        /// <summary>
        /// Reuses the cached printer while IP and port match, then prints through the shared
        /// PrintLabel path, which also updates QuantityPrinted.
        /// </summary>
        public bool PrintLabelDirectLan(string ipAddress, int port, DISCLogRow row, bool isUpper, CodingIndex coding)
        {
            if (_labelDLan == null || _labelDLan.IpAddress != ipAddress || _labelDLan.Port != port)
                _labelDLan = new LabelDirectLanPrinter(ipAddress, port);

            return PrintLabel(_labelDLan, row, isUpper, coding);
        }

        /// <summary>
        /// Server-relayed printing has two modes chosen by the server version check. One builds the
        /// label bytes on the terminal and sends them through TerminalBO.PrintLabelFile. The other
        /// has DiscountBO.PrintLabel build and print from the disc article and location.
        /// </summary>
        public bool PrintLabelLan(string ipAddress, int port, DISCLogRow row, bool isUpper, CodingIndex coding)
        {
            if (row.QuantityForPrint <= 0) return false;

            if (MainModel.IsValidZentemexVersion("1.45", 2))
            {
                if (_labelDLan == null || _labelDLan.IpAddress != ipAddress || _labelDLan.Port != port)
                    _labelDLan = new LabelDirectLanPrinter(ipAddress, port);

                var cardData = GetDataForPrint(row);
                if (cardData == null)
                    return false;

                try
                {
                    // For marked goods the label carries the scanned barcode rather than the
                    // discount barcode set by GetDataForPrint.
                    if (cardData.IsMarked == true)
                        cardData.Barcode = row.Barcode;

                    byte[] labelData = _labelDLan.CreateLabelData(cardData, 1, isUpper, coding, true);
                    var types = new[] {typeof (object)};
                    var parameters = new object[] {ipAddress, port, labelData};
                    var res = TerminalNetConnector.ExecuteBO("TerminalBO", "PrintLabelFile", types, parameters);
                    // Any non-null first result counts as success, and the row's full
                    // QuantityForPrint is then added to QuantityPrinted.
                    if (res != null && res[0] != null)
                    {
                        UpdatePrintedQuantity(row.Article, row.DiscArticle, row.TimeScan, row.QuantityForPrint);
                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception e)
                {
                    ErrorHandler.Report(e);
                    return false;
                }
            }
            else
            {
                var types = new[] { typeof(bool) };
                var parameters = new object[] { ipAddress, port, row.QuantityForPrint, row.DiscArticle, DISCModel.ProcData.LocID };
                var res = TerminalNetConnector.ExecuteBO("DiscountBO", "PrintLabel", types, parameters);
                // In this mode success needs the first result to convert to true.
                if (res != null && res[0] != null && Convert.ToBoolean(res[0]))
                {
                    UpdatePrintedQuantity(row.Article, row.DiscArticle, row.TimeScan, row.QuantityForPrint);
                    return true;
                }
                else
                    return false;

            }
        }

        /// <summary>
        /// The cached object is reused while its printer name matches the requested one.
        /// </summary>
        public bool PrintLabelBT(string printerName, DISCLogRow row, bool isUpper, CodingIndex coding)
        {
            if (_labelDLan == null || _labelDLan.PrinterName != printerName)
                _labelDLan = new LabelBTPrinter(printerName);

            return PrintLabel(_labelDLan, row, isUpper, coding);
        }

        /// <summary>
        /// Shared print step for the Bluetooth and direct-LAN printers. It returns false for rows
        /// with nothing to print, for missing card data and for print exceptions, which are
        /// reported.
        /// </summary>
        private bool PrintLabel(LabelData ld, DISCLogRow row, bool isUpper, CodingIndex coding)
        {
            if (row.QuantityForPrint <= 0)
                return false;
            var cardData = GetDataForPrint(row);

            if (cardData == null)
                return false;

            if (cardData.IsMarked == true)
                cardData.Barcode = row.Barcode;

            try
            {
                ld.Printlabel(cardData, row.QuantityForPrint, isUpper, coding, true, cardData.IsMarked);
                // Adds QuantityForPrint minus the printer object's Copies value to the stored
                // printed count. For example, 5 requested with Copies at 2 adds 3.
                UpdatePrintedQuantity(row.Article, row.DiscArticle, row.TimeScan, row.QuantityForPrint - ld.Copies);
                return true;
            }
            catch (Exception e)
            {
                ErrorHandler.Report(e);
                return false;
            }
        }

        /// <summary>
        /// Starts from the base article's card and overwrites its identity, barcode, price, name,
        /// manufacturer and composition with the discount article's. A null discount price prints
        /// as 0. When either lookup fails, the user is told and null is returned.
        /// </summary>
        private CardData GetDataForPrint(DISCLogRow row)
        {
            var cardData = DISCModel.MainModel.GetCardDataDB(row.Article);
            var discArt = GetDiscArticle(row.Article, row.DiscArticle);
            if (cardData == null || discArt == null)
            {
                MessageBox.Show(string.Format("Данные для печати артикула {0} не обнаружены", row.DiscArticle), "Внимание!",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            cardData.Article = row.DiscArticle;
            cardData.Barcode = discArt.DiscBarcode;
            cardData.Price = discArt.DiscPrice == null ? 0 : Convert.ToDecimal(discArt.DiscPrice);
            cardData.ShortName = discArt.DiscName;
            cardData.Manufacturer = DISCModel.MainModel.GetManufacturer(row.DiscArticle);
            cardData.Composition = DISCModel.MainModel.GetComposition(row.DiscArticle);
            // Single-piece barcodes print the scanned count on the label, while multi-piece ones
            // print 1. For example, QuantityBarcode 1 with 4 scans gives 4, and QuantityBarcode 6
            // gives 1.
            cardData.Quantity = row.QuantityBarcode == 1 ? row.QuantityReading : 1;

            return cardData;
        }

        /// <summary>
        /// Sends all rows to the application server's price-card spool and waits until the server
        /// reports which copies were not printed, then records the rest as printed. With no rows,
        /// onPrint is called at once with null arguments.
        /// </summary>
        public void PrintPricesSRV(IEnumerable<DISCLogRow> notPrintedRows, string printer, EventHandler onPrint)
        {
            string errorMessage = "Ошибка печати ценников с сервера приложений";
            DISCModel.MainModel.IsDataReaded = false;
            DISCModel.MainModel.LastException = null;
            try
            {
                var pcLog = new SmtLogDISC[notPrintedRows.Count()];
                var cl = 0;
                foreach (var row in notPrintedRows)
                {
                    pcLog[cl] = new SmtLogDISC(row.Article, row.QuantityBarcode, row.QuantityReading, row.TimeScan, row.Price, row.DiscArticle, row.DiscPrice, row.PrintedQuantity, row.Reason, discBarcode: row.DiscBarcode);
                    cl++;
                }
                var notPrintedPrices = new List<Int32>();

                if (pcLog.Length > 0)
                {
                    var parameters = new object[] { printer, DISCModel.ProcData.LocID, pcLog };

                    ModalWorker.RunProgress<object, object[]>("Печать этикеток", parameters,
                        (sndr, ev) =>
                        {
                            var prog = new ModalWorkerProgress("Печать этикеток");
                            prog.MaxValue = 1;
                            prog.CurValue = 0;
                            ev.ReportProgress(prog);
                            ev.Sleep(500);
                            var typesPC = new[] { typeof(SmtNotPrintedPrices) };
                            // The first call hands over printer, location and rows. A reply
                            // carrying a NotPrinted list means the spool already finished, for
                            // example because no printer was reachable.
                            var np = TerminalNetConnector.ExecuteBO("DiscountBO", "PrintPriceCardBegin", typesPC, parameters);
                            var isSetSpool = false;

                            //Известить сервер о начале печати
                            if (np[0] != null)
                            {
                                var snp = np[0] as SmtNotPrintedPrices;
                                //Если сервер ответил (напр. не подключен принтер - значит спул не запустить)
                                if (snp.NotPrinted != null)
                                {
                                    ev.Interrogate();
                                    if (string.IsNullOrEmpty(errorMessage)) errorMessage = snp.ErrorMess;
                                    notPrintedPrices.AddRange(snp.NotPrinted);
                                    prog.CurValue = 1;
                                    prog.MaxValue = prog.CurValue;
                                    ev.ReportProgress(prog);
                                    ev.Sleep(500);
                                    isSetSpool = true;
                                }
                                else
                                {
                                    prog.CurValue = 1;
                                    // While no final answer has arrived, MaxValue is kept one step
                                    // above CurValue, so the progress bar does not show completion
                                    // early.
                                    prog.MaxValue = prog.CurValue + 1;
                                }
                            }
                            else
                            {
                                prog.CurValue = 1;
                                prog.MaxValue = prog.CurValue + 1;
                            }

                            //Отправку повторяем пока (если успешно ставится в спул или все штуки вепаталис)
                            while (!isSetSpool)
                            {
                                np = TerminalNetConnector.ExecuteBO("DiscountBO", "PrintPriceCard", typesPC);
                                ev.Interrogate();
                                if (np[0] != null)
                                {
                                    var snp = np[0] as SmtNotPrintedPrices;
                                    if (snp.NotPrinted != null)
                                    {
                                        ev.Interrogate();
                                        if (string.IsNullOrEmpty(errorMessage)) errorMessage = snp.ErrorMess;
                                        notPrintedPrices.AddRange(snp.NotPrinted);
                                        prog.CurValue++;
                                        prog.MaxValue = prog.CurValue;
                                        ev.ReportProgress(prog);
                                        ev.Sleep(500);
                                        isSetSpool = true;
                                    }
                                    else
                                    {
                                        prog.CurValue++;
                                        prog.MaxValue = prog.CurValue + 1;
                                        ev.ReportProgress(prog);
                                        ev.Sleep(500);
                                    }
                                }
                                else
                                {
                                    prog.CurValue++;
                                    prog.MaxValue = prog.CurValue + 1;
                                    ev.ReportProgress(prog);
                                    ev.Sleep(500);
                                }
                            }

                            Int32 printed;
                            // The NotPrinted indices are matched against the copies of pcLog in
                            // order to decide how many copies of each row succeeded.
                            SetPrintedState(pcLog, notPrintedPrices, out printed);
                            prog.CurValue = 1;
                            ev.ReportProgress(prog);
                            ev.Sleep(500);

                            ev.Result = new object[] { notPrintedRows.Count(), printed };
                        },
                        (sndr, ev) =>
                        {
                            if (ev.Error != null) ErrorHandler.Report(ev.Error);
                            onPrint(sndr, ev);
                        });
                }
                else
                    onPrint(null, null);
            }
            catch (Exception e)
            {
                ErrorHandler.Report(new Exception(errorMessage, e));
            }
        }

        /// <summary>
        /// Read-modify-write of QuantityPrinted for the row found by article, disc article, scan
        /// time and job. If no value can be read or parsed as a number, nothing is written.
        /// </summary>
        private void UpdatePrintedQuantity(string article, string discArticle, DateTime timeScan, int addPrintedQty)
        {
            using (var dbc = new SQLiteConn(MainModel.DB.DBPath))
            {
                // ifnull makes a row with no printed count start from 0. The scalar is read as
                // text and parsed below.
                var printedQuantity = SafeString.AvoidNull(dbc.ExecuteScalar<string>(SqlText.Format("SELECT ifnull(QuantityPrinted, 0) FROM STLogDISC WHERE Article = {0:S}  AND DiscArticle = {1:S} AND DateScan = {2:T} AND JobID = {3:U};", article, discArticle, timeScan, DISCModel.ProcData.JobID)));
                if (!String.IsNullOrEmpty(printedQuantity))
                {
                    Int32 count = 0;
                    if (ServiceFunc.TryParseInt(printedQuantity, out count))
                    {
                        count += addPrintedQty;
                        dbc.Execute(SqlText.Format("UPDATE STLogDISC SET QuantityPrinted = {0:U} WHERE Article = {1:S}  AND DiscArticle = {2:S} AND DateScan = {3:T} AND JobID = {4:U};", count, article, discArticle, timeScan, DISCModel.ProcData.JobID));

                    }
                }
            }
        }
        private void UpdatePrintedQuantity(string article, string discArticle, DateTime timeScan)
        {
            UpdatePrintedQuantity(article, discArticle, timeScan, 1);
        }
        /// <summary>
        /// Gives each copy still to print a running index across all rows, in order. An index
        /// missing from notPrinted counts as printed. For example, rows needing 3 and 2 copies use
        /// indices 0-2 and 3-4; with notPrinted [1, 4], the first row gets 2, the second 1, and
        /// printed is 3.
        /// </summary>
        private void SetPrintedState(SmtLogDISC[] pcLog, List<Int32> notPrinted, out Int32 printed)
        {
            Int32 count = 0;
            printed = 0;
            foreach (var lp in pcLog)
            {
                var countPrinted = 0;
                // The copies needed are pieces times scans, rounded to an integer, minus what is
                // already printed. Rows needing none take up no indices.
                var needPrint = Convert.ToInt32(lp.QuantityBarcode * lp.QuantityScan) - lp.PrintedQuantity;
                if (needPrint > 0)
                {
                    for (int i = 0; i < needPrint; i++)
                    {
                        if (notPrinted == null || notPrinted.Count <= 0 || (!notPrinted.Contains(count)))
                        {
                            printed++;
                            countPrinted++;
                        }
                        count++;
                    }

                    if (countPrinted > 0)
                        UpdatePrintedQuantity(lp.Article, lp.DiscArticle, lp.DateScan, countPrinted);
                }
            }
        }

        /// <summary>
        /// Prints a single row only when label-printer mode and labelAutoContour are both enabled.
        /// Otherwise onPrint gets false at once. In demo mode the user is warned and onPrint is
        /// never called.
        /// </summary>
        public void TryPrintLabel(DISCLogRow row, EventHandler<bool> onPrint)
        {
            if (DISCModel.MainModel.Lic.IsDemo || DISCModel.IsDemoMode())
            {
                MessageBox.Show("Действие невозможно! Демонстрационный режим!", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var errorMessage = "Ошибка печати ценника";
            if (UserSettings.PCTR.GetIsPrintOnLabelPrinter())
            {
                bool labelAutoContour;
                bool isLocal;
                bool isBluetooth;
                bool isUpper;
                CodingIndex coding;
                string ipAddress;
                int port;
                // The second out value selects direct-LAN printing, the same flag PrintLabel calls
                // isPrintDirectLan.
                var address = UserSettings.PCTR.GetLabelPrinterData(out labelAutoContour, out isLocal, out isBluetooth, out isUpper, out coding);
                PROCLabelPrinterDlg.ParseFullAdress(address, out ipAddress, out port);
                if (labelAutoContour)
                {
                    try
                    {
                        ModalWorker.Run<object[], bool>("Печать ценника", null,
                        (sndr, ev) =>
                        {
                            var result = false;
                            if (isBluetooth)
                                result = PrintLabelBT(address, row, isUpper, coding);
                            else if (isLocal)
                            {
                                result = PrintLabelDirectLan(ipAddress, port, row, isUpper, coding);
                            }
                            else
                            {
                                result = PrintLabelLan(ipAddress, port, row, isUpper, coding);
                            }
                            ev.Result = result;
                        },
                        (sndr, ev) =>
                        {
                            if (ev.Error != null) ErrorHandler.Report(ev.Error);
                            // The worker's boolean result reaches the caller as the event's second
                            // argument.
                            onPrint(sndr, ev.Result);
                        });
                    }
                    catch (Exception e)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                    onPrint(null, false);
            }
            else
                onPrint(null, false);
        }

        /// <summary>
        /// Writes the given counts and disc article into the current scan record before printing
        /// it. These values therefore remain in the current record afterwards.
        /// </summary>
        public void TryPrintLabel(int countScan, decimal quantityBarcode, string descArticle, EventHandler<bool> onPrint)
        {
            BCData.Current.QuantityBarcode = quantityBarcode;
            BCData.Current.QuantityReading = countScan;
            BCData.Current.DiscArticle = descArticle;
            TryPrintLabel(BCData.Current, onPrint);
        }
    }
}
