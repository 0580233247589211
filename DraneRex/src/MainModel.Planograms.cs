/*
 * Loads a planogram, its units, shelves and goods zones from the application server into the local
 * SQLite database, and reads them back to find zones by article. It also fetches price-change
 * dates and price-tag categories, and stores and reads the process working tables. Server reads go
 * through TerminalNetConnector.ExecuteBO with a list of expected result types. Most of them follow
 * a count call, then a First call, then repeated Next calls until the returned end flag is true,
 * and each batch is written in its own transaction. Progress and pauses go through the
 * TaskWorkEventArgs and ModalWorkerProgress objects the caller passes in. LoadPlanogrammaData
 * fixes the order: the info call runs first because it puts the planogram ID into the filter that
 * every later call reads.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.DataBase;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Server;
using System;
using System.Collections.Generic;


namespace DraneRex
{
	public partial class MainModel
	{
        /// <summary>
        /// Получить зоны инвентаризации с сервера
        /// </summary>
        public void GetPGInvZSRV(string typeBO ,string pgID, EventHandler<SmtInventoryZone[]> getPGInvZCompletedHandler)
        {
            // Resets shared state before the background read. LastException is cleared so an
            // earlier error is not reported with this result, and IsDataReaded stays false unless
            // the work body reaches its last line.
            LastException = null;
            IsDataReaded = false;
            string errMsg = "Ошибка получения зон инвентаризации планограммы с сервера";

            // Both lambdas capture this variable. The work body fills it and the completion body
            // passes it to the handler, so it is still null there if GetPGInvZonesSRV threw.
            SmtInventoryZone[] invZones = null;
            try
            {
                // Runs the server read inside ModalWorker with a work body and a completion body;
                // the caller's handler is reached only through the completion body.
                Dialogs.ModalWorker.Run<object, object[]>("Чтение зон инвентаризации планограммы с сервера приложений", null
                    , (sndr, ev) =>
                    {
                        ev.Sleep(500);
                        invZones = this.GetPGInvZonesSRV(typeBO, pgID);
                        ev.Result = new object[] { invZones };
                        // Set only after the zones were read and stored in ev.Result, so an
                        // exception in GetPGInvZonesSRV leaves it false.
                        IsDataReaded = true;
                    }
                    , (sndr, ev) =>
                    {
                        // An error from the work body is kept in LastException rather than
                        // rethrown, and the handler below is invoked anyway. Handlers therefore
                        // have to check LastException or a null array themselves.
                        if (ev.Error != null)
                        {
                            this.LastException = ev.Error;
                        }
                        getPGInvZCompletedHandler.Invoke(sndr, invZones);
                    }
                    );
            }
            catch (Exception e)
            {
                // Catches exceptions raised by the ModalWorker.Run call itself and reports them
                // wrapped with the fixed message; errors inside the work body arrive through
                // ev.Error instead.
                ErrorHandler.Report(new Exception(errMsg, e));
            }
        }
        /// <summary>
        /// Чтение информации о планограмме с сервера
        /// </summary>
        public int GetPlanogrammaInfo(string typeBO, ref SmtCardFilter2 filter, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // Not changed anywhere below, so the method returns 0; LoadPlanogrammaData does not
            // use the return value.
            int totalProgressUnitCount = 0;

            progress.Operation = "Чтение параметров планограммы";
            progress.MaxValue = 1;
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            // Expected result shape is a success flag, two strings and the planogram's two
            // dimensions; positions 0, 1, 3 and 4 are read below.
            Type[] types = new Type[] { typeof(bool), typeof(string), typeof(string), typeof(decimal), typeof(decimal) };
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetPlanogrammaInfo", types, filter);

            // A null first result means no answer and leads to the outer error. A false flag leads
            // to the inner error, which appends the text of results[1] when it is present.
            if (results[0] != null)
            {
                string sms = string.Empty;
                if (results[1] != null) sms = results[1].ToString();
                if (Convert.ToBoolean(results[0]))
                {
                    // On success the second result is taken as the planogram ID; it goes both into
                    // the local row and into the new filter.
                    string planogrammaID = results[1].ToString();
                    decimal dimX = Convert.ToDecimal(results[3]);
                    decimal dimY = Convert.ToDecimal(results[4]);
                    // STPlanogramma is emptied and refilled with one row, so it holds only the
                    // planogram read last.
                    using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
                    {
                        sqlConn.Execute("DELETE FROM STPlanogramma;");
                        string addPG = SqlText.Format("INSERT INTO STPlanogramma (Id, DimX, DimY) values ({0:S},{1:N},{2:N});", planogrammaID, dimX, dimY);
                        sqlConn.Execute(addPG);
                    }
                    // Replaces the caller's filter through ref, keeping LocID, JobBase and
                    // JobBaseIDs and adding the planogram ID. Every later read in
                    // LoadPlanogrammaData takes input.PlanogrammaID from this object, so this call
                    // must come first.
                    filter = new SmtCardFilter2(filter.LocID, filter.JobBase, filter.JobBaseIDs, planogrammaID);

                }
                else
                {
                    throw new BaseException("Ошибка чтения параметров планограммы с сервера.\n " + sms);
                }
            }
            else
            {
                throw new BaseException("Ошибка чтения параметров планограммы с сервера");
            }
            // Progress for this step is a single unit: 0 before the server call and 1 after it.
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            return totalProgressUnitCount;
        }
        /// <summary>
        /// Чтение количества элементов планограммы с сервера
        /// </summary>
        public int GetPlanogrammaUnitCount(string typeBO, Objects.SmtCardFilter2 input, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            progress.Operation = "Чтение количества элементов планограммы";
            progress.MaxValue = 1;
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            int countUnits = 0;

            Type[] types = new Type[] { typeof(int) };
            // Asks for the count for the planogram ID set by GetPlanogrammaInfo. A null answer
            // throws; a count of 0 is returned as is and makes ReadPlanogrammaUnits skip its work.
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetPlanogrammaUnitCount", types, input.PlanogrammaID);

            if (results[0] != null)
            {
                countUnits = Convert.ToInt32(results[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества элементов планограммы с сервера");
            }

            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return countUnits;
        }
        /// <summary>
        /// Чтение элементов планограммы с сервера
        /// </summary>
        public bool ReadPlanogrammaUnits(string typeBO, Objects.SmtCardFilter2 input, int countUnits, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // With a count of 0 or less nothing is requested from the server and false is
            // returned; LoadPlanogrammaData does not look at this result.
            if (countUnits > 0)
            {
                progress.Operation = "Чтение элементов планограммы";
                // The server's count becomes the progress maximum, replacing the single-unit range
                // left by the count step.
                progress.MaxValue = countUnits;
                progress.CurValue = 0;
                ev.ReportProgress(progress);

                Type[] types = new Type[] { typeof(bool), typeof(Objects.SmtPlanogrammaUnit1[]) };
                // The First call opens the sequence for this planogram and returns the end flag
                // and the first batch. The Next calls below pass no ID and continue from it.
                object[] results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPlanogrammaUnitFirst", types, input.PlanogrammaID);

                if (results[0] != null)
                {
                    ev.Interrogate();
                    // The batch is written to the local database at once, in its own transaction,
                    // before any further request is made.
                    Objects.SmtPlanogrammaUnit1[] unitRecords = results[1] as Objects.SmtPlanogrammaUnit1[];
                    InsertPlanogrammaUnitsDB(unitRecords);
                    // CurValue is capped at MaxValue in case the server returns more records than
                    // it counted. Example: a count of 250 with batches of 100, 100 and 60 gives
                    // 100, then 200, then min(250, 260) = 250.
                    progress.CurValue = Math.Min(progress.MaxValue, unitRecords.Length);
                    ev.ReportProgress(progress);
                }
                else
                {
                    throw new BaseException("Ошибка получения элементов планограммы с сервера");
                }

                // The first result is the end-of-data flag. True after the First call means
                // everything fit in one batch, and the loop is skipped.
                bool IsEOF = Convert.ToBoolean(results[0]);
                while (!IsEOF)
                {
                    // Only the result types are passed, with no planogram ID, so this call is
                    // meaningful only after ReadPlanogrammaUnitFirst.
                    results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPlanogrammaUnitNext", types);
                    ev.Interrogate();
                    if (results[0] != null)
                    {
                        // The flag is read before the batch is stored, but the loop test runs only
                        // after the batch is written, so the last batch (the one with the flag
                        // true) is still saved.
                        IsEOF = Convert.ToBoolean(results[0]);

                        Objects.SmtPlanogrammaUnit1[] unitRecords = results[1] as Objects.SmtPlanogrammaUnit1[];
                        InsertPlanogrammaUnitsDB(unitRecords);
                        // Adds the batch size to the running total, capped the same way as the
                        // first batch.
                        progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + unitRecords.Length);
                        ev.ReportProgress(progress);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения элементов планограммы с сервера");
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Сохранение элементов во внутреннюю БД
        /// </summary>
        public void InsertPlanogrammaUnitsDB(Objects.SmtPlanogrammaUnit1[] unitRecords)
        {
            // Each call opens its own connection and commits its own batch, so a failure in a
            // later batch leaves the earlier batches stored.
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                sqlConn.BeginTransaction();
                try
                {
                    foreach (Objects.SmtPlanogrammaUnit1 unitRecord in unitRecords)
                    {
                        // INSERT OR REPLACE overwrites any row whose key conflicts, so a unit sent
                        // again replaces the stored one. No DELETE runs on STPlanogrammaUnits in
                        // this code, so older rows stay unless replaced.
                        string insert = SqlText.Format("INSERT OR REPLACE INTO STPlanogrammaUnits (Id, TypeId, DimX, DimY, PosX, PosY, Rotation, TypeName, Title) values ({0:U},{1:U},{2:N},{3:N},{4:N},{5:N},{6:N},{7:S},{8:S});"
                            , unitRecord.Id, unitRecord.TypeId, unitRecord.DimX, unitRecord.DimY,
                            unitRecord.PosX, unitRecord.PosY, unitRecord.Rotation, unitRecord.TypeName, unitRecord.Title);
                        sqlConn.Execute(insert);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Чтение количества полок элементов с сервера
        /// </summary>
        public int GetPlanogrammaShelfCount(string typeBO, Objects.SmtCardFilter2 input, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // Same single-unit progress step as the unit count, here for the shelves of the
            // planogram in input.PlanogrammaID.
            progress.Operation = "Чтение количества полок элементов планограммы";
            progress.MaxValue = 1;
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            int countShelfs = 0;

            Type[] types = new Type[] { typeof(int) };
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetPlanogrammaShelfCount", types, input.PlanogrammaID);

            if (results[0] != null)
            {
                countShelfs = Convert.ToInt32(results[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества полок элементов планограммы с сервера");
            }

            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return countShelfs;
        }
        /// <summary>
        /// Чтение полок с сервера
        /// </summary>
        public bool ReadPlanogrammaShelfs(string typeBO, Objects.SmtCardFilter2 input, int countShelfs, TaskWorkEventArgs<SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // Same First/Next batch pattern as ReadPlanogrammaUnits, here storing shelves. A count
            // of 0 or less returns false without any server request.
            if (countShelfs > 0)
            {
                progress.Operation = "Чтение полок элементов планограммы";
                progress.MaxValue = countShelfs;
                progress.CurValue = 0;
                ev.ReportProgress(progress);

                Type[] types = new Type[] { typeof(bool), typeof(SmtPlanogrammaUnitShelf[]) };
                object[] results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPlanogrammaShelfFirst", types, input.PlanogrammaID);

                if (results[0] != null)
                {
                    ev.Interrogate();
                    Objects.SmtPlanogrammaUnitShelf[] shelfRecords = results[1] as Objects.SmtPlanogrammaUnitShelf[];
                    InsertPlanogrammaShelfsDB(shelfRecords);
                    // Capped at the counted total, as with the units.
                    progress.CurValue = Math.Min(progress.MaxValue, shelfRecords.Length);
                    ev.ReportProgress(progress);
                }
                else
                {
                    throw new BaseException("Ошибка получения полок элементов планограммы с сервера");
                }

                bool IsEOF = Convert.ToBoolean(results[0]);
                while (!IsEOF)
                {
                    // Continues the sequence opened by ReadPlanogrammaShelfFirst; no ID is passed.
                    results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPlanogrammaShelfNext", types);
                    ev.Interrogate();
                    if (results[0] != null)
                    {
                        IsEOF = Convert.ToBoolean(results[0]);

                        Objects.SmtPlanogrammaUnitShelf[] shelfRecords = results[1] as Objects.SmtPlanogrammaUnitShelf[];
                        InsertPlanogrammaShelfsDB(shelfRecords);
                        progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + shelfRecords.Length);
                        ev.ReportProgress(progress);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения полок элементов планограммы с сервера");
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Сохранение полок элементов во внутреннюю БД
        /// </summary>
        public void InsertPlanogrammaShelfsDB(Objects.SmtPlanogrammaUnitShelf[] shelfsRecords)
        {
            // Same per-batch connection and transaction as InsertPlanogrammaUnitsDB.
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                sqlConn.BeginTransaction();
                try
                {
                    foreach (Objects.SmtPlanogrammaUnitShelf shelfRecord in shelfsRecords)
                    {
                        // INSERT OR REPLACE means a record that conflicts with a stored row's key
                        // replaces it; the shelf table is not cleared here.
                        string insert = SqlText.Format("INSERT OR REPLACE INTO STPlanogrammaShelfs (UnitId, ShelfId, Height, Depth) values ({0:U},{1:U},{2:N},{3:N});"
                            , shelfRecord.UnitId, shelfRecord.ShelfId, shelfRecord.Height, shelfRecord.Depth);
                        sqlConn.Execute(insert);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Чтение количества зон товаров с сервера
        /// </summary>
        public int GetPlanogrammaZoneCount(string typeBO, Objects.SmtCardFilter2 input, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            progress.Operation = "Чтение количества зон товаров планограммы";
            progress.MaxValue = 1;
            progress.CurValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            int countZones = 0;

            Type[] types = new Type[] { typeof(int) };
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetPlanogrammaZoneCount", types, input.PlanogrammaID);

            if (results[0] != null)
            {
                countZones = Convert.ToInt32(results[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества зон товаров планограммы с сервера");
            }

            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return countZones;
        }
        /// <summary>
        /// Чтение зон товаров с сервера
        /// </summary>
        public bool ReadPlanogrammaZones(string typeBO, Objects.SmtCardFilter2 input, int countZones, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // Same count-gated First/Next batch pattern, here for the goods zones placed on units
            // and shelves.
            if (countZones > 0)
            {
                progress.Operation = "Чтение зон товаров элементов планограммы";
                progress.MaxValue = countZones;
                progress.CurValue = 0;
                ev.ReportProgress(progress);

                Type[] types = new Type[] { typeof(bool), typeof(Objects.SmtPlanogrammaZone[]) };
                object[] results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPlanogrammaZoneFirst", types, input.PlanogrammaID);

                if (results[0] != null)
                {
                    ev.Interrogate();
                    Objects.SmtPlanogrammaZone[] zoneRecords = results[1] as Objects.SmtPlanogrammaZone[];
                    InsertPlanogrammaZonesDB(zoneRecords);
                    progress.CurValue = Math.Min(progress.MaxValue, zoneRecords.Length);
                    ev.ReportProgress(progress);
                }
                else
                {
                    throw new BaseException("Ошибка получения зон товаров планограммы с сервера");
                }

                bool IsEOF = Convert.ToBoolean(results[0]);
                while (!IsEOF)
                {
                    // Continues the sequence opened by ReadPlanogrammaZoneFirst.
                    results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPlanogrammaZoneNext", types);
                    ev.Interrogate();
                    if (results[0] != null)
                    {
                        IsEOF = Convert.ToBoolean(results[0]);

                        Objects.SmtPlanogrammaZone[] zoneRecords = results[1] as Objects.SmtPlanogrammaZone[];
                        InsertPlanogrammaZonesDB(zoneRecords);
                        progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + zoneRecords.Length);
                        ev.ReportProgress(progress);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения зон товаров планограммы с сервера");
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Сохранение зон элементов во внутреннюю БД
        /// </summary>
        public void InsertPlanogrammaZonesDB(Objects.SmtPlanogrammaZone[] zoneRecords)
        {
            // Same per-batch connection and transaction as the unit and shelf writers.
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                sqlConn.BeginTransaction();
                try
                {
                    foreach (Objects.SmtPlanogrammaZone zoneRecord in zoneRecords)
                    {
                        // Each zone row records its unit and shelf, position and size, layer
                        // count, class, article, quantity and packing data. GetZones later joins
                        // these rows on IdClass and UnitId and filters them by Article.
                        string insert = SqlText.Format("INSERT OR REPLACE INTO STPlanogrammaZones (UnitId, ShelfId"
                            + ", DimX, DimY, PosX, PosY, Layers, IdClass, Article, Quantity"
                            + ", PackId, PackName, PackQuantity"
                            + ") values ({0:U},{1:U},{2:N},{3:N},{4:N},{5:N},{6:U},{7:U},{8:S},{9:N},{10:U},{11:S},{12:N});"
                            , zoneRecord.UnitId, zoneRecord.ShelfId, zoneRecord.DimX, zoneRecord.DimY
                            , zoneRecord.PosX, zoneRecord.PosY, zoneRecord.Layers, zoneRecord.IdClass
                            , zoneRecord.Article, zoneRecord.Quantity
                            , zoneRecord.PackId, zoneRecord.PackName, zoneRecord.PackQuantity);
                        sqlConn.Execute(insert);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Чтение данных планограммы с сервера
        /// </summary>
        public void LoadPlanogrammaData(string typeBO, ref SmtCardFilter2 filter, TaskWorkEventArgs<SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // Must run first: it rewrites filter through ref so that every later count and read
            // call receives the planogram ID.
            GetPlanogrammaInfo(typeBO, ref filter, ev, progress);     //Чтение информации о планограмме

            // Each pair is a count call followed by a read. The read uses the count only as the
            // progress maximum and as the gate for reading at all; the boolean results are
            // ignored.
            int countElement = GetPlanogrammaUnitCount(typeBO, filter, ev, progress);      //Чтение количества элементов с сервера
            ReadPlanogrammaUnits(typeBO, filter, countElement, ev, progress);              //Чтение элементов с сервера

            // Shelves are read after units, and zones after shelves. Each step reuses the same
            // progress object, resetting its operation text and range.
            int countShelf = GetPlanogrammaShelfCount(typeBO, filter, ev, progress);        //Чтение количества полок с сервера
            ReadPlanogrammaShelfs(typeBO, filter, countShelf, ev, progress);                //Чтение полок с сервера

            int countZone = GetPlanogrammaZoneCount(typeBO, filter, ev, progress);          //Чтение количества зон товаров с сервера
            ReadPlanogrammaZones(typeBO, filter, countZone, ev, progress);                  //Чтение зон товаров с сервера
        }
        /// <summary>
        /// Вычитка зон по артикулу товара из внутренней БД
        /// Алгоритм:
        /// - выбираем из внутренних таблиц зоны по артикулу товара
        /// - выбираем из внутренних таблиц зоны без артикула по ветвям классификатора товара
        /// - сводим эти выборки
        /// </summary>
        public List<Smt_PGZone> GetZones(string article)
        {
            // This connection serves only the final query; GetArticleClassifTrees opens its own
            // connection while this one is open.
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                //Получаем ветви классификатора товара по артикулу
                string[] arClassifTree = GetArticleClassifTrees(article);

                // Shared SELECT for both halves of the union. Classif joins the class tree and
                // name with a space, UnitName puts the sign № before the unit ID and title, and
                // multiplying by 1.0 makes SQLite return positions and sizes as real numbers. The
                // implicit joins drop zones whose class or unit has no matching row.
                string selectBase = "select C.Tree||' '||C.Name as Classif, Z.Article as Article, Z.IdClass as IdClass, Z.UnitId as UnitId, '№ '||Z.UnitId||' '||U.Title as UnitName" +
                    ", Z.ShelfId as ShelfID, U.TypeId, Z.PosX*1.0 as PosX, Z.PosY*1.0 as PosY, Z.DimX*1.0 as DimX, Z.DimY*1.0 as DimY " +
                    " from STPlanogrammaZones Z, STCardClass C, STPlanogrammaUnits U where " +
                    " C.ID = Z.IdClass and U.Id = Z.UnitId";

                // First half: zones bound directly to the article. If the article has no
                // classifier branches, this is the whole query and no ORDER BY is added.
                string select = selectBase + " and Z.article = " + SqlText.Format("{0:S}", article);
                if (arClassifTree != null && arClassifTree.Length > 0)
                {
                    // UNION rather than UNION ALL, so a row found by both halves appears once.
                    select += " union ";
                    // Second half: zones with an empty article whose class tree equals one of the
                    // article's branch prefixes. Example: a tree of 01.02 gives '01.' and
                    // '01.02.', so zones set on either class match, provided C.Tree is stored in
                    // the same dotted form.
                    select += selectBase + " and Z.article = '' and C.Tree in (";
                    for (int i = 0; i < arClassifTree.Length; i++)
                    {
                        if (i > 0)
                            select += ",";
                        // Each prefix is quoted through SqlText. A literal '#' is appended after
                        // the loop, so the IN list always ends with that value.
                        select += SqlText.Format("{0:S}", arClassifTree[i]);
                    }
                    select += ",'#') order by UnitId, ShelfID";
                }

                //Выбор из внутренних таблиц зон товара
                List<Smt_PGZone> zones = sqlConn.Query<Smt_PGZone>(select);
                // Returned inside the using block; the connection is disposed after the list has
                // been built.
                return zones;
            }
        }
        /// <summary>
        /// Вычитка ветви классификатора по артикулу товара из внутренней БД
        /// </summary>
        public string GetArticleClassifTree(string article)
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Finds the article's class through STCard and returns that class's Tree from
                // STCardClass, with the scalar passed through SafeString.AvoidNull.
                return SafeString.AvoidNull(sqlConn.ExecuteScalar<string>(SqlText.Format("select CC.Tree from STCard C, STCardClass CC where CC.Id = C.IDClass and C.Article = {0:S}", article)));
            }
        }
        /// <summary>
        /// Turns a dotted class tree into its cumulative prefixes, each ending with a dot. Example:
        /// 01.02.03 splits into 01, 02 and 03 and yields 01., 01.02. and 01.02.03. A null or empty
        /// tree returns null, which GetZones treats as having no branches.
        /// </summary>
        public string[] GetArticleClassifTrees(string article)
        {
            string[] arres = null;
            string sclasstree = GetArticleClassifTree(article);
            if (String.IsNullOrEmpty(sclasstree))
                return arres;
            // A stored tree that already ends with a dot yields an empty last segment, so its
            // final prefix ends with two dots.
            string[] arclasses = sclasstree.Split('.');
            if (arclasses != null && arclasses.Length > 0)
            {
                arres = new string[arclasses.Length];
                string s = string.Empty;
                for (int i = 0; i < arclasses.Length; i++)
                {
                    // s grows by one segment and a dot at each step, so arres[i] holds the first
                    // i+1 segments.
                    s = s + arclasses[i] + ".";
                    arres[i] = s;
                }
            }
            return arres;
        }
        /// <summary>
        /// Чтение дат последнего изменения цены из истории цен с сервера
        /// </summary>
        int GetCountPriceDateSetsSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            // Generic wrapper around the count request that reports progress through the caller's
            // worker arguments. MaxValue is 0 while the count is fetched, and CurValue is set to 1
            // afterwards.
            progress.Operation = "Чтение дат последнего изменения цены из истории цен";
            progress.CurValue = 0;
            progress.MaxValue = 0;
            ev.ReportProgress(progress);
            ev.Sleep(500);

            // Resolves to the non-generic overload below, because only typeBO and the object array
            // are passed; the arguments go to the server unchanged.
            int countRecords = GetCountPriceDateSetsSRV(typeBO, arguments);
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
            return countRecords;
        }
        /// <summary>
        /// Чтение количества записей
        /// </summary>
        int GetCountPriceDateSetsSRV(string typeBO, object[] inputValues)
        {
            int countRecords = 0;
            Type[] types = new Type[] { typeof(int) };
            // The caller's arguments go to GetPriceDateSetCount as they are. A null answer throws;
            // any other value is converted to int.
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetPriceDateSetCount", types, inputValues);
            if (results[0] != null)
            {
                countRecords = Convert.ToInt32(results[0]);
            }
            else
            {
                throw new BaseException("Ошибка получения количества дат последнего изменения цены из истории цен с сервера");
            }
            return countRecords;
        }
        /// <summary>
        /// Чтение учета дат последнего изменения цены из истории цен
        /// </summary>
        public int GetPriceDateSetsSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
        {
            // Explicit type arguments select the progress-reporting count step. Its result decides
            // whether any reading happens and is also the value returned.
            int countRecords = GetCountPriceDateSetsSRV<TArgument, TResult>(typeBO, ev, progress, arguments);

            // With a count of 0, no reads happen and 0 is returned.
            if (countRecords > 0)
            {
                progress.Operation = "Чтение дат последнего изменения цены из истории цен";
                progress.CurValue = 0;
                progress.MaxValue = countRecords;
                ev.ReportProgress(progress);

                Type[] types = new Type[] { typeof(bool), typeof(Objects.SmtPriceDateSet[]) };
                // Same First/Next pattern as the planogram readers. Each answer is checked to be a
                // non-null array of at least two items, with both items set, before it is used.
                object[] results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPriceDateSetsFirst", types, arguments);

                if (results != null && results.Length > 1 && results[0] != null && results[1] != null)
                {
                    // Hands the batch to SavePriceDateSetsToDB, which writes it and advances the
                    // progress.
                    SavePriceDateSetsToDB(ev, progress, results[1]);
                }
                else
                {
                    throw new BaseException("Ошибка получения дат последнего изменения цен с сервера");
                }

                // results[0] is known to be non-null here, because the check above threw
                // otherwise.
                bool IsEOF = Convert.ToBoolean(results[0]);
                while (!IsEOF)
                {
                    // No arguments are passed; the call continues the sequence opened by
                    // ReadPriceDateSetsFirst.
                    results = TerminalNetConnector.ExecuteBO(typeBO, "ReadPriceDateSetsNext", types);
                    if (results != null && results.Length > 1 && results[0] != null && results[1] != null)
                    {
                        IsEOF = Convert.ToBoolean(results[0]);
                        SavePriceDateSetsToDB(ev, progress, results[1]);
                    }
                    else
                    {
                        throw new BaseException("Ошибка получения дат последнего изменения цен с сервера");
                    }
                }
            }
            // Returns the server's count, not the number of records actually stored.
            return countRecords;
        }
        /// <summary>
        /// Сохранение учета дат последнего изменения цены из истории цен во внутренней БД
        /// </summary>
        void SavePriceDateSetsToDB<TArgument, TResult>(TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, object arguments)
        {
            ev.Interrogate();

            // The batch arrives as object from the results array and is cast back before
            // SavePriceDateSetsBD stores it.
            Objects.SmtPriceDateSet[] records = arguments as Objects.SmtPriceDateSet[];
            this.SavePriceDateSetsBD(records);
            // Running total capped at the counted maximum, as in the planogram readers.
            progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + records.Length);
            ev.ReportProgress(progress);
        }
        /// <summary>
        /// Читает значения из справочника последнего изменения цен на товар из внутренней БД
        /// </summary>
        public DateTime? GetLastPriceDate(string article)
        {
            // Stays null unless non-empty date text is found for the article.
            DateTime? priceDate = null;
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Reads the stored date text for the article and passes it through
                // SafeString.AvoidNull before the emptiness check.
                string select = SqlText.Format("SELECT PriceDate FROM STLastPriceDate where Article = {0:S};", article);
                string priceDateStr = SafeString.AvoidNull(sqlConn.ExecuteScalar<string>(select));
                // The text is parsed with Convert.ToDateTime, which uses the current culture. The
                // stored format must suit that culture, or a FormatException is thrown.
                if (!String.IsNullOrEmpty(priceDateStr))
                    return Convert.ToDateTime(priceDateStr);
            }
            return priceDate;
        }
        /// <summary>
        /// Чтение категорий ценников с сервера
        /// </summary>
        public void GetPriceCategoryesSRV(string typeBO, TaskWorkEventArgs<Objects.SmtCardFilter2, object[], ModalWorkerProgress> ev, ModalWorkerProgress progress)
        {
            // Categories come in one request with no count or paging, so progress is a single
            // unit.
            progress.Operation = "Чтение категорий ценников";
            progress.CurValue = 0;
            progress.MaxValue = 1;
            ev.ReportProgress(progress);
            Type[] types = new Type[] { typeof(Objects.SmtPriceCategory[]) };
            object[] results = TerminalNetConnector.ExecuteBO(typeBO, "GetPriceCategoryes", types);
            // The category array is the only result. A null answer throws and leaves the local
            // table unchanged, because the insert is never reached.
            if (results[0] != null)
            {
                Objects.SmtPriceCategory[] priceCategoryRecords = results[0] as Objects.SmtPriceCategory[];
                InsertPriceCategoryesBD(priceCategoryRecords);
            }
            else
            {
                throw new BaseException("Ошибка получения категорий ценников с сервера");
            }
            progress.CurValue = 1;
            ev.ReportProgress(progress);
            ev.Sleep(500);
        }
        /// <summary>
        /// Сохранение категорий ценников во внутреннюю БД
        /// </summary>
        void InsertPriceCategoryesBD(Objects.SmtPriceCategory[] priceCategoryes)
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Удаление
                sqlConn.Execute("DELETE FROM STPriceListCategory;");

                // The old categories are deleted before the transaction begins, so the table then
                // holds only this server answer.
                sqlConn.BeginTransaction();
                try
                {
                    foreach (Objects.SmtPriceCategory record in priceCategoryes)
                    {
                        // INSERT OR REPLACE keeps one row per conflicting key if the server
                        // repeats an ID.
                        string insert = SqlText.Format("INSERT OR REPLACE INTO STPriceListCategory (ID, Category) values ({0:U},{1:S});",
                            record.ID, record.Category);
                        sqlConn.Execute(insert);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Очистить рабочие таблицы базы
        /// </summary>
        void DeleteBase()
        {
            // Empties the three process tables filled by InsertPGInvZones, InsertPGUnits and
            // InsertProcClassifOrMatrixs; each of those also clears its own table before refilling
            // it.
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                sqlConn.Execute("DELETE FROM STProcessInvZones;");
                sqlConn.Execute("DELETE FROM STProcessUnitsPG;");
                sqlConn.Execute("DELETE FROM STProcessClassif;");
            }
        }
        /// <summary>
        /// Сохранить классификаторы или матричные классификаторы
        /// </summary>
        public void InsertProcClassifOrMatrixs(List<ClassifierTreeNode> cardclassRecords)
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Удаление
                sqlConn.Execute("DELETE FROM STProcessClassif;");

                // The old rows are deleted outside the transaction, then each node's ID is
                // inserted inside it. Only the ID is kept; Tree and Name come back through the
                // join in GetProcClassifOrMatrixs.
                sqlConn.BeginTransaction();
                try
                {
                    foreach (ClassifierTreeNode record in cardclassRecords)
                    {
                        // ID is written into the SQL text with string.Format, not with SqlText.
                        string insert = string.Format("INSERT INTO STProcessClassif (ID) values ({0});", record.ID);
                        sqlConn.Execute(insert);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Получить классификаторы или матричные классификаторы
        /// </summary>
        public List<Smt_Classif> GetProcClassifOrMatrixs(bool isByClassif)
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                List<Smt_Classif> items = new List<Smt_Classif>();
                string sql = string.Empty;
                // The flag picks the class table joined to the stored IDs: STCardClass when true,
                // STCardMatrixClass when false. IDs with no row in that table are left out, and
                // both queries sort by NormTree.
                if (isByClassif)
                {
                    sql = "select IC.ID, CC.Tree, CC.Name from  STProcessClassif IC, STCardClass CC where IC.ID = CC.ID Order by CC.NormTree";
                }
                else
                {
                    sql = "select IC.ID, CC.Tree, CC.Name from  STProcessClassif IC, STCardMatrixClass CC where IC.ID = CC.ID Order by CC.NormTree";
                }
                items = sqlConn.Query<Smt_Classif>(sql);
                return items;
            }
        }
        /// <summary>
        /// Сохранить элементы планограммы во внутреннюю БД
        /// </summary>
        public void InsertPGUnits(SmtPlanogrammaUnit[] pgUnits)
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Удаление
                sqlConn.Execute("DELETE FROM STProcessUnitsPG;");

                sqlConn.BeginTransaction();
                try
                {
                    foreach (SmtPlanogrammaUnit record in pgUnits)
                    {
                        // ID and Type are written into the SQL text, while Name is bound to the ?
                        // placeholder through the second argument of Execute.
                        string insert = string.Format("INSERT INTO STProcessUnitsPG (ID, Type, Name) values ({0},{1},?);", record.ID, record.Type);
                        sqlConn.Execute(insert, record.Name);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Вычитка элементов планограммы из внутренней БД
        /// </summary>
        public List<Smt_PlanogrammaUnit> GetPGUnits()
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Reads back every row written by InsertPGUnits, with no ORDER BY.
                string sql = "SELECT ID, Type, Name FROM STProcessUnitsPG";
                return sqlConn.Query<Smt_PlanogrammaUnit>(sql);
            }
        }
        /// <summary>
        /// Сохранить зоны инвентаризации во внутреннюю БД
        /// </summary>
        public void InsertPGInvZones(SmtInventoryZone[] pgUnits)
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Удаление
                sqlConn.Execute("DELETE FROM STProcessInvZones;");

                sqlConn.BeginTransaction();
                try
                {
                    foreach (Objects.SmtInventoryZone record in pgUnits)
                    {
                        // Same pattern as InsertPGUnits: the zone ID goes into the text and the
                        // zone name is bound to the placeholder.
                        string insert = string.Format("INSERT INTO STProcessInvZones (ID, Name) values ({0},?);", record.ZoneID);
                        sqlConn.Execute(insert, record.ZoneName);
                    }
                    sqlConn.Commit();
                }
                finally
                {
                    sqlConn.Rollback();
                }
            }
        }
        /// <summary>
        /// Вычитка зон из внутренней БД
        /// </summary>
        public List<Smt_InventoryZone> GetPGInvZones()
        {
            using (SQLiteConn sqlConn = new SQLiteConn(DB.DBPath))
            {
                // Reads back every inventory zone stored by InsertPGInvZones, with no ORDER BY.
                string sql = "SELECT ID, Name FROM STProcessInvZones";
                return sqlConn.Query<Smt_InventoryZone>(sql);
            }
        }
    }
}
