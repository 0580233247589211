/*
 * Checks each scanned item of a transfer process against the transfer waybill's specification and
 * records accepted scans in the local SQLite log table STLogIWFR, keyed by the process GUID.
 * AnalyzeArticleData looks up the current barcode, sums what was already scanned and builds the
 * on-screen text. CreateArticleInfoText also sets the current row's IsPersist flag, so it must run
 * before AddLogRow, which refuses rows without that flag. Packing lists are checked by CheckPK and
 * written line by line through AddPKLogDB. Marked goods are compared with the marks stored in the
 * log and in the waybill's mark table. Every insert sets reload flags, so the log and
 * specification views refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Forms;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.IWFR
{
	public class IWFRProcModel : PROCProcModel
	{
        /// <summary>
        /// Result of the last barcode lookup in AnalyzeArticleData. It is null when the item has no
        /// matching waybill line with a non-zero quantity, and both CreateArticleInfoText and
        /// AddLogRow branch on it.
        /// </summary>
        SmtBarCodeData _barData;

        /// <summary>
        /// The constructor stores an IWFRBCData in the inherited _bcData, so this cast returns that
        /// object. The 'as' cast would give null if the field held another type.
        /// </summary>
        IWFRBCData BCData => _bcData as IWFRBCData;

        public string QtyDoc { get => Convert.ToString(BCData.Current.QuantityDoc); }

        public IWFRModel IWFRModel { get; set; }

        public IWFRProcPageLog LogPage { get; set; }

        public Smt_IWFRJob ProcData { get => IWFRModel.ProcData; }

        public override bool IsMove => true;

        /// <summary>
        /// _bcData is created last and receives this model, so the scan handler is built only after
        /// IWFRModel and LogPage are set.
        /// </summary>
        public IWFRProcModel(IWFRModel model, IWFRProcPageLog logPage) : base(model, logPage)
        {
            IWFRModel = model;
            LogPage = logPage;
            _bcData = new IWFRBCData(this);
        }

        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, qtyScan, onGetBcData);
        }


        /// <summary>
        /// Order matters here: _barData has to be fetched before CreateArticleInfoText, because
        /// that method reads it to choose which message to build.
        /// </summary>
        public void AnalyzeArticleData()
        {
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);
            _barData = GetBCDataDB(BCData.Current.Barcode);
            CreateArticleInfoText();
        }

        /// <summary>
        /// IsPersist is cleared first, so both early-return branches leave the current scan marked
        /// as not loggable. Only the last branch, where the item is found in the waybill, sets it
        /// back to true. The unknown-article and not-in-specification cases also play the error
        /// sound.
        /// </summary>
        public override void CreateArticleInfoText()
        {
            BCData.Current.IsPersist = false;
            ArticleLBText = new FormattedString();
            if (IsArticleEmpty)
            {
                ArticleLBText.Spans.Add(new Span { Text = "Товар не входит в спецификацию накладной на перемещение № ", ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Span { Text = IWFRModel.ProcData.DocID, FontAttributes = FontAttributes.Bold, ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                AddMarkData();
                ServiceFunc.PlayError();
                return;
            }

            if (_barData == null)
            {
                ArticleLBText.Spans.Add(new Span { Text = "Товар ", ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Span { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Span { Text = " " + BCData.Current.ShortName, ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Span { Text = " не входит в спецификацию накладной на перемещение ", ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight });
                ArticleLBText.Spans.Add(new Span { Text = IWFRModel.ProcData.DocID, FontAttributes = FontAttributes.Bold, ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight });
                AddMarkData();
                ServiceFunc.PlayError();
                return;
            }

            ArticleLBText.Spans.Add(new Span { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = Color.Maroon, FontSize = BaseControl.TextHeight });
            ArticleLBText.Spans.Add(new Span { Text = " " + BCData.Current.ShortName, ForegroundColor = Color.Maroon, FontSize = BaseControl.TextHeight });
            // The property line is added only when the scanned code carries a sub-article.
            if (!string.IsNullOrEmpty(BCData.Current.SubArticle))
                ArticleLBText.Spans.Add(new Span { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(BCData.Current.SubArticle), ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight });
            AddMarkData();
            BCData.Current.IsPersist = true;
        }

        public void AddLogRow(int countScan, EventHandler<bool> resAdd)
        {
          // _barData is null when the scanned item has no waybill quantity, and such a scan is
          // never logged; an unknown item still goes to AddLogRow, which says why it is refused.
          if (_barData != null || IsArticleEmpty)
            {
                BCData.Current.QuantityReading = countScan;
                BCData.Current.TimeScan = DateTime.Now;
                AddLogRow(BCData.Current, resAdd);

            }
            else
                resAdd(this, false);
        }

        /// <summary>
        /// Only shows a warning that includes the allowed quantity; it changes no state.
        /// </summary>
        public void QuantityExceedsMsg(string article, string name, decimal qty)
        {
            MessageBox.Show($"Количество принимаемого товара {article} {name}" + $" больше допустимого ({qty})", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Overload for callers that do not need the result; it passes a callback that does
        /// nothing.
        /// </summary>
        public void AddLogRow(IWFRLogRow data)
        {
            AddLogRow(data, (sndr1, ev1) => { });
        }

        /// <summary>
        /// Checks run in a fixed order: persist flag, barcode length, required mark, then mark in
        /// the waybill. Each failure shows a message, reports false and returns, so resAdd is
        /// called exactly once per call. A database or other exception is also reported as false.
        /// Unlike the scan overload, this one passes null as the sender.
        /// </summary>
        public void AddLogRow(IWFRLogRow data, EventHandler<bool> resAdd)
        {
            try
            {
                if (!data.IsPersist)
                { 
                    MessageBox.Show("Товар не входит в спецификацию накладной на перемещение и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    resAdd(null, false);
                    return;
                }
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                    {
                    MessageBox.Show($"Товар не будет добавлен! Длина штрихкода {data.Barcode} больше максимально возможной ({MainModel.MAXLEN_BARCODE}).", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    resAdd(null, false);
                    return;
                }
                    // A mark is required only when all of these hold: the item is marked, no mark
                    // was given, the IsMarkMoving setting is on, and the item is neither IsOSU nor
                    // IsNonMarkRemain.
                    if (data.IsMarked && string.IsNullOrEmpty(data.Mark) && MainActivity.Instance.IsMarkMoving && !data.IsOSU && !data.IsNonMarkRemain)
                    {
                        MessageBox.Show($"Введите марку товара. Для маркированного товара надо сканировать только марку.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        resAdd(null, false);
                        return;
                    }
                    // A given mark must prefix-match a mark stored for this waybill; see
                    // IsMarkInDoc.
                    if (data.IsMarked && !string.IsNullOrEmpty(data.Mark) && !IsMarkInDoc(data.Mark))
                    {
                        MessageBox.Show($"Марка {data.Mark} отсутствует в накладной на перемещение. Товар не будет добавлен в журнал.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        resAdd(null, false);
                        return;
                    }
                AddLogRowDB(data);
                resAdd(null, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                resAdd(null, false);
            }
        }

        /// <summary>
        /// TimeScan is overwritten with the insert time, so the object's value matches the stored
        /// DateScan. That matters because deletes and updates find a row by BarCode, DateScan and
        /// GUID.
        /// </summary>
        private void AddLogRowDB(IWFRLogRow data)
        {
            data.TimeScan = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("INSERT INTO STLogIWFR (GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, DocPK, IdPK, MarkCode) values ({0:S},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:U},{9:S})",
                    IWFRModel.ProcData.GUID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading, data.TimeScan, data.DocPK, data.IdPK, data.Mark));
            }
            // Both flags tell the specification view and the log list that their data changed;
            // GetLogRows clears IsReloadLog again.
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            IsReloadLog = true;
        }

        //На случай если не в документе дополнительно добавим марки покатегорийно, если таковые имеются в строке
        public override void AddPKLogDB(SmtDocPK doc)
        {
            // For each packing-list line that has marks, every mark is first checked against the
            // log. If any mark is already logged, DeletePKDB removes the packing-list record and
            // all log rows written for this doc ID, including rows from earlier lines, then the
            // method stops.
            foreach (SmtSpecPK spec in doc.Specification)
            {
                // This is a lazy query, so Count() and each foreach below filter doc.Mark again.
                var marks = doc.Mark?.Where(x => x.SpecItem == spec.SpecItem);
                if (marks != null && marks.Count() > 0)
                {
                    decimal totalSum = 0;
                    foreach (var mark in marks)
                    {
                        if (IsMarkAlredyPersist(mark.MarkCode))
                        {
                            DeletePKDB(doc.ID); // Откатываем транзакцию
                            MessageBox.Show($"Добавление упаковочного листа \"{doc.ID}\" невозможно. Упаковочный лист содержит марку \"{mark.MarkCode}\" добавленную в журнал ранее!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }

                    foreach (SmtSpecTobaccoPK mark in marks)
                    {
                        var data = new IWFRLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, mark.Quantity, 1, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, true, mark.MarkCode, IWFRModel.MainModel.IsOSU(spec.Article), false);
                        // AddLogRow calls the callback before it returns, so totalSum holds the
                        // accepted mark quantities by the time the loop ends. Rejected marks add
                        // nothing.
                        AddLogRow(data, (sndr, ev) => {
                            if (ev) totalSum += mark.Quantity;
                        }); //Добавление марок или единичного товара без дополнительных параметров
                    }
                    // Whatever the accepted marks do not cover is logged as one unmarked row. For
                    // example, line quantity 10 with three accepted marks of 2 each gives totalSum
                    // 6 and a remainder row of 4. If one of those marks is rejected, the remainder
                    // becomes 6.
                    if (spec.Quantity > totalSum)
                    {
                        var data1 = new IWFRLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity - totalSum, 1, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                        AddLogRow(data1, (sndr, ev) => { }); //Добавление оставшегося количества для случаев когда весь товар добавлен марками (или часть)
                    }
                }
                else
                {
                    var data = new IWFRLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, spec.Quantity, 1, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false);
                    AddLogRow(data, (sndr, ev) => { }); //Добавление марок или единичного товара без дополнительных параметров
                }

            }
        }

        /// <summary>
        /// Clears the log for every process and the packing lists of every process type. Removing
        /// the sqlite_sequence entry resets the AUTOINCREMENT counter of STLogIWFR.
        /// </summary>
        public void DeleteLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogIWFR;");
                conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogIWFR';");
                conn.Execute("DELETE FROM STProcDocPK");
            }
        }

        /// <summary>
        /// Unlike DeleteLog, this removes only this process's log rows and only its packing lists
        /// of type "IWFR".
        /// </summary>
        public void DeleteIWFRLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STLogIWFR WHERE GUID = {0:S}", IWFRModel.ProcData.GUID));
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S}", IWFRModel.ProcData.GUID, "IWFR"));
            }
        }

        /// <summary>
        /// A row is identified by barcode, scan time and process GUID; every row matching all three
        /// is deleted.
        /// </summary>
        public void DeleteIWFRLogRow(string barcode, DateTime data)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string strSql = SqlText.Format("DELETE FROM STLogIWFR WHERE BarCode = {0:S} AND DateScan = {1:T} AND GUID = {2:S}", barcode, data, IWFRModel.ProcData.GUID);
                conn.Execute(strSql);
            }
        }

        /// <summary>
        /// Removes the packing-list record first, then every log row this packing list produced in
        /// the current process.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}", IWFRModel.ProcData.GUID, "IWFR", docPK));
                conn.Execute(SqlText.Format("DELETE FROM STLogIWFR WHERE DocPK = {0:S} AND GUID = {1:S}", docPK, IWFRModel.ProcData.GUID));
            }
        }

        /// <summary>
        /// Uses the same barcode, scan time and GUID key as DeleteIWFRLogRow, so all matching rows
        /// get the new quantity.
        /// </summary>
        public void UpdateIWFRLogRow(string barcode, DateTime timeScan, decimal quantity)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string strSql = SqlText.Format("UPDATE STLogIWFR SET QuantityScan = {0:U} WHERE BarCode = {1:S} AND DateScan = {2:T} AND GUID = {3:S}", quantity, barcode, timeScan, IWFRModel.ProcData.GUID);
                conn.Execute(strSql);
            }
        }

        //Получение отсканированного количества по артикулу или штрихкоду за этот процесс
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            // An empty barcode returns 0 before any query, even when an article is given.
            if (string.IsNullOrEmpty(barcode)) return 0;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string strSql = string.Empty;
                object[] args;
                // Filter choice: with no article it filters by barcode; with an article and a
                // sub-article it filters by both; with only an article it counts every
                // sub-article. Each row counts QuantityBarCode (1 when NULL) times QuantityScan.
                // For example, a row with pack size 6 scanned 2 times plus a row with NULL pack
                // size scanned 3 times gives 6*2 + 1*3 = 15. The 1.0 factors force real
                // arithmetic.
                if (string.IsNullOrEmpty(article))
                {
                    strSql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogIWFR WHERE BarCode = ? AND GUID = ?;";
                    args = new object[] { barcode, IWFRModel.ProcData.GUID };
                }
                else if (!string.IsNullOrEmpty(subArticle))
                {
                    strSql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogIWFR WHERE Article = ? AND SubArticle = ? AND GUID = ?;";
                    args = new object[] { article, subArticle, IWFRModel.ProcData.GUID };
                }
                else
                {
                    strSql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogIWFR WHERE Article = ? AND GUID = ?;";
                    args = new object[] { article, IWFRModel.ProcData.GUID };
                }
                // Any exception from the query ends in a result of 0.
                try
                {
                    return conn.ExecuteScalar<decimal>(strSql, args);
                }
                catch (Exception) { }
            }

            return 0;
        }

        int FindInLogIWFR(int startRow, string findStr, string typeFind, int maxLoadCount)
        {
            return -1;
        }

        public int FindInLogIWFR(string findStr, string typeFind, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            int nextRowNum = curRowNum + 1;
            do
            {
                int res = FindInLogIWFR(nextRowNum, findStr, typeFind, maxLoadCount);
                if (res > -1)
                    return res;
                nextRowNum += maxLoadCount;
            } while (nextRowNum < maxRowsNum);
            nextRowNum = 0;
            do
            {
                int res = FindInLogIWFR(nextRowNum, findStr, typeFind, maxLoadCount);
                if (res > -1)
                    return res;
                nextRowNum += maxLoadCount;
            } while (nextRowNum < curRowNum);

            return -1;
        }

        public List<IWFRLogRow> GetLogRows()
        {
            // Clears the flag that AddLogRowDB sets, marking the log as freshly loaded.
            IsReloadLog = false;
            return IWFRModel.GetLog(IWFRModel.ProcData.GUID, false);
        }

        public List<IWFRSpecRow> GetSpec()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string strSql = String.Format("SELECT DisplayItem AS NumRow, Article, ShortName, 1.0*Quantity as Quantity, 1.0*QuantityScan AS QuantityScan, 0.0 as QuantityDeviation,  0 AS ArtPosCount, IsMarked, IsAlcohol, IsOSU, IsNonMarkRemain  FROM STVSpecIWFR S WHERE guid = '{0}' order by Article"
                    , IWFRModel.ProcData.GUID
                    , IWFRModel.ProcData.DocID);
                List<IWFRSpecRow> rows = conn.Query<IWFRSpecRow>(strSql);
                // The view returns rows sorted by Article, so lines of the same article are
                // adjacent. Scanned quantity above a line's own quantity is carried to the next
                // line of that article. For example, lines A(5, scanned 8) and A(4, scanned 8)
                // become A(5, 5) and A(4, 3). A third A line of 2 then gets 0, because the second
                // line was not exceeded.
                for (int i = 0; i < rows.Count; i++)
                {
                    if (i > 0 && rows[i].Article == rows[i - 1].Article)
                    {
                        if (rows[i - 1].Quantity < rows[i - 1].QuantityScan)
                        {
                            rows[i].QuantityScan = rows[i - 1].QuantityScan - rows[i - 1].Quantity;
                            rows[i - 1].QuantityScan = rows[i - 1].Quantity;
                        }
                        else
                            rows[i].QuantityScan = 0;
                    }
                }
                // After the carry-over pass, rows are put back into display order.
                rows.Sort((a, b) => a.DisplayItem.CompareTo(b.DisplayItem));
                return rows;
            }
        }

        public DateTime CloseProc()
        {
            // The same timestamp is written and returned, so the caller can show the exact stored
            // end time.
            var dtEnd = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("UPDATE STJobIWFR SET EndTime = {0:T} WHERE GUID = {1:S}", dtEnd, IWFRModel.ProcData.GUID));
            }
            return dtEnd;
        }

        public SmtBarCodeData GetBCDataDB(string barcodeOrArticle, string docIW, bool isNotRegistry)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // SUM(S.Quantity) totals the waybill quantity across all specification lines of
                // the article. Because this is an aggregate without GROUP BY, SQLite returns one
                // row even when nothing matches, with a NULL Article, which is why the Article ==
                // null check is needed.
                string strSql = SqlText.Format("SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, C.ShortName, SUM(S.Quantity) as QuantityDoc, C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                        " FROM STStoreUnits SU, STCard C, STSpecIWFR S WHERE C.Article = SU.Article AND S.Article = C.Article and S.ID = {0:S} and " + MainModel.CreateBarcodeWhereOrder(barcodeOrArticle), docIW);

                List<SmtBarCodeData> list = conn.Query<SmtBarCodeData>(strSql);
                // When the barcode lookup finds nothing, the code retries with the value taken as
                // an article, using an exact-case match. A NULL article or zero waybill quantity
                // also retries by article, passing isNotRegistry through.
                if (list == null || list.Count == 0)
                    return GetBCDataDB(conn, barcodeOrArticle, docIW, false);
                if (list[0].Article == null || list[0].QuantityDoc == 0)
                    return GetBCDataDB(conn, barcodeOrArticle, docIW, isNotRegistry);
                return list[0];
            }
        }

        SmtBarCodeData GetBCDataDB(SQLiteConn conn, string article, string docIW, bool isNotRegistry)
        {
            // This lookup goes by article alone, so the result has an empty barcode and quantity
            // 1. It returns null when the article is missing or has no waybill quantity, which
            // CreateArticleInfoText shows as not in the specification.
            string strSql = SqlText.Format("SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle, 1 AS Quantity, C.ShortName, SUM(S.Quantity) as QuantityDoc, C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU  FROM STCard C, STSpecIWFR S " +
                      "WHERE S.Article = C.Article and S.ID = {0:S} and", docIW);
            string strw = SqlText.Format(" C.Article = {0:S}; ", article);
            // With isNotRegistry, an UPPER function is registered on the connection and both sides
            // are upper-cased, so the match ignores letter case.
            if (isNotRegistry)
            {
                MainModel.AddUpperFunction(conn);
                strw = SqlText.Format("  UPPER(C.Article) = {0:S}; ", article.ToUpper());
            }
            strSql = strSql + strw;
            List<SmtBarCodeData> list = conn.Query<SmtBarCodeData>(strSql);
            if (list == null || list.Count == 0)
                return null;
            if (list[0].Article == null || list[0].QuantityDoc == 0)
                return null;
            return list[0];
        }

        public SmtBarCodeData GetBCDataDB(string barcode)
        {
            // The default lookup uses the current process's waybill and a case-sensitive article
            // fallback.
            return GetBCDataDB(barcode, false);
        }

        public SmtBarCodeData GetBCDataDB(string barcode, bool isNotRegistry)
        {
            return GetBCDataDB(barcode, IWFRModel.ProcData.DocID, isNotRegistry);
        }

        public int GeCountLogRow()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Counts only this process's log rows.
                return conn.ExecuteScalar<int>(SqlText.Format("SELECT COUNT(*) AS countRows FROM STLogIWFR WHERE GUID = {0:S};", IWFRModel.ProcData.GUID));
            }
        }

        public override void CheckPK(SmtDocPK docPK, EventHandler<bool> onCheckPK)
        {
            // Loads the full specification view, with its carry-over pass, only to test which
            // articles are present.
            List<IWFRSpecRow> spec = GetSpec();
            if (docPK.Specification != null && docPK.Specification.Length > 0)
            {
                bool mOk = true;
                foreach (SmtSpecPK spPK in docPK.Specification)
                {
                    // After the first missing article, mOk stops further checks, so the callback
                    // reports false once. True is reported only after every packing-list article
                    // is found. A null or empty packing-list specification is rejected.
                    if (mOk)
                    {
                        var specs = spec.Where(x => x.Article == spPK.Article);
                        if (specs == null || specs.Count() == 0)
                        {
                            mOk = false;
                            string msg = $"Артикул {spPK.Article} ";
                            // When the card is known, the message shows the article with its short
                            // name instead of the bare article.
                            CardData cd = MainModel.GetCardDataDB(spPK.Article);
                            if (cd != null)
                                msg = $"Товар {spPK.Article} {cd.ShortName} ";
                            MessageBox.Show($"Ошибка добавления упаковочного листа {docPK.ID} в процесс. {msg} не входит в спецификацию накладной", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            onCheckPK(this, false);
                        }
                    }
                }
                if (mOk)
                {
                    onCheckPK(this, true);
                }
            }
            else
            {
                MessageBox.Show("Отсутствуют записи в спецификации заказа", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                onCheckPK(this, false);
            }

        }

        public override bool IsMarkAlredyPersist(string mark)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Both marks are compared as hex text with the '1D' and 'E8' pairs removed, so
                // marks that differ only by those pairs count as duplicates within this process.
                string strSql = $"SELECT COUNT(*) AS MarkCount FROM STLogIWFR WHERE GUID = '{ IWFRModel.ProcData.GUID }' AND REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX({SafeString.ToSqlString(mark)}),'1D',''),'E8','')";
                return (conn.ExecuteScalar<int>(strSql) > 0);
            }
        }
        public bool IsMarkInDoc(string mark)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The same normalization is used, but with a prefix match: a doc mark with
                // normalized hex ABCD accepts a scanned mark ABCDEF. Hex text contains no '%' or
                // '_', so no LIKE wildcard can come from the marks themselves.
                string strSql = $"SELECT COUNT(*) AS MarkCount FROM STSpecTobaccoIWFR WHERE ID = '{ IWFRModel.ProcData.DocID }' AND REPLACE(REPLACE(HEX({SafeString.ToSqlString(mark)}),'1D',''),'E8','') LIKE (REPLACE(REPLACE(HEX(markCode),'1D',''),'E8','')||'%')";
                return (conn.ExecuteScalar<int>(strSql) > 0);
            }
        }
    }
}
