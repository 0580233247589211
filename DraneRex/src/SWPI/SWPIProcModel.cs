/*
 * Checks scanned goods against a picking requirement document and records accepted scans in the
 * SQLite log table STLogSWPI for the current job. A scan passes through BCData, then
 * AnalyzeArticleData, which looks up the article in the requirement specification and builds the
 * on-screen verdict. AddLogRow then inserts a log row only when that verdict marked the row as
 * persistable. Packing lists are checked with CheckPK and written row by row through the same
 * AddLogRow path. Mark lookups, totals and deletes all filter by the current job GUID or document
 * ID taken from SWPIModel.ProcData.
 */
using DraneRex;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Scanning model for this process type, extending the shared PROCProcModel with specification
    /// lookups and log persistence.
    /// </summary>
    public class SWPIProcModel : PROCProcModel
    {
        public SWPIModel SWPIModel { get; }
        /// <summary>
        /// Result of the last specification lookup made in AnalyzeArticleData; null means the
        /// scanned article was not found in the requirement document, and both
        /// CreateArticleInfoText and AddLogRow(int) rely on that meaning.
        /// </summary>
        SmtBarCodeDataSWPI _barData;

        /// <summary>
        /// Page the model reports to; AddLogRow uses its ParentDlg to request a specification
        /// reload after each insert.
        /// </summary>
        public SWPIProcPageLog LogPage
        {
            get;
            set;
        }

        /// <summary>
        /// Requested quantity of the last looked-up article as text, or an empty string when no
        /// lookup result is held.
        /// </summary>
        public string RequestedQLBText
        {
            get
            {
                if (_barData != null)
                    return Convert.ToString(_barData.RequestedQuantity);
                else
                    return "";
            }
        }

        /// <summary>
        /// Typed view of the base _bcData field; the constructor assigns a SWPIBCData, so the cast
        /// succeeds as long as nothing else replaces that field.
        /// </summary>
        private SWPIBCData BCData
        {
            get
            {
                return _bcData as SWPIBCData;
            }
        }
        public Smt_SWPIJob ProcData
        {
            get
            {
                return SWPIModel.ProcData;
            }
        }

        /// <summary>
        /// SWPIModel is assigned before SWPIBCData is created with this instance, so the scan data
        /// object can reach the process data through the model from the start.
        /// </summary>
        public SWPIProcModel(SWPIModel model, SWPIProcPageLog logPage) : base(model, logPage)
        {
            SWPIModel = model;
            _bcData = new SWPIBCData(this);
            LogPage = logPage;
        }

        private class StrDecVal
        {
            public string Val { get; set; }
            public decimal DecVal
            {
                get
                {
                    if (string.IsNullOrEmpty(Val))
                        return decimal.Zero;
                    decimal val;
                    if (ServiceFunc.TryParseDecimal(Val, out val))
                        return val;
                    else
                        return decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Delegates the raw scan to the scan data object, which reports the outcome through the
        /// callback's success flag and text.
        /// </summary>
        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, qtyScan, onGetBcData);
        }

        /// <summary>
        /// Runs only when the current scan has a barcode; otherwise QtyScaned, _barData and the
        /// info text keep the values from the previous scan. QtyScaned is refreshed before the
        /// lookup because CreateArticleInfoText adds it to the new quantity when checking the
        /// limit. The lookup passes true so that the case-insensitive article match is tried as a
        /// last resort.
        /// </summary>
        public void AnalyzeArticleData()
        {
            if (!string.IsNullOrEmpty(BCData.Current.Barcode))
            {
                QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);
                _barData = GetBCDataDB(BCData.Current.Barcode, true);
                CreateArticleInfoText();
                }
        }

        /// <summary>
        /// Builds the formatted verdict text and decides whether the current scan may be logged.
        /// IsPersist is cleared first and set again only on the final success path, so each of the
        /// three error branches (empty article, article not in the specification, quantity over the
        /// request) plays the error sound and leaves the row rejected by AddLogRow.
        /// </summary>
        public override void CreateArticleInfoText()
        {
            BCData.Current.IsPersist = false;
            ArticleLBText = new Xamarin.Forms.FormattedString();
            if (IsArticleEmpty)
            {
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = "Товар не входит в спецификацию требования на отбор № ", ForegroundColor = DraneRex.Controls.BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = SWPIModel.ProcData.DocID, FontAttributes = Xamarin.Forms.FontAttributes.Bold, ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ServiceFunc.PlayError();
                return;
            }

            if (_barData == null)
            {
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = "Товар ", ForegroundColor = DraneRex.Controls.BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = BCData.Current.Article, FontAttributes = Xamarin.Forms.FontAttributes.Bold, ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = " " + BCData.Current.ShortName, ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = " не входит в спецификацию требования на отбор ", ForegroundColor = DraneRex.Controls.BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = SWPIModel.ProcData.DocID, FontAttributes = Xamarin.Forms.FontAttributes.Bold, ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ServiceFunc.PlayError();
                return;
            }
            // Total after this scan: units per barcode times reads, plus what the job has already
            // logged. For example, 6 per barcode times 2 reads plus 10 logged gives 22, which
            // fails against a requested 20.
            var reqQty = BCData.Current.QuantityBarcode * BCData.Current.QuantityReading + QtyScaned;
            if (_barData.RequestedQuantity < reqQty)
            {
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = "Количество отгружаемого товара ", ForegroundColor = DraneRex.Controls.BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = BCData.Current.Article, FontAttributes = Xamarin.Forms.FontAttributes.Bold, ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = " " + BCData.Current.ShortName, ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = " больше затребованного (" + _barData.RequestedQuantity.ToString() + ")", ForegroundColor = DraneRex.Controls.BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ServiceFunc.PlayError();
                return;
            }
            // Success path: the article and name are shown in maroon, and a property line is added
            // only when a sub-article is present.
            ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = BCData.Current.Article, FontAttributes = Xamarin.Forms.FontAttributes.Bold, ForegroundColor = Xamarin.Forms.Color.Maroon, FontSize = BaseControl.TextHeight });
            ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = " " + BCData.Current.ShortName, ForegroundColor = Xamarin.Forms.Color.Maroon, FontSize = BaseControl.TextHeight });
            if (!string.IsNullOrEmpty(BCData.Current.SubArticle))
            {
                ArticleLBText.Spans.Add(new Xamarin.Forms.Span { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(BCData.Current.SubArticle), ForegroundColor = DraneRex.Controls.BaseControl.EditColor, FontSize = BaseControl.TextHeight });
            }
            BCData.Current.IsPersist = true;
        }

        /// <summary>
        /// Checks the limit with the count the user entered rather than the stored QuantityReading;
        /// only after the check passes is that count written into the current row. For example, 6
        /// per barcode times 3 plus 10 logged gives 28, which fails against a requested 25. With no
        /// lookup result it returns false without any message.
        /// </summary>
        public bool AddLogRow(int countScan)
        {
            if (_barData != null)
            {
                var reqQty = BCData.Current.QuantityBarcode * countScan + QtyScaned;
                if (_barData.RequestedQuantity < reqQty)
                {
                    QuantityExceedsMsg(_barData.Article,_barData.ShortName,_barData.RequestedQuantity);
                    return false;
                }
                BCData.Current.QuantityReading = countScan;
                BCData.Current.TimeScan = DateTime.Now;
                return AddLogRow(BCData.Current);
            }
            return false;
        }

        public void QuantityExceedsMsg(string article,string name,decimal qty)
        {
            MessageBox.Show("Количество собранного товара " + article + " " + name + " больше затребованного (" + qty + ")", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Validates one row and inserts it into the job log, returning true only when the insert
        /// succeeds. The checks run in order, and the first failure shows its warning and returns
        /// false. Any exception from the database is shown to the user and turned into false, and
        /// in that case the reload flags are not set.
        /// </summary>
        public bool AddLogRow(SWPILogRow data)
        {
            try
            {

                // Rows that CreateArticleInfoText did not approve stop here.
                if(!data.IsPersist)
                {
                    MessageBox.Show("Товар не входит в спецификацию требования на отбор и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // A marked article needs its mark code unless IsOSU is set on the row.
                if (data.IsMarked && string.IsNullOrEmpty(data.Mark) && !data.IsOSU)
                {
                    MessageBox.Show("Товар маркированный. Введите КИЗ товара!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // A marked row must still carry either a barcode or an article.
                if(data.IsMarked && string.IsNullOrEmpty(data.Barcode) && string.IsNullOrEmpty(data.Article))
                {
                    MessageBox.Show("Введите штрихкод маркированного товара!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Rejects barcodes longer than the limit defined in MainModel; Barcode is read
                // without a null check, so rows reaching this point need a non-null barcode.
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // The scan time is overwritten with the insert time. DeleteSWPILogRow and
                // UpdateSWPILogRow find a row by this value together with its barcode.
                data.TimeScan = DateTime.Now;

                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    var sqlText = "INSERT INTO STLogSWPI (GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, DocPK, IdPK, Mark";
                    var valText = SqlText.Format(" values ({0:S},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:N},{9:S}",
                        SWPIModel.ProcData.GUID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode,
                        data.QuantityReading, data.TimeScan, data.DocPK, data.IdPK, data.Mark);
                    sqlText += ")"; valText += ");";
                    conn.Execute(sqlText + valText);
                }
                // Both flags tell the page to refresh the specification and the log; GetLogRows
                // clears IsReloadLog again.
                LogPage.ParentDlg.IsNeedReloadSpec=true;
                IsReloadLog = true;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + exc.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts log rows of the current job whose mark matches, comparing hex forms of both marks
        /// after every '1D' and 'E8' substring is removed, so marks that differ only by those
        /// sequences count as the same mark.
        /// </summary>
        public override bool IsMarkAlredyPersist(string mark)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                return conn.ExecuteScalar<int>(string.Format("SELECT COUNT(*) AS MarkCount FROM STLogSWPI WHERE GUID = '{0}' AND REPLACE(REPLACE(HEX(Mark),'1D',''),'E8','') = REPLACE(REPLACE(HEX({1}),'1D',''),'E8','')",
                    SWPIModel.ProcData.GUID, SafeString.ToSqlString(mark))) > 0;
            }
        }        

        /// <summary>
        /// Writes a packing list into the log, one specification line at a time, and every row
        /// passes through AddLogRow's checks. For a line with marks, the marks are first all
        /// checked against the log, then one row is written per mark, and any quantity beyond the
        /// marked total is written as a single unmarked row. Lines without marks become one
        /// unmarked row for the full quantity.
        /// </summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            // Добавляем в LogSWPI
            foreach (var spec in doc.Specification)
            {
                // Marks are matched to the specification line by SpecItem; a null mark list is
                // treated the same as no marks.
                var markSpec = doc.Mark == null ? null : doc.Mark.Where(x => x.SpecItem == spec.SpecItem);
                if (markSpec != null && markSpec.Count() > 0)
                {
                    decimal markSum = 0;
                    foreach(var m in markSpec)
                    {
                        // A duplicate mark cancels the whole packing list. DeletePKDB removes its
                        // record and every log row with this DocPK, including rows already written
                        // for earlier specification lines.
                        if(IsMarkAlredyPersist(m.MarkCode))
                        {
                            DeletePKDB(doc.ID);
                            MessageBox.Show( string.Format("Добавление упаковочного листа \"{0}\" невозможно. Упаковочный лист содержит марку \"{1}\" добавленную в журнал ранее!", doc.ID, m.MarkCode),"Внимание!",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    foreach (var m in markSpec)
                    {
                        SWPILogRow s = new SWPILogRow(1, string.Empty, spec.Article, string.Empty,
                                string.Empty, m.Quantity, 1, DateTime.Now, DateTime.MinValue, true, false, 1, doc.ID, spec.DisplayItem, true, m.MarkCode, 
                                SWPIModel.MainModel.IsOSU(spec.Article), false);
                        AddLogRow(s);
                        markSum += m.Quantity;
                    }
                    // Remainder without marks. For example, a line of 10 with marks totalling 7
                    // gets an extra row for 3.
                    if (spec.Quantity > markSum)
                    {
                        // добавляем в лог часть спецификации не содержащую марок
                        SWPILogRow s2 = new SWPILogRow(1, string.Empty, spec.Article, string.Empty,
                                    string.Empty, spec.Quantity - markSum, 1, DateTime.Now, DateTime.MinValue, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                        AddLogRow(s2);
                    }
                }
                else
                {
                    SWPILogRow s = new SWPILogRow(1, string.Empty, spec.Article, string.Empty,
                                    string.Empty, spec.Quantity, 1, DateTime.Now, DateTime.MinValue, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                    AddLogRow(s);
                }
            }
        }

        /// <summary>
        /// Clears every job's log and every packing-list record, not just those of the current job.
        /// </summary>
        public void DeleteLog()
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogSWPI;");
                // Removing the table's entry from sqlite_sequence resets its AUTOINCREMENT
                // counter, so new rows start numbering again.
                conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogSWPI';");
                conn.Execute("DELETE FROM STProcDocPK");
            }
        }
        /// <summary>
        /// Removes only the current job's packing-list records and log rows.
        /// </summary>
        public void DeleteSWPILog()
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S}", SWPIModel.ProcData.GUID, "SWPI"));
                conn.Execute(SqlText.Format("DELETE FROM STLogSWPI WHERE GUID = {0:S}", SWPIModel.ProcData.GUID));
            }
        }
        /// <summary>
        /// Identifies a log row by barcode, scan time and job; every row matching all three is
        /// deleted.
        /// </summary>
        public void DeleteSWPILogRow(string barcode, DateTime data)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                var querystr = SqlText.Format("DELETE FROM STLogSWPI WHERE BarCode = {0:S} AND DateScan = {1:T} AND GUID = {2:S}", barcode, data,
                    SWPIModel.ProcData.GUID);
                conn.Execute(querystr);
            }
        }
        /// <summary>
        /// Removes one packing list from the current job together with all log rows written for it.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}", SWPIModel.ProcData.GUID, "SWPI", docPK));
                conn.Execute(SqlText.Format("DELETE FROM STLogSWPI WHERE DocPK = {0:S} AND GUID = {1:S}", docPK, SWPIModel.ProcData.GUID));
            }
        }
        /// <summary>
        /// Changes the scan count of the rows matched by barcode, scan time and job, using the same
        /// key as DeleteSWPILogRow.
        /// </summary>
        public void UpdateSWPILogRow(string barcode, DateTime timeScan, decimal quantity)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                var querystr = SqlText.Format("UPDATE STLogSWPI SET QuantityScan = {0:U} WHERE BarCode = {1:S} AND DateScan = {2:T} AND GUID = {3:S}",
                    quantity, barcode, timeScan, SWPIModel.ProcData.GUID);
                conn.Execute(querystr);
            }
        }

        /// <summary>
        /// Sums units already logged for an article in the current job, counting each row as
        /// QuantityBarCode times QuantityScan, with a missing QuantityBarCode taken as 1. For
        /// example, rows (6, 2) and (null, 3) give 15. An empty barcode or any query exception
        /// yields zero.
        /// </summary>
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            if (string.IsNullOrEmpty(barcode))
            {
                return decimal.Zero;
            }
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                string querystr = string.Empty;
                // With a sub-article the total is limited to that sub-article; otherwise all rows
                // of the article are summed.
                if (!string.IsNullOrEmpty(subArticle))
                {
                    querystr = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogSWPI WHERE Article = {0:S} AND SubArticle = {1:S} AND GUID = {2:S};", article, subArticle, SWPIModel.ProcData.GUID);
                }
                else
                {
                    querystr = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogSWPI WHERE Article = {0:S} AND GUID = {1:S};", article, SWPIModel.ProcData.GUID);
                }
                try
                {
                    if (string.IsNullOrEmpty(querystr))
                    {
                        return decimal.Zero;
                    }
                    return conn.ExecuteScalar<decimal>(querystr);
                }
                catch (Exception)
                {
                    return decimal.Zero;
                }
            }
        }
        private int FindInLogSWPI(int startRow, string findStr, string typeFind, int maxLoadCount)
        {
            return -1;
        }

        public int FindInLogSWPI(string findStr, string typeFind, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            int startLoadRow = curRowNum + 1;
            do
            {
                int findRow = FindInLogSWPI(startLoadRow, findStr, typeFind, maxLoadCount);
                if (findRow > -1)
                    return findRow;
                startLoadRow = startLoadRow + maxLoadCount;
            } while (startLoadRow < maxRowsNum);
            startLoadRow = 0;
            do
            {
                int findRow = FindInLogSWPI(startLoadRow, findStr, typeFind, maxLoadCount);
                if (findRow > -1)
                    return findRow;
                startLoadRow = startLoadRow + maxLoadCount;
            } while (startLoadRow < curRowNum);

            return -1;
        }

        /// <summary>
        /// Reading the log clears the reload flag that AddLogRow sets.
        /// </summary>
        public List<SWPILogRow> GetLogRows()
        {
            IsReloadLog = false;
            return SWPIModel.GetLog(SWPIModel.ProcData.GUID, false);
        }
        
        /// <summary>
        /// Returns the requirement specification of the current job with card data and, per line,
        /// the quantity logged so far for that article, computed the same way as GetQtyScanned and
        /// defaulting to zero when nothing is logged.
        /// </summary>
        public List<SWPISpecRow> GetSpec()
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                string querystr = SqlText.Format("Select J.GUID, S.DisplayItem, S.Article, C.ShortName, S.Quantity," +
                    "(select ifnull( SUM( ifnull(L.QuantityBarCode, 1) * L.QuantityScan ), 0) from STLogSWPI L where L.Article = S.Article and L.[guid] = j.guid) as QuantityScan, " +
                    "S.RequestedQuantity, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU, C.IsAlcohol " +
                    "from STSpecSWPI S, STCard C, STJobSWPI J where S.Article = C.Article and J.DocID = S.ID and J.GUID = {0:S}", SWPIModel.ProcData.GUID);
                return conn.Query<SWPISpecRow>(querystr);
            }
        }

        /// <summary>
        /// Stamps the job's end time and returns that same value, so the caller holds exactly what
        /// was stored.
        /// </summary>
        public DateTime CloseProc()
        {
            DateTime calcTime = DateTime.Now;
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("UPDATE STJobSWPI SET EndTime = {0:T} WHERE GUID = {1:S}", calcTime, SWPIModel.ProcData.GUID));
            }

            return calcTime;
        }

        /// <summary>
        /// Looks up a barcode or article within the given requirement document in three steps:
        /// store units matched through MainModel's barcode clause, then an exact article match on
        /// the card, and, only when isNotRegistry is true, a case-insensitive article match. Only
        /// the first matching row is returned, and null is returned when all steps fail.
        /// </summary>
        public SmtBarCodeDataSWPI GetBCDataDB(string barcodeOrArticle, string docSW, bool isNotRegistry)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                var sqlstr = SqlText.Format("SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, C.ShortName, " +
                                           " S.Quantity as QuantitySW, C.MasurementId, S.RequestedQuantity, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU FROM STStoreUnits SU, STCard C, STSpecSWPI S WHERE " +
                                           " C.Article = SU.Article AND S.Article = C.Article and S.ID = {0:S} and " + MainModel.CreateBarcodeWhereOrder(barcodeOrArticle), docSW);
                var datas = conn.Query<SmtBarCodeDataSWPI>(sqlstr);
                if (datas == null || datas.Count == 0)
                {
                    var data = GetBCDataDB(conn, barcodeOrArticle, docSW, false);
                    // The case-insensitive attempt runs on the same connection, after the exact
                    // article match has found nothing.
                    if (data == null && isNotRegistry)
                    {
                        return GetBCDataDB(conn, barcodeOrArticle, docSW, true);
                    }
                    return data;
                }
                return datas[0];
            }
        }

        /// <summary>
        /// Card-based lookup used when no store unit matches; its rows carry an empty barcode and
        /// sub-article and a pack quantity of 1.
        /// </summary>
        private SmtBarCodeDataSWPI GetBCDataDB(SQLiteConn conn, string article, string docSW, bool isNotRegistry)
        {
            var sqlstr = SqlText.Format("SELECT '' AS BarCode, C.Article, '' AS SubArticle, 1 AS Quantity, C.ShortName, " +
                                          " S.Quantity as QuantitySW, C.MasurementId, S.RequestedQuantity, C.IsMarked , C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                                          " FROM STCard C, STSpecSWPI S WHERE S.Article = C.Article and S.ID = {0:S} and ", docSW);
            var artWhere = SqlText.Format(" C.Article = {0:S}; ", article);
            // The case-insensitive match compares UPPER of the card article with the upper-cased
            // input; AddUpperFunction is called on this connection first so that UPPER is
            // available in the query.
            if (isNotRegistry)
            {
                MainModel.AddUpperFunction(conn);
                artWhere = SqlText.Format("  UPPER(C.Article) = {0:S}; ", article.ToUpper());
            }
            sqlstr += artWhere;
            var datas = conn.Query<SmtBarCodeDataSWPI>(sqlstr);
            if (datas == null || datas.Count == 0)
            {
                return null;
            }
            return datas[0];
        }



        /// <summary>
        /// Convenience overload that searches within the current job's requirement document.
        /// </summary>
        public SmtBarCodeDataSWPI GetBCDataDB(string barcode, bool isNotRegistry = false)
        {
            return GetBCDataDB(barcode, SWPIModel.ProcData.DocID, isNotRegistry);
        }

        /// <summary>
        /// A mark belongs to the process when GetDisplayItem finds a specification line for it.
        /// </summary>
        public bool IsMarkInProc(string mark)
        {
            return GetDisplayItem(mark) >= 0;
        }

        /// <summary>
        /// Finds the specification line for a scanned mark within the current document. After the
        /// same '1D'/'E8' stripping used by IsMarkAlredyPersist, the stored mark only has to be a
        /// prefix of the scanned one, so a scanned code with extra trailing data still matches.
        /// Returns -1 when nothing matches.
        /// </summary>
        public int GetDisplayItem(string mark)
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                var querystr = string.Format("SELECT DisplayItem FROM STSpecMarkSWPI WHERE ID = '{0}' AND REPLACE(REPLACE(HEX({1}),'1D',''),'E8','') LIKE (REPLACE(REPLACE(HEX(Mark),'1D',''),'E8','')||'%')",
                    SWPIModel.ProcData.DocID, SafeString.ToSqlString(mark));
                var val = SafeString.AvoidNull(conn.ExecuteScalar<string>(querystr));
                if (string.IsNullOrEmpty(val))
                    return -1;
                return Convert.ToInt32(val);
            }
        }

        /// <summary>
        /// Number of log rows recorded for the current job.
        /// </summary>
        public int GeCountLogRow()
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                var querystr = SqlText.Format("SELECT COUNT(*) AS countRows FROM STLogSWPI WHERE GUID = {0:S};", SWPIModel.ProcData.GUID);
                return conn.ExecuteScalar<int>(querystr);
            }
        }

        /// <summary>
        /// Checks a packing list against the specification and reports the result through onCheckPK
        /// exactly once. For each line it requires the article to be present and the logged
        /// quantity plus the packing-list quantity to stay within the requested quantity. The first
        /// failure shows a message, reports false and stops the loop, and true is reported only
        /// when every line passes. Lines are checked one by one against the specification row,
        /// without adding them up.
        /// </summary>
        public override void CheckPK(SmtDocPK docPK, EventHandler<bool> onCheckPK)
        {
            var spec = GetSpec();
            if (docPK.Specification != null && docPK.Specification.Length > 0)
            {
                var isCheck = true;
                foreach (var spPK in docPK.Specification)
                {
                    if (isCheck)
                    {
                        // Only the first specification row with this article is used for the
                        // check.
                        var rows = spec.Where(x => x.Article == spPK.Article);
                        if (rows == null || rows.Count() == 0)
                        {
                            isCheck = false;
                            var t2 = string.Format("Артикул {0} ", spPK.Article);
                            var cardData = MainModel.GetCardDataDB(spPK.Article);
                            if (cardData != null)
                            {
                                t2 = string.Format("Товар {0} {1} ", spPK.Article, cardData.ShortName);
                            }
                            MessageBox.Show(string.Format("Ошибка добавления упаковочного листа {0} в процесс. {1} не входит в спецификацию требования на отбор", docPK.ID, t2), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            onCheckPK(this, false);
                            break;
                        }
                        else
                        {
                            var specRow = rows.ElementAt(0);
                            // For example, with 10 requested, 7 already logged and 5 in the
                            // packing list, the total is 12, which fails, and the message shows
                            // the remaining 3.
                            var shippedQT = specRow.QuantityScan + spPK.Quantity;
                            var scanQty = specRow.RequestedQuantity - specRow.QuantityScan;
                            if (specRow.RequestedQuantity < shippedQT)
                            {
                                isCheck = false;
                                var t2 = string.Format("{0}", spPK.Article);
                                var cardData = MainModel.GetCardDataDB(spPK.Article);
                                if (cardData != null)
                                {
                                    t2 = string.Format("{0} {1}", spPK.Article, cardData.ShortName);
                                }
                                MessageBox.Show(string.Format("Ошибка добавления упаковочного листа {0} в процесс. Количество отгружаемого товара {1} больше затребованного ({2}).",docPK.ID,t2,scanQty), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                onCheckPK(this, false);
                                break;
                            }
                        }
                    }
                }
                if (isCheck)
                    onCheckPK(this, true);
            }
            else
            {
                // A packing list with a null or empty specification is rejected.
                MessageBox.Show("Отсутствуют записи в спецификации требования на отбор", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                onCheckPK(this, false);
            }
        }
    }
}
