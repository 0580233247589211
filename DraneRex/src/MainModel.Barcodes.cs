/*
 * Handles barcodes for the main model: it pulls the weight-barcode prefix settings from the server
 * into the local SQLite tables STBarDef and STSysInfo, loads barcode lists from the server page by
 * page with progress reporting, finds goods in the local tables by barcode or article, and fetches
 * one goods card by barcode, saving the parts of the answer that each typeBO supplies. The prefix
 * list and the four flag array are shared instance state. GetWeigthBarCodeSRV only rewrites the
 * tables, and GetWeightBCPrefsBD must run afterwards to reload that state into memory. IsWeight,
 * GetBCArticleKey, GetArticleByBarcode and CreateBarcodeWhereOrder all read that state, so their
 * results follow whatever was last reloaded. Server calls go through TerminalNetConnector, and the
 * card fetch runs inside ModalWorker after TryConnectServer has reported a connection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DraneRex.DataBase;
using DraneRex.Objects;
using DraneRex.Scanner;
using DraneRex.Server;
using DraneRex.Core;
using DraneRex.WIWO;
using DraneRex.Messinger;
using DraneRex.Dialogs;
using DraneRex.RALLEMEX;

namespace DraneRex
{
    // Главный модуль приложения
    public partial class MainModel
    {
        #region Свойства класса

        // Функция вызова события сообщения
        public void ReadMessage(SmtMessageIn mess)
        {
            // The null-conditional call drops the message silently when no handler is subscribed,
            // and passes this model as the sender.
            EventMessInHandler?.Invoke(this, mess);
        }
        #endregion

        #region Префикса штрих-кодов весового товара
        /// <summary>
        /// Returns whatever list GetWeightBCPrefsBD last assigned. That method replaces the list
        /// rather than filling it, so a caller holding an older reference keeps the old prefixes.
        /// </summary>
        public List<SmtBCParam> BarcodeWeigthPrefixs
        {
            get
            {
                return _barcodeWeigthPrefixs;
            }
        }
        /// <summary>
        /// The four flags are created lazily as false, false, false, true. GetWeightBCPrefsBD maps
        /// them to Weight18, Weight20, WeightNoPrefix and EgaisBox. The same array instance is
        /// updated in place, so BarcodeRecognizer calls and CreateBarcodeWhereOrder see later
        /// reloads.
        /// </summary>
        public bool[] AdditionalTypesWeightBC
        {
            get
            {
                if (_additionalTypesWeightBC == null)
                {
                    _additionalTypesWeightBC = new bool[] { false, false, false, true };
                }
                return _additionalTypesWeightBC;
            }
        }
        /// <summary>
        /// Overload for callers that need only the tab-separated prefix string and not the paired
        /// lengths.
        /// </summary>
        private string GetWeightBarCodeSRV(string typeBO)
        {
            string barCodeLength;

            return GetWeigthBarCodeSRV(typeBO, out barCodeLength);
        }
        /// <summary>
        /// Calls GetWeigthPrefix on the server and expects a tab-separated prefix string, a
        /// tab-separated length string and a flag array. It then replaces STBarDef and the four
        /// STSysInfo flag rows and returns the raw prefix string. The in-memory prefixes and flags
        /// are left untouched here.
        /// </summary>
        private string GetWeigthBarCodeSRV(string typeBO, out string bcLength)
        {
            string barCode = string.Empty;
            bcLength = string.Empty;
            // These are the same defaults as AdditionalTypesWeightBC, and they are written to the
            // table whenever the server returns no flag array or a short one.
            bool[] additionalTypesBC = new bool[] { false, false, false, true };

            // With no DB, nothing is asked or written and the method returns an empty string with
            // an empty length.
            if (DB != null)
            {
                Type[] args = new Type[] { typeof(string), typeof(string), typeof(bool[]) };
                // The args array gives the expected types of the three returned values, in order:
                // prefixes, lengths and flags.
                object[] vals = TerminalNetConnector.ExecuteBO(typeBO, "GetWeigthPrefix", args);
                if (vals != null)
                {
                    if (vals[0] != null)
                        barCode = Convert.ToString(vals[0]);
                    if (vals.Length > 1 && vals[1] != null)
                        bcLength = Convert.ToString(vals[1]);
                    if (vals.Length > 2 && vals[2] != null)
                    {
                        bool[] booArr = vals[2] as bool[];
                        if (booArr != null)
                        {
                            // Flags are copied only from an array of at least four entries. A
                            // shorter array is ignored as a whole and the defaults remain. Entries
                            // past the fourth are ignored.
                            if (booArr.Length >= 4)
                            {
                                additionalTypesBC[0] = booArr[0];
                                additionalTypesBC[1] = booArr[1];
                                additionalTypesBC[2] = booArr[2];
                                additionalTypesBC[3] = booArr[3];
                            }
                        }
                    }
                }
                // The tables are rewritten even when the server returned null. In that case
                // STBarDef ends up empty and the default flags are stored.
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {

                    conn.Execute(@"DELETE FROM STSysInfo where paramName in ('Weight18','Weight20','WeightNoPrefix','EgaisBox');");
                    // Prefixes and lengths are parallel lists paired by position. For example,
                    // "22\t23" with "13\t13" gives the rows (22, 13) and (23, 13). An empty string
                    // splits into one empty token, which produces no row.
                    string[] str = barCode.Split('\t');

                    string[] str1 = bcLength.Split('\t');

                    // STBarDef is fully replaced, not merged, so any prefix the server no longer
                    // sends disappears.
                    conn.Execute("DELETE FROM STBarDef;");
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (str1.Length >= i + 1 && !String.IsNullOrEmpty(str1[i]))
                        {
                            Int32.Parse(str1[i]);
                        }
                        // A row needs both a non-empty prefix and a non-empty length at the same
                        // index. With "22\t\t24" and "13\t13", only (22, 13) is stored: the second
                        // prefix is blank and the third has no length.
                        if (!String.IsNullOrEmpty(str[i]) && str1.Length >= i + 1 && !String.IsNullOrEmpty(str1[i]))
                        {
                            conn.Execute(@"INSERT INTO STBarDef (Prefix, Len) values (?, ?);",
                                        str[i], str1[i]);
                        }
                    }
                    // Flags are stored as the text 0 or 1, and GetWeightBCPrefsBD compares the
                    // value against "1" when reading it back.
                    conn.Execute(string.Format(@"INSERT INTO STSysInfo (paramName, paramValue) values ('Weight18','{0}');",
                        (additionalTypesBC[0] ? 1 : 0)));
                    conn.Execute(string.Format(@"INSERT INTO STSysInfo (paramName, paramValue) values ('Weight20','{0}');",
                        (additionalTypesBC[1] ? 1 : 0)));
                    conn.Execute(string.Format(@"INSERT INTO STSysInfo (paramName, paramValue) values ('WeightNoPrefix','{0}');",
                        (additionalTypesBC[2] ? 1 : 0)));
                    conn.Execute(string.Format(@"INSERT INTO STSysInfo (paramName, paramValue) values ('EgaisBox','{0}');",
                        (additionalTypesBC[3] ? 1 : 0)));
                }
            }

            return barCode;
        }
        /// <summary>
        /// Wraps the prefix download for a modal worker. It reports 0 of 1, runs the download and
        /// reports 1 of 1, with a 500 ms ev.Sleep after each report. The whole step therefore takes
        /// at least a second beyond the server call. The returned prefix string is discarded, so
        /// only the table rewrite remains.
        /// </summary>
        public void GetWeightBarCodeSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            progress.Operation = "Чтение префикса весового штрихкода";
            progress.CurValue = 0;
            progress.MaxValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            GetWeightBarCodeSRV(typeBO);

            progress.MaxValue = 1;
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
        }
        #endregion

        #region Работа с штрих-кодами

        /// <summary>
        /// Reports the count step as 0 and then 1 against whatever MaxValue the caller left in
        /// progress, with a 500 ms pause after each report, and returns the server's count.
        /// </summary>
        private int GetCountBarCodesSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params Object[] arguments)
        {
            progress.Operation = "Чтение количества штрихкодов";
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            int barCodesCount = GetCountBarCodesSrv(typeBO, arguments);

            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            return barCodesCount;
        }
        /// <summary>
        /// Picks the transport by typeBO and server version. OrderZBO uses ExecuteLongBO when
        /// IsValidZentemexVersion("1.45", 3) passes. The nine listed BO names use ExecuteLongBO
        /// from version "1.52" and ExecuteBO below it. Every other typeBO uses ExecuteBO.
        /// </summary>
        private int GetCountBarCodesSrv(string typeBO, object[] inputValues)
        {
            int count = 0;

            Type[] args = new Type[] { typeof(int) };
            Object[] vals = null;
            if (typeBO == "OrderZBO" && IsValidZentemexVersion("1.45", 3))
            {
                vals = TerminalNetConnector.ExecuteLongBO(typeBO, "GetBarCodesCount", args, inputValues);
            }
            else
            {
                if (typeBO == "InventoryBO" || typeBO == "AlcoholCountingBO"
                    || typeBO == "DiscountBO" || typeBO == "GoodsHelpBO"
                    || typeBO == "MarkBO" || typeBO == "PriceControlBO"
                    || typeBO == "WaysInWaysOutBO" || typeBO == "HallControlBO"
                    || typeBO == "OperInventoryBO")
                {
                    if (IsValidZentemexVersion("1.52"))
                    {
                        vals = TerminalNetConnector.ExecuteLongBO(typeBO, "GetBarCodesCount", args, inputValues);
                    }
                    else
                        vals = TerminalNetConnector.ExecuteBO(typeBO, "GetBarCodesCount", args, inputValues);
                }
                else
                    vals = TerminalNetConnector.ExecuteBO(typeBO, "GetBarCodesCount", args, inputValues);
            }

            // A null first value means no count came back, and a BaseException is raised instead
            // of returning zero.
            if (vals[0] != null)
            {
                count = Convert.ToInt32(vals[0]);
            }
            else
                throw new BaseException("Ошибка получения количества штриховых кодов товара с сервера");

            return count;
        }
        /// <summary>
        /// Loads barcodes in pages. It first asks for the count. When the count is zero or less,
        /// nothing is read and nothing is cleared, even when isClearBeforeLoad is set. Otherwise
        /// ReadBarCodesFirst, called with the caller's arguments, returns a completion flag and the
        /// first page. ReadBarCodesNext, called with no arguments, is then repeated until the flag
        /// is true. Only the first page honours isClearBeforeLoad, and later pages are always
        /// appended.
        /// </summary>
        public void GetBarCodesSRV<TArgument, TResult>(string typeBO, bool isClearBeforeLoad, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params Object[] arguments)
        {
            int barCodesCount;

            barCodesCount = GetCountBarCodesSRV(typeBO, ev, progress, arguments);

            if (barCodesCount > 0)
            {
                progress.Operation = "Чтение штрихкодов";
                progress.CurValue = 0;
                // MaxValue becomes the server count so the progress bar spans all pages. CurValue
                // restarts at 0 after the count step left it at 1.
                progress.MaxValue = barCodesCount;
                ev.ReportProgress(progress);

                Type[] args = new Type[] { typeof(bool), typeof(SmtBarCodeRecord1[]) };
                Object[] vals = TerminalNetConnector.ExecuteBO(typeBO, "ReadBarCodesFirst", args, arguments);
                if (vals[0] != null)
                {
                    // The first page is saved before the completion flag is read, so a single-page
                    // result is stored. A null flag raises a BaseException and saves nothing.
                    SaveBarcodesToDB(typeBO, ev, progress, vals[1], isClearBeforeLoad);
                }
                else
                    throw new BaseException("Ошибка получения штрихкодов с сервера");

                // When the first answer already reports completion, ReadBarCodesNext is never
                // called.
                bool isCompleted = Convert.ToBoolean(vals[0]);
                while (!isCompleted)
                {
                    vals = TerminalNetConnector.ExecuteBO(typeBO, "ReadBarCodesNext", args);
                    if (vals[0] != null)
                    {
                        isCompleted = Convert.ToBoolean(vals[0]);
                        SaveBarcodesToDB(typeBO, ev, progress, vals[1], false);
                    }
                    else
                        throw new BaseException("Ошибка получения штрихкодов с сервера");
                }
            }
        }

        /// <summary>
        /// GoodsHelpBO loads append to the barcodes already stored, and every other typeBO clears
        /// them before the first page is saved.
        /// </summary>
        public void GetBarCodesSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params Object[] arguments)
        {
            bool isClearBeforeLoad = true;

            if (typeBO == "GoodsHelpBO")
            {
                isClearBeforeLoad = false;
            }

            GetBarCodesSRV(typeBO, isClearBeforeLoad, ev, progress, arguments);
        }
        /// <summary>
        /// Each page passes through ev.Interrogate before anything is written, and is then saved
        /// through SaveBarcodesBD. Progress grows by the page size but never passes MaxValue. For
        /// example, with MaxValue 1000, CurValue 900 and a 250-row page, the result is 1000, not
        /// 1150.
        /// </summary>
        private void SaveBarcodesToDB<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, object arguments, bool isClear)
        {
            ev.Interrogate();
            SmtBarCodeRecord1[] rows = arguments as SmtBarCodeRecord1[];
            SaveBarcodesBD(rows, isClear);

            progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + rows.Length);
            ev.ReportProgress(progress);
        }
        /// <summary>
        /// Reloads the shared state from the tables that GetWeigthBarCodeSRV writes. The prefix
        /// list is replaced by all STBarDef rows. Each flag in the shared array becomes true only
        /// when its STSysInfo value is exactly "1", and any other value leaves it false. This
        /// overwrites the default true of the fourth flag as well.
        /// </summary>
        public List<SmtBCParam> GetWeightBCPrefsBD()
        {
            using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
            {
                _barcodeWeigthPrefixs = conn.Query<SmtBCParam>("SELECT * FROM STBarDef");
                string strVal;

                strVal = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT paramValue FROM STSysInfo WHERE paramName = 'Weight18'"));
                AdditionalTypesWeightBC[0] = strVal == "1";
                strVal = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT paramValue FROM STSysInfo WHERE paramName = 'Weight20'"));
                AdditionalTypesWeightBC[1] = strVal == "1";
                strVal = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT paramValue FROM STSysInfo WHERE paramName = 'WeightNoPrefix'"));
                AdditionalTypesWeightBC[2] = strVal == "1";
                strVal = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT paramValue FROM STSysInfo WHERE paramName = 'EgaisBox'"));
                AdditionalTypesWeightBC[3] = strVal == "1";
            }
            return _barcodeWeigthPrefixs;
        }
        /// <summary>
        /// Lookup that tries the exact article as its only fallback.
        /// </summary>
        public SmtBarCodeData GetBCDataDB(string barcodeOrArticle)
        {
            return GetBCDataDB(barcodeOrArticle, false);
        }
        /// <summary>
        /// Search order: barcode rows in STStoreUnits joined to STCard, then an exact article match
        /// in STCard, then, only when isNotRegistry is set, a case-insensitive article match. Any
        /// exception returns null, so a null result means either that nothing was found or that the
        /// lookup failed.
        /// </summary>
        public SmtBarCodeData GetBCDataDB(string barcodeOrArticle, bool isNotRegistry)
        {
            try
            {

                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    // The join condition is in the WHERE clause, and the barcode condition from
                    // CreateBarcodeWhereOrder is appended after AND. IFNULL gives defaults:
                    // remains 0, MasurementId -1, and the marketing price, weight, show level and
                    // matrix flags 0.
                    string sql = @"SELECT SU.BarCode AS BarCode, SU.Article AS Article, SU.SubArticle AS SubArticle,
                            SU.Quantity AS Quantity, C.Price AS Price, C.ShortName AS ShortName, IFNULL(C.RemainStart,0) AS RemainStart, 
                            IFNULL(C.RemainCurrent,0) AS RemainCurrent, IFNULL(C.MasurementId,-1) AS MasurementId, C.Measurement, 
                            IFNULL(C.IsMarketingPrice,0) AS IsMarketingPrice, C.IsMarked, C.Country, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU, IFNULL(C.IsWeight,0) as IsWeight,
                            IFNULL(C.ShowLevel,0) AS ShowLevel, IFNULL(C.IsInMatrix,0) AS IsInMatrix, C.IsAlcohol FROM STStoreUnits SU 
                            INNER JOIN STCard C 
                            WHERE C.Article = SU.Article AND " +
                         CreateBarcodeWhereOrder(barcodeOrArticle);

                    var barCodeData = conn.Query<SmtBarCodeData>(sql);

                    if (barCodeData == null || barCodeData.Count == 0)
                    {
                        //  Поиск по артикулу
                        var barCodeData1 = GetBCDataDB(conn, barcodeOrArticle);
                        // The case-insensitive search runs only when the exact article search
                        // found nothing.
                        if (barCodeData1 == null & isNotRegistry)
                        {
                            return GetBCDataDB(conn, barcodeOrArticle, true);
                        }
                        return barCodeData1;
                    }
                    // When several barcode rows match, for example the full code and its trimmed
                    // weight form, the first row the query returns is used. The query has no ORDER
                    // BY.
                    return barCodeData[0];
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Exact article match on an open connection, with no case folding.
        /// </summary>
        private SmtBarCodeData GetBCDataDB(SQLiteConn conn, string article)
        {
            return GetBCDataDB(conn, article, false);
        }
        /// <summary>
        /// Builds a card-only record with an empty BarCode and SubArticle and a Quantity of 1,
        /// because no STStoreUnits row is involved. It returns null when no card matches.
        /// </summary>
        private SmtBarCodeData GetBCDataDB(SQLiteConn conn, string article, bool isNotRegistry)
        {
            string sql = @"SELECT '' AS BarCode, C.Article AS Article, '' AS SubArticle,
                            1 AS Quantity, C.Price AS Price,C.ShortName AS ShortName, 
                            IFNULL(C.RemainStart,0) AS RemainStart, 
                            IFNULL(C.RemainCurrent,0) AS RemainCurrent, IFNULL(C.MasurementId,-1) AS MasurementId, 
                            C.Measurement,IFNULL(C.IsMarketingPrice,0) AS IsMarketingPrice, C.IsMarked, C.Country, C.IsNonMarkRemain, C.CodeTNVED, C.IsOSU,IFNULL(C.IsWeight,0) as IsWeight, 
                            IFNULL(C.ShowLevel,0) AS ShowLevel, IFNULL(C.IsInMatrix,0) AS IsInMatrix, C.IsAlcohol FROM STCard C WHERE ";
            // The article goes into the SQL through SqlText.Format with the S placeholder rather
            // than by plain concatenation.
            string sqlArt = SqlText.Format(@" C.Article = {0:S}; ", article);

            // In the case-insensitive path, UPPER is first registered on this connection through
            // AddUpperFunction. The stored article and the uppercased input are then compared, so
            // "ab12" matches a stored "Ab12".
            if (isNotRegistry)
            {
                AddUpperFunction(conn);
                sqlArt = SqlText.Format(@"  UPPER(C.Article) = {0:S}; ", article.ToUpper());
            }
            sql += sqlArt;
            var barCodeData = conn.Query<SmtBarCodeData>(sql);
            if (barCodeData == null || barCodeData.Count == 0)
            {
                return null;
            }
            return barCodeData[0];
        }

        /// <summary>
        /// Builds a parenthesised OR condition. The full code is always included. The first 13, 8
        /// and 7 characters are added only when the code is longer than that and flag 0, 1 or 2 is
        /// set. For example, "2212345012345678" with flags 0 and 2 set gives the full code OR
        /// '2212345012345' OR '2212345'. A code of 7 characters or fewer yields only the exact
        /// match.
        /// </summary>
        public string CreateBarcodeWhereOrder(string barcode)
        {
            string barcodeWeight = barcode;
            string shortBarcode = barcode;
            string shortBarcode_7 = barcode;

            if (barcode.Length > 13)
                barcodeWeight = barcode.Substring(0, 13);

            if (barcode.Length > 8)
                shortBarcode = barcode.Substring(0, 8);

            if (barcode.Length > 7)
                shortBarcode_7 = barcode.Substring(0, 7);

            // Single quotes are doubled so the code can sit inside a SQL string literal. The same
            // is done for each trimmed variant.
            string where = string.Format("(SU.BarCode ='{0}'", barcode.Replace("'", "''"));

            // Comparing with the full code skips the variant when no trimming happened, which
            // avoids a duplicate clause for codes of exactly 13, 8 or 7 characters.
            if (barcodeWeight != barcode && AdditionalTypesWeightBC[0])
            {
                where += string.Format(" OR SU.BarCode = '{0}'", barcodeWeight.Replace("'", "''"));
            }
            if (shortBarcode != barcode && AdditionalTypesWeightBC[1])
            {
                where += String.Format(" OR SU.BarCode = '{0}'", shortBarcode.Replace("'", "''"));
            }
            if (shortBarcode_7 != barcode && AdditionalTypesWeightBC[2])
            {
                where += String.Format(" OR SU.BarCode = '{0}'", shortBarcode_7.Replace("'", "''"));
            }
            where += ") ";
            // The trailing space after the closing parenthesis lets the caller append more SQL
            // directly.
            return where;
        }

        /// <summary>
        /// Recognition is by pattern only, using a fresh BarcodeRecognizer with the cached prefixes
        /// and flags. Its answer depends on GetWeightBCPrefsBD having loaded them.
        /// </summary>
        public bool IsWeight(string barcode)
        {
            return new BarcodeRecognizer().IsWeight(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC);
        }
        /// <summary>
        /// When the pattern check fails and isWithCheckBD is set, the code counts as weight if its
        /// first STStoreUnits row has a Quantity of exactly zero. A missing row or a non-zero
        /// quantity gives false.
        /// </summary>
        public bool IsWeight(string barcode, bool isWithCheckBD)
        {
            if ((new BarcodeRecognizer().IsWeight(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC)))
            {
                return true;
            }
            if (isWithCheckBD)
            {
                using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                {
                    string sql = SqlText.Format("SELECT Quantity FROM STStoreUnits WHERE Barcode = {0:S}; ", barcode);
                    var barCodeData = conn.Query<StoreUnits>(sql);
                    if (barCodeData != null && barCodeData.Count > 0)
                    {
                        return barCodeData[0].Quantity == decimal.Zero;
                    }
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the article key that BarcodeRecognizer extracts, using the cached prefixes and
        /// flags.
        /// </summary>
        public string GetBCArticleKey(string barcode)
        {
            return new BarcodeRecognizer().GetArticleKey(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC);
        }
        /// <summary>
        /// Returns the article together with the quantity and fitness date that BarcodeRecognizer
        /// decodes from the code itself.
        /// </summary>
        public string GetArticleByBarcode(string barcode, out decimal quantity, out DateTime fitnessDate)
        {
            return new BarcodeRecognizer().GetData(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC, out quantity, out fitnessDate);
        }
        /// <summary>
        /// Works like GetArticleByBarcode but discards the fitness date. No table is read here.
        /// </summary>
        public string GetArticleByBarcodeDB(string barcode, out decimal quantity)
        {
            DateTime fitnessDate;
            return new BarcodeRecognizer().GetData(barcode, BarcodeWeigthPrefixs, AdditionalTypesWeightBC, out quantity, out fitnessDate);
        }

        /// <summary>
        /// Overload that shows server errors through ShowSrvError.
        /// </summary>
        public void GetArticleByBarcodeSRV<T>(T filter, string typeBO, bool isSaveToBD, EventHandler<object[]> getArtCompletedHandler)
        {
            GetArticleByBarcodeSRV<T>(filter, typeBO, isSaveToBD, true, getArtCompletedHandler);
        }

        /// <summary>
        /// Connects first. Without a connection it hands the handler to ISBarCodeFromSrv. With one,
        /// a modal worker calls GetCardByBarCode using a result layout chosen by typeBO and, when
        /// saving is on, stores the card and its extra parts locally. The completion delegate then
        /// records LastException and calls the handler or ShowSrvError. IsDataReaded and
        /// LastException are instance state, reset here and read in the completion delegate. _res
        /// is shared between the two delegates through the closure.
        /// </summary>
        public void GetArticleByBarcodeSRV<T>(T filter, string typeBO, bool isSaveToBD, bool isShowError, EventHandler<object[]> getArtCompletedHandler)
        {
            IsDataReaded = false;
            Object[] _res = null;
            string errorMessage = @"Ошибка чтения карточки товара";
            LastException = null;

            TryConnectServer(true, true, delegate (object sndr11, bool isconnected)
            {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.Run<T, object[]>("Чтение карточки товара", filter,
                           delegate (object sndr, TaskWorkEventArgs<T, object[]> ev)
                           {
                               // The default layout is card and barcode, used by every typeBO not
                               // named below. The HallControlBO test is a separate if, but none of
                               // the earlier branches match that name.
                               Type[] args = new Type[] { typeof(SmtCardRecord), typeof(SmtBarCodeRecord1) };
                               if (typeBO == "PriceControlBO")
                               {
                                   args = new Type[] { typeof(SmtCardRecord1), typeof(SmtBarCodeRecord1),
                                                 typeof(int[]), typeof(SmtCardProperties),
                                                 typeof(SmtManufacturer), typeof(SmtPriceDateSet) };
                               }
                               else if (typeBO == "GoodsHelpBO")
                               {
                                   args = new Type[] { typeof(SmtCardRecord1), typeof(SmtBarCodeRecord1) , 
                                                 typeof(SmtCardProperties[]),
                                                 typeof(SmtLayout) };
                               }
                               else if (typeBO == "DiscountBO")
                               {
                                   args = new Type[] { typeof(SmtCardRecord1), typeof(SmtBarCodeRecord1), 
                                                 typeof(SmtDiscArticle[]), typeof(SmtCardProperties),
                                                 typeof(SmtManufacturer), typeof(SmtPriceDateSet) };
                               }
                               else if (typeBO == "AlcoholCountingBO")
                               {
                                   args = new Type[] { typeof(SmtCardRecord), typeof(SmtBarCodeRecord1), typeof(string[]) };
                               }
                               else if (typeBO == "OrderReceiveBO" || typeBO == "OrderShippingBO")
                               {
                                   args = new Type[] { typeof(SmtCardRecord), typeof(SmtBarCodeRecord1), typeof(int), typeof(SmtLayout) };
                               }
                               if (typeBO == "HallControlBO")
                               {
                                   args = new Type[] { typeof(SmtCardRecordRALLEMEX), typeof(SmtBarCodeRecord1), typeof(int[]),
                                                   typeof(SmtCardProperties),
                                                   typeof(SmtManufacturer), typeof(SmtPriceDateSet), typeof(SmtCardProperties[]),
                                                   typeof(SmtBarCodeRecord1[]), typeof(SmtStocksRALLEMEX), typeof(SmtOrderRALLEMEX)};
                               }
                               // Index 0 is always the card and index 1 the barcode record. Later
                               // indexes differ by typeBO and follow the args layout above. The
                               // raw array also becomes the worker result.
                               _res = TerminalNetConnector.ExecuteBO(typeBO, "GetCardByBarCode", args, filter);
                               ev.Result = _res;

                               int cardType = Convert.ToInt32(SmtCardType.Thing);

                               // Nothing is saved unless there are at least two entries and a
                               // non-null card. IsDataReaded still becomes true at the end, so the
                               // handler then receives this unsaved result.
                               if (_res != null && _res.Length > 1 && _res[0] != null)
                               {
                                   if (typeBO == "OrderReceiveBO" || typeBO == "OrderShippingBO")
                                   {
                                       if (_res.Length > 2 && _res[2] != null)
                                       {
                                           cardType = Convert.ToInt32(_res[2]);
                                           // For order receive and shipping, the caller's
                                           // isSaveToBD is replaced whenever index 2 holds a card
                                           // type. The card is saved only when that type equals
                                           // Packing.
                                           isSaveToBD = (cardType == Convert.ToInt32(SmtCardType.Packing));
                                       }
                                   }
                                   if (isSaveToBD)
                                   {
                                       string article = string.Empty;
                                       // The cast must match the card type of the chosen layout.
                                       // HallControlBO accepts either the RALLEMEX record or
                                       // SmtCardRecord1.
                                       if (typeBO == "PriceControlBO" || typeBO == "DiscountBO" || typeBO == "GoodsHelpBO")
                                       {
                                           article = (_res[0] as SmtCardRecord1).Article;
                                       }
                                       else if (typeBO == "HallControlBO")
                                       {
                                           SmtCardRecordRALLEMEX recArt = _res[0] as SmtCardRecordRALLEMEX;
                                           article = recArt != null ? recArt.Article : (_res[0] as SmtCardRecord1).Article;
                                       }
                                       else
                                       {
                                           article = (_res[0] as SmtCardRecord).Article;
                                       }

                                       // With an empty article nothing is stored, not even the
                                       // barcode.
                                       if (!string.IsNullOrEmpty(article))
                                       {
                                           // A card is inserted only when its article is not
                                           // already stored, so existing card rows are not
                                           // refreshed from this answer.
                                           if (!IsArticlePersistBD(article))
                                           {
                                               if (typeBO == "PriceControlBO" || typeBO == "DiscountBO" || typeBO == "GoodsHelpBO")
                                               {
                                                   SmtCardRecord1 rec1 = _res[0] as SmtCardRecord1;
                                                   SmtCardRecord1[] rows1 = new SmtCardRecord1[] { rec1 };
                                                   SaveCardsBD1(rows1, false);
                                               }
                                               else if (typeBO == "HallControlBO")
                                               {
                                                   SmtCardRecordRALLEMEX rec2 = _res[0] as SmtCardRecordRALLEMEX;
                                                   // For this module the server may answer with either
                                                   // card type, so the plain card record is used when
                                                   // the RALLEMEX cast fails.
                                                   if(rec2 != null)
                                                   {
                                                       SmtCardRecordRALLEMEX[] rows2 = new SmtCardRecordRALLEMEX[] { rec2 };
                                                       SaveCardsBD_RALLEMEX(rows2, false);
                                                   }
                                                   else
                                                   {
                                                       SmtCardRecord1 rec1 = _res[0] as SmtCardRecord1;
                                                       SmtCardRecord1[] rows1 = new SmtCardRecord1[] { rec1 };
                                                       SaveCardsBD1(rows1, false);
                                                   }
                                               }
                                               else
                                               {
                                                   SmtCardRecord rec = _res[0] as SmtCardRecord;
                                                   SmtCardRecord[] rows = new SmtCardRecord[] { rec };
                                                   SaveCardsBD(rows, false);
                                               }
                                           }

                                           // The barcode from index 1 is stored only when that
                                           // code is not already present.
                                           if (_res[1] != null)
                                           {
                                               SmtBarCodeRecord1 rec = _res[1] as SmtBarCodeRecord1;
                                               if (!IsBarCodePersistBD(rec.BarCode))
                                               {
                                                   SmtBarCodeRecord1[] rows = new SmtBarCodeRecord1[] { rec };
                                                   SaveBarcodesBD(rows, false);
                                               }
                                           }

                                           // Index 2 differs by typeBO: a property array for
                                           // GoodsHelpBO, discount articles for DiscountBO,
                                           // alcohol codes for AlcoholCountingBO, and a card type
                                           // for orders.
                                           if (typeBO == "GoodsHelpBO" && _res.Length > 2 && _res[2] != null)
                                           {
                                               SmtCardProperties[] rows = _res[2] as SmtCardProperties[];
                                               SavePropertiesBD(rows);
                                           }

                                           if (typeBO == "DiscountBO" && _res.Length > 2 && _res[2] != null)
                                           {
                                               SmtDiscArticle[] rows = _res[2] as SmtDiscArticle[];
                                               SaveDiscArticlesBD(rows);
                                           }

                                           if (typeBO == "AlcoholCountingBO" && _res.Length > 2 && _res[2] != null)
                                           {
                                               string[] alcCodes = _res[2] as string[];

                                               InsertAlcCodesBD(article, alcCodes);
                                           }

                                           // For price control, hall control and discount, index 3
                                           // is a single properties record, wrapped in an array
                                           // before saving.
                                           if (typeBO == "PriceControlBO" || typeBO == "HallControlBO" || typeBO == "DiscountBO")
                                           {
                                               if (_res.Length > 3 && _res[3] != null)
                                               {
                                                   SmtCardProperties rec = _res[3] as SmtCardProperties;
                                                   SmtCardProperties[] rows = new SmtCardProperties[] { rec };
                                                   SavePropertiesBD(rows);
                                               }
                                           }

                                           // For GoodsHelpBO and OrderReceiveBO, index 3 is a
                                           // layout. The article's STLayout rows are deleted
                                           // before the received layout is saved, so the layout is
                                           // replaced rather than added.
                                           if (typeBO == "GoodsHelpBO" || typeBO == "OrderReceiveBO")
                                           {
                                               if (_res.Length > 3 && _res[3] != null)
                                               {
                                                   SmtLayout rec = _res[3] as SmtLayout;

                                                   using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                                                   {
                                                       conn.Execute(SqlText.Format("DELETE FROM STLayout where article = {0:S}", article));
                                                   }

                                                   SmtLayout[] rows = new SmtLayout[] { rec };
                                                   SaveLayoutsBD(rows);
                                               }
                                           }

                                           // Index 4 is a manufacturer for the same three typeBO
                                           // values. It is saved without a prior delete.
                                           if (typeBO == "PriceControlBO" || typeBO == "HallControlBO" || typeBO == "DiscountBO")
                                           {
                                               if (_res.Length > 4 && _res[4] != null)
                                               {
                                                   SmtManufacturer rec = _res[4] as SmtManufacturer;
                                                   SmtManufacturer[] rows = new SmtManufacturer[] { rec };
                                                   SaveManufacturersBD(rows);
                                               }
                                           }

                                           // Index 5 is a price-date set for the same three typeBO
                                           // values. It is saved without a prior delete.
                                           if (typeBO == "PriceControlBO" || typeBO == "HallControlBO" || typeBO == "DiscountBO")
                                           {
                                               if (_res.Length > 5 && _res[5] != null)
                                               {
                                                   SmtPriceDateSet rec = _res[5] as SmtPriceDateSet;
                                                   SmtPriceDateSet[] rows = new SmtPriceDateSet[] { rec };
                                                   SavePriceDateSetsBD(rows);
                                               }
                                           }

                                           // For HallControlBO, this delete of the article's
                                           // STCardProperties rows runs after the index 3 save
                                           // above, and the index 6 array is written afterwards.
                                           if (typeBO == "HallControlBO" && _res.Length > 6 && _res[6] != null)
                                           {
                                               SmtCardProperties[] recs = _res[6] as SmtCardProperties[];

                                               using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                                               {
                                                   conn.Execute(SqlText.Format("DELETE FROM STCardProperties where article = {0:S}", article));
                                               }

                                               SavePropertiesBD(recs);
                                           }

                                           // For HallControlBO, all STStoreUnits rows of the
                                           // article are deleted after the index 1 barcode was
                                           // saved, and the index 7 array is then written in their
                                           // place.
                                           if (typeBO == "HallControlBO" && _res.Length > 7 && _res[7] != null)
                                           {
                                               SmtBarCodeRecord1[] rows = _res[7] as SmtBarCodeRecord1[];

                                               using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
                                               {
                                                   conn.Execute(SqlText.Format("DELETE FROM STStoreUnits where article = {0:S}", article));
                                               }

                                               SaveBarcodesBD(rows, false);
                                           }

                                           // Index 8 holds RALLEMEX stocks, saved as a one-row
                                           // array.
                                           if (typeBO == "HallControlBO" && _res.Length > 8 && _res[8] != null)
                                           {
                                               SmtStocksRALLEMEX rec = _res[8] as SmtStocksRALLEMEX;
                                               SmtStocksRALLEMEX[] rows = new SmtStocksRALLEMEX[] { rec };
                                               SaveStocksBD_RALLEMEX(rows, false);
                                           }

                                           // Index 9 holds a RALLEMEX order, saved as a one-row
                                           // array.
                                           if (typeBO == "HallControlBO" && _res.Length > 9 && _res[9] != null)
                                           {
                                               SmtOrderRALLEMEX rec = _res[9] as SmtOrderRALLEMEX;
                                               SmtOrderRALLEMEX[] rows = new SmtOrderRALLEMEX[] { rec };
                                               SaveOrderBD_RALLEMEX(rows);
                                           }

                                       }
                                   }
                               }
                               // This is reached only if no step above threw an exception, so a
                               // failure leaves IsDataReaded false for the completion delegate.
                               IsDataReaded = true;
                          },
                            delegate (object sndr, RunWorkerCompletedEventArgs<object[]> ev)
                            {
                                try
                                {
                                    // An unfinished read records a generic exception, but the
                                    // handler is still called below.
                                    if (!IsDataReaded)
                                        LastException = new Exception(errorMessage);
                                }
                                catch (Exception E)
                                {
                                    LastException = E;
                                }
                                finally
                                {
                                    // The error path is taken only when the worker error has a
                                    // non-empty message. With isShowError off, the handler gets
                                    // _res directly, which may be null or only partly saved.
                                    if ((ev.Error != null) && (!string.IsNullOrEmpty(ev.Error.Message)))
                                    {
                                        if (isShowError)
                                        {
                                            ShowSrvError(ev, getArtCompletedHandler);
                                        }
                                        else
                                        {
                                            getArtCompletedHandler(sndr, _res);
                                        }
                                    }
                                    else
                                    {
                                        getArtCompletedHandler(sndr, _res);
                                    }
                                }
                            }

                            );
                    }
                    catch (Exception E)
                    {
                        // A failure to start the worker is reported through ErrorHandler, and the
                        // handler is not called on this path.
                        ErrorHandler.Report(new Exception(errorMessage, E));
                    }
                }
                else
                {
                    // Without a server connection the handler goes to ISBarCodeFromSrv instead of
                    // a server read.
                    ISBarCodeFromSrv(getArtCompletedHandler);
                }
            });
        }

        /// <summary>
        /// WaysInWaysOutBO needs its own filter type. Every other typeBO sends SmtCardFilter with
        /// the user's location and the barcode.
        /// </summary>
        public void GetArticleByBarcodeSRV(string barcode, string typeBO, bool isSaveToBD, EventHandler<object[]> getArtCompletedHandler)
        {
            if ("WaysInWaysOutBO" == typeBO)
            {
                SmtCardWIWOFilter filter = new SmtCardWIWOFilter(UserData.LocationId, barcode, false, 0, null, string.Empty, -2);
                GetArticleByBarcodeSRV<SmtCardWIWOFilter>(filter, typeBO, isSaveToBD, getArtCompletedHandler);
            }
            else
            {
                SmtCardFilter filter = new SmtCardFilter(UserData.LocationId, 0, false, barcode);
                GetArticleByBarcodeSRV<SmtCardFilter>(filter, typeBO, isSaveToBD, getArtCompletedHandler);
            }
        }
        /// <summary>
        /// This overload always sends SmtCardFilter, including for WaysInWaysOutBO, and passes the
        /// caller's isShowError through.
        /// </summary>
        public void GetArticleByBarcodeSRV(string barcode, string typeBO, bool isSaveToBD, bool isShowError, EventHandler<object[]> getArtCompletedHandler)
        {
            SmtCardFilter filter = new SmtCardFilter(UserData.LocationId, 0, false, barcode);
            GetArticleByBarcodeSRV<SmtCardFilter>(filter, typeBO, isSaveToBD, isShowError, getArtCompletedHandler);
        }
        #endregion
    }
}
