/*
 * Handles each scan of a transfer shipping job against the requisition stored locally. A scan goes
 * through IWTOBCData; AnalyzeArticleData then fills the current row with the requisition quantity
 * and builds the article text, which marks the row persisted only for goods of the requisition.
 * AddLogRow refuses anything else and writes STLogIWTO rows keyed by the job's GUID. Packing lists
 * are checked against the requisition lines before their rows go in, and GetSpec and GetQtyScanned
 * read the log back in units. The database methods use the job in IWTOModel.ProcData, so it must
 * be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.IWTO
{
    /// <summary>
    /// Transfer shipping at work: the scan checked against the requisition, the log STLogIWTO of
    /// the job, its packing lists and the requisition's lines with what is scanned.
    /// </summary>
    public class IWTOProcModel : PROCProcModel
    {
        /// <summary>
        /// Requisition data of the current goods, set by AnalyzeArticleData. Null means the goods
        /// are not in the requisition, which CreateArticleInfoText and AddLogRow(int) both rely on.
        /// </summary>
        SmtBarCodeData _barData;

        IWTOBCData BCData => _bcData as IWTOBCData;

        /// <summary>Количество товара в складском требовании</summary>
        public string QtyDoc { get => ServiceFunc.ToQuantityStr(BCData.Current.QuantityDoc); }

        public IWTOModel IWTOModel { get; set; }

        public IWTOProcPageLog LogPage { get; set; }

        public Smt_IWTOJob ProcData { get => IWTOModel.ProcData; }

        public override bool IsMove => true;

        public IWTOProcModel(IWTOModel model, IWTOProcPageLog logPage) : base(model, logPage)
        {
            IWTOModel = model;
            LogPage = logPage;
            _bcData = new IWTOBCData(this);
        }

        public void OnScan(string bCode, int qtyScan, EventHandler<Tuple<bool, string>> onGetBcData)
        {
            BCData.OnScan(bCode, qtyScan, onGetBcData);
        }

        public void AnalyzeArticleData()
        {
            // Order matters: QuantityDoc must be set from _barData before the text is built. With
            // no article no lookup is made and QuantityDoc becomes 0.
            QtyScaned = GetQtyScanned(BCData.Current.Barcode, BCData.Current.Article, BCData.Current.SubArticle);
            _barData = IsArticleEmpty ? null : GetBCDataDB(BCData.Current.Barcode, true);
            BCData.Current.QuantityDoc = _barData == null ? 0 : _barData.QuantityDoc;
            CreateArticleInfoText();
        }

        /// <summary>Only goods of the requisition may be shipped; anything else is shown in red and refused.</summary>
        public override void CreateArticleInfoText()
        {
            // IsPersist starts false, so every early return leaves the row refused; it turns true
            // only at the end, for goods with a requisition quantity.
            BCData.Current.IsPersist = false;
            ArticleLBText = new FormattedString();
            // Without an article, only the refusal and the document number are shown; with an
            // article outside the requisition, its code and name come first. The error sound plays
            // in both cases.
            if (IsArticleEmpty || _barData == null)
            {
                if (!IsArticleEmpty)
                {
                    ArticleLBText.Spans.Add(new Span { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                    ArticleLBText.Spans.Add(new Span { Text = " " + BCData.Current.ShortName + " ", ForegroundColor = EditColor, FontSize = TextHeight });
                }
                ArticleLBText.Spans.Add(new Span { Text = "Товар не входит в складское требование № ", ForegroundColor = TextColor, FontSize = TextHeight });
                ArticleLBText.Spans.Add(new Span { Text = ProcData.DocID, FontAttributes = FontAttributes.Bold, ForegroundColor = EditColor, FontSize = TextHeight });
                AddMarkData();
                ServiceFunc.PlayError();
                return;
            }
            ArticleLBText.Spans.Add(new Span { Text = BCData.Current.Article, FontAttributes = FontAttributes.Bold, ForegroundColor = Color.Maroon, FontSize = TextHeight });
            ArticleLBText.Spans.Add(new Span { Text = " " + BCData.Current.ShortName, ForegroundColor = Color.Maroon, FontSize = TextHeight });
            if (!string.IsNullOrEmpty(BCData.Current.SubArticle))
                ArticleLBText.Spans.Add(new Span { Text = "\nСвойство: " + ServiceFunc.FormatSubArticleString(BCData.Current.SubArticle), ForegroundColor = EditColor, FontSize = TextHeight });
            AddMarkData();
            BCData.Current.IsPersist = true;
        }

        /// <summary>The current scan, read countScan times, into the log.</summary>
        public bool AddLogRow(int countScan)
        {
            // Without requisition data, the row keeps its own reading and time and the checks of
            // the other overload decide; otherwise countScan replaces the reading.
            if (_barData == null)
                return AddLogRow(BCData.Current);
            BCData.Current.QuantityReading = countScan;
            BCData.Current.TimeScan = DateTime.Now;
            return AddLogRow(BCData.Current);
        }

        public bool AddLogRow(IWTOLogRow data)
        {
            // Checks run in this order, and each refusal shows a message and returns false without
            // touching the database: not persisted, barcode longer than MAXLEN_BARCODE, or a
            // marked item without a mark while mark movement is on and the goods are neither OSU
            // nor remainder-without-mark.
            if (!data.IsPersist)
            {
                MessageBox.Show("Товар не входит в складское требование и не будет добавлен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (data.Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                MessageBox.Show($"Товар не будет добавлен! Длина штрихкода {data.Barcode} больше максимально возможной (50).", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (data.IsMarked && string.IsNullOrEmpty(data.Mark) && MainActivity.Instance.IsMarkMoving && !data.IsOSU && !data.IsNonMarkRemain)
            {
                MessageBox.Show("Введите марку товара. Для маркированного товара надо сканировать только марку.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            try
            {
                // TimeScan is reset to the insert time. Together with barcode and GUID, it is the
                // key that DeleteIWTOLogRow and UpdateIWTOLogRow use to find the row.
                data.TimeScan = DateTime.Now;
                using (var conn = new SQLiteConn(DB.DBPath))
                    conn.Execute("INSERT INTO STLogIWTO (JobID, GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, DocPK, IdPK, MarkCode) values (?,?,?,?,?,?,?,?,?,?,?)",
                        ProcData.JobID, ProcData.GUID, data.Barcode, data.Article, data.SubArticle, data.QuantityBarcode, data.QuantityReading, data.TimeScan, data.DocPK, data.IdPK, data.Mark);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка добавления записи в журнал процесса:\r\n" + ex.Message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // After a write, the parent dialog is told to reload the requisition lines and the log
            // is flagged stale; GetLogRows clears the flag.
            LogPage.ParentDlg.IsNeedReloadSpec = true;
            IsReloadLog = true;
            return true;
        }

        /// <summary>Each line of a packing list, marked lines one row a mark and the rest unmarked.</summary>
        public override void AddPKLogDB(SmtDocPK doc)
        {
            foreach (SmtSpecPK spec in doc.Specification)
            {
                // Marks belong to a line by SpecItem, and a packing list without marks gives each
                // line an empty list.
                var marks = doc.Mark?.Where(x => x.SpecItem == spec.SpecItem).ToList() ?? new List<SmtSpecTobaccoPK>();
                var persisted = marks.FirstOrDefault(m => IsMarkAlredyPersist(m.MarkCode));
                // One mark already in the log stops the whole list: DeletePKDB removes its
                // packing-list record and every log row carrying this list's ID, including those
                // added for earlier lines.
                if (persisted != null)
                {
                    DeletePKDB(doc.ID);
                    MessageBox.Show($"Добавление упаковочного листа \"{doc.ID}\" невозможно. Упаковочный лист содержит марку \"{persisted.MarkCode}\" добавленную в журнал ранее!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                foreach (var mark in marks)
                    AddLogRow(new IWTOLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, mark.Quantity, 1, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, true, mark.MarkCode, MainModel.IsOSU(spec.Article), false));
                // The unmarked rest is what the line holds beyond its marks. A line of 10 with
                // three marks of 1 adds three marked rows and one row of 7; a fully marked line
                // adds no rest row.
                decimal rest = spec.Quantity - marks.Sum(m => m.Quantity);
                if (rest > 0)
                    AddLogRow(new IWTOLogRow(1, string.Empty, spec.Article, string.Empty, string.Empty, rest, 1, DateTime.Now, true, false, 1, doc.ID, spec.DisplayItem, false, string.Empty, false, false));
            }
        }

        /// <summary>Every line of the packing list must be in the requisition.</summary>
        public override void CheckPK(SmtDocPK docPK, EventHandler<bool> onCheckPK)
        {
            // The callback runs once: false for an empty list or for a line outside the
            // requisition, true otherwise.
            if (docPK.Specification == null || docPK.Specification.Length == 0)
            {
                MessageBox.Show("Отсутствуют записи в спецификации упаковочного листа", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                onCheckPK(this, false);
                return;
            }
            List<IWTOSpecRow> spec = GetSpec();
            // Only the first line whose article is missing from the requisition is reported, by
            // its card name when the card is known.
            SmtSpecPK missing = docPK.Specification.FirstOrDefault(p => !spec.Any(s => s.Article == p.Article));
            if (missing != null)
            {
                CardData cd = MainModel.GetCardDataDB(missing.Article);
                string msg = cd != null ? $"Товар {missing.Article} {cd.ShortName}" : $"Артикул {missing.Article}";
                MessageBox.Show($"Ошибка добавления упаковочного листа {docPK.ID} в процесс. {msg} не входит в складское требование", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                onCheckPK(this, false);
                return;
            }
            onCheckPK(this, true);
        }

        public void DeleteIWTOLog()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Clears the job's log and packing lists but keeps the job and its requisition
                // lines.
                conn.Execute("DELETE FROM STLogIWTO WHERE GUID = ?", ProcData.GUID);
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'IWTO'", ProcData.GUID);
            }
        }

        public void DeleteIWTOLogRow(string barcode, DateTime timeScan)
        {
            // Rows are matched by barcode and scan time within the job, so every row sharing both
            // is deleted.
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("DELETE FROM STLogIWTO WHERE BarCode = ? AND DateScan = ? AND GUID = ?", barcode, timeScan, ProcData.GUID);
        }

        public override void DeletePKDB(string docPK)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The list's record and all log rows carrying its ID are deleted together.
                conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'IWTO' AND ID = ?", ProcData.GUID, docPK);
                conn.Execute("DELETE FROM STLogIWTO WHERE DocPK = ? AND GUID = ?", docPK, ProcData.GUID);
            }
        }

        public void UpdateIWTOLogRow(string barcode, DateTime timeScan, decimal quantity)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STLogIWTO SET QuantityScan = ? WHERE BarCode = ? AND DateScan = ? AND GUID = ?", quantity, barcode, timeScan, ProcData.GUID);
        }

        /// <summary>What the job's log holds of an article (or of a barcode, without an article), in units.</summary>
        public override decimal GetQtyScanned(string barcode, string article, string subArticle)
        {
            // Units are the barcode's pack size times the reading, with a missing pack size
            // counting as 1: rows (2, 3) and (null, 1) give 7. An empty barcode gives 0 at once.
            if (string.IsNullOrEmpty(barcode))
                return 0;
            string sql = "SELECT IFNULL(SUM(IFNULL(QuantityBarCode,1.0)*QuantityScan*1.0),0) FROM STLogIWTO WHERE GUID = ? AND ";
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Without an article the sum is taken by barcode; without a sub-article it covers
                // the article in every sub-article; otherwise both must match.
                if (string.IsNullOrEmpty(article))
                    return conn.ExecuteScalar<decimal>(sql + "BarCode = ?", ProcData.GUID, barcode);
                if (string.IsNullOrEmpty(subArticle))
                    return conn.ExecuteScalar<decimal>(sql + "Article = ?", ProcData.GUID, article);
                return conn.ExecuteScalar<decimal>(sql + "Article = ? AND SubArticle = ?", ProcData.GUID, article, subArticle);
            }
        }

        public List<IWTOLogRow> GetLogRows()
        {
            // The stale flag is cleared before the read, and rows come newest first.
            IsReloadLog = false;
            return IWTOModel.GetLog(ProcData.GUID, false);
        }

        /// <summary>Lines of the requisition with what the job scanned and what was shipped before.</summary>
        public List<IWTOSpecRow> GetSpec()
        {
            // QuantityScan sums log units per article across all sub-articles, and the 1.0 factors
            // keep the arithmetic in reals. Lines without a card get an empty name and zero flags.
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.Query<IWTOSpecRow>("SELECT S.DisplayItem AS NumRow, S.DisplayItem, S.Article, IFNULL(C.ShortName,'') AS ShortName, 1.0*S.Quantity AS Quantity, " +
                    "1.0*IFNULL(S.QuantityShipped,0) AS QuantityShiped, " +
                    "IFNULL((SELECT SUM(IFNULL(L.QuantityBarCode,1.0)*L.QuantityScan*1.0) FROM STLogIWTO L WHERE L.GUID = D.GUID AND L.Article = S.Article),0) AS QuantityScan, " +
                    "IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsAlcohol,0) AS IsAlcohol, IFNULL(C.IsOSU,0) AS IsOSU, IFNULL(C.DataType,0) AS CardType " +
                    "FROM STDocIWTO D JOIN STSpecIWTO S ON S.ID = D.ID LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = '' " +
                    "WHERE D.GUID = ? ORDER BY S.DisplayItem", ProcData.GUID);
        }

        public DateTime CloseProc()
        {
            // The same time is written to STJobIWTO and returned to the caller.
            var dtEnd = DateTime.Now;
            using (var conn = new SQLiteConn(DB.DBPath))
                conn.Execute("UPDATE STJobIWTO SET EndTime = ? WHERE GUID = ?", dtEnd, ProcData.GUID);
            return dtEnd;
        }

        /// <summary>
        /// The goods of a barcode (or article) in the requisition, with the quantity required;
        /// isNotRegistry also finds the article in another case. Null when they are not in it.
        /// </summary>
        public SmtBarCodeData GetBCDataDB(string barcodeOrArticle, bool isNotRegistry)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The placeholders {0} to {2} are filled per lookup: barcode, sub-article and pack
                // size from store units, or empty values and pack size 1 when found by article.
                // QuantityDoc sums the requisition quantity of the card's article.
                string select = "SELECT {0} AS BarCode, C.Article, {1} AS SubArticle, {2} AS Quantity, C.ShortName, " +
                    "(SELECT SUM(S.Quantity) FROM STSpecIWTO S WHERE S.ID = ? AND S.Article = C.Article) AS QuantityDoc, " +
                    "C.MasurementId, C.IsMarked, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU, C.IsAlcohol FROM STCard C ";
                var list = conn.Query<SmtBarCodeData>(string.Format(select, "SU.BarCode", "SU.SubArticle", "SU.Quantity") +
                    "JOIN STStoreUnits SU ON SU.Article = C.Article WHERE SU.BarCode = ?", ProcData.DocID, barcodeOrArticle);
                // Lookups run from most to least exact: barcode in store units, then article as
                // typed, then, with isNotRegistry, the article compared in upper case after
                // MainModel.AddUpperFunction on this connection.
                if (list.Count == 0)
                    list = conn.Query<SmtBarCodeData>(string.Format(select, "''", "''", "1") + "WHERE C.Article = ?", ProcData.DocID, barcodeOrArticle);
                if (list.Count == 0 && isNotRegistry)
                {
                    MainModel.AddUpperFunction(conn);
                    list = conn.Query<SmtBarCodeData>(string.Format(select, "''", "''", "1") + "WHERE UPPER(C.Article) = ?", ProcData.DocID, barcodeOrArticle.ToUpper());
                }
                // Goods with no positive requisition quantity are skipped, so null means not in
                // the requisition even when the card exists.
                return list.FirstOrDefault(b => b.QuantityDoc > 0);
            }
        }

        public int GeCountLogRow()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogIWTO WHERE GUID = ?", ProcData.GUID);
        }

        public override bool IsMarkAlredyPersist(string mark)
        {
            // Marks are compared as hex text with the codes 1D and E8 removed on both sides, so
            // two marks that differ only by those codes count as the same.
            using (var conn = new SQLiteConn(DB.DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogIWTO WHERE GUID = ? AND REPLACE(REPLACE(HEX(MarkCode),'1D',''),'E8','') = REPLACE(REPLACE(HEX(?),'1D',''),'E8','')",
                    ProcData.GUID, mark) > 0;
        }
    }
}
