using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Scanner;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Working model of an alcohol count: the scan data (ALCCBCData), the log STLogALCC with the marks
    /// counted, and what the pages show of it (the alcohol codes, the supplier order).
    /// </summary>
    public class ALCCProcModel
    {
        public ALCCModel ALCCModel { get; private set; }

        public ALCCBCData BCData { get; private set; }

        public MainModel MainModel { get { return ALCCModel.MainModel; } }

        public Smt_ALCCJob ProcData { get { return ALCCModel.ProcData; } }

        string DBPath { get { return ALCCModel.DB.DBPath; } }

        public string UTMAddress { get; private set; }
        public string UTMPort { get; private set; }

        public ALCCProcModel(ALCCModel model)
        {
            ALCCModel = model;
            BCData = new ALCCBCData(this);
            UserSettings.GetUTM(out string address, out string port);
            UTMAddress = address;
            UTMPort = port;
        }

        #region Коды

        /// <summary>A product code: an EAN or weight barcode, or (isDigits) a code of digits only.</summary>
        public bool IsCodeEAN(string barcode, SMBarcodeType type, bool isDigits)
        {
            if (type == SMBarcodeType.EAN8 || type == SMBarcodeType.EAN13 || type == SMBarcodeType.Weight || type == SMBarcodeType.WeightUser)
                return true;
            return isDigits && type == SMBarcodeType.Normal && barcode.All(char.IsDigit);
        }

        /// <summary>An excise mark (PDF417 or new 150-character mark) or a box code; the PDF417 mark gives its alcohol code.</summary>
        public bool IsAlcoMarksCode(string barcode, out string alcCode, out SMBarcodeType type)
        {
            alcCode = String.Empty;
            if (!BarcodeRecognizer.IsAlcohol(barcode, out type, MainModel.AdditionalTypesWeightBC) || type == SMBarcodeType.EgaisMarkSer)
                return false;
            if (type == SMBarcodeType.EgaisPdf417)
                alcCode = BarcodeRecognizer.GetAlcCodePdf417(barcode);
            return true;
        }

        public SMBarcodeType ClassifyBarcode(string barcode)
        {
            return new BarcodeRecognizer().ClassifyBarcode(barcode, MainModel.BarcodeWeigthPrefixs, MainModel.AdditionalTypesWeightBC);
        }

        #endregion

        #region Товары и алкокоды

        public string GetAlcCodeByArticle(string article)
        {
            using (var conn = new SQLiteConn(DBPath))
                return SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT AlcCode FROM STEgaisArticles WHERE Article = ? LIMIT 1", article));
        }

        /// <summary>Goods registered for the alcohol code: their articles, and a line of text each for a message.</summary>
        public string GetGoodsData(string alcCode, out List<string> articles)
        {
            var goods = GetArticlesByAlccode(alcCode);
            articles = goods.Select(g => g.Article).ToList();
            return String.Join("\n", goods.Select(g => $"{g.Article} {g.ShortName}"));
        }

        public List<Smt_BarCodeDataALCC> GetArticlesByAlccode(string alcCode)
        {
            using (var conn = new SQLiteConn(DBPath))
                return conn.Query<Smt_BarCodeDataALCC>("SELECT E.Article, '' AS SubArticle, IFNULL(C.ShortName,'') AS ShortName FROM STEgaisArticles E " +
                    "LEFT JOIN STCard C ON C.Article = E.Article AND C.SubArticle = '' WHERE E.AlcCode = ? ORDER BY E.Article", alcCode);
        }

        /// <summary>
        /// The goods of the supplier order by barcode (or by article when given), with the ordered, allowed,
        /// received quantities and the quantity of the supplier's waybill; null when the order lacks them.
        /// </summary>
        public Smt_BarCodeDataALCC GetBCDataDB(string barcode, string article, string orID, string weID)
        {
            using (var conn = new SQLiteConn(DBPath))
            {
                if (String.IsNullOrEmpty(article))
                    article = conn.ExecuteScalar<string>("SELECT Article FROM STStoreUnits WHERE BarCode = ?", barcode);
                if (String.IsNullOrEmpty(article))
                    return null;
                return conn.Query<Smt_BarCodeDataALCC>("SELECT S.Article, '' AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                    "S.Quantity AS QuantityOR, S.QuantityDeviation, S.QuantityReceived, " +
                    "IFNULL((SELECT SUM(P.Quantity) FROM STDocBaseSpec P WHERE P.DocID = ? AND P.Article = S.Article),0) AS QuantityWE " +
                    "FROM STSpecALCCOR S LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = '' WHERE S.ID = ? AND S.Article = ?",
                    weID ?? String.Empty, orID, article).FirstOrDefault();
            }
        }

        /// <summary>The marks of a box in the waybill.</summary>
        public List<Smt_SpecF2TTN> GetBoxMarks(string boxNum)
        {
            if (ProcData.TTNSpec == null)
                return new List<Smt_SpecF2TTN>();
            return ProcData.TTNSpec.SelectMany(s => s.Marks).Where(m => m.BoxNum == boxNum).ToList();
        }

        #endregion

        #region Журнал

        public bool IsPersistPDF417(string markCode)
        {
            using (var conn = new SQLiteConn(DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogALCC WHERE GUID = ? AND MarkCode = ?", ProcData.GUID, markCode) > 0;
        }

        public void AddLogRow(ALCCLogRow row)
        {
            AddLogRow(row, row.CodePDF417, row.AlcCode, String.Empty);
        }

        /// <summary>A box is logged as its marks from the waybill, each with the box number.</summary>
        public void AddLogRowByBox(ALCCLogRow row, string boxNum)
        {
            foreach (var mark in GetBoxMarks(boxNum))
                AddLogRow(row, mark.MarkCode, mark.AlcCode, boxNum);
        }

        void AddLogRow(ALCCLogRow row, string markCode, string alcCode, string boxNum)
        {
            using (var conn = new SQLiteConn(DBPath))
                conn.Execute("INSERT INTO STLogALCC (JobID, GUID, BarCode, Article, SubArticle, QuantityBarCode, QuantityScan, DateScan, MarkCode, AlcCode, QRCode, UTMResult, IsPack, BoxNum) " +
                    "values (?,?,?,?,?,1,1,?,?,?,?,?,?,?)", ProcData.JobID, ProcData.GUID, SafeString.AvoidNull(row.Barcode), SafeString.AvoidNull(row.Article),
                    SafeString.AvoidNull(row.SubArticle), DateTime.Now, markCode, SafeString.AvoidNull(alcCode), SafeString.AvoidNull(row.QRCode),
                    SafeString.AvoidNull(row.UTMResult), String.IsNullOrEmpty(boxNum) ? 0 : 1, boxNum);
        }

        public int GetCounMarksByBoxNumLog(string boxNum)
        {
            using (var conn = new SQLiteConn(DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogALCC WHERE GUID = ? AND BoxNum = ?", ProcData.GUID, boxNum);
        }

        /// <summary>Whether a mark of the box is in the log already.</summary>
        public bool FindAnyMarks(string boxNum)
        {
            var marks = GetBoxMarks(boxNum).Select(m => m.MarkCode).ToList();
            using (var conn = new SQLiteConn(DBPath))
                return conn.QueryScalars<string>("SELECT MarkCode FROM STLogALCC WHERE GUID = ?", ProcData.GUID).Any(marks.Contains);
        }

        /// <summary>
        /// Logged units of a waybill line: quantityPack those whose mark the line does not list (batch goods),
        /// quantityStockTake those whose mark it lists.
        /// </summary>
        public void GetQtyAlcCodeLog(Smt_SpecTTN spec, out int quantityPack, out int quantityStockTake)
        {
            List<LogMark> rows;
            using (var conn = new SQLiteConn(DBPath))
                rows = conn.Query<LogMark>("SELECT MarkCode, AlcCode FROM STLogALCC WHERE GUID = ?", ProcData.GUID);
            quantityStockTake = rows.Count(r => spec.IsContainMark(r.MarkCode));
            quantityPack = rows.Count(r => !spec.IsContainMark(r.MarkCode) && r.AlcCode == spec.AlcCode && !String.IsNullOrEmpty(r.AlcCode));
        }

        public decimal GetCountArticleLog(string article)
        {
            using (var conn = new SQLiteConn(DBPath))
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogALCC WHERE GUID = ? AND Article = ?", ProcData.GUID, article);
        }

        public void DeleteALCCLogRow(string barcode, DateTime timeScan, string markCode)
        {
            using (var conn = new SQLiteConn(DBPath))
                conn.Execute("DELETE FROM STLogALCC WHERE GUID = ? AND BarCode = ? AND DateScan = ? AND MarkCode = ?", ProcData.GUID,
                    SafeString.AvoidNull(barcode), timeScan, SafeString.AvoidNull(markCode));
        }

        public void DeleteLog()
        {
            using (var conn = new SQLiteConn(DBPath))
                conn.Execute("DELETE FROM STLogALCC WHERE GUID = ?", ProcData.GUID);
        }

        /// <summary>Log rows, newest first; by an order with the article's counted, ordered and received quantities.</summary>
        public List<ALCCLogRow> GetLogBD()
        {
            List<ALCCLogRow> rows;
            using (var conn = new SQLiteConn(DBPath))
                rows = conn.Query<ALCCLogRow>("SELECT L.BarCode AS Barcode, IFNULL(L.Article,'') AS Article, IFNULL(L.SubArticle,'') AS SubArticle, " +
                    "IFNULL(C.ShortName,'') AS ShortName, L.DateScan AS TimeScan, L.MarkCode AS CodePDF417, IFNULL(L.AlcCode,'') AS AlcCode, " +
                    "IFNULL(L.QRCode,'') AS QRCode, IFNULL(L.UTMResult,'') AS UTMResult, L.IsPack, 1 AS IsPersist, 1 AS QuantityBarcode, 1 AS QuantityReading, " +
                    "(SELECT COUNT(*) FROM STLogALCC A WHERE A.GUID = L.GUID AND A.Article = L.Article) AS QuantityLog, " +
                    "IFNULL(S.Quantity,0) AS QuantityDocOR, IFNULL(S.QuantityReceived,0) AS QuantityReceivedOR, IFNULL(S.QuantityDeviation,0) AS QuantityQuantityDeviationOR " +
                    "FROM STLogALCC L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' " +
                    "LEFT JOIN STSpecALCCOR S ON S.ID = ? AND S.Article = L.Article WHERE L.GUID = ? ORDER BY L.ID DESC", ProcData.ORID ?? String.Empty, ProcData.GUID);
            foreach (var row in rows)
                row.IsByOR = ProcData.IsByOR;
            return rows;
        }

        /// <summary>All marks counted; maxALC those with an alcohol code, maxUnknown those of no known article.</summary>
        public int GetAllLogArticles(out int maxALC, out int maxUnknown)
        {
            using (var conn = new SQLiteConn(DBPath))
            {
                maxALC = conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogALCC WHERE GUID = ? AND IFNULL(AlcCode,'') <> ''", ProcData.GUID);
                maxUnknown = conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogALCC WHERE GUID = ? AND IFNULL(Article,'') = ''", ProcData.GUID);
                return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogALCC WHERE GUID = ?", ProcData.GUID);
            }
        }

        #endregion

        #region Спецификации

        /// <summary>
        /// The alcohol codes counted and those of the waybill: how many were counted in all and by single
        /// marks, and how many units and marks the waybill holds.
        /// </summary>
        public List<ALCCSpecRow> GetSpecBD()
        {
            List<LogMark> log;
            using (var conn = new SQLiteConn(DBPath))
                log = conn.Query<LogMark>("SELECT MarkCode, IFNULL(AlcCode,'') AS AlcCode, IsPack FROM STLogALCC WHERE GUID = ?", ProcData.GUID);
            var rows = new List<ALCCSpecRow>();
            foreach (var spec in ProcData.TTNSpec ?? new List<Smt_SpecTTN>())
            {
                var counted = log.Where(l => l.AlcCode == spec.AlcCode || spec.IsContainMark(l.MarkCode)).ToList();
                rows.Add(new ALCCSpecRow { AlcCode = spec.AlcCode, AlcName = spec.AlcName, CountTTN = Convert.ToInt32(spec.Quantity),
                    CountTTNPDF = spec.Marks.Count, AlcCount = counted.Count, UnitCount = counted.Count(l => !l.IsPack), IsByTTN = true });
                log.RemoveAll(counted.Contains);
            }
            foreach (var group in log.GroupBy(l => l.AlcCode))
            {
                string name = group.Key == String.Empty ? "Без алкокода" : String.Join(", ", GetArticlesByAlccode(group.Key).Select(g => g.ShortName));
                rows.Add(new ALCCSpecRow { AlcCode = group.Key, AlcName = name, AlcCount = group.Count(), UnitCount = group.Count(l => !l.IsPack) });
            }
            return rows;
        }

        /// <summary>The lines of the supplier order with the quantity counted of each article.</summary>
        public List<ALCCORRow> GetORSpecBD()
        {
            using (var conn = new SQLiteConn(DBPath))
                return conn.Query<ALCCORRow>("SELECT S.Article, IFNULL(C.ShortName,'') AS ShortName, S.Quantity, S.QuantityDeviation, S.QuantityReceived, " +
                    "(SELECT COUNT(*) FROM STLogALCC L WHERE L.GUID = ? AND L.Article = S.Article) AS QuantityScan, " +
                    "IFNULL((SELECT SUM(P.Quantity) FROM STDocBaseSpec P WHERE P.DocID = ? AND P.Article = S.Article),0) AS QuantityWE " +
                    "FROM STSpecALCCOR S LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = '' WHERE S.ID = ?",
                    ProcData.GUID, ProcData.WEID ?? String.Empty, ProcData.ORID);
        }

        #endregion

        /// <summary>Код марки и алкокод строки журнала</summary>
        class LogMark
        {
            public string MarkCode { get; set; }
            public string AlcCode { get; set; }
            public bool IsPack { get; set; }
        }
    }
}
