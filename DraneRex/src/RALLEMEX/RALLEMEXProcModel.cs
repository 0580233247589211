/*
 * Drives a scan-and-label procedure: it surfaces the scanned item's stock, level, order and price
 * fields by reading and writing BCData.Current, and keeps a local SQLite journal table,
 * STLogRALLEMEX, holding price-label rows and order rows. A scan fills BCData through OnScan.
 * AddLogRowBD and UpdateQuantityOrderDB then write journal rows, while the Delete and Find methods
 * maintain and search that table. Print sends unprinted rows either to a label printer (Bluetooth,
 * direct LAN, or LAN through the application server) or to server-side price-card printing. Each
 * successful label print marks its journal row printed, keyed by barcode plus the exact scan
 * timestamp. The printer object in _labelDLan is shared by all label paths and rebuilt only when
 * the target address or name changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DraneRex.Objects;
using DraneRex.Core;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Dialogs;
using Android.Net;
using DraneRex.Server;
using DraneRex.PCTR;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// View model for one procedure session; the constructor replaces the base class's _bcData with
    /// an HCTRBCData bound to this instance, so BCData is usable only after construction completes.
    /// </summary>
    public class RALLEMEXProcModel : PROCProcModel
    {
        /// <summary>
        /// Cached printer object reused between label prints; each print method compares its target
        /// IP and port, or its printer name, with this object and builds a new one only when they
        /// differ.
        /// </summary>
        private LabelData _labelDLan;

        /// <summary>
        /// Casts the base _bcData to HCTRBCData; it gives null if _bcData holds any other type, in
        /// which case every property below that reads BCData.Current throws.
        /// </summary>
        public HCTRBCData BCData { get { return _bcData as HCTRBCData; } }
        public RALLEMEXModel RALLEMEXModel { get; set; }
        private RALLEMEXProcPageLog LogPage { get; set; }

        /// <summary>
        /// Loaded once in the constructor, so categories added to the database afterwards are not
        /// seen until a new model is built; GetPriceCategoryName searches this list.
        /// </summary>
        public List<Smt_PriceCategory> PriceCategoryes { get; set; }

        /// <summary>
        /// Must be set before IsPrintPersistLog is called, because that method reads
        /// CurrentCategory.ID without a null check.
        /// </summary>
        public Smt_PriceCategory CurrentCategory { get; set; }
        /// <summary>
        /// The getter reads only RemainStart, but the setter writes the same value to both
        /// RemainStart and RemainCurrent, so assigning Remain resets the current remainder to the
        /// starting one.
        /// </summary>
        public decimal Remain
        { 
            get
            {
                return BCData.Current.RemainStart;
            }
            set
            {
                BCData.Current.RemainStart = BCData.Current.RemainCurrent = value;
            }
        }
        /// <summary>
        /// The properties from here to IsInMatrix pass straight through to the same-named fields of
        /// BCData.Current, except ForOrder, which maps to OrderQuantity; none of them keeps a copy
        /// in this class.
        /// </summary>
        public decimal ShowLevel
        {
            get
            {
                return BCData.Current.ShowLevel;
            }
            set
            {
                BCData.Current.ShowLevel = value;
            }
        }

        public decimal MaxLevel
        {
            get
            {
                return BCData.Current.MaxLevel;
            }
            set
            {
                BCData.Current.MaxLevel = value;
            }
        }
        public decimal MinLevel
        {
            get
            {
                return BCData.Current.MinLevel;
            }
            set
            {
                BCData.Current.MinLevel = value;
            }
        }
        public decimal SaleRate
        {
            get
            {
                return BCData.Current.SaleRate;
            }
            set
            {
                BCData.Current.SaleRate = value;
            }
        }
        public decimal OrderOffer
        {
            get
            {
                return BCData.Current.OrderOffer;
            }
            set
            {
                BCData.Current.OrderOffer = value;
            }
        }
        public DateTime SupplyDate
        {
            get
            {
                return BCData.Current.SupplyDate;
            }
            set
            {
                BCData.Current.SupplyDate = value;
            }
        }
        public decimal ForOrder
        {
            get
            {
                return BCData.Current.OrderQuantity;
            }
            set
            {
                BCData.Current.OrderQuantity = value;
            }
        }
        public decimal PackSize
        {
            get
            {
                return BCData.Current.PackSize;
            }
            set
            {
                BCData.Current.PackSize = value;
            }
        }
        public decimal MinQuantity
        {
            get
            {
                return BCData.Current.MinQuantity;
            }
            set
            {
                BCData.Current.MinQuantity = value;
            }
        }
        public decimal SupplRemain
        {
            get
            {
                return BCData.Current.SupplRemain;
            }
            set
            {
                BCData.Current.SupplRemain = value;
            }
        }
        public bool IsInMatrix
        {
            get
            {
                return BCData.Current.IsInMatrix;
            }
            set
            {
                BCData.Current.IsInMatrix = value;
            }
        }

        /// <summary>
        /// Reads RemainStart through _bcData.CurData rather than BCData.Current, then formats it
        /// with ServiceFunc.ToQuantityStr.
        /// </summary>
        public string RemainText { get { return ServiceFunc.ToQuantityStr(_bcData.CurData.RemainStart); } }
        /// <summary>
        /// Three bands of Remain against ShowLevel and ShowLevel + MinLevel: with ShowLevel 5 and
        /// MinLevel 3, a remain of 8 or more gives the normal text color, 5 through 7 gives
        /// DarkOrange, and anything below 5 gives Red.
        /// </summary>
        public Color RemainColor
        {
            get {
                if (ShowLevel + MinLevel <= Remain)
                    return BaseControl.TextColor;
                if (Remain >= ShowLevel && ShowLevel + MinLevel > Remain )  
                    return Color.DarkOrange;
                if (Remain < ShowLevel)
                    return Color.Red;
                return BaseControl.TextColor;
            }
        }
        public string MarketingDataStr
        {
            get
            {
                return BCData.Current.MarketingDataStr;
            }
        }


        public string Country
        {
            get
            {
                return BCData.Current.Country;
            }
        }
        public string Measurement
        {
            get
            {
                return BCData.Current.Measurement;
            }
        }

        /// <summary>
        /// For items priced per tenth of a unit, the shown price is divided by 10 (a stored price
        /// of 250 is shown as 25), which matches the "0.1" or "100 гр" unit that MeasurementStr
        /// returns for the same flag.
        /// </summary>
        public string PriceLBTextEx
        {
            get
            {
                if (!BCData.Current.IsPricersForTenth)
                    return ServiceFunc.ToPriceStr(_bcData.CurData.Price);
                else
                    return ServiceFunc.ToPriceStr(_bcData.CurData.Price / 10);
            }
        }

        /// <summary>
        /// Measurement must be non-null when IsPricersForTenth is set, since ToUpper is called on
        /// it; the upper-cased check means "кг" and "Кг" also produce the gram wording.
        /// </summary>
        public string MeasurementStr
        {
            get
            {
                if (BCData.Current.IsPricersForTenth)
                {
                    if (BCData.Current.Measurement.ToUpper().Contains("КГ"))
                        return "100 гр";

                    return "0.1 " + BCData.Current.Measurement;
                }
                else
                    return "1 " + BCData.Current.Measurement;                
            }
        }

        public decimal SaleYesterday
        {
            get
            {
                return BCData.Current.SaleYesterday;
            }
            set
            {
                BCData.Current.SaleYesterday = value;
            }
        }

        /// <summary>
        /// The constructor, AddLogRowBD and UpdateQuantityOrderDB set this to true whenever the
        /// journal table changes; no code in this class sets it back to false.
        /// </summary>
        public bool IsNeedReloadLog { get; set; }
        public bool IsValidPrice { get { return BCData.Current.IsValidPrice; } }
        /// <summary>
        /// Nullable, so a scanned item with no assigned price category reports null here instead of
        /// a default ID.
        /// </summary>
        public int? PriceCategory { get { return BCData.Current.PriceCategory; } }


        public string LastChangePriceText { get { return BCData.Current.LastChangePriceText; } }
        public string LastChangePriceText1 { get { return BCData.Current.LastChangePriceText1; } }
        /// <summary>
        /// The base constructor runs first; _bcData is replaced afterwards, so anything the base
        /// sets up from _bcData refers to the object built before this replacement.
        /// </summary>
        public RALLEMEXProcModel(RALLEMEXModel model, RALLEMEXProcPageLog logPage)
            :base(model, logPage)
        {
            RALLEMEXModel = model;
            _bcData = new HCTRBCData(this);            
            LogPage = logPage;
            // Reads the category table synchronously during construction, so a database failure
            // here prevents the model from being created.
            PriceCategoryes = GetPriceCategoryesBD();
            IsNeedReloadLog = true;
        }

        /// <summary>
        /// Delegates to BCData, which fills BCData.Current for the scanned code and reports through
        /// the callback's bool argument.
        /// </summary>
        public void OnScan(string bCode, EventHandler<bool> onGetBcData)
        {
            BCData.OnScan(bCode, onGetBcData);
        }

        /// <summary>
        /// Always passes false as the third argument of the model's GetLog; the two filter flags
        /// come from the caller.
        /// </summary>
        public List<RALLEMEXLogRow> GetLog(bool isByOrdr, bool isByPriceCtrl)
        {
            return RALLEMEXModel.GetLog(isByOrdr, isByPriceCtrl, false);
        }

        /// <summary>
        /// Removes every journal row and also deletes the table's entry in sqlite_sequence, which
        /// makes SQLite restart AUTOINCREMENT numbering for new rows from 1.
        /// </summary>
        public void DeleteLog()
        {
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                sdb.Execute("DELETE FROM STLogRALLEMEX;");
                sdb.Execute("DELETE FROM sqlite_sequence WHERE name='STLogRALLEMEX';");
            }
        }

        public void DeleteRALLEMEXLog()
        {
            RALLEMEXModel.DeleteRALLEMEXLog ();
        }

        /// <summary>
        /// Order rows are keyed by article alone, so deleting one removes every order row for that
        /// article; price rows are keyed by barcode plus exact scan time, the same key that
        /// SetPriceControlLogRowPrinted uses to mark rows printed.
        /// </summary>
        public void DeleteRALLEMEXLogRow(RALLEMEXLogRow row)
        {
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                if (row.IsOrder)
                {
                    sdb.Execute(SqlText.Format("DELETE FROM STLogRALLEMEX WHERE Article = {0:S} AND IsOrder = 1", row.Article));
                }
                else
                {
                    sdb.Execute(SqlText.Format("DELETE FROM STLogRALLEMEX WHERE BarCode = {0:S} AND DateScan = {1:T} AND IsOrder <> 1", row.Barcode, row.TimeScan));
                }
            }
        }

        /// <summary>
        /// Builds the filter from both flags: both true deletes every row; isAllOrders false with
        /// isAllPrices true deletes only rows where IsOrder &lt;&gt; 1; isAllOrders true with
        /// isAllPrices false deletes only rows where IsOrder = 1; both false gives "IsOrder
        /// &lt;&gt; 1 AND IsOrder = 1", which matches nothing.
        /// </summary>
        public void DeleteRALLEMEXLogRow(bool isAllOrders, bool isAllPrices)
        {
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                string where = string.Empty;
                if (!isAllOrders)
                {
                    where = " WHERE IsOrder <> 1";
                }
                if (!isAllPrices)
                {
                    where = string.IsNullOrEmpty(where) ? " WHERE IsOrder = 1" : where + " AND IsOrder = 1";
                }
                sdb.Execute("DELETE FROM STLogRALLEMEX" + where);
            }
        }

        /// <summary>
        /// Writes the category and printed flag into BCData.Current before saving, so the scanned
        /// item keeps these values after the row is stored.
        /// </summary>
        public void AddLogRowBD( int qty, int categoryPrice, bool isPrinted)
        {
            BCData.Current.PriceCategory = categoryPrice;
            BCData.Current.IsPrinted = isPrinted;
            AddLogRowBD(qty, BCData.Current);
        }

        /// <summary>
        /// Rejects barcodes longer than MainModel.MAXLEN_BARCODE with a warning and writes nothing;
        /// logRow.Barcode must be non-null because its Length is read first.
        /// </summary>
        public void AddLogRowBD(int qty, RALLEMEXLogRow logRow)
        {
            if (logRow.Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", logRow.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                // The reload flag is raised before the insert runs, so it is already set even if
                // the insert throws.
                IsNeedReloadLog = true;
                // The stored DateScan is the insertion time, not logRow.TimeScan; this timestamp
                // plus the barcode later identifies the row for deletion and for marking it
                // printed.
                DateTime timeScan = DateTime.Now;
                string textQuery = SqlText.Format("INSERT INTO STLogRALLEMEX (BarCode, DateScan, CategoryID, IsPrinted, Article, Quantity) values ({0:S},{1:T},{2:U},{3:U},{4:S},{5:U});", logRow.Barcode, timeScan, logRow.PriceCategory, logRow.IsPrinted ? 1:0, logRow.Article, qty);
                sdb.Execute(textQuery);
            }
        }

        /// <summary>
        /// Searches a single window of the filtered journal, from startRow through startRow +
        /// maxLoadCount - 1, and returns the absolute row index of the first match or -1. The whole
        /// filtered log is fetched again on every call before Skip and Take trim it.
        /// </summary>
        int FindInLogRALLEMEX(int startRow, string findStr, string typeFind, int maxLoadCount)
        {
            bool isByOrder;
            bool isByPromoControl;
            // Uses the filters saved in user settings, so the row indexes line up with the journal
            // view those same settings produce.
            UserSettings.RALLEMEX.GetLogFilterData(out isByOrder, out isByPromoControl);


            List < RALLEMEXLogRow> log = GetLog(isByOrder, isByPromoControl);
            int position = startRow;
            foreach (RALLEMEXLogRow row in log.Skip(startRow).Take(maxLoadCount))
            {
                // ShortName is the default column, so any typeFind other than the three listed
                // names searches by name.
                string src = row.ShortName;
                if (typeFind == "Штрихкод")
                {
                    src = row.Barcode;
                }
                else if (typeFind == "Артикул")
                {
                    src = row.Article;
                }
                else if (typeFind == "Название")
                {
                    src = row.ShortName;
                }
                // The true argument is passed through to ServiceFunc.FindSubStrInStr unchanged;
                // the match rule itself lives in that method.
                if (ServiceFunc.FindSubStrInStr(src, findStr, true))
                {
                    return position;
                }
                position++;
            }
            startRow += maxLoadCount;
            return -1;
        }

        /// <summary>
        /// Wrap-around search that starts just after the current row. With curRowNum 10, maxRowsNum
        /// 25 and windows of 10, the first loop searches rows 11-20 and 21-30, and the second loop
        /// searches 0-9. It returns -1 when nothing matches.
        /// </summary>
        public int FindInLogRALLEMEX(string findStr, string typeFind, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            int countLoadRow = curRowNum + 1;

            // A do-while, so the window just after the current row is searched even when curRowNum
            // + 1 is already past maxRowsNum.
            do
            {
                int position = FindInLogRALLEMEX(countLoadRow, findStr, typeFind, maxLoadCount);
                if (position > -1)
                {
                    return position;
                }
                countLoadRow += maxLoadCount;
            } while (countLoadRow < maxRowsNum);

            countLoadRow = 0;
            // Also a do-while, so rows from 0 are searched at least once even when curRowNum is 0;
            // windows that reach past curRowNum can check rows the first loop already covered.
            do
            {
                int position = FindInLogRALLEMEX(countLoadRow, findStr, typeFind, maxLoadCount);
                if (position > -1)
                {
                    return position;
                }
                countLoadRow += maxLoadCount;
            } while (countLoadRow < curRowNum);
            return -1;
        }

        /// <summary>
        /// Counts every journal row, ignoring the order and price filters that the search applies.
        /// </summary>
        public int GetMaxLogRowNum()
        {
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                int res = sdb.ExecuteScalar<int>("SELECT COUNT(*) AS countRows FROM STLogRALLEMEX;");
                return res;
            }
        }


        /// <summary>
        /// Зафиксировать час выхода из процедуры
        /// </summary>
        public DateTime CloseProc()
        {
            // One timestamp is both written as the job's EndTime for the current JobID and
            // returned, so the caller sees exactly the value that was stored.
            DateTime t = DateTime.Now;
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                sdb.Execute(SqlText.Format("UPDATE STJobRALLEMEX SET EndTime = {0:T} WHERE JobID = {1:U}", t, RALLEMEXModel.ProcData.JobID));
            }
            return t;
        }

        /// <summary>
        /// Ordered by ID, so the list and any picker built from it keep a stable order.
        /// </summary>
        public List<Smt_PriceCategory> GetPriceCategoryesBD()
        {
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            { 
                return sdb.Query<Smt_PriceCategory>("SELECT * FROM STPriceListCategory ORDER BY ID");
            }
        }

        /// <summary>
        /// SingleOrDefault throws if two categories share the requested ID; an unknown ID, or a
        /// null or empty list, returns the fallback name "Неизвестный".
        /// </summary>
        public string GetPriceCategoryName(int categoryId)
        {
            if (PriceCategoryes != null && PriceCategoryes.Count > 0)
            {
                var cat = PriceCategoryes.SingleOrDefault(x => x.ID == categoryId);
                if (cat != null)
                    return cat.Category;
            }               
            return "Неизвестный";
        }

        /// <summary>
        /// Asks the model how many journal rows already exist for the current article, pack
        /// quantity and category. When there are none, the callback gets true straight away.
        /// Otherwise the user gets a yes/no question, and the callback gets true only for Yes; the
        /// sender is always null.
        /// </summary>
        public void IsPrintPersistLog(EventHandler<bool> OnIsPersistData)
        {
            int currQtyLog = RALLEMEXModel.IsPersistLogRowDB(BCData.CurData.Article, BCData.CurData.QuantityBarcode, CurrentCategory.ID);
            if (currQtyLog > 0)
            {
                string catName = GetPriceCategoryName(CurrentCategory.ID);
                string question = $"В журнале уже присутствуют записи для артикула \"{BCData.CurData.Article}\" для упаковки {BCData.CurData.QuantityBarcode} и ценником \"{catName}\" в количестве {currQtyLog}.\n Добавить ценник?";
                // For a single-unit pack the question leaves out the pack size.
                if (BCData.CurData.QuantityBarcode == 1)
                {
                    question = $"В журнале уже присутствуют записи для артикула \"{BCData.CurData.Article}\" c ценником \"{catName}\" в количестве {currQtyLog}.\n Добавить ценник?";
                }

                MessageBox.Show(question, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                {
                    OnIsPersistData(null, ev1 == DialogResult.Yes);

                });
            }
            else
            {
                OnIsPersistData(null, true);
            }
        }

        /// <summary>
        /// Batch label printing on the terminal's label printer: each row is printed with quantity
        /// 1. When the sequence is empty nothing runs and onPrint is not invoked. The worker result
        /// is { row count, printed count }.
        /// </summary>
        public void PrintLabel(IEnumerable<RALLEMEXLogRow> notPrintedRows, EventHandler onPrint)
        {
            int countNotPrinted = notPrintedRows.Count();
            int printed = 0;
            if (countNotPrinted > 0)
            {
                ModalWorker.RunProgress<object, object[]>("Печать ценников", null, (sndr, ev) =>
                {
                    bool useLan;
                    bool isLocalPrint;
                    bool useBTPrint;
                    bool rotate180;
                    string ip, fullAddress;
                    CodingIndex coding;
                    int port;
                    // Printer settings are read once inside the worker and apply to the whole
                    // batch; ParseFullAdress splits the stored address into IP and port for the
                    // LAN paths.
                    fullAddress = UserSettings.PCTR.GetLabelPrinterData(out useLan, out isLocalPrint, out useBTPrint, out rotate180, out coding);
                    PROCLabelPrinterDlg.ParseFullAdress(fullAddress, out ip, out port);
                    ModalWorkerProgress progress = new ModalWorkerProgress("Печать ценников");
                    progress.MaxValue = countNotPrinted;
                    progress.CurValue = 0;
                    ev.ReportProgress(progress);
                    ev.Sleep(300);
                    // Transport priority is Bluetooth first, then direct LAN when local printing
                    // is enabled, otherwise LAN through the application server; a row counts as
                    // printed only when its print method returns true.
                    foreach (RALLEMEXLogRow r in notPrintedRows)
                    {
                        if (useBTPrint)
                        {
                            if (PrintLabelBT(1, fullAddress, r.Article, r.Barcode, r.TimeScan, rotate180, coding))
                            {
                                printed++;
                            }
                        }
                        else if (isLocalPrint)
                        {
                            if (PrintLabelDirectLan(1, ip, port, r.Article, r.Barcode, r.TimeScan, rotate180, coding))
                            {
                                printed++;
                            }
                        }
                        else
                        {
                            if (PrintLabelLan(1, ip, port, r.Article, r.Barcode, r.TimeScan, rotate180, coding))
                            {
                                printed++;
                            }
                        }
                        progress.CurValue++;
                        ev.ReportProgress(progress);
                    }

                    ev.Result = new object[] { countNotPrinted, printed };
                }, (sndr, ev) =>
                {
                    // Worker errors are reported, but onPrint still runs, so the caller always
                    // gets the completion event once the worker has started.
                    if (ev.Error != null)
                    {
                        ErrorHandler.Report(ev.Error);
                    }
                    onPrint(sndr, ev);
                });
            }
        }

        /// <summary>
        /// Sends the rows to a printer attached to the application server in a begin/poll protocol.
        /// It first resets MainModel's IsDataReaded and LastException. Each row becomes one or more
        /// SmtLogPriceControl entries, whose positions in pcLog are what the server reports back as
        /// not printed.
        /// </summary>
        public void PrintPricesSRV(IEnumerable<RALLEMEXLogRow> notPrintedRows, string printer, EventHandler onPrint)
        {
            string errorMessage = "Ошибка печати ценников с сервера приложений";
            RALLEMEXModel.MainModel.IsDataReaded = false;
            RALLEMEXModel.MainModel.LastException = null;

            try
            {
                List<SmtLogPriceControl> priceLogList = new List<SmtLogPriceControl>();
                
                foreach (RALLEMEXLogRow r in notPrintedRows)
                {           
                    //количество может быть null
                    int qty = Convert.ToInt32(r.OrderQuantity);
                    // A row with an order quantity of 3 becomes three identical entries, and a
                    // quantity of 0 or less still becomes one. Convert.ToInt32 rounds fractional
                    // values, turning 2.5 into 2 and 3.5 into 4.
                    if ( qty > 0)
                    {
                        for (var i = 0; i < qty; i++)
                        {
                            priceLogList.Add(new SmtLogPriceControl(r.Barcode, Convert.ToInt32(r.PriceCategory), r.TimeScan));
                        }
                    }
                    else
                    {
                        priceLogList.Add(new SmtLogPriceControl(r.Barcode, Convert.ToInt32(r.PriceCategory), r.TimeScan));
                    }
                }

                SmtLogPriceControl[] pcLog = priceLogList.ToArray();

                List<int> notPrintedPrices = new List<int>();

                // With no entries, onPrint is called with null sender and null arguments, so the
                // handler must accept both.
                if (pcLog.Length > 0)
                {
                    object[] arguments = new object[] { printer, RALLEMEXModel.ProcData.LocID, pcLog };

                    ModalWorker.RunProgress<object, object[]>("Печать ценников", arguments, (sndr, ev) =>
                    {
                        ModalWorkerProgress progress = new ModalWorkerProgress("Печать ценников");
                        progress.MaxValue = 1;
                        progress.CurValue = 0;
                        ev.ReportProgress(progress);
                        ev.Sleep(500);

                        SmtNotPrintedPrices notPrintedPriceData = null;
                        Type[] types = new Type[] { typeof(SmtNotPrintedPrices) };
                        // The begin call passes the printer name, location ID and entries; a
                        // result with non-null NotPrinted means the job already finished,
                        // otherwise polling follows.
                        object[] res = TerminalNetConnector.ExecuteBO("HallControlBO", "PrintPriceCardBeginEx", types, arguments);

                        bool prnFinish = false;

                        if (res[0] != null)
                        {
                            notPrintedPriceData = res[0] as SmtNotPrintedPrices;
                            if (notPrintedPriceData.NotPrinted != null)
                            {
                                ev.Interrogate();
                                if (string.IsNullOrEmpty(errorMessage))
                                    errorMessage = notPrintedPriceData.ErrorMess;

                                notPrintedPrices.AddRange(notPrintedPriceData.NotPrinted);
                                progress.CurValue = 1;
                                progress.MaxValue = progress.CurValue;
                                ev.ReportProgress(progress);
                                ev.Sleep(500);
                                prnFinish = true;
                            }
                            else
                            {
                                progress.CurValue = 1;
                                // While the job is unfinished, MaxValue stays one step ahead of
                                // CurValue so the progress bar never shows completion early.
                                progress.MaxValue = progress.CurValue + 1;
                            }
                        }
                        else
                        {
                            progress.CurValue = 1;
                            progress.MaxValue = progress.CurValue + 1;
                        }

                        // Polls PrintPriceCardEnd until a result arrives whose NotPrinted list is
                        // non-null; a null result or a null list keeps the loop going, with a 500
                        // ms pause between polls.
                        while (!prnFinish)
                        {
                            //печать
                            res = TerminalNetConnector.ExecuteBO("HallControlBO", "PrintPriceCardEnd", types, new object[0]{});
                            ev.Interrogate();

                            if (res[0] != null)
                            {
                                notPrintedPriceData = res[0] as SmtNotPrintedPrices;
                                if (notPrintedPriceData.NotPrinted != null)
                                {
                                    ev.Interrogate();
                                    if (string.IsNullOrEmpty(errorMessage))
                                        errorMessage = notPrintedPriceData.ErrorMess;

                                    notPrintedPrices.AddRange(notPrintedPriceData.NotPrinted);
                                    progress.CurValue++;
                                    progress.MaxValue = progress.CurValue;
                                    ev.ReportProgress(progress);
                                    ev.Sleep(500);
                                    prnFinish = true;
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

                        // Uses the collected not-printed positions to mark the remaining entries
                        // printed in the journal and to count them.
                        SetPrintedState(pcLog, notPrintedPrices, out int printed);

                        progress.CurValue = 1;
                        ev.ReportProgress(progress);
                        ev.Sleep(500);

                        // The first value counts journal rows and the second counts expanded
                        // entries, so one row with quantity 3 printed in full gives { 1, 3 }.
                        ev.Result = new object[]{ notPrintedRows.Count(), printed };
                    },
                    (senders, args) =>
                    {
                        // Errors from the worker are reported here, and onPrint still runs
                        // afterwards.
                        if (args.Error != null)
                        {
                            ErrorHandler.Report(args.Error);
                        }
                        onPrint(senders, args);
                    });
                }
                else
                {
                    onPrint(null, null);
                }
            }
            catch (Exception e)
            {
                ErrorHandler.Report(new Exception(errorMessage, e));
            }
        }

        /// <summary>
        /// Prints a single label for one article. In demo mode it shows a warning and returns
        /// without calling onPrint. When printing on the label printer is off, or the LAN setting
        /// is off, onPrint receives false at once. Otherwise a worker picks a transport the same
        /// way the batch path does and passes its bool result to onPrint.
        /// </summary>
        public void TryPrintLabel(int qty, string article, string barcode, DateTime dateScan, EventHandler<bool> onPrint)
        {
            if (RALLEMEXModel.MainModel.Lic.IsDemo || RALLEMEXModel.IsDemoMode())
            {
                MessageBox.Show("Действие невозможно! Демонстрационный режим!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string errorMessage = "Ошибка печати ценника";

            if (UserSettings.PCTR.GetIsPrintOnLabelPrinter())
            {
                bool useBTPrint, rotate180;
                CodingIndex coding;
                bool isLocalPrint;
                string ip, address;
                bool useLan;
                int port;
                address = UserSettings.PCTR.GetLabelPrinterData(out useLan, out isLocalPrint, out useBTPrint, out rotate180, out coding);
                PROCLabelPrinterDlg.ParseFullAdress(address, out ip, out port);

                if (useLan)
                {

                    try
                    {

                        // qty is passed through as the copy count, unlike the batch path, which
                        // always prints one copy per row.
                        ModalWorker.Run<object[], bool>("Печать ценника", null, (sndr, ev) =>
                        {
                            bool res = false;
                            if (useBTPrint)
                            {
                                res = PrintLabelBT(qty, address, article, barcode, dateScan, rotate180, coding);
                            }
                            else if (isLocalPrint)
                            {
                                res = PrintLabelDirectLan(qty, ip, port, article, barcode, dateScan, rotate180, coding);
                            }
                            else
                            {
                                res = PrintLabelLan(qty, ip, port, article, barcode, dateScan, rotate180, coding);
                            }
                            ev.Result = res;
                        }, (sndr, ev) =>
                        {
                            if (ev.Error != null)
                            {
                                ErrorHandler.Report(ev.Error);
                            }
                            // Called even after an error; ev.Result then carries whatever the
                            // worker managed to set.
                            onPrint(sndr, ev.Result);
                        });
                    }
                    catch (Exception e)
                    {
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    onPrint(null, false);
                    return;
                }
            }
            else
            {
                // печатать не нужно. сразу закроем
                onPrint(null, false);
            }
        }

        /// <summary>
        /// Prints for the currently scanned item, using the current time as the scan timestamp that
        /// the print methods later use to mark a journal row printed.
        /// </summary>
        public void TryPrintLabel(int qty, EventHandler<bool> onPrint)
        {
            TryPrintLabel(qty, BCData.Current.Article, BCData.Current.Barcode, DateTime.Now, onPrint);
        }

        /// <summary>
        /// notPrinted holds zero-based positions into pcLog. With four entries and notPrinted { 1
        /// }, positions 0, 2 and 3 are marked and printed becomes 3. Copies of one row share its
        /// barcode and timestamp, so the same journal row may be updated more than once.
        /// </summary>
        private void SetPrintedState(SmtLogPriceControl[] pcLog, List<int> notPrinted, out int printed)
        {
            int pos = 0;
            printed = 0;
            foreach (SmtLogPriceControl l in pcLog)
            {
                if (notPrinted == null || notPrinted.Count == 0 || !notPrinted.Contains(pos))
                {
                    printed++;
                    SetPriceControlLogRowPrinted(l.Barcode, l.DateScan, RALLEMEXModel.ProcData.JobID);
                }
                pos++;
            }
        }

        /// <summary>
        /// Reuses the cached printer when IP and port match; otherwise it replaces the cache,
        /// whatever kind of printer was cached before.
        /// </summary>
        public bool PrintLabelDirectLan(int qty, string ipAddress, int port, string article, string barcode, DateTime dateScan, bool isUpper, CodingIndex coding)
        {
            if (_labelDLan == null || _labelDLan.IpAddress != ipAddress || _labelDLan.Port != port)
            {
                _labelDLan = new LabelDirectLanPrinter(ipAddress, port);
            }

            return PrintLabel(qty, _labelDLan, article, barcode, dateScan, isUpper, coding);
        }

        /// <summary>
        /// When MainModel.IsValidZentemexVersion("1.45", 2) passes, the label bytes are built
        /// locally and the server only forwards them to the printer at ipAddress:port; otherwise
        /// the server's PrintLabel builds the label from the article and location ID. Either path
        /// marks the journal row printed on success.
        /// </summary>
        public bool PrintLabelLan(int qty, string ipAddress, int port, string article, string barcode, DateTime dateScan, bool isUpper, CodingIndex coding)
        {
            //Если версия Сервера SuperMag выше 1.44, то:
            if (MainModel.IsValidZentemexVersion("1.45", 2))
            {
                if (_labelDLan == null || _labelDLan.IpAddress != ipAddress || _labelDLan.Port != port)
                {
                    _labelDLan = new LabelDirectLanPrinter(ipAddress, port);
                }

                // These card lookups run outside the try block, so their exceptions reach the
                // caller instead of being reported here.
                CardData cardData = RALLEMEXModel.MainModel.GetCardDataDB(article);
                cardData.Manufacturer = RALLEMEXModel.MainModel.GetManufacturer(article);
                cardData.Composition = RALLEMEXModel.MainModel.GetComposition(article);
                cardData.PriceDateSet = RALLEMEXModel.MainModel.GetLastPriceDate(article);
                cardData.Barcode = GetRealBC(article, barcode);
                cardData.Quantity = 1M;
                try
                {
                    //получаем массив байтов для печати на сервер
                    var labelBytes = _labelDLan.CreateLabelData(cardData, qty, isUpper, coding, false);
                    Type[] types = new Type[] { typeof(object) };
                    object[] parameters = new object[] { ipAddress, port, labelBytes };
                    object[] res = TerminalNetConnector.ExecuteBO("TerminalBO", "PrintLabelFile", types, parameters);
                    // Success on this path only means the server returned a non-null first result;
                    // its value is not inspected.
                    if (res != null && res[0] != null)
                    {
                        SetPriceControlLogRowPrinted(barcode, dateScan, RALLEMEXModel.ProcData.JobID);
                        return true;
                    }
                }
                catch (Exception e)
                {
                    ErrorHandler.Report(e);
                    return false;
                }
                return false;
            }
            else
            {
                // The old path has no try block, so server exceptions reach the caller; success
                // requires a first result that converts to true.
                bool res = false;
                Type[] typesOld = new Type[] { typeof(bool) };
                object[] parametersOld = new object[] { ipAddress, port, qty, article, RALLEMEXModel.ProcData.LocID };
                object[] ret = TerminalNetConnector.ExecuteBO("HallControlBO", "PrintLabel", typesOld, parametersOld);
                if (ret != null && ret[0] != null && Convert.ToBoolean(ret[0]))
                {
                    SetPriceControlLogRowPrinted(barcode, dateScan, RALLEMEXModel.ProcData.JobID);
                    res = true;
                }
                return res;
            }

        }

        /// <summary>
        /// The cache check here compares only the printer name, with no IP or port.
        /// </summary>
        public bool PrintLabelBT(int qty, string printerName, string article, string barcode, DateTime dateScan, bool isUpper, CodingIndex coding)
        {
            if (_labelDLan == null || _labelDLan.PrinterName != printerName)
            {
                _labelDLan = new LabelBTPrinter(printerName);
            }

            return PrintLabel(qty, _labelDLan, article, barcode, dateScan, isUpper, coding);
        }

        /// <summary>
        /// Shared path for the direct LAN and Bluetooth printers. It gathers card data for the
        /// article from the local database, uses GetRealBC for the barcode, prints qty copies, and
        /// then marks the journal row. Any exception, including one raised while marking, is
        /// reported and returns false.
        /// </summary>
        private bool PrintLabel(int qty, LabelData ld, string article, string barcode, DateTime dateScan, bool isUpper, CodingIndex coding)
        {

            CardData cardData = RALLEMEXModel.MainModel.GetCardDataDB(article);
            cardData.Manufacturer = RALLEMEXModel.MainModel.GetManufacturer(article);
            cardData.Composition = RALLEMEXModel.MainModel.GetComposition(article);
            cardData.PriceDateSet = RALLEMEXModel.MainModel.GetLastPriceDate(article);
            cardData.Barcode = GetRealBC(article, barcode);
            // The card's own Quantity is fixed at 1; the copy count travels separately as qty.
            cardData.Quantity = 1M;
            try
            {
                ld.Printlabel(cardData, qty, isUpper, coding, true, false);
                SetPriceControlLogRowPrinted(barcode, dateScan, RALLEMEXModel.ProcData.JobID);
                return true;
            }
            catch (Exception e)
            {
                ErrorHandler.Report(e);
                return false;
            }
        }




        /// <summary>
        /// Для привязки состояния печати ценника для строки лога RALLEMEX
        /// </summary>
        public void SetPriceControlLogRowPrinted(string barcode, DateTime timeScan, int jobID)
        {
            // Matches on barcode and exact DateScan only, so the timestamp must equal the one
            // stored when the row was inserted.
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                string sql = SqlText.Format("UPDATE STLogRALLEMEX SET IsPrinted = 1 WHERE BarCode = {0:S} AND DateScan = {1:T};", barcode, timeScan, jobID);

                sdb.Execute(sql);
            }
        }

        /// <summary>
        /// Uses the terminal's label printer when that setting is on; otherwise it sends the rows
        /// to the server printer named by MainModel.GetPricePrinter.
        /// </summary>
        public void Print(IEnumerable<RALLEMEXLogRow> notPrintedRows, EventHandler onPrint)
        {
            if (UserSettings.PCTR.GetIsPrintOnLabelPrinter())   //Печать ценника на ТСД
            {
                PrintLabel(notPrintedRows, onPrint);
                return;
            }
            string prnName = MainModel.GetPricePrinter();
            PrintPricesSRV(notPrintedRows, prnName, onPrint);
        }

        /// <summary>
        /// Refreshes one article's stock and order data from the server and saves it locally. The
        /// server connection is tried first; if that fails, the handler gets null arguments. The
        /// handler runs in a finally block after the worker, so it fires on success and on failure.
        /// Accepting the retry prompt starts a fresh call with the same handler, which runs it
        /// again.
        /// </summary>
        public void GetRemainSRV(string article, string subarticle, EventHandler getRemainHandler)
        {
            decimal remain = default(decimal);
            string errorMessage = "Ошибка обновления данных по товару";

            MainModel.TryConnectServer(true, (sndr11, isconnected) =>
            {
                if (isconnected)
                {
                    try
                    {
                        if (MainModel.IsConnected)
                        {
                            ModalWorker.Run<object, decimal>("Обновление данных по товару с сервера приложений", null, (sndr, ev) =>
                            {
                                ev.Sleep(500);
                                Type[] types = new Type[] { typeof(SmtStocksRALLEMEX), typeof(SmtOrderRALLEMEX) };
                                // RefreshData is asked for two result types; the first result, if
                                // present, is saved as stock data and the second as order data,
                                // each on its own, so either can be missing.
                                object[] res = TerminalNetConnector.ExecuteBO(RALLEMEXModel.BO, "RefreshData", types, new object[] { MainModel.UserData.LocationId, article, subarticle });
                                if (res.Length > 0 && res[0] != null)
                                {
                                    SmtStocksRALLEMEX stObj = res[0] as SmtStocksRALLEMEX;
                                    SmtStocksRALLEMEX[] stArr = new[] { stObj };
                                    MainModel.SaveStocksBD_RALLEMEX(stArr, false);
                                }
                                if (res.Length > 1 && res[1] != null)
                                {
                                    SmtOrderRALLEMEX orObj = res[1] as SmtOrderRALLEMEX;
                                    SmtOrderRALLEMEX[] orArr = new[] { orObj };
                                    MainModel.SaveOrderBD_RALLEMEX(orArr);
                                }
                            }, (sndr, ev) =>
                            {
                                try
                                {
                                    if (ev.Error != null)
                                    {
                                        // ошибка загрузки с сервера приложений
                                        if (ev.Error != null)
                                        {
                                            errorMessage = errorMessage + "\n\r" + ev.Error.Message;
                                        }
                                        if (ev.Error.InnerException != null)
                                        {
                                            errorMessage = errorMessage + "\n\r" + ev.Error.InnerException.Message;
                                        }
                                        ErrorHandler.Report(new Exception(errorMessage), (sndr2, ev2) =>
                                        {
                                            MessageBox.Show("Повторить чтение данных с сервера?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                                            {
                                                if (ev1 == DialogResult.Yes)
                                                {
                                                    GetRemainSRV(article, subarticle, getRemainHandler);
                                                }
                                            });
                                        });
                                    }
                                    else
                                    {
                                        remain = ev.Result;
                                    }
                                }
                                catch (Exception e)
                                {
                                    MainModel.LastException = e;
                                }
                                finally
                                {
                                    getRemainHandler(sndr, ev);
                                }
                            });
                        }
                        else
                        {
                            // Reached when the connect callback reported success but
                            // MainModel.IsConnected is false; the handler runs only after the
                            // message box closes.
                            MessageBox.Show("Отсутствует связь с сервером. Невозможно обновить данные по товару", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand, (sndr1, ev1) =>
                            {
                                getRemainHandler(null, null);
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions thrown while setting up the worker are reported, and
                        // getRemainHandler is not called on this path.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
                else
                {
                    getRemainHandler(null, null);
                }
            });

        }

        /// <summary>
        /// Replaces the article's order row: any existing order rows are deleted, and a new one is
        /// inserted only when quantity is positive, so passing 0 simply removes the order.
        /// </summary>
        public void UpdateQuantityOrderDB(string article, string subarticle, decimal quantity)
        {
            IsNeedReloadLog = true;
            DateTime curDate = DateTime.Now;
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                sdb.Execute(SqlText.Format("DELETE FROM STLogRALLEMEX WHERE Article = {0:S} AND IsOrder = 1", article));
                if (quantity > 0)
                {
                    string textQuery = SqlText.Format("INSERT INTO STLogRALLEMEX (Article, Quantity, DateScan, IsOrder)  values ({0:S},{1:N},{2:T}, 1);", article, quantity, curDate);
                    sdb.Execute(textQuery);
                }
            }
        }

        /// <summary>
        /// Returns the number of order rows, the number of price rows and the total ordered
        /// quantity, with NULL quantities counted as 0.
        /// </summary>
        public void GetSumLogData(out int posOrder, out int posPrice, out decimal countOrder)
        {
            posOrder = 0;
            posPrice = 0;
            countOrder = 0;
            using (SQLiteConn sdb = new SQLiteConn(DB.DBPath))
            {
                posOrder = sdb.ExecuteScalar<int>("SELECT COUNT(*) AS CardCount FROM STLogRALLEMEX where IsOrder = 1;");
                posPrice = sdb.ExecuteScalar<int>("SELECT COUNT(*) AS CardCount FROM STLogRALLEMEX where IsOrder <> 1;");
                // SUM over no rows gives NULL in SQLite; if reading it as a decimal throws, the
                // empty catch leaves countOrder at 0.
                string line = "SELECT SUM(IFNULL(Quantity, 0.0)) AS CardCount FROM STLogRALLEMEX where IsOrder = 1;";
                try
                {
                    countOrder = sdb.ExecuteScalar<decimal>(line);
                }
                catch (Exception)
                { }
            }
        }

        public IEnumerable<RALLEMEXLogRow> GetNotPrintedRows()
        {
            // Uses the model's four-argument GetLog overload with a fixed set of flags, unlike the
            // three-argument call in GetLog above.
            IEnumerable<RALLEMEXLogRow> rows = RALLEMEXModel.GetLog(false, true, true, false);
            return rows;
        }


    }
}
