/*
 * Handles one ORCV job. A scan goes to the barcode helper first. AnalyzeArticleData then totals
 * what the log already holds for the item, looks the item up against the order spec and the
 * supplier (WE) documents, and builds the coloured info text plus the persist and WE-exceed flags
 * on the current scan row. The AddLogRow overloads read those flags and looked-up quantities,
 * confirm limits through message boxes whose answers come back in callbacks, and only then write
 * to STLogORCV. PK documents are checked against the spec as a whole and then expanded into log
 * rows. Most data methods open their own SQLite connection and filter by the job GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Plugin.Settings.Abstractions;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Droid;
using DraneRex.Dialogs;
using static DraneRex.Controls.BaseControl;

namespace DraneRex.ORCV
{
	public class ORCVProcModel : PROCProcModel
	{
        /// <summary>
        /// Result of the last item lookup made by AnalyzeArticleData. Null means the item matched
        /// no order spec row, no packing card and no allowed extra row. The label properties,
        /// CreateArticleInfoText and both count-based AddLogRow overloads branch on it. IsExceedQty
        /// dereferences it without a null check, so it must only be reached after a non-null test.
        /// </summary>
        SmtBarCodeDataORCV _barData = null;

        /// <summary>
        /// Typed view of the base class's _bcData. The constructor assigns an ORCVBCData, so the
        /// cast succeeds. If something replaced _bcData with another type, this returns null and
        /// every BCData.Current access would throw.
        /// </summary>
        private ORCVBCData BCData
        {
            get
            {
                var bcdata = _bcData as ORCVBCData;
                return bcdata;
            }
        }

        public ORCVModel ORCVModel { get; set; }
        public ORCVProcPageLog LogPage { get; set; }

        /// <summary>
        /// Shows ordered and received quantities as "ordered/received", for example QuantityOR 20
        /// and QuantityReceived 5 give "20/5". It is empty when no lookup result is held.
        /// </summary>
        public string OrderLBText
		{
			get
			{
				if (_barData != null)
				{
					return Convert.ToString(_barData.QuantityOR) + "/" + Convert.ToString(_barData.QuantityReceived);
				}
				else
					return "";
			}
		}

		public string WELBText
		{
			get
			{
				if (_barData != null)
				{
					return Convert.ToString(_barData.QuantityWE);
				}
				else
					return "";
			}
		}

        /// <summary>
        /// Packing scans are shown neutral grey. A valid article that is not over the WE quantity
        /// gets the disabled-button colour. Everything else, including an article that exceeds the
        /// WE quantity, gets the error colour.
        /// </summary>
        public override Color ArticleLBColor
        {
            get
            {
                if (IsPacking)
                {
                    return Color.Gainsboro;
                }
                else if (IsValidArticle && !IsExceedWE)
                {
                    return BtDisableColor;
                }
                else
                {
                    return ErrorColor;
                }
            }
        }

        public Smt_ORCVJob ProcData
        {
            get
            {
                return ORCVModel.ProcData;
            }
        }

        public string MaxPriceHeader
        {
            get
            {
                return BCData.Current.MaxPriceHeader;
            }
        }

        /// <summary>
        /// Packing is never reported as over the WE quantity, whatever flag the current row
        /// carries. For other items the flag is the one CreateArticleInfoText sets on the current
        /// row.
        /// </summary>
        public bool IsExceedWE
        {
            get
            {
                if (IsPacking)
                {
                    return false;
                }
                return BCData.Current.IsExceedWE;
            }
        }

        /// <summary>
        /// A max price of exactly zero is treated as "no max price" and produces an empty string
        /// rather than a formatted zero.
        /// </summary>
        public string MaxPrice
        {
            get
            {
                if (BCData.Current.MaxPrice != 0)
                {
                    return MainModel.ToPriceStr(BCData.Current.MaxPrice);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same zero rule as MaxPrice. When the supplier-document price on the current row is
        /// positive, it is appended in parentheses after the max price. A zero or negative price
        /// leaves only the max price.
        /// </summary>
        public string MaxPriceEx
        {
            get
            {
                if (BCData.Current.MaxPrice != 0)
                {
                    string res = MainModel.ToPriceStr(BCData.Current.MaxPrice);
                    if (BCData.Current.Price > 0)
                    {
                        res += string.Format(" ({0})", MainModel.ToPriceStr(BCData.Current.Price));
                    }
                    return res;
                }
                return string.Empty;
            }
        }
        public Color MaxPriceColor
        {
            get
            {
                return BCData.Current.MaxPriceColor;
            }
        }

        /// <summary>
        /// Installs the ORCV-specific barcode helper into the base field. The BCData property
        /// relies on this cast, so the assignment must stay in the constructor.
        /// </summary>
        public ORCVProcModel(ORCVModel model, ORCVProcPageLog logPage)
            : base(model, logPage)
		{
            ORCVModel = model;
            LogPage = logPage;
            _bcData = new ORCVBCData(this);
        }

        /// <summary>
        /// Only forwards the scan. The helper reports its outcome through onGetBcData, and the
        /// caller is then expected to run AnalyzeArticleData before any AddLogRow.
        /// </summary>
        public void OnScan(string bCode, int qtyScan, EventHandler<System.Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, qtyScan, onGetBcData);
        }

        /// <summary>
        /// Order matters here: QtyScaned and the fitness time come first, then the lookup fills
        /// _barData, and only then is the info text built, because CreateArticleInfoText reads
        /// both. The lookup passes true, so an article typed with different letter case can still
        /// be found.
        /// </summary>
        public void AnalyzeArticleData()
        {
            DateTime timeFitness;
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle, out timeFitness);
            // A fitness time already set on the current row, for example by the scan helper, is
            // kept. Only an unset row takes the time from the most recent log entry for the same
            // article and sub-article.
            if (BCData.Current.TimeFitness == DateTime.MinValue)
            {
                BCData.Current.TimeFitness = timeFitness;
            }
            _barData = GetBCDataDB(BCData.Current.Barcode, true);
            CreateArticleInfoText();
        }


        /// <summary>
        /// Builds the info label and decides whether the current row may be persisted. IsPersist is
        /// cleared first and is set back to true only in the last two branches (over WE quantity,
        /// or normal). An empty article, a packing scan, an item not in the spec, or an over-order
        /// quantity all leave it false, and AddLogRow(ORCVLogRow) then refuses non-packing rows.
        /// </summary>
        public override void CreateArticleInfoText()
        {
            BCData.Current.IsPersist = false;
            ArticleLBText = new FormattedString();
            if (IsArticleEmpty)
            {
                ArticleLBText.Spans.Add(new Span() { Text = "Товар не входит в спецификацию заказа поставщика № ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = ORCVModel.ProcData.DocID, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                AddMarkDataEx();
                ServiceFunc.PlayError();
                return;
            }
            // Packing returns before any quantity check and leaves IsPersist false.
            // AddLogRow(ORCVLogRow) lets packing rows through on their card type instead.
            if (IsPacking)
            {
                ArticleLBText.Spans.Add(new Span() { Text = "ТAPA ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = Color.Maroon, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " " + BCData.Current.ShortName, ForegroundColor = Color.Maroon, FontSize = TextHeight });
                return;
            }
            if (_barData == null)
            {
                ArticleLBText.Spans.Add(new Span() { Text = "Товар ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " " + BCData.Current.ShortName, ForegroundColor = EditColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " не входит в спецификацию заказа поставщика ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = ORCVModel.ProcData.DocID, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                ServiceFunc.PlayError();
                AddMarkDataEx();
                return;
            }
            BCData.Current.IsExceedWE = false;
            // Units this scan would bring the item to. Example: a barcode worth 6 units read
            // twice, with 10 already in the log, gives 6*2+10 = 22. The remaining order allowance
            // is ordered plus deviation minus received, for example 20+0-0 = 20. Since 20 < 22,
            // the first branch fires unless the job disables the order check or the card is
            // packing.
            var qtyPossible = BCData.Current.QuantityBarcode * BCData.Current.QuantityReading + QtyScaned;
            var qtyTotal = _barData.QuantityOR + _barData.QuantityDeviation - _barData.QuantityReceived;
            if (qtyTotal < qtyPossible && _barData.DataType != (int)SmtCardType.Packing && !ProcData.IsNotCheckORQty)
            {
                ArticleLBText.Spans.Add(new Span() { Text = "Количество принимаемого товара ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " " + BCData.Current.ShortName, ForegroundColor = EditColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " больше допустимого (" + qtyTotal.ToString() + ")", ForegroundColor = TextColor, FontSize = TextHeight });
                ServiceFunc.PlayError();
            }
            else if ((!string.IsNullOrEmpty(ProcData.DocWEUIID) && !string.IsNullOrEmpty(ProcData.DocWEUIID)) && _barData.QuantityWE < qtyPossible && _barData.DataType != (int)SmtCardType.Packing)
            {
                ArticleLBText.Spans.Add(new Span() { Text = "Количество принимаемого товара ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " " + BCData.Current.ShortName, ForegroundColor = EditColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " больше количества в документе поставщика (" + _barData.QuantityWE.ToString() + ")", ForegroundColor = ProcData.IsReceiveByWE ? TextColor : Color.DarkOrange, FontSize = TextHeight });
                if (ProcData.IsReceiveByWE)
                {
                    BCData.Current.IsExceedWE = true;
                    ServiceFunc.PlayError();
                }
                else
                {
                    if (!string.IsNullOrEmpty(BCData.Current.SubArticle))
                    {
                        ArticleLBText.Spans.Add(new Span() { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(BCData.Current.SubArticle), ForegroundColor = EditColor, FontSize = TextHeight });
                    }
                    AddMarkDataEx();
                }
                BCData.Current.IsPersist = true;
            }
            else
            {
                ArticleLBText.Spans.Add(new Span() { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = Color.Maroon, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span() { Text = " " + BCData.Current.ShortName, ForegroundColor = Color.Maroon, FontSize = TextHeight });
                if (!string.IsNullOrEmpty(BCData.Current.SubArticle))
                {
                    ArticleLBText.Spans.Add(new Span() { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(BCData.Current.SubArticle), ForegroundColor = EditColor, FontSize = TextHeight });
                }
                AddMarkDataEx();
                BCData.Current.IsPersist = true;
            }
        }
        
        /// <summary>
        /// Fire-and-forget form of the count-based add. When an item lookup is held, the quantity
        /// check may show dialogs, and the row is stamped and saved only if the check reports no
        /// block. Packing scans skip the check. With no lookup and no packing, nothing is done.
        /// </summary>
        public void AddLogRow(int countScan, DateTime validDate)
        {
            if (_barData != null)
            {
                IsExceedQty(countScan, (sndr1, ev1) =>
                {
                    if (ev1)
                    {
                        return;
                    }
                    // The scanned count, fitness date and scan time are written onto the shared
                    // current row only after the check passes. A blocked attempt therefore leaves
                    // the row as it was.
                    BCData.Current.QuantityReading = countScan;
                    BCData.Current.TimeFitness = validDate;
                    BCData.Current.TimeScan = DateTime.Now;
                    AddLogRow(BCData.Current, (sndr, result) => { });
                });
            }
            else if (IsPacking)
            {
                BCData.Current.QuantityReading = countScan;
                BCData.Current.TimeFitness = validDate;
                BCData.Current.TimeScan = DateTime.Now;
                AddLogRow(BCData.Current, (sndr1, result) => { });
            }
        }

        /// <summary>
        /// Same flow as the overload above, but reports the outcome through OnAdd. A block from the
        /// quantity check reports false. Otherwise OnAdd receives whatever AddLogRow(ORCVLogRow)
        /// reports.
        /// </summary>
        public void AddLogRow(int countScan, DateTime validDate, EventHandler<bool> OnAdd)
        {
            if (_barData != null)
            {
                IsExceedQty(countScan, (sndr1, ev1) =>
                {
                    if (ev1)
                    {
                        OnAdd(this, false);
                        return;
                    }
                    BCData.Current.QuantityReading = countScan;
                    BCData.Current.TimeFitness = validDate;
                    BCData.Current.TimeScan = DateTime.Now;
                    AddLogRow(BCData.Current, OnAdd);
                });
            }
            else if (IsPacking)
            {
                BCData.Current.QuantityReading = countScan;
                BCData.Current.TimeFitness = validDate;
                BCData.Current.TimeScan = DateTime.Now;
                AddLogRow(BCData.Current, OnAdd);
            }
        }

        /// <summary>
        /// Recomputes the limits with the count about to be saved rather than the one used when the
        /// label was built. The callback argument means "blocked". An over-order quantity blocks
        /// without asking, unless the job disables the order check. An over-WE quantity asks the
        /// user, and answering No blocks. Unlike CreateArticleInfoText, this WE prompt does not
        /// depend on IsReceiveByWE. Packing cards skip both checks.
        /// </summary>
        private void IsExceedQty(int countScan, EventHandler<bool> result)
        {
            var qtyTotal = _barData.QuantityOR + _barData.QuantityDeviation - _barData.QuantityReceived;
            var qtyPossible = BCData.Current.QuantityBarcode * countScan + QtyScaned;
            if (!ProcData.IsNotCheckORQty && qtyTotal < qtyPossible && _barData.DataType != (int)SmtCardType.Packing)
            {
                QuantityExceedsMsg(_barData.Article, _barData.ShortName, qtyTotal);
                result(this, true);
            }
            else if (!string.IsNullOrEmpty(ORCVModel.ProcData.DocWEUIID) &&
                _barData.QuantityWE < qtyPossible && _barData.DataType != (int)SmtCardType.Packing)
            {
                MessageBox.Show("Количество принимаемого товара " + _barData.Article + " " + _barData.ShortName +
                    " больше количества в документе поставщика (" + _barData.QuantityWE.ToString() + ").\n Добавить товар в журнал?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                    {
                        result(this, ev1 == DialogResult.No);
                    });
            }
            else
            {
                result(this, false);
            }
        }

        /// <summary>
        /// Static so callers outside this model can show the same over-limit message. It only shows
        /// an OK dialog and does not block anything by itself.
        /// </summary>
        public static void QuantityExceedsMsg(string article, string name, decimal qty)
        {
            MessageBox.Show("Количество принимаемого товара " + article + " " + name +
                    " больше допустимого (" + qty.ToString() + ")", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Final gate before the database. The checks run in order: not persistable and not
        /// packing, barcode longer than the allowed length, a marked item without a mark while
        /// marking is enabled, and a mark missing from the WE document. The first three report
        /// false at once. The fourth asks the user and saves only on Yes. OSU items skip both mark
        /// checks.
        /// </summary>
        public void AddLogRow(ORCVLogRow data, EventHandler<bool> OnAdd)
        {
            if (!data.IsPersist && data.CardType != Convert.ToInt32(SmtCardType.Packing))
            {
                MessageBox.Show("Товар не входит в спецификацию заказа и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OnAdd(this, false);
                return;
            }
            if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                MessageBox.Show(string.Format("Товар не будет добавлен! Длина штрихкода {0} больше максимально возможной ({1}).", data.Barcode, MainModel.MAXLEN_BARCODE), 
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OnAdd(this, false);
                return;
            }
            if (data.IsMarked && string.IsNullOrEmpty(data.Mark) && MainActivity.Instance.IsMark && !data.IsOSU)
            {
                MessageBox.Show("Введите марку товара. Для маркированного товара надо сканировать только марку.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                OnAdd(this, false);
                return;
            }
            // The save happens inside the dialog callback, so OnAdd is called after the user
            // answers. The return below stops the method from also saving synchronously.
            if (data.IsMarked && !string.IsNullOrEmpty(data.Mark) && IsNotPersistWE(data.Mark) && !data.IsOSU)
            {
                MessageBox.Show(string.Format("Марка {0} отсутствует в документе поставщика. Продолжать добавление товара?", data.Mark), "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                    {
                        if (ev1 == DialogResult.Yes)
                        {
                            OnAdd(this, AddLogRowDB(data));
                        }
                        else
                        {
                            OnAdd(this, false);
                        }
                    });
                return;
            }
            OnAdd(this, AddLogRowDB(data));
        }

        /// <summary>
        /// The reload flags are set whether or not the save succeeded, so the spec and the log are
        /// re-read after every attempt.
        /// </summary>
        public bool AddLogRowDB(ORCVLogRow data)
        {
            bool res = ORCVModel.AddLogRowDB(ORCVModel.ProcData.GUID, data);
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            IsReloadLog = true;
            return res;
        }

        /// <summary>
        /// True only when marking is enabled, the job has a WE document, that document has at least
        /// one mark in STMarksWE, and none of its marks matches the scanned one. When the document
        /// has no marks, every mark counts as present.
        /// </summary>
        private bool IsNotPersistWE(string mark)
        {
            if (MainActivity.Instance.IsMark && !string.IsNullOrEmpty(ORCVModel.ProcData.DocWEUIID))
            {
            using (var conn = new SQLiteConn(DB.DBPath))
                {
                    if (conn.ExecuteScalar<int>(SqlText.Format(
                        "SELECT COUNT(*) AS markCount FROM STMarksWE WHERE DocID = {0:S}", ORCVModel.ProcData.DocWEUIID)) > 0)
                    {
                        // Both marks are compared as hex text with the hex pairs 1D and E8
                        // removed, and LIKE with a trailing % matches when the scanned mark starts
                        // with a stored mark. Example: stored ABC and scanned ABCXYZ match.
                        var sql = string.Format("SELECT COUNT(*) AS MarkCount FROM STMarksWE WHERE DocID = {0} AND DocType = '{2}' AND " +
                            " REPLACE(REPLACE(HEX({1}),'1D',''),'E8','') LIKE REPLACE(REPLACE(HEX(Mark),'1D',''),'E8','')||'%'", 
                                SafeString.ToSqlString(ORCVModel.ProcData.DocWEUIID), SafeString.ToSqlString(mark), ORCVModel.ProcData.DocWEUIType);
                        return conn.ExecuteScalar<int>(sql) == 0;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Expands a PK document into log rows, one spec line at a time. Each line with marks gets
        /// one row per mark plus, if the marks do not cover the line quantity, one unmarked row for
        /// the rest. Lines without marks become a single row. Each row goes through
        /// AddLogRow(ORCVLogRow) with an empty callback, so its checks and prompts still apply but
        /// the outcome is not collected here.
        /// </summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            foreach (SmtSpecPK spec in doc.Specification)
            {
                var mark = doc.Mark?.Where(x => x.SpecItem == spec.SpecItem);
                if ((mark != null) && (mark.Count() > 0))
                {
                    decimal qtyMark = 0;
                    // All marks of a line are checked before any of them is added. When one is
                    // already in the log, DeletePKDB removes the document and every log row
                    // carrying its ID, including rows added for earlier lines. The method then
                    // stops without processing later lines.
                    foreach (SmtSpecTobaccoPK m in mark)
                    {
                        if (IsMarkAlredyPersist(m.MarkCode))
                        {
                            DeletePKDB(doc.ID);
                            MessageBox.Show(string.Format("Добавление упаковочного листа \"{0}\" невозможно. Упаковочный лист содержит марку \"{1}\" добавленную в журнал ранее!",
                                doc.ID, m.MarkCode), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
                    }
                    foreach (SmtSpecTobaccoPK m in mark)
                    {
                        var data = new ORCVLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty,
                            m.Quantity, decimal.One, DateTime.MinValue, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem,
                            true, m.MarkCode, ORCVModel.MainModel.IsOSU(spec.Article), Convert.ToInt32(SmtCardType.Thing), false);
                        AddLogRow(data, (a, result) => { });
                        qtyMark += m.Quantity;
                    }
                    // Remainder row for the unmarked part of the line. Example: a line of 10 with
                    // marks of 3 and 3 adds an unmarked row of 10-6 = 4. When the marks cover the
                    // whole line or more, no row is added.
                    if (spec.Quantity > qtyMark)
                    {
                        var data = new ORCVLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty,
                            spec.Quantity - qtyMark, decimal.One, DateTime.MinValue, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem,
                            false, string.Empty, false, Convert.ToInt32(SmtCardType.Thing), false);
                        AddLogRow(data, (a, result) => { });
                    }
                }
                else
                {
                    var data = new ORCVLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty,
                        spec.Quantity, decimal.One, DateTime.MinValue, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem,
                        false, string.Empty, false, Convert.ToInt32(SmtCardType.Thing), false);
                    AddLogRow(data, (a, result) => { });
                }
            }
        }

        /// <summary>
        /// Clears the log of every job, not just this one, and deletes the STLogORCV entry in
        /// SQLite's sqlite_sequence table so autoincrement numbering starts over. All PK document
        /// links are removed as well.
        /// </summary>
        public void DeleteLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute("DELETE FROM STLogORCV;");
                conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogORCV';");
                conn.Execute("DELETE FROM STProcDocPK");
            }
		}

		/// <summary>
		/// Removes only this job's log rows and its ORCV PK document links, leaving other jobs
		/// untouched.
		/// </summary>
		public void DeleteORCVLog()
		{
			using (var conn = new SQLiteConn(DB.DBPath))
			{
				conn.Execute(SqlText.Format("DELETE FROM STLogORCV WHERE GUID = {0:S}", ORCVModel.ProcData.GUID));
				conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S}", ORCVModel.ProcData.GUID, "ORCV"));
			}
		}

		/// <summary>
		/// A log row is identified by barcode, scan time and job GUID. Every row matching all three
		/// is deleted, so two rows saved with the same barcode and the same scan time would go
		/// together.
		/// </summary>
		public void DeleteORCVLogRow(string barcode, DateTime data)
		{
			using (var conn = new SQLiteConn(DB.DBPath))
			{
				var s = SqlText.Format("DELETE FROM STLogORCV WHERE BarCode = {0:S} AND DateScan = {1:T} AND GUID = {2:S}", barcode, data, ORCVModel.ProcData.GUID);
				conn.Execute(s);
			}
		}

        /// <summary>
        /// Unlinks one PK document from this job and deletes all log rows created from it.
        /// AddPKLogDB relies on this to undo a partly added document.
        /// </summary>
        public override void DeletePKDB(string docPK)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.Execute(SqlText.Format("DELETE FROM STProcDocPK WHERE ProcID = {0:S} and ProcType = {1:S} and ID = {2:S}", ORCVModel.ProcData.GUID, "ORCV", docPK));
                conn.Execute(SqlText.Format("DELETE FROM STLogORCV WHERE DocPK = {0:S} AND GUID = {1:S}", docPK, ORCVModel.ProcData.GUID));
            }
        }

		/// <summary>
		/// Uses the same barcode, scan time and GUID key as DeleteORCVLogRow. Only the scanned
		/// quantity and fitness date change.
		/// </summary>
		public void UpdateORCVLogRow(string barcode, DateTime timeScan, decimal quantity, DateTime timeFitness)
		{
			using (var conn = new SQLiteConn(DB.DBPath))
			{
				var s = SqlText.Format("UPDATE STLogORCV SET QuantityScan = {0:U}, TimeFitness = {1:T} WHERE BarCode = {2:S} AND DateScan = {3:T} AND GUID = {4:S}", 
				                       quantity,
				                       timeFitness, 
				                       barcode, 
				                       timeScan,
				                       ORCVModel.ProcData.GUID);
				conn.Execute(s);
			}
		}

        /// <summary>
        /// Returns units already logged in this job for the item and outputs the fitness time of
        /// the newest log entry for the same article and sub-article. An empty barcode returns 0
        /// with the minimum date and opens no connection.
        /// </summary>
        public decimal GetQtyScanned(string barcode, string article, string subArticle, out DateTime fitnessTime)
        {
            fitnessTime = DateTime.MinValue;
            if (string.IsNullOrEmpty(barcode))
            {
                return 0;
            }
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The fitness time comes from the row whose scan time is the latest for that
                // article and sub-article pair. The query does not filter by job GUID.
                string sql = SqlText.Format("SELECT L.TimeFitness AS TimeFitness FROM STLogORCV L WHERE " +
                    " L.Article = {0:S} AND L.SubArticle = {1:S} AND DateScan =  " +
                    "(SELECT MAX(L1.dateScan) FROM STLogORCV L1 WHERE L1.Article = L.Article AND " +
                     " L1.SubArticle = L.SubArticle) ", article, subArticle);
                var strTimeFitness = conn.ExecuteScalar<string>(sql);
                fitnessTime = SafeString.SqlDateFromStr(strTimeFitness);
                // The sum key is chosen by what is known. With no article, the sum is by barcode.
                // With a sub-article, it is by article and sub-article. Otherwise it is by article
                // alone. A null barcode quantity counts as 1. Example: two rows with barcode
                // quantity 6 scanned twice give 6*2+6*2 = 24.
                if (string.IsNullOrEmpty(article))
                {
                    sql = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan " +
                        "FROM STLogORCV WHERE BarCode = {0:S} AND GUID = {1:S};", barcode, ORCVModel.ProcData.GUID);
                }
                else if (!string.IsNullOrEmpty(subArticle))
                {
                    sql = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan " +
                        "FROM STLogORCV WHERE Article = {0:S} AND SubArticle = {1:S} AND GUID = {2:S};", article, subArticle, ORCVModel.ProcData.GUID);
                }
                else
                {
                    sql = SqlText.Format("SELECT SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0) AS QuantityScan " +
                           "FROM STLogORCV WHERE Article = {0:S} AND GUID = {1:S};", article, ORCVModel.ProcData.GUID);
                }
                // Any failure while reading the sum, for example a result the converter cannot
                // turn into a decimal, is reported as zero already scanned.
                try
                {
                    return conn.ExecuteScalar<decimal>(sql);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        private int FindInLogORCV(int startRow, string findStr, string typeFind, int maxLoadCount)
        {
            return -1;
        }

        public int FindInLogORCV(string findStr, string typeFind, int curRowNum, int maxRowsNum, int maxLoadCount)
        {
            var startRow = curRowNum + 1;
            do
            {
                var rIndex = FindInLogORCV(startRow, findStr, typeFind, maxLoadCount);
                if (rIndex > -1)
                {
                    return rIndex;
                }
                startRow = startRow + maxLoadCount;
            } while (startRow < maxRowsNum);
            startRow = 0;
            do
            {
                var rIndex = FindInLogORCV(startRow, findStr, typeFind, maxLoadCount);
                if (rIndex > -1)
                {
                    return rIndex;
                }
                startRow = startRow + maxLoadCount;
            } while (startRow < curRowNum);
            return -1;
        }

        /// <summary>
        /// Clears IsReloadLog because the log is being re-read now. AddLogRowDB sets it again after
        /// each save.
        /// </summary>
        public List<ORCVLogRow> GetLogRows()
        {
            IsReloadLog = false;
            return ORCVModel.GetLog(ORCVModel.ProcData.GUID, false);
        }
        /// <summary>
        /// The WE flag passed to the spec query is true only when the job has a supplier document
        /// ID.
        /// </summary>
        public List<ORCVSpecRow> GetSpec()
        {
            bool isWE = !string.IsNullOrEmpty(ORCVModel.ProcData.DocWEUIID);
            return ORCVModel.GetSpecDB(ORCVModel.ProcData.GUID, isWE);
        }

		/// <summary>
		/// Returns the same timestamp it stored as the job end time, so the caller can show exactly
		/// the stored value.
		/// </summary>
		public DateTime CloseProc()
		{
			DateTime res = DateTime.Now;
			using (var conn = new SQLiteConn(DB.DBPath))
			{
				conn.Execute(SqlText.Format("UPDATE STJobORCV SET EndTime = {0:T} WHERE GUID = {1:S}", res, ORCVModel.ProcData.GUID));
			}
			return res;
		}
        /// <summary>
        /// Looks the scanned code up in up to three UNION parts. The first takes order spec rows
        /// for the job's document or any order linked to the job, or packing cards. The second
        /// takes packing cards with zero quantities. The third, when the order check is off, takes
        /// articles found in the job's supplier documents but absent from its order spec. The first
        /// row after sorting by barcode descending wins. When nothing matches, the code is retried
        /// as an article.
        /// </summary>
        public SmtBarCodeDataORCV GetBCDataDB(string barcodeOrArticle, Smt_ORCVJob procData, bool isNotRegistry)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Price is the highest price and QuantityWE the summed quantity for the article
                // across the supplier documents linked to this job. Document rows are matched by
                // joining ID and DocType into one string on both sides. The IFNULL calls make both
                // 0 when there are no such rows.
                string sql = SqlText.Format("SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, " +
                    " C.ShortName, S.Quantity as QuantityOR,S.QuantityDeviation, S.QuantityReceived, S.MaxPrice, S.WithDue, C.DataType,  " +
                    " (SELECT IFNULL(MAX(P.Price), 0) " +
                        " FROM STDocBaseSpec P, STDocSupplyORCV D " +
                        " WHERE P.Article = SU.Article " +
                            " AND D.ID || D.DocType = P.DocID || P.DocType " +
                            " AND D.GUID = {2:S}) Price, " +
                    " IFNULL((SELECT Sum(P.Quantity) " +
                        " FROM STDocBaseSpec P, STDocSupplyORCV D " +
                        " WHERE P.Article = SU.Article " +
                            " AND D.ID || D.DocType = P.DocID || P.DocType " +
                            " AND D.GUID = {2:S}),0) QuantityWE, " +
                    " C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                    " FROM STStoreUnits SU, STCard C, STSpecORCV S " +
                        " WHERE C.Article = SU.Article AND ((S.Article = C.Article " +
                        " and (S.ID = {0:S} OR S.ID IN (SELECT ID FROM STOrderORCV WHERE GUID = {2:S}))) OR C.DataType = {1:U}) " +
                        " and " + MainModel.CreateBarcodeWhereOrder(barcodeOrArticle),
                    procData.DocID, Convert.ToInt32(SmtCardType.Packing), procData.GUID);
                sql += SqlText.Format(" UNION SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, C.ShortName, 0 as QuantityOR,0 as QuantityDeviation, " +
                    " 0 as QuantityReceived,0 as MaxPrice, 0 as WithDue, C.DataType, 0 as Price, " +
                    " 0 as QuantityWE, C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                    " FROM STStoreUnits SU, STCard C " +
                    " WHERE C.Article = SU.Article AND C.DataType = {0:U} " +
                    " and " + MainModel.CreateBarcodeWhereOrder(barcodeOrArticle), Convert.ToInt32(SmtCardType.Packing));
                //Если разрешено принимать больше заказанного, то добавливет товар в топливо не связанный с заказом
                if(ORCVModel.ProcData.IsNotCheckORQty)
                {
                    sql += SqlText.Format(" UNION SELECT SU.BarCode, SU.Article, SU.SubArticle, SU.Quantity, C.ShortName, 0 as QuantityOR,0 as QuantityDeviation, " +
                        " 0 as QuantityReceived,0 as MaxPrice, 0 as WithDue, C.DataType,  " +
                        " (SELECT IFNULL(MAX(P.Price), 0) FROM STDocBaseSpec P, STDocBase DB, STDocSupplyORCV D WHERE P.Article = C.Article AND D.ID || D.DocType = P.DocID || P.DocType AND D.GUID = {0:S}) Price, " +
                        " IFNULL((SELECT Sum(P.Quantity) FROM STDocBaseSpec P, STDocSupplyORCV D WHERE P.Article = C.Article AND D.ID || D.DocType = P.DocID || P.DocType AND D.GUID = {0:S}), 0) QuantityWE, " +
                        " C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                        " FROM STStoreUnits SU, STCard C, STDocBaseSpec S WHERE " +
                        " C.Article = SU.Article AND S.article not in (select article from STSpecORCV S where S.ID = {1:S} OR S.ID IN (Select ID from STOrderORCV where guid = {0:S})) and  " + 
                        "S.DociD || S.DocType in (Select ID || DocType from STDocSupplyORCV where GUID = {0:S}) AND C.Article = S.Article and " 
                        + MainModel.CreateBarcodeWhereOrder(barcodeOrArticle), procData.GUID, procData.DocID );
                }
                sql += " ORDER BY SU.BarCode DESC";
                List<SmtBarCodeDataORCV> res = conn.Query<SmtBarCodeDataORCV>(sql);
                // Fallback when the code matched no barcode: an exact article match first, and
                // then, only if the caller allows it, a case-insensitive article match.
                if (res == null || res.Count == 0)
                {
                    var rec = GetBCDataDB(conn, barcodeOrArticle, procData, false);
                    if (rec == null && isNotRegistry)
                    {
                        return GetBCDataDB(conn, barcodeOrArticle, procData, true);
                    }
                    return rec;
                }
                else
                {
                    return res[0];
                }
            }
        }

        /// <summary>
        /// Article-based twin of the barcode lookup, with the same three UNION parts. Barcode and
        /// sub-article are empty and the unit quantity is 1. In case-insensitive mode, an UPPER
        /// function is registered on the connection before the query uses it, and the argument is
        /// upper-cased in C#.
        /// </summary>
        private SmtBarCodeDataORCV GetBCDataDB(SQLiteConn conn, string article, Smt_ORCVJob procData, bool isNotRegistry)
        {
            string addWhere = SqlText.Format(" C.Article = {0:S} ", article);
            if (isNotRegistry)
            {
                MainModel.AddUpperFunction(conn);
                addWhere = SqlText.Format("  UPPER(C.Article) = {0:S} ", article.ToUpper());
            }

            string sql = SqlText.Format("SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle, 1 AS Quantity, " +
                " C.ShortName, S.Quantity as QuantityOR,S.QuantityDeviation, S.QuantityReceived, S.MaxPrice, S.WithDue, C.DataType, " +
                " (SELECT IFNULL(MAX(P.Price), 0) FROM STDocBaseSpec P, STDocBase DB, STDocSupplyORCV D WHERE P.Article = C.Article AND D.ID || D.DocType = P.DocID || P.DocType AND D.GUID = {1:S}) Price, " +
                " IFNULL((SELECT Sum(P.Quantity) FROM STDocBaseSpec P, STDocSupplyORCV D WHERE P.Article = C.Article AND D.ID || D.DocType = P.DocID || P.DocType AND D.GUID = {1:S}), 0) QuantityWE, " +
                " C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                " FROM STCard C, STSpecORCV S WHERE S.Article = C.Article and (S.ID = {0:S} OR S.ID IN " +
                   " (SELECT ID FROM STOrderORCV WHERE GUID = {1:S})) and " 
                + addWhere, procData.DocID, procData.GUID);
            sql += SqlText.Format(" UNION SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle, 1 AS Quantity, C.ShortName, 0 as QuantityOR, 0 as QuantityDeviation, " +
                " 0 as QuantityReceived,0 as MaxPrice, 0 as WithDue, C.DataType, 0 as Price, " +
                " 0 as QuantityWE, C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                " FROM STCard C  WHERE C.DataType = {0:U} and " +
                addWhere, Convert.ToInt32(SmtCardType.Packing));
            if (ORCVModel.ProcData.IsNotCheckORQty)
            {
                sql += SqlText.Format(" UNION SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle, 1 AS Quantity, C.ShortName, 0 as QuantityOR,0 as QuantityDeviation, " +
                    " 0 as QuantityReceived,0 as MaxPrice, 0 as WithDue, C.DataType,  " +
                    " (SELECT IFNULL(MAX(P.Price), 0) FROM STDocBaseSpec P, STDocBase DB, STDocSupplyORCV D WHERE P.Article = C.Article AND D.ID || D.DocType = P.DocID || P.DocType AND D.GUID = {0:S}) Price, " +
                    " IFNULL((SELECT Sum(P.Quantity) FROM STDocBaseSpec P, STDocSupplyORCV D WHERE P.Article = C.Article AND D.ID || D.DocType = P.DocID || P.DocType AND D.GUID = {0:S}), 0) QuantityWE, " +
                    " C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU " +
                    " FROM STCard C, STDocBaseSpec S WHERE S.article not in (select article from STSpecORCV S where S.ID = {1:S}  OR S.ID IN(Select ID from STOrderORCV where guid = {0:S})) and  " + 
                    "S.DociD || S.DocType in (Select ID || DocType from STDocSupplyORCV where GUID = {0:S}) AND C.Article = S.Article and " +
                    addWhere,
                        procData.GUID, procData.DocID);
            }

            // A missing or empty result becomes null, which callers treat as "not in the spec".
            List<SmtBarCodeDataORCV> res = conn.Query<SmtBarCodeDataORCV>(sql);
            if (res == null || res.Count == 0)
            {
                return null;
            }
            else
            {
                return res[0];
            }
        }

        /// <summary>
        /// Receives a scalar query value as text and parses it on demand. An empty or unparseable
        /// value becomes 0 instead of throwing.
        /// </summary>
        class StrDecVal
        {
            public string Val { get; set; }
            public decimal DecVal
            {
                get
                {
                    if (string.IsNullOrEmpty(Val))
                    {
                        return 0;
                    }
                    decimal res;
                    if (ServiceFunc.TryParseDecimal(Val, out res))
                    {
                        return res;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Highest price of the article across the supplier documents linked to the given job GUID,
        /// or 0 when no row comes back.
        /// </summary>
        public decimal GetWEUIPrice(string guid, string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = SqlText.Format("SELECT IFNULL(max(SP.Price),0) " +
                    " FROM STDocBaseSpec SP, STDocSupplyORCV D WHERE D.GUID = {0:S} AND D.ID || D.DocType = SP.DocID || SP.DocType " +
                    " AND SP.Article = {1:S}", guid, article);
                List<StrDecVal> res = conn.Query<StrDecVal>(sql);
                if (res == null || res.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return res[0].DecVal;
                }
            }
        }

		/// <summary>
		/// The optional flag defaults to an exact-case article fallback. AnalyzeArticleData passes
		/// true to allow a case-insensitive fallback as well.
		/// </summary>
		public SmtBarCodeDataORCV GetBCDataDB(string barcode, bool isNotRegistry = false)
		{
            return GetBCDataDB(barcode, ORCVModel.ProcData, isNotRegistry);
        }

        public int GeCountLogRow()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                return conn.ExecuteScalar<int>(SqlText.Format("SELECT COUNT(*) AS countRows FROM STLogORCV WHERE GUID = {0:S};",
                    ORCVModel.ProcData.GUID));
            }
        }

        /// <summary>
        /// Writes the supplier document header onto the job row. A negative docSum is stored as an
        /// empty string rather than a number, for example -1 gives DocSum = ''. A zero or positive
        /// sum is written as a number.
        /// </summary>
        public void SetWEData(string guid, string docSupplID, DateTime createDate, decimal docSum, string supplierInvoice)
        {
            using (var conn = new SQLiteConn(MainModel.DB.DBPath))
            {
                string sql = SqlText.Format("UPDATE STJobORCV SET DocSupplID = {0:S}, SupplierInvoice = {1:S}, DocCreateDate = {2:T}",
                    docSupplID, supplierInvoice, createDate);
                sql += ", DocSum = ";
                if (docSum >= 0)
                {
                    sql += SqlText.Format("{0:N}", Convert.ToDecimal(docSum));
                }
                else
                {
                    sql += "''";
                }
                sql += SqlText.Format(" WHERE GUID = {0:S}", guid);
                conn.Execute(sql);
            }
        }
        /// <summary>
        /// Validates a whole PK document before it is added. Each line's article must be in the job
        /// spec, must fit the remaining order allowance unless the job disables that check, and,
        /// when the job receives by WE, must fit the WE quantity. The first failure shows a
        /// message, reports false and stops the loop. True is reported only after every line
        /// passes. A document with no lines is rejected.
        /// </summary>
        public override void CheckPK(SmtDocPK docPK, EventHandler<bool> onCheckPK)
        {
            List<ORCVSpecRow> spec = GetSpec();
            if (docPK.Specification != null && docPK.Specification.Length > 0)
            {
                bool isCheckPass = true;
                foreach (SmtSpecPK spPK in docPK.Specification)
                {
                    if (isCheckPass)
                    {
                        var curSpecRow = spec.Where(x => x.Article == spPK.Article);
                        if (curSpecRow == null || curSpecRow.Count() == 0)
                        {
                            isCheckPass = false;
                            string articleStr = "Артикул " + string.Format("{0} ", spPK.Article);
                            var curCard = MainModel.GetCardDataDB(spPK.Article);
                            if (curCard != null)
                            {
                                articleStr = "Товар " + string.Format("{0} {1} ", spPK.Article, curCard.ShortName);
                            }
                            MessageBox.Show(string.Format("Ошибка добавления упаковочного листа {0} в процесс. {1} не входит в спецификацию заказа поставщика", 
                                docPK.ID, articleStr), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            onCheckPK(this, false);
                            break;
                        }
                        else
                        {
                            var firstSpecRow = curSpecRow.ElementAt(0);
                            // Only the first spec row for the article is used. Example: ordered
                            // 20, deviation 2, received 5 give an allowance of 17. With 10 already
                            // scanned and 8 on the line, 18 > 17, so the document is rejected.
                            decimal qtyPossible = firstSpecRow.QuantityScan + spPK.Quantity;
                            var qtyTotal = firstSpecRow.Quantity + firstSpecRow.QuantityDeviation - firstSpecRow.QuantityReceived;
                            if (qtyTotal < qtyPossible && !ProcData.IsNotCheckORQty)
                            {
                                isCheckPass = false;
                                string articleStr = string.Format("{0}", spPK.Article);
                                var curCard = MainModel.GetCardDataDB(spPK.Article);
                                if (curCard != null)
                                {
                                    articleStr = string.Format("{0} {1}", spPK.Article, curCard.ShortName);
                                }
                                MessageBox.Show(string.Format("Ошибка добавления упаковочного листа {0} в процесс." +
                                    " Количество принимаемого товара {1} больше допустимого ({2}).",
                                    docPK.ID, articleStr, qtyTotal), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                onCheckPK(this, false);
                                break;
                            }
                            else if (!string.IsNullOrEmpty(ProcData.DocWEUIID) && ProcData.IsReceiveByWE &&
                                firstSpecRow.QuantityWE < qtyPossible)
                            {
                                isCheckPass = false;
                                string articleStr = string.Format("{0}", spPK.Article);
                                var curCard = MainModel.GetCardDataDB(spPK.Article);
                                if (curCard != null)
                                {
                                    articleStr = string.Format("{0} {1}", spPK.Article, curCard.ShortName);
                                }
                                MessageBox.Show(string.Format("Ошибка добавления упаковочного листа {0} в процесс." +
                                    " Количество принимаемого товара {1} больше количества в документе поставщика ({2}).",
                                    docPK.ID, articleStr, firstSpecRow.QuantityWE), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                onCheckPK(this, false);
                                break;
                            }
                        }
                    }
                }
                if (isCheckPass)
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

        /// <summary>
        /// Exact match within this job after the same hex stripping as IsNotPersistWE, with no
        /// prefix matching. AddPKLogDB uses it to refuse a document whose mark is already logged.
        /// </summary>
        public override bool IsMarkAlredyPersist(string mark)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = string.Format("SELECT COUNT(*) AS MarkCount FROM STLogORCV WHERE GUID = {0} AND REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX({1}),'1D',''),'E8','')",
                    SafeString.ToSqlString(ORCVModel.ProcData.GUID), SafeString.ToSqlString(mark));
                return conn.ExecuteScalar<int>(sql) > 0;
            }
        }

        /// <summary>
        /// Lists the orders linked to this job that contain the article, each with its ordered
        /// quantity, largest quantity first.
        /// </summary>
        public List<Smt_ORQty> GetOrdersNum(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = SqlText.Format("SELECT O.ID, S.Quantity  from STSpecORCV S, STOrderORCV O where S.ID = O.ID and S.article = {0:S} and O.GUID = {1:S} order by S.Quantity desc",
                    article, ORCVModel.ProcData.GUID);
                return conn.Query<Smt_ORQty>(sql);
            }
        }
    }
}
