/*
 * Copies catalogue data sent by the server into the local SQLite database and reads it back for
 * the terminal screens: barcodes, card properties, manufacturers, discount articles, alcohol
 * codes, price dates, electronic price-tag texts and product cards. Each database method opens its
 * own SQLiteConn on DB.DBPath inside a using block, and most writes wrap their INSERT OR REPLACE
 * loop in a transaction. Card sync runs in a fixed order. GetCardsSRV first asks the server for
 * the card count, then calls ReadCardsFirst and keeps calling ReadCardsNext until the returned
 * completion flag is true. Each batch goes to SaveCardsToDB, which picks a save method by the
 * typeBO string and moves the shared progress object forward. The EGAIS check runs as a callback
 * chain: server connection first, then a modal worker, then the caller's completion handler.
 */
using Plugin.Settings;
using DraneRex.Core;
using DraneRex.DataBase;
using DraneRex.Dialogs;
using DraneRex.RALLEMEX;
using DraneRex.Objects;
using DraneRex.ORDZ;
using DraneRex.Server;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneRex
{
    public partial class MainModel
    {
        #region Штриход - Штриход

        /// <summary>
        /// Counts STStoreUnits rows whose BarCode equals the argument, bound as a ? parameter; one
        /// or more matching rows gives true, zero gives false.
        /// </summary>
        public bool IsBarCodePersistBD(string barcode)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "SELECT COUNT(*) AS countBC FROM STStoreUnits WHERE BarCode = ?;";
                int count = conn.ExecuteScalar<int>(sql, barcode);
                return count != 0;
            }
        }
        /// <summary>
        /// Writes every barcode record with INSERT OR REPLACE, so a record that conflicts with a
        /// uniqueness constraint of STStoreUnits replaces the old row instead of failing; an empty
        /// array inserts nothing but still commits.
        /// </summary>
        public void SaveBarcodesBD(SmtBarCodeRecord1[] barcodeRecords, bool isClear)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The delete runs before BeginTransaction, so it stands on its own and is not
                // undone if one of the later inserts throws.
                if (isClear) 
                    conn.Execute("DELETE FROM STStoreUnits;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtBarCodeRecord1 record in barcodeRecords)
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STStoreUnits (BarCode, Article, SubArticle, Quantity) values ({0:S},{1:S},{2:S},{3:N});",
                            record.BarCode, record.Article, record.SubArticle, record.Quantity));
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Returns the barcodes of one article, optionally narrowed to a subarticle, as Smt_Barcode
        /// rows. When weight-barcode prefixes are configured, barcodes that start with any prefix
        /// come back as Type 0 with Quantity -1. All other barcodes come back as Type 1 with their
        /// stored Quantity. Without prefixes, every barcode is Type 0 with its stored Quantity.
        /// </summary>
        public List<Smt_Barcode> GetArticleBarcodesBD(string article, string subarticle, bool withSubarticle)
        {            
            List<Smt_Barcode> result = new List<Smt_Barcode>();
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Runs before _barcodeWeigthPrefixs is examined; whether that list is empty
                // decides which of the two query shapes is built below.
                GetWeightBCPrefsBD();
                string vesBarSql1 = string.Empty;
                string vesBarSql2 = string.Empty;
                string sql = string.Empty;
                // selectArgs matches the WHERE placeholders of one SELECT: article alone, or
                // article then subarticle; it is added once per SELECT in the final argument list.
                List<object> selectArgs = new List<object> { article };
                if (withSubarticle)
                    selectArgs.Add(subarticle);
                List<object> prefixArgs = new List<object>();
                List<object> args = new List<object>();
                if (_barcodeWeigthPrefixs.Count > 0)
                {
                    // Example with prefixes "21" and "22": vesBarSql1 becomes "BarCode Like(? ||
                    // '%') OR BarCode Like(? || '%')" and vesBarSql2 becomes "BarCode Not Like(?
                    // || '%') AND BarCode Not Like(? || '%')", with prefixArgs ["21","22"].
                    foreach (SmtBCParam wp in _barcodeWeigthPrefixs)
                    {
                        if (!String.IsNullOrEmpty(vesBarSql1))
                            vesBarSql1 += " OR ";
                        if (!String.IsNullOrEmpty(vesBarSql2))
                            vesBarSql2 += " AND ";
                        vesBarSql1 += "BarCode Like(? || '%')";
                        vesBarSql2 += "BarCode Not Like(? || '%')";
                        // A null prefix is bound as an empty string, which turns its pattern into
                        // '%' and so matches every non-null barcode, putting them all in the
                        // weight group.
                        prefixArgs.Add(wp.Prefix ?? string.Empty);
                    }

                    // The -1 quantity marks weight barcodes and, with the ORDER BY below, sorts
                    // them ahead of any row whose quantity is larger.
                    sql = "select 0 as Type, Barcode, -1 as Quantity from STStoreUnits where article = ?";
                    if (withSubarticle)
                        sql = "select 0 as Type, Barcode, -1 as Quantity from STStoreUnits where article = ? and SubArticle = ?";
                    // The prefix filter is wrapped in parentheses so its OR terms cannot bind
                    // looser than the article/subarticle AND conditions.
                    sql += " AND (" + vesBarSql1 + ")";
                    if (withSubarticle)
                        sql += " union select 1 as Type, Barcode, Quantity from STStoreUnits where article = ? and SubArticle = ?";
                    else
                        sql += "union select 1 as Type, Barcode, Quantity from STStoreUnits where article = ?";
                    // The Not Like chain joins with AND, so only barcodes matching none of the
                    // prefixes reach the Type 1 half.
                    sql += " AND " + vesBarSql2;
                    // Argument order must follow placeholder order in the SQL text: first SELECT's
                    // article filter, its prefixes, second SELECT's article filter, its prefixes.
                    // With subarticle and two prefixes that is 8 arguments.
                    args.AddRange(selectArgs);
                    args.AddRange(prefixArgs);
                    args.AddRange(selectArgs);
                    args.AddRange(prefixArgs);
                }
                else
                {
                    sql = "select 0 as Type, Barcode, Quantity from STStoreUnits where article = ?";
                    if (withSubarticle)
                        sql = "select 0 as Type, Barcode, Quantity from STStoreUnits where article = ? and SubArticle = ?";
                    args.AddRange(selectArgs);
                }
                // The ORDER BY is appended after the UNION, so it sorts the combined result: by
                // Quantity, then Type, then Barcode.
                sql += " Order BY Quantity, Type, Barcode";
                result = conn.Query<Smt_Barcode>(sql, args.ToArray());
            }
            return result;
        }

        #endregion Штриход - Штриход 

        #region Свойства - Свойства    

        /// <summary>
        /// Opens a connection and transaction and hands both to the connection overload, so the
        /// whole property batch is committed together.
        /// </summary>
        public void SavePropertiesBD(SmtCardProperties[] propRecords)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    SavePropertiesBD(conn, propRecords);
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        public void SavePropertiesBD(SQLiteConn conn, SmtCardProperties[] propRecords)
        {
            foreach (SmtCardProperties record in propRecords)
            {
                var propName = SafeString.ToDotNetSqlString(record.PropName);
                conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STCardProperties (Article, PropID, PropVal, PropName) values ({0:S},{1:S},{2:S},{3:S});",
                    record.Article, record.PropId, record.PropVal, propName));
            }
        }

        #endregion Свойства - Свойства

        #region Производители - Производители

        /// <summary>
        /// Stores one article/name pair per manufacturer record in STCardProducer within a single
        /// transaction; nothing is cleared first.
        /// </summary>
        public void SaveManufacturersBD(SmtManufacturer[] records)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    foreach (var record in records)
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STCardProducer (Article, Name) values ({0:S},{1:S});", record.Article, record.Name));
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        #endregion Производители - Производители

        #region Штриход - Дисконт    

        /// <summary>
        /// Stores discount-barcode rows in STArticlesDISC within one transaction; DiscPrice uses
        /// the N specifier and the text fields use S.
        /// </summary>
        public void SaveDiscArticlesBD(SmtDiscArticle[] discArtRecords)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    foreach (var record in discArtRecords)
                    {
                        //сохраняем данные
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STArticlesDISC (DiscBarcode, DiscArticle, DiscName, Article, DiscPrice) values ({0:S},{1:S},{2:S},{3:S},{4:N});",
                            record.DiscBarcode, record.DiscArticle, record.DiscName, record.Article, record.DiscPrice));
                    }
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        #endregion Штриход - Дисконт

        #region Карточка - Алкокод

        /// <summary>
        /// Добавление алкокодов в базу данных
        /// </summary>
        /// <param name="article">Артикул.</param>
        /// <param name="alccodes">Алкокоды.</param>
        private void InsertAlcCodesBD(string article, string[] alccodes)
        {
            // No transaction is opened here, so each INSERT commits separately under SQLite's
            // autocommit; values are bound as parameters rather than formatted into the SQL text.
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                foreach (string record in alccodes)
                {
                    string sql = "INSERT OR REPLACE INTO STEgaisArticles (Article, AlcCode) values (?,?)";
                    conn.Execute(sql, article, record);
                }
            }
        }

        #endregion Карточка - Алкокод

        #region Карточка - Дата обновления цен

        /// <summary>
        /// Records the last price-update date per article; the date goes through the T specifier of
        /// Core.SqlText.Format.
        /// </summary>
        public void SavePriceDateSetsBD(SmtPriceDateSet[] records)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    foreach (SmtPriceDateSet priceData in records)
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STLastPriceDate (Article, PriceDate) values ({0:S},{1:T});", priceData.Article, priceData.Date));
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        #endregion Карточка - Дата обновления цен

        #region Общее - Эл. ценники

        /// <summary>
        /// Сохранить эл. ценники в БД
        /// </summary>
        /// <param name="layotRecords">Эл. ценники</param>
        public void SaveLayoutsBD(SmtLayout[] layotRecords)
        {
            // Opens a connection and transaction around the connection overload so all layouts are
            // committed together.
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.BeginTransaction();
                try
                {
                    SaveLayoutsBD(conn, layotRecords);
                    conn.Commit();
                }

                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Сохранить эл. ценники в БД
        /// </summary>
        /// <param name="conn">Соединение</param>
        /// <param name="layotRecords">Эл. ценники</param>
        public void SaveLayoutsBD(SQLiteConn conn, SmtLayout[] layotRecords)
        {
            foreach (SmtLayout record in layotRecords)
            {
                // Records with a null or empty Description are skipped, so an existing STLayout
                // row for that article is neither replaced nor removed.
                if (!string.IsNullOrEmpty(record.Description))
                {
                    var description = SafeString.ToDotNetSqlString(record.Description);
                    conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STLayout (Article, Description) values ({0:S},{1:S});", record.Article, description));
                }
            }
        }
        #endregion Общее - Эл. ценники

        #region Контр. цен - Карточки товаров

        /// <summary>
        /// Wraps the server count call in progress reporting: shows the operation at 0 of 1, pauses
        /// 500 ms, fetches the count, then reports 1 of 1 and pauses again.
        /// </summary>
        private int GetCountCardsSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, 
            ModalWorkerProgress progress, params object[] arguments)
        {
            progress.Operation = "Чтение количества карточек товара";
            progress.CurValue = 0;
            progress.MaxValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            int cards_count = this.GetCountCardsSRV(typeBO, arguments);
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return cards_count;
        }

        /// <summary>
        /// Calls GetCardsCount on the named business object with one expected int result. A null
        /// first output slot throws BaseException; otherwise the slot is converted with
        /// Convert.ToInt32.
        /// </summary>
        public int GetCountCardsSRV(string typeBO, object[] inputValues)
        {
            int cards_count = 0;
            System.Type[] argumentTypes = new System.Type[] {typeof(int)};
            object[] output = TerminalNetConnector.ExecuteBO(typeBO, "GetCardsCount", argumentTypes, inputValues);
            if (output[0] != null)
                cards_count = Convert.ToInt32(output[0]);
            else
                throw new BaseException(@"Ошибка получения количества карточек товара с сервера");
            return cards_count;
        }

        /// <summary>
        /// A count of zero or less skips all reads and returns at once. In that case STCard is not
        /// cleared even when isClearBeforeLoad is true, so previous cards stay. The return value is
        /// the server's count, not the number of rows saved.
        /// </summary>
        public int GetCardsSRV<TArgument, TResult>(string typeBO, bool isClearBeforeLoad,
            TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            int cards_count = this.GetCountCardsSRV<TArgument, TResult>(typeBO, ev, progress, arguments);
            if (cards_count > 0)
            {
                progress.Operation = "Чтение карточек товара";
                progress.CurValue = 0;
                progress.MaxValue = cards_count;
                ev.ReportProgress(progress);
                // The record array type must match the cast that SaveCardsToDB makes for the same
                // typeBO. Unlisted business objects use SmtCardRecord[]. HallControlBO declares
                // the RALLEMEX layout, although SaveCardsToDB also accepts SmtCardRecord1 for it.
                System.Type[] typesArguments = new System.Type[] { typeof(bool), typeof(SmtCardRecord[]) };
                if (typeBO == "PriceControlBO" || typeBO == "GoodsHelpBO" || typeBO == "DiscountBO")
                    typesArguments = new System.Type[] { typeof(bool), typeof(SmtCardRecord1[]) };
                else if (typeBO == "HallControlBO")
                    typesArguments = new System.Type[] { typeof(bool), typeof(SmtCardRecordRALLEMEX[]) };
                else if (typeBO == "OrderZBO")
                    typesArguments = new Type[] { typeof(bool), typeof(SmtCardRecordORDZ[]) };
                // output[0] carries the completion flag and output[1] the batch of records; a null
                // flag is treated as a server error.
                object[] output = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardsFirst", typesArguments, arguments);
                if (output[0] != null)
                    this.SaveCardsToDB<TArgument, TResult>(typeBO, ev, progress, output[1], isClearBeforeLoad);
                else
                    throw new BaseException(@"Ошибка получения карточек товара с сервера");
                bool isComplete = Convert.ToBoolean(output[0]);
                // Each ReadCardsNext call takes no arguments and continues where the previous read
                // stopped. The loop ends on the first batch whose flag converts to true, and a
                // null flag at any point throws.
                while (!isComplete)
                {
                    output = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardsNext", typesArguments, new object[] { });
                    if (output[0] != null)
                    {
                        isComplete = Convert.ToBoolean(output[0]);
                        this.SaveCardsToDB<TArgument, TResult>(typeBO, ev, progress, output[1], false);
                    }
                    else
                        throw new BaseException(@"Ошибка получения карточек товара с сервера");
                }
            }
            return cards_count;
        }

        public int GetCardsSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
            ModalWorkerProgress progress, params object[] arguments)
        {
            // GoodsHelpBO loads cards on top of the existing STCard rows; every other business
            // object replaces them.
            bool isClearBeforeLoad = true;
            if (typeBO == "GoodsHelpBO")
                isClearBeforeLoad = false;
            return this.GetCardsSRV(typeBO, isClearBeforeLoad, ev, progress, arguments);
        }

        private void SaveCardsToDB<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
            ModalWorkerProgress progress, object arguments, bool isClear)
        {
            // Runs before each batch is written, so the worker's ev object is consulted once per
            // batch.
            ev.Interrogate();
            if (typeBO == "PriceControlBO" || typeBO == "GoodsHelpBO" || typeBO == "DiscountBO")
            {
                SmtCardRecord1[] cardRecords = arguments as SmtCardRecord1[];
                this.SaveCardsBD1(cardRecords, isClear);
                // The progress value is capped at MaxValue; with MaxValue 1000, CurValue 900 and a
                // batch of 200, it becomes 1000, not 1100.
                progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + cardRecords.Length);
            }
            else if (typeBO == "HallControlBO")
            {
                // HallControlBO can return either record layout. The RALLEMEX cast is tried first, and
                // the SmtCardRecord1 layout is used when that cast gives null.
                SmtCardRecordRALLEMEX[] cardRALLEMEXRecords = arguments as SmtCardRecordRALLEMEX[];
                if(cardRALLEMEXRecords != null)
                {
                    this.SaveCardsBD_RALLEMEX(cardRALLEMEXRecords, isClear);
                    progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + cardRALLEMEXRecords.Length);
                }
                else 
                {
                    SmtCardRecord1[] cardRecords = arguments as SmtCardRecord1[];
                    this.SaveCardsBD1(cardRecords, isClear);
                    progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + cardRecords.Length);
                }
            }
            else if (typeBO == "OrderZBO")
            {
                SmtCardRecordORDZ[] cardRecords = arguments as SmtCardRecordORDZ[];
                // OrderZBO batches also fill the order tables, and isClear wipes those tables as
                // well as STCard.
                this.InsertCardsBD_ORDZ(cardRecords, isClear);
                progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + cardRecords.Length);
            }
            else
            {
                // Business objects with no branch of their own are expected to deliver
                // SmtCardRecord[], matching the default type array chosen in GetCardsSRV.
                SmtCardRecord[] cardRecords = arguments as SmtCardRecord[];
                this.SaveCardsBD(cardRecords, isClear);
                progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + cardRecords.Length);
            }
            ev.ReportProgress(progress);
        }
        /// <summary>
        /// Writes each SmtCardRecord to STCard in one transaction. Flags is always written as 0,
        /// Remain goes into RemainStart, and each bool becomes 0 or 1 via Convert.ToInt32.
        /// </summary>
        public void SaveCardsBD(SmtCardRecord[] cardRecords, bool isClear)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (isClear)
                    conn.Execute("DELETE FROM STCard;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtCardRecord record in cardRecords)
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Country, Measurement, Price, Flags, RemainStart, " +
                            "MasurementId, IsMarked, IsNonMarkRemain, CodeTNVED, IsOSU, IsWeight, IsAlcohol, DataType, DataSubType) " +
                            "values ({0:U},{1:S},{2:S},{3:S},{4:S},{5:N},{6:N},{7:N},{8:U},{9:U},{10:U},{11:S},{12:U},{13:U},{14:U},{15:U},{16:U});",
                            record.IdClass, record.Article, record.ShortName, record.Country, record.Measurement, record.Price,
                            0, record.Remain, record.MasurementId, Convert.ToInt32(record.IsMarked),
                            Convert.ToInt32(record.IsNonMarkRemain), record.CodeTNVED, Convert.ToInt32(record.IsOSU),
                            Convert.ToInt32(record.IsWeight), Convert.ToInt32(record.IsAlcohol), record.DataType, record.DataSubType));
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Same as SaveCardsBD but for SmtCardRecord1, which adds IsMarketingPrice and takes
        /// RemainStart from Reminder and MasurementId from MeasurementId.
        /// </summary>
        public void SaveCardsBD1(SmtCardRecord1[] cardRecords, bool isClear)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (isClear)
                    conn.Execute("DELETE FROM STCard;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtCardRecord1 record in cardRecords)
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Country, Measurement, Price, Flags, " +
                            "RemainStart, MasurementId, IsMarketingPrice, IsMarked, IsNonMarkRemain, CodeTNVED, IsOSU, IsWeight, IsAlcohol, DataType, DataSubType) " +
                            "values ({0:U},{1:S},{2:S},{3:S},{4:S},{5:N},{6:N},{7:N},{8:U},{9:U},{10:U},{11:U},{12:S},{13:U},{14:U},{15:U},{16:U},{17:U});",
                            record.IdClass, record.Article, record.ShortName, record.Country, record.Measurement, record.Price, 0, 
                            record.Reminder, record.MeasurementId, Convert.ToInt32(record.IsMarketingPrice), Convert.ToInt32(record.IsMarked), 
                            Convert.ToInt32(record.IsNonMarkRemain), record.CodeTNVED, Convert.ToInt32(record.IsOSU), Convert.ToInt32(record.IsWeight), 
                            Convert.ToInt32(record.IsAlcohol), record.DataType, record.DataSubType));
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Builds each INSERT in pieces. The MarketingData column name and its value are added
        /// together only when IsMarketingPrice is true, so the column list and value list stay the
        /// same length.
        /// </summary>
        public void SaveCardsBD_RALLEMEX(SmtCardRecordRALLEMEX[] cardRecords, bool isClear)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (isClear)
                    conn.Execute("DELETE FROM STCard;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtCardRecordRALLEMEX record in cardRecords)
                    {
                        string sql = "INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Country, Measurement, Price, Flags, RemainStart, " +
                            "MasurementId, IsMarketingPrice, IsMarked, IsNonMarkRemain, CodeTNVED, IsPricersForTenth, SaleYesterday, IsOSU, IsWeight, IsAlcohol";
                        if (record.IsMarketingPrice)
                            sql += ", MarketingData";
                        sql += ") ";
                        // The values list is left open here; the optional MarketingData value and
                        // the closing parenthesis are added below.
                        sql += Core.SqlText.Format("values ({0:U},{1:S},{2:S},{3:S},{4:S},{5:N},{6:N},{7:N},{8:U},{9:U},{10:U},{11:U},{12:S},{13:U},{14:N},{15:U},{16:U},{17:U}",
                            record.IdClass, record.Article, record.ShortName, record.Country, record.Measurement, record.Price,
                            0, record.Reminder, record.MeasurementId, Convert.ToInt32(record.IsMarketingPrice), 
                            Convert.ToInt32(record.IsMarked), Convert.ToInt32(record.IsNonMarkRemain), record.CodeTNVED,
                            Convert.ToInt32(record.IsPricersForTenth), record.SaleYesterday, Convert.ToInt32(record.IsOSU), Convert.ToInt32(record.IsWeight),
                            Convert.ToInt32(record.IsAlcohol));
                        if (record.IsMarketingPrice)
                            sql += Core.SqlText.Format(",{0:D}", record.MarketingData);
                        sql += ") ";
                        conn.Execute(sql);
                    }
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Writes each order card to STCard and a matching row to STArticlesORDZ. Each
        /// STArticlesORDZ row gets a running DisplayItem number that continues from the table's
        /// current maximum.
        /// </summary>
        public void InsertCardsBD_ORDZ(SmtCardRecordORDZ[] cardRecords, bool isClear)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The three deletes run before BeginTransaction and are not part of the batch
                // transaction.
                if (isClear)
                {
                    conn.Execute("DELETE FROM STCard;");
                    conn.Execute("DELETE FROM STArticlesORDZ;");
                    conn.Execute("DELETE FROM STSupplyDateORDZ;");
                }
                conn.BeginTransaction();
                try
                {
                    int displayItemCount = 1;
                    // Read after any clearing, so a cleared or empty table yields NULL; whether
                    // AvoidNull returns null or empty, the IsNullOrEmpty check leaves numbering at
                    // 1. With an existing maximum of 41, the first record gets 42.
                    string maxDisplayIndex = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT MAX(DisplayItem) FROM STArticlesORDZ"));
                    if (!string.IsNullOrEmpty(maxDisplayIndex))
                        displayItemCount = Convert.ToInt32(maxDisplayIndex) + 1;

                    foreach (SmtCardRecordORDZ record in cardRecords)
                    {
                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Measurement, RemainCurrent, MasurementId, SubArticle) " +
                            "values ({0:U},{1:S},{2:S},{3:S},{4:N},{5:U},{6:S});", record.IdClass, record.Article, record.ShortName, record.Measurement, record.Reminder, record.MeasurementId, record.Subarticle));

                        conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STArticlesORDZ (Article, ShowLevel, MaxLevel, MinLevel, SaleRate, SupplyDate, " +
                            "OrderOffer, PackSize, MinQuantity, SupplRemain, DisplayItem, AwaitedQuantity, IsMarketingCQ, QuantityWI) " +
                            "values ({0:S},{1:N},{2:N},{3:N},{4:N},{5:D},{6:N},{7:N},{8:N},{9:N},{10:U},{11:N},{12:U},{13:N});",
                            record.Article, record.ShowLevel, Math.Max(record.MaxLevel, record.MinLevel), record.MinLevel, record.SaleRate, record.SupplyDate, record.OrderOffer,
                            record.PackSize, record.MinQuantity, record.SupplRemain, displayItemCount, record.AwaitedQuantity, (record.IsMarketingCQ? 1:0), record.QuantityWI));

                        // Incremented once per record so DisplayItem follows the order of the
                        // incoming array.
                        displayItemCount += 1;
                    }
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }
        
        #endregion Контр. цен - Карточки товаров

        #region Холл - Карточки товаров

        /// <summary>
        /// Stores hall stock rows in STArticlesRALLEMEX; records with a null or empty Article are
        /// skipped, and MaxLevel is raised to MinLevel as in the order cards.
        /// </summary>
        public void SaveStocksBD_RALLEMEX(SmtStocksRALLEMEX[] cardRecords, bool isClear)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                if (isClear)
                    conn.Execute("DELETE FROM STArticlesRALLEMEX;");
                conn.BeginTransaction();
                try
                {
                    foreach (SmtStocksRALLEMEX record in cardRecords)
                    {
                        if (!string.IsNullOrEmpty(record.Article))
                            conn.Execute(Core.SqlText.Format("INSERT OR REPLACE INTO STArticlesRALLEMEX (Article, ShowLevel, MaxLevel, MinLevel, SaleRate, Remain, PackSize, IsInMatrix, MinQuantity, SupplRemain) " +
                                "values ({0:S},{1:N},{2:N},{3:N},{4:N},{5:N},{6:N},{7:U},{8:N},{9:N});", record.Article, record.ShowLevel, Math.Max(record.MaxLevel, record.MinLevel),
                                record.MinLevel, record.SaleRate, record.Reminder, record.PackSize, Convert.ToInt32(record.IsInMatrix), record.MinQuantity, record.SupplRemain));
                    }
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        /// <summary>
        /// Sets SupplyDate (T specifier) and OrderOffer for each article in the order batch.
        /// </summary>
        public void SaveOrderBD_RALLEMEX(SmtOrderRALLEMEX[] cardRecords)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                try
                {
                    // Only updates rows already in STArticlesRALLEMEX. An article with no stock row is
                    // left unmatched.
                    foreach (SmtOrderRALLEMEX record in cardRecords)
                        conn.Execute(Core.SqlText.Format("UPDATE STArticlesRALLEMEX SET SupplyDate = {0:T}, OrderOffer = {1:N} WHERE Article = {2:S}", record.SupplyDate, record.OrderOffer, record.Article));
                    conn.Commit();
                }
                finally
                {
                    conn.Rollback();
                }
            }
        }

        #endregion Холл - Карточки товаров

        #region Контр. цен - Карточки товаров

        /// <summary>
        /// Counts STCard rows for the article with a bound parameter; any match gives true.
        /// </summary>
        public bool IsArticlePersistBD(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "SELECT COUNT(C.Article) AS countArticle FROM STCard C WHERE C.Article = ?;";
                int count = conn.ExecuteScalar<int>(sql, article);
                return count != 0;
            }
        }

        /// <summary>
        /// Returns null when the article has no STCard row. The LEFT OUTER JOIN keeps a card whose
        /// IdClass has no STCardClass row, with class name and tree left null. When several rows
        /// come back, only the first is used.
        /// </summary>
        public CardData GetCardDataDB(string article)
        {
            CardData result = null;
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = Core.SqlText.Format("select C.Measurement, C.IDClass, C.ShortName, C.Country, C.CardComment,C.Price, CC.Name AS ClassName, " +
                    "CC.Tree AS ClassTree, C.IsMarked, C.IsAlcohol  from STCard C LEFT OUTER JOIN STCardClass CC ON C.IdClass = CC.Id where C.Article = {0:S}",
                    article);
                List<SmtCardData> cardData = conn.Query<SmtCardData>(sql);
                if (cardData != null && cardData.Count > 0)
                {
                    result = new CardData(cardData[0].IdClass, cardData[0].ClassTree, cardData[0].ClassName, article, cardData[0].ShortName,
                        cardData[0].Measurement, cardData[0].Country, cardData[0].CardComment, cardData[0].Price, cardData[0].IsMarked, cardData[0].IsAlcohol);
                }
            }
            return result;
        }

        public string GetComposition(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // Composition is kept as the card property with PropId 'Sys.Composition'; a
                // missing property comes back through SafeString.AvoidNull.
                string sql = Core.SqlText.Format("SELECT PropVal FROM STCardProperties where Article = {0:S} and PropId = 'Sys.Composition';", article);
                return SafeString.AvoidNull(conn.ExecuteScalar<string>(sql));
            }
        }

        #endregion Контр. цен - Карточки товаров

        #region Общее - ОСУ

        //проверить, является ли товар ОСУ локально
        public bool IsOSU(string article)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // IFNULL turns a NULL IsOSU into 0. If the article has no row, the scalar is empty
                // and the method returns false; any value other than "0" counts as OSU.
                string check = SafeString.AvoidNull(conn.ExecuteScalar<string>("SELECT IFNULL(IsOSU,0) FROM STCard C WHERE C.Article = ?;", article));
                if (!string.IsNullOrEmpty(check))
                    return (check != "0");
                return false;
            }
        }

        #region Проверка присутствия ШК на поштучном учете        

        /// <summary>
        /// Runs asynchronously and reports through getCompletedHandler. If TryConnectServer reports
        /// no connection, nothing further runs and the handler is never called. Otherwise a modal
        /// worker sends procType, markCode, barcode and article to TerminalBO.GetEgaisRest.
        /// </summary>
        public void GetEgaisRestSRV(string procType, string markCode, string barcode, string article, EventHandler<object[]> getCompletedHandler)
        {
            // The flag and LastException are reset first so the completion step can tell whether
            // this run's work delegate reached its end.
            IsDataReaded = false;
            string errorMessage = "Ошибка запроса присутствия марки на поштучном учёте";            
            LastException = null;
            TryConnectServer(true, true, (sndr1, isconnected) => {
                if (isconnected)
                {
                    try
                    {
                        ModalWorker.Run<object[], object[]>("Запрос присутствия марки на поштучном учёте", new object[] { procType, markCode, barcode, article },
                        (sndr, ev) =>
                        {
                            System.Type[] argumentTypes = new System.Type[] { typeof(bool), typeof(string), typeof(string[]) };
                            object[] output = TerminalNetConnector.ExecuteBO("TerminalBO", "GetEgaisRest", argumentTypes, new object[] { procType, markCode, barcode, article });
                            ev.Result = output;
                            // Set only after ExecuteBO returns, so an exception from the server
                            // call leaves it false.
                            this.IsDataReaded = true;
                        },
                        (sndr, ev) =>
                        {
                            try
                            {
                                // No result flag means the work step did not finish, and
                                // LastException gets the generic request error.
                                if (!this.IsDataReaded)
                                    this.LastException = new Exception(errorMessage);
                            }
                            catch (Exception e)
                            {
                                this.LastException = e;
                            }
                            finally
                            {
                                // A worker error with a non-empty message goes to ShowSrvError
                                // together with the handler; otherwise the handler gets the raw
                                // output array, which may be null when the work step failed
                                // without a message.
                                if (ev.Error != null && !String.IsNullOrEmpty(ev.Error.Message))
                                    ShowSrvError(ev, getCompletedHandler);
                                else
                                    getCompletedHandler(sndr, ev.Result);
                            }
                        });
                    }
                    catch (Exception e)
                    {
                        // Catches only exceptions thrown while starting the modal worker; failures
                        // inside the worker are handled by its completion delegate.
                        ErrorHandler.Report(new Exception(errorMessage, e));
                    }
                }
            });
        }
        #endregion Проверка присутствия ШК на поштучном учете

        #region Наличие объектов в БД
        /// <summary>
        /// Returns the total number of rows in STCard.
        /// </summary>
        public int GetCardCount()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                string sql = "SELECT COUNT(*) AS CardCount FROM STCard;";
                return conn.ExecuteScalar<int>(sql);
            }
        }
        #endregion Наличие объектов в БД

        #region Синхронизация - Производители

        /// <summary>
        /// Same progress pattern as the card count: report, pause 500 ms, fetch the manufacturer
        /// count, set CurValue to 1, report and pause again.
        /// </summary>
        private int GetCountManufacturersSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
            ModalWorkerProgress progress, params object[] arguments)
        {
            progress.Operation = "Чтение количества производителей товаров";
            progress.CurValue = 0; 
            progress.MaxValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            int cards_count = this.GetCountManufacturersSRV(typeBO, arguments);
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return cards_count;
        }

        /// <summary>
        /// Calls GetManufacturerCount on the named business object with one expected int result; a
        /// null first slot throws BaseException.
        /// </summary>
        private int GetCountManufacturersSRV(string typeBO, object[] inputValues)
        {
            int records_count = 0;
            System.Type[] argumentTypes = new System.Type[] { typeof(int) };
            object[] output = TerminalNetConnector.ExecuteBO(typeBO, "GetManufacturerCount", argumentTypes, inputValues);
            if (output[0] != null)
                records_count = Convert.ToInt32(output[0]);
            else
                throw new BaseException(@"Ошибка получения количества производителей товаров с сервера");
            return records_count;
        }
        #endregion Синхронизация - Производители
        #endregion Общее - ОСУ
    }
}
