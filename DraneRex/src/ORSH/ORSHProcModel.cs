/*
 * Runs the scan-to-order workflow for one ORSH job against the local SQLite store. A scanned code
 * goes through OnScan to the ORSHBCData helper. AnalyzeArticleData then loads the quantity already
 * logged and the barcode or spec record into _barData, and builds the coloured label text; that
 * step also sets IsPersist on the current row. The AddLogRow overloads rely on that state: they
 * check the row against the remaining order quantity (ordered minus shipped) and write it to
 * STLogORSH, tagged with the job GUID. Packing lists are validated by CheckPK and expanded into
 * log rows by AddPKLogDB, and the delete and update helpers keep STLogORSH and STProcDocPK
 * consistent per job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.ORSH
{
    public class ORSHProcModel : PROCProcModel
    {
        /// <summary>
        /// Record for the current row, as found by AnalyzeArticleData through GetBCDataDB. It is
        /// null when neither the order specification nor a packing card matches the code.
        /// OrderLBText, CreateArticleInfoText and AddLogRow all branch on whether it is null.
        /// </summary>
        SmtBarCodeDataORSH _barData;

        /// <summary>
        /// Typed view of the base _bcData. The constructor assigns an ORSHBCData, which is what
        /// lets this cast return non-null. Every member below that reads BCData.Current depends on
        /// that assignment.
        /// </summary>
        ORSHBCData BCData => _bcData as ORSHBCData;

        public ORSHModel ORSHModel { get; set; }

        public ORSHProcPageLog LogPage { get; set; }

        /// <summary>
        /// Shows the ordered quantity over the shipped quantity, so QuantityOC 10 and
        /// QuantityShipped 4 give "10/4". It is empty before any lookup and when the lookup found
        /// nothing.
        /// </summary>
        public string OrderLBText
        {
            get
            {
                if (_barData != null)
                {
                    return Convert.ToString(_barData.QuantityOC) + "/" + Convert.ToString(_barData.QuantityShipped);
                }
                return "";
            }
        }

        public Smt_ORSHJob ProcData
        {
            get
            {
                // Delegates to the model, so ORSHModel must be set before this is read.
                return ORSHModel.ProcData;
            }
        }

        /// <summary>
        /// The checks run in order of priority: a packing row is grey even if IsValidArticle is
        /// false, and any other row is shown in the disable colour when valid or the error colour
        /// when not.
        /// </summary>
        public override Color ArticleLBColor
        {
            get
            {
                if (IsPacking)
                {
                    return Color.Gainsboro;
                }
                if (IsValidArticle)
                {
                    return BaseControl.BtDisableColor;
                }
                return BaseControl.ErrorColor;
            }
        }

        /// <summary>
        /// Keeps the model and log page for the SQL helpers and the reload flag, then creates the
        /// ORSHBCData bound to this instance, which the BCData property needs.
        /// </summary>
        public ORSHProcModel(ORSHModel model, ORSHProcPageLog logPage) : base(model, logPage)
        {
            ORSHModel = model;
            LogPage = logPage;
            _bcData = new ORSHBCData(this);
        }

        /// <summary>
        /// Passes the scan straight to the barcode helper; the callback receives a success flag and
        /// a text.
        /// </summary>
        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, qtyScan, onGetBcData);
        }

        /// <summary>
        /// The order of steps matters here. The already-logged quantity must be in QtyScaned and
        /// _barData must be loaded before CreateArticleInfoText reads them. The fitness date taken
        /// from the log is used only when the scan did not already carry one.
        /// </summary>
        public void AnalyzeArticleData()
        {
            DateTime validDate;
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle, out validDate);
            if (BCData.Current.TimeFitness == DateTime.MinValue)
            {
                BCData.Current.TimeFitness = validDate;
            }
            // Passing true allows the case-insensitive article fallback when no exact barcode or
            // article match is found.
            _barData = GetBCDataDB(BCData.Current.Barcode, true);
            CreateArticleInfoText();
        }

        /// <summary>
        /// Builds the article label from one of four cases: empty article, packing card, no order
        /// record, or a known order line. IsPersist is reset first, so only the accepted known-line
        /// case can make the row persistable again.
        /// </summary>
        public override void CreateArticleInfoText()
        {
            this.BCData.Current.IsPersist = false;
            ArticleLBText = new FormattedString();
            // An empty article cannot be matched to the order, so the label names the order DocID
            // and an error sound plays.
            if (IsArticleEmpty)
            {
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = "Товар не входит в спецификацию заказа от клиента № ",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = this.ORSHModel.ProcData.DocID,
                    FontAttributes = FontAttributes.Bold,
                    ForegroundColor = BaseControl.EditColor,
                    FontSize = BaseControl.TextHeight
                });
                AddMarkDataEx();
                ServiceFunc.PlayError();
            }
            else if (IsPacking)
            {
                // Packing cards are labelled in maroon with a tare prefix and no quantity check.
                // IsPersist stays false here, but AddLogRow(ORSHLogRow) still lets packing card
                // types through.
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = "ТAPA ",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = BCData.Current.Article,
                    FontAttributes = FontAttributes.Bold,
                    ForegroundColor = Color.Maroon,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = " " + BCData.Current.ShortName,
                    ForegroundColor = Color.Maroon,
                    FontSize = BaseControl.TextHeight
                });
            }
            else if (_barData == null)
            {
                // The article was resolved by the scan, but GetBCDataDB found neither a spec line
                // for this order nor a packing card, so it is reported as outside the order
                // specification.
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = "Товар ",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = BCData.Current.Article,
                    FontAttributes = FontAttributes.Bold,
                    ForegroundColor = BaseControl.EditColor,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = " " + BCData.Current.ShortName,
                    ForegroundColor = BaseControl.EditColor,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = " не входит в спецификацию заказа от клиента ",
                    ForegroundColor = BaseControl.TextColor,
                    FontSize = BaseControl.TextHeight
                });
                ArticleLBText.Spans.Add(new Span()
                {
                    Text = this.ORSHModel.ProcData.DocID,
                    FontAttributes = FontAttributes.Bold,
                    ForegroundColor = BaseControl.EditColor,
                    FontSize = BaseControl.TextHeight
                });
                AddMarkDataEx();
                ServiceFunc.PlayError();
            }
            else
            {
                // Worked example: 6 units per barcode read 2 times gives curScan 12. With 20
                // ordered and 5 shipped, ocCredit is 15. With 4 already logged, totalScan is 16,
                // which exceeds 15, so the row is rejected and the label shows 15. Packing data
                // types skip this limit.
                Decimal curScan = BCData.Current.QuantityBarcode * BCData.Current.QuantityReading;
                Decimal ocCredit = _barData.QuantityOC - _barData.QuantityShipped;
                Decimal totalScan = curScan + QtyScaned;
                if ((ocCredit < totalScan) && (_barData.DataType != (int)SmtCardType.Packing))
                {
                    ArticleLBText.Spans.Add(new Span()
                    {
                        Text = "Количество отгружаемого товара ",
                        ForegroundColor = BaseControl.TextColor,
                        FontSize = BaseControl.TextHeight
                    });
                    ArticleLBText.Spans.Add(new Span()
                    {
                        Text = BCData.Current.Article,
                        FontAttributes = FontAttributes.Bold,
                        ForegroundColor = BaseControl.EditColor,
                        FontSize = BaseControl.TextHeight
                    });
                    ArticleLBText.Spans.Add(new Span()
                    {
                        Text = " " + BCData.Current.ShortName,
                        ForegroundColor = BaseControl.EditColor,
                        FontSize = BaseControl.TextHeight
                    });
                    ArticleLBText.Spans.Add(new Span()
                    {
                        Text = " больше допустимого (" + ocCredit.ToString() + ")",
                        ForegroundColor = BaseControl.TextColor,
                        FontSize = BaseControl.TextHeight
                    });
                    ServiceFunc.PlayError();
                    // Returning here leaves IsPersist false, so a later AddLogRow for this row is
                    // refused with the "not in specification" message.
                    return;
                }
                else
                {
                    ArticleLBText.Spans.Add(new Span()
                    {
                        Text = BCData.Current.Article,
                        FontAttributes = FontAttributes.Bold,
                        ForegroundColor = Color.Maroon,
                        FontSize = BaseControl.TextHeight
                    });
                    ArticleLBText.Spans.Add(new Span()
                    {
                        Text = " " + BCData.Current.ShortName,
                        ForegroundColor = Color.Maroon,
                        FontSize = BaseControl.TextHeight
                    });
                    // The property line is added only when a sub-article exists, and its text is
                    // formatted by ServiceFunc.
                    if (!string.IsNullOrEmpty(BCData.Current.SubArticle))
                    {
                        ArticleLBText.Spans.Add(new Span()
                        {
                            Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(BCData.Current.SubArticle),
                            ForegroundColor = BaseControl.EditColor,
                            FontSize = BaseControl.TextHeight
                        });
                    }
                    AddMarkDataEx();
                    // This is the only path in the method that marks the row as allowed to be
                    // written to the log.
                    BCData.Current.IsPersist = true;
                }
            }
        }
        /// <summary>
        /// Checks the limit again using the count the user entered, not QuantityReading: 6 per
        /// barcode × 3 scans + 4 already logged gives 22 against the allowed remainder. It then
        /// stamps the shared current row and writes it. When there is no record and the row is not
        /// packing, it returns false without a message.
        /// </summary>
        public bool AddLogRow(int countScan, DateTime validDate)
        {
            if (_barData != null)
            {
                var allow = _barData.QuantityOC - _barData.QuantityShipped;
                var used = BCData.Current.QuantityBarcode * countScan + QtyScaned;
                if ((allow < used) && (_barData.DataType != (int)SmtCardType.Packing))
                {
                    QuantityExceedsMsg(_barData.Article, _barData.ShortName, allow);
                    return false;
                }
                // These fields are written onto the shared current row before it is persisted, so
                // the values shown on screen and the values stored are the same object.
                BCData.Current.QuantityReading = countScan;
                BCData.Current.TimeFitness = validDate;
                BCData.Current.TimeScan = System.DateTime.Now;
                return AddLogRow(BCData.Current);
            }
            else if (IsPacking)
            {
                BCData.Current.QuantityReading = countScan;
                BCData.Current.TimeFitness = validDate;
                BCData.Current.TimeScan = System.DateTime.Now;
                return AddLogRow(BCData.Current);
            }

            return false;
        }

        /// <summary>
        /// Blocking warning that includes the allowed remainder (ordered minus shipped).
        /// </summary>
        public void QuantityExceedsMsg(string article, string name, decimal qty)
        {
            MessageBox.Show("Количество отгружаемого товара " + article + " " + name+ " больше допустимого (" + qty.ToString() + ")", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Rejects the row, with a message, in this order: not persistable and not a packing card;
        /// barcode longer than MAXLEN_BARCODE; marked goods with no mark when marking is enabled
        /// and the item is not OSU. It then inserts into STLogORSH. Any exception is shown to the
        /// user and returns false.
        /// </summary>
        public bool AddLogRow(ORSHLogRow data)
        {
            try
            {
                if (!data.IsPersist && (data.CardType != Convert.ToInt32(SmtCardType.Packing)))
                {
                    MessageBox.Show("Товар не входит в спецификацию заказа и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
                {
                    MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).",
                        data.Barcode, MainModel.MAXLEN_BARCODE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                if (data.IsMarked && String.IsNullOrEmpty(data.Mark) && MainActivity.Instance.IsMark && !data.IsOSU)
                {
                    MessageBox.Show("Товар не будет добавлен! Введите марку маркированного товара.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // The scan time is overwritten here whatever the caller set. DeleteORSHLogRow and
                // UpdateORSHLogRow find a row by BarCode, this DateScan and the GUID, so the
                // timestamp works as part of the row key.
                data.TimeScan = DateTime.Now;
                var sqlI = "INSERT INTO STLogORSH (GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, DocPK, IdPK, MarkCode";
                var sqlV = SqlText.Format(" values ({0:S},{1:S},{2:S},{3:S},{4:N},{5:N},{6:T},{7:S},{8:N},{9:S}", ORSHModel.ProcData.GUID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading, data.TimeScan, data.DocPK, data.IdPK, data.Mark);
                // The TimeFitness column is written only when a date is known; DateTime.MinValue
                // means no fitness date, so the column is left out of the insert.
                if (data.TimeFitness != DateTime.MinValue)
                {
                    sqlI += ", TimeFitness)";
                    sqlV += SqlText.Format(",{0:T});", data.TimeFitness);
                }
                else
                {
                    sqlI += ")";
                    sqlV += ");";
                }
                using (var conn = new SQLiteConn(DB.DBPath))
                {
                    conn.Execute(sqlI + sqlV);
                }
                // Asks the parent dialog to reload the specification and marks the log as stale;
                // GetLogRows clears IsReloadLog again.
                LogPage.ParentDlg.IsNeedReloadSpec = true;
                IsReloadLog = true;
            }
            catch (Exception e)
            {
                DraneRex.Dialogs.MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + e.Message, "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Expands each packing-list spec line into log rows. A line with marks gets one row per
        /// mark plus an unmarked row for any remainder. A line without marks gets one row for its
        /// full quantity. The result of each AddLogRow is not checked, so a refused row shows its
        /// message and the loop continues.
        /// </summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            foreach (var spec in doc.Specification)
            {
                var marks = doc.Mark?.Where(x => x.SpecItem == spec.SpecItem);
                if ((marks != null) && (marks.Count() > 0))
                {
                    Decimal qtyM = 0;
                    foreach (var m in marks)
                    {
                        // Every mark of the line is checked before any of them is inserted. One
                        // mark already in this job's log removes all rows this document has added
                        // so far, through DeletePKDB(doc.ID), and stops the whole document.
                        if (IsMarkAlredyPersist(m.MarkCode))
                        {
                            DeletePKDB(doc.ID);
                            MessageBox.Show(String.Format("Добавление упаковочного листа \"{0}\" невозможно. Упаковочный лист содержит марку \"{1}\" добавленную в журнал ранее!", doc.ID, m.MarkCode),
                                "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    foreach (var m in marks)
                    {
                        ORSHLogRow item = new ORSHLogRow(1, String.Empty, spec.Article, String.Empty, String.Empty, m.Quantity, 1, DateTime.Now,
                            DateTime.MinValue, true, false, 1, doc.ID, spec.DisplayItem, true, m.MarkCode, ORSHModel.MainModel.IsOSU(spec.Article), Convert.ToInt32(SmtCardType.Thing), false);
                        AddLogRow(item);
                        qtyM += m.Quantity;
                    }
                    // Example: a spec quantity of 10 with marks totalling 7 adds one unmarked row
                    // of 3; if the marks cover the full quantity, no extra row is added.
                    if (spec.Quantity > qtyM)
                    {
                        ORSHLogRow item = new ORSHLogRow(1, String.Empty, spec.Article, String.Empty, String.Empty, spec.Quantity - qtyM, 1, DateTime.Now,
                            DateTime.MinValue, true, false, 1, doc.ID, spec.DisplayItem, false, String.Empty, false, Convert.ToInt32(SmtCardType.Thing), false);
                        AddLogRow(item);
                    }
                }
                else
                {
                    ORSHLogRow item = new ORSHLogRow(1, String.Empty, spec.Article, String.Empty, String.Empty, spec.Quantity, 1, DateTime.Now,
                        DateTime.MinValue, true, false, 1, doc.ID, spec.DisplayItem, false, String.Empty, false, Convert.ToInt32(SmtCardType.Thing), false);

                    AddLogRow(item);
                }
            }
        }


        /// <summary>
        /// Clears the log and packing-list records for all jobs, not just the current one. Deleting
        /// the sqlite_sequence entry resets the AUTOINCREMENT counter for STLogORSH.
        /// </summary>
        public void DeleteLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogORSH;");
                conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogORSH';");
                conn.Execute("DELETE FROM STProcDocPK");
            }
        }
        /// <summary>
        /// Same cleanup as DeleteLog, but limited to the current job's GUID and its "ORSH"
        /// packing-list entries; the sequence is left untouched.
        /// </summary>
        public void DeleteORSHLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S}",
                    ORSHModel.ProcData.GUID, "ORSH"));
                conn.Execute(SqlText.Format("DELETE FROM STLogORSH WHERE GUID = {0:S}", ORSHModel.ProcData.GUID));
            }
        }
        /// <summary>
        /// The row is identified by barcode and scan timestamp within the job; every row matching
        /// that pair is deleted.
        /// </summary>
        public void DeleteORSHLogRow(string barcode, DateTime data)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format("DELETE FROM STLogORSH WHERE BarCode = {0:S} AND DateScan = {1:T} AND GUID = {2:S}", barcode, data, ORSHModel.ProcData.GUID);
                conn.Execute(sql);
            }
        }
        /// <summary>
        /// Removes one packing list from the job, together with every log row that AddPKLogDB
        /// created for it, which are linked through DocPK.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}",
                    ORSHModel.ProcData.GUID, "ORSH", docPK));
                conn.Execute(SqlText.Format("DELETE FROM STLogORSH WHERE DocPK = {0:S} AND GUID = {1:S}", docPK, ORSHModel.ProcData.GUID));
            }
        }
        /// <summary>
        /// Uses the same BarCode + DateScan + GUID key as DeleteORSHLogRow to replace the quantity
        /// and fitness date of one scan.
        /// </summary>
        public void UpdateORSHLogRow(string barcode, DateTime timeScan, Decimal quantity, DateTime timeFitness)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format("UPDATE STLogORSH SET QuantityScan = {0:U}, TimeFitness = {1:T} WHERE BarCode = {2:S} AND DateScan = {3:T} AND GUID = {4:S}",
                    quantity, timeFitness, barcode, timeScan, ORSHModel.ProcData.GUID);
                conn.Execute(sql);
            }
        }
        /// <summary>
        /// Returns the units already logged for this job as the sum of barcode quantity × scan
        /// count, with a missing barcode quantity counted as 1; for example, rows (6, 2) and (null,
        /// 3) give 15. The scope is the barcode when no article is given, otherwise the article,
        /// narrowed by sub-article when one is given. Any query error returns zero.
        /// </summary>
        public Decimal GetQtyScanned(string barcode, string article, string subArticle, out DateTime fitnessTime)
        {
            fitnessTime = DateTime.MinValue;
            if (String.IsNullOrEmpty(barcode))
            {
                return Decimal.Zero;
            }
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The fitness date comes from the most recent scan of the same article and
                // sub-article. This query has no GUID filter, so rows from other jobs also count.
                string sql1 = "SELECT L.TimeFitness AS TimeFitness FROM STLogORSH L " +
                    "WHERE  L.Article = ? AND L.SubArticle = ? " +
                    "AND DateScan =  (SELECT MAX(L1.dateScan) FROM STLogORSH L1 WHERE L1.Article = L.Article AND  L1.SubArticle = L.SubArticle) ";
                var fit = conn.ExecuteScalar<string>(sql1, article ?? String.Empty, subArticle ?? String.Empty);
                fitnessTime = SafeString.SqlDateFromStr(fit);
                String sql;
                object[] args;
                if (String.IsNullOrEmpty(article))
                {
                    // Multiplying by 1.0 makes SQLite use real arithmetic, so fractional
                    // quantities survive the SUM.
                    sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogORSH WHERE BarCode = ? AND GUID = ?;";
                    args = new object[] { barcode, ORSHModel.ProcData.GUID };
                }
                else
                {
                    if (!String.IsNullOrEmpty(subArticle))
                    {
                        sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogORSH WHERE Article = ? AND SubArticle = ? AND GUID = ?;";
                        args = new object[] { article, subArticle, ORSHModel.ProcData.GUID };
                    }
                    else
                    {
                        sql = "SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan FROM STLogORSH WHERE Article = ? AND GUID = ?;";
                        args = new object[] { article, ORSHModel.ProcData.GUID };
                    }
                }
                try
                {
                    return conn.ExecuteScalar<Decimal>(sql, args);
                }
                catch (Exception)
                {
                    return Decimal.Zero;
                }
            }
        }

        private int FindInLogORSH(int startRow, string findStr, string typeFind, int maxLoadCount)
        {
            return -1;
        }
        /// <summary>
        /// Wrap-around search in windows of maxLoadCount rows: first from the row after curRowNum
        /// up to maxRowsNum, then from 0 up to curRowNum. Example: current 40, window 25, total 100
        /// searches windows starting at 41, 66 and 91, then 0 and 25. It returns -1 when no window
        /// reports a match.
        /// </summary>
        public int FindInLogORSH(string findStr, string typeFind, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            int i = curRowNum + 1;
            while (true)
            {
                int row = FindInLogORSH(i, findStr, typeFind, maxLoadCount);
                if (row > -1)
                {
                    return row;
                }
                else
                {
                    i += maxLoadCount;
                    if (i >= maxRowsNum)
                    {
                        break;
                    }
                }
            }
            i = 0;
            while (true)
            {
                int row = FindInLogORSH(i, findStr, typeFind, maxLoadCount);
                if (row > -1)
                {
                    return row;
                }
                else
                {
                    i += maxLoadCount;
                    if (i >= curRowNum)
                    {
                        break;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Holds a text value and parses it on demand; a null, empty or unparsable text gives zero
        /// rather than an exception.
        /// </summary>
        private class StrDecVal
        {
            public string Val { get; set; }
            public Decimal DecVal
            {
                get
                {
                    if (String.IsNullOrEmpty(Val))
                    {
                        return Decimal.Zero;
                    }
                    Decimal result;
                    if (ServiceFunc.TryParseDecimal(Val, out result))
                    {
                        return result;
                    }
                    return Decimal.Zero;
                }
            }
        }

        /// <summary>
        /// Clears the reload flag before loading, which pairs with AddLogRow setting it after each
        /// insert.
        /// </summary>
        public List<ORSHLogRow> GetLogRows()
        {
            IsReloadLog = false;
            return ORSHModel.GetLog(ORSHModel.ProcData.GUID, false);
        }

        /// <summary>
        /// Reads the job specification from the STVSpecORSH view in display order. For an accepted
        /// OC document, the scanned quantity is reported as equal to the ordered quantity,
        /// IsOCAccepted is 1, and lines with zero quantity are dropped.
        /// </summary>
        public List<ORSHSpecRow> GetSpec()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "SELECT DisplayItem AS NumRow, Article, ShortName, 1.0*Quantity as Quantity,";
                if ((ORSHModel.ProcData.State == DocState.Accepted) && (ORSHModel.ProcData.DocType == "OC"))
                {
                    sql += " 1.0 * Quantity as QuantityScan, 1 as IsOCAccepted, ";
                }
                else
                {
                    sql += " 1.0 * QuantityScan AS QuantityScan, 0 as IsOCAccepted, ";
                }
                sql += " 1.0 * QuantityShipped AS QuantityShipped, IsMarked, CardType, IsOSU, IsAlcohol  FROM STVSpecORSH WHERE guid = ? order by DisplayItem";
                var rows = conn.Query<ORSHSpecRow>(sql, ORSHModel.ProcData.GUID);
                if ((ORSHModel.ProcData.State == DocState.Accepted) && (ORSHModel.ProcData.DocType == "OC"))
                {
                    return rows.Where(x => x.Quantity > 0).ToList();
                }
                return rows;
            }
        }

        /// <summary>
        /// Stores the closing time and returns the same value, so the caller's display matches the
        /// database.
        /// </summary>
        public DateTime CloseProc()
        {
            DateTime endDate = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("UPDATE STJobORSH SET EndTime = {0:T} WHERE GUID = {1:S}", endDate, ORSHModel.ProcData.GUID));
            }

            return endDate;
        }

        /// <summary>
        /// Lookup order: the barcode or article joined to this document's spec lines, combined with
        /// any packing card matching the code. Packing cards report QuantityOC 1 and shipped 0, so
        /// OrderLBText reads "1/0". The first row after sorting BarCode descending wins. If nothing
        /// matches, an exact article lookup runs, then an uppercase one when isNotRegistry is true.
        /// </summary>
        public SmtBarCodeDataORSH GetBCDataDB(string barcodeOrArticle, string docID, string docType, bool isNotRegistry)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                var sql = SqlText.Format("SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, C.ShortName, S.Quantity as QuantityOC, S.QuantityShipped, " +
                    "C.MasurementId, C.DataType, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                    " FROM STStoreUnits SU, STCard C, STSpecORSH S " +
                    "WHERE C.Article = SU.Article AND S.Article = C.Article and S.ID = {0:S} " +
                    " AND ((S.Article = C.Article and S.ID = {0:S}) OR C.DataType = {2:U}) and S.DocType = {1:S} and " +
                        MainModel.CreateBarcodeWhereOrder(barcodeOrArticle),
                    docID, docType, Convert.ToInt32(SmtCardType.Packing));
                sql += SqlText.Format(" UNION " +
                    "SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, C.ShortName, 1 as QuantityOC,0 as QuantityShipped," +
                    "C.MasurementId, C.DataType, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                    " FROM STStoreUnits SU, STCard C " +
                    "WHERE C.Article = SU.Article AND C.DataType = {0:U} " +
                    " and " + MainModel.CreateBarcodeWhereOrder(barcodeOrArticle),
                    Convert.ToInt32(SmtCardType.Packing));

                sql += " ORDER BY SU.BarCode DESC";
                var result = conn.Query<SmtBarCodeDataORSH>(sql);
                if ((result == null) || (result.Count == 0))
                {
                    // The fallback reuses the open connection. The uppercase attempt runs only
                    // when the exact article match returned null and the caller allowed it.
                    var rr = GetBCDataDB(conn, barcodeOrArticle, docID, docType, false);
                    if ((rr == null) && isNotRegistry)
                    {
                        return GetBCDataDB(conn, barcodeOrArticle, docID, docType, true);
                    }
                    return rr;

                }
                return result[0];
            }
        }

        /// <summary>
        /// Article-only lookup whose rows have an empty BarCode and a unit quantity of 1. When
        /// isNotRegistry is true, an UPPER function is registered on the connection and both sides
        /// are compared in upper case. Packing cards are combined with zero order quantities, and
        /// null is returned when no row matches.
        /// </summary>
        SmtBarCodeDataORSH GetBCDataDB(SQLiteConn conn, string article, string docID, string docType, bool isNotRegistry)
        {
            string sArt = SqlText.Format(" C.Article = {0:S} ", article);
            if (isNotRegistry)
            {
                MainModel.AddUpperFunction(conn);
                sArt = SqlText.Format("  UPPER(C.Article) = {0:S} ", article.ToUpper());
            }
            string sql = SqlText.Format("SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle, 1 AS Quantity, C.ShortName, S.Quantity as QuantityOC," +
                " S.QuantityShipped, C.DataType, C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                " FROM STCard C, STSpecORSH S " +
                "WHERE S.Article = C.Article and S.ID = {0:S} and S.DocType = {1:S} and " +
                sArt, docID, docType);
            sql += SqlText.Format(" UNION " +
                    "SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle, 1 AS Quantity, C.ShortName, 0 as QuantityOC,0 as QuantityShipped," +
                    "C.DataType, C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                    " FROM STCard C  " +
                    "WHERE C.DataType = {0:U} " +
                    " and C.Article = {1:S}",
                    Convert.ToInt32(SmtCardType.Packing), article.ToUpper());

            var result = conn.Query<SmtBarCodeDataORSH>(sql);
            if ((result == null) || (result.Count == 0))
            {
                return null;
            }
            return result[0];
        }

        /// <summary>
        /// Uses the current job's DocID and DocType.
        /// </summary>
        public SmtBarCodeDataORSH GetBCDataDB(string barcode, bool isNotRegistry)
        {
            return GetBCDataDB(barcode, ORSHModel.ProcData.DocID, ProcData.DocType, isNotRegistry);
        }

        /// <summary>
        /// Counts only this job's rows, through its GUID.
        /// </summary>
        public int GeCountLogRow()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                return conn.ExecuteScalar<int>(SqlText.Format("SELECT COUNT(*) AS countRows FROM STLogORSH WHERE GUID = {0:S};", ORSHModel.ProcData.GUID));
            }
        }

        /// <summary>
        /// Checks each packing-list line against the current spec: the article must be on the
        /// order, and scanned plus packed must not exceed ordered minus shipped. For example, 10
        /// ordered, 2 shipped, 5 scanned and 4 on the list gives 9 against 8, which fails. After
        /// the first failure the remaining lines are skipped, so the callback gets false once. It
        /// gets true once on success, and false for an empty list.
        /// </summary>
        public override void CheckPK(SmtDocPK docPK, EventHandler<bool> onCheckPK)
        {
            var spec = GetSpec();
            if ((docPK.Specification != null) && (docPK.Specification.Length > 0))
            {
                bool ok = true;
                foreach (SmtSpecPK spPK in docPK.Specification)
                {
                    if (ok)
                    {
                        // When several spec lines share an article, only the first is used for the
                        // quantity check.
                        var docSpec = spec.Where(x => x.Article == spPK.Article);
                        if ((docSpec == null) || (docSpec.Count() == 0))
                        {
                            ok = false;
                            string article = String.Format("Артикул {0} ", spPK.Article);
                            var d = MainModel.GetCardDataDB(spPK.Article);
                            if (d != null)
                            {
                                article = String.Format("Товар {0} {1} ", spPK.Article, d.ShortName);
                            }
                            DraneRex.Dialogs.MessageBox.Show(String.Format("Ошибка добавления упаковочного листа {0} в процесс. {1} не входит в спецификацию заказа от клиента",
                                    docPK.ID, article), "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Hand);
                            onCheckPK.Invoke(this, false);
                        }
                        else
                        {
                            var docSpecItem = docSpec.ElementAt(0);
                            // QuantityScan comes from GetSpec, so for an accepted OC document it
                            // already equals the ordered quantity.
                            Decimal newQty = docSpecItem.QuantityScan + spPK.Quantity;
                            Decimal allowQty = docSpecItem.Quantity - docSpecItem.QuantityShipped;
                            if (allowQty < newQty)
                            {
                                ok = false;
                                string article = String.Format("{0}", spPK.Article);
                                var d = MainModel.GetCardDataDB(spPK.Article);
                                if (d != null)
                                {
                                    article = String.Format("{0} {1}", spPK.Article, d.ShortName);
                                }
                                DraneRex.Dialogs.MessageBox.Show(String.Format("Ошибка добавления упаковочного листа {0} в процесс. Количество отгружаемого товара {1} больше допустимого ({2}).",
                                         docPK.ID, article, allowQty), "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Hand);
                                onCheckPK.Invoke(this, false);
                            }
                        }
                    }
                }
                if (ok)
                {
                    onCheckPK.Invoke(this, true);
                    return;
                }
            }
            else
            {
                DraneRex.Dialogs.MessageBox.Show("Отсутствуют записи в спецификации заказа от клиента", "Внимание!", DraneRex.Dialogs.MessageBoxButtons.OK, DraneRex.Dialogs.MessageBoxIcon.Hand);
                onCheckPK.Invoke(this, false);
            }
        }

        /// <summary>
        /// Checks whether a mark is already logged in this job. Both codes are compared as hex
        /// strings with the same two byte values removed, so codes that differ only by those bytes
        /// count as equal.
        /// </summary>
        public override bool IsMarkAlredyPersist(string mark)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = String.Format("SELECT COUNT(*) AS MarkCount FROM STLogORSH WHERE GUID = ? AND REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX({0}),'1D',''),'E8','')",
                    SafeString.ToSqlString(mark));
                return conn.ExecuteScalar<int>(sql, ORSHModel.ProcData.GUID) > 0;
            }
        }
    }
}
