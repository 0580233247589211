/*
 * Keeps order-receiving sessions in local SQLite tables and moves their data to and from the
 * server. GetORSRV reads one or more orders as a nine-slot result array. GetOrders and CreateJob
 * read that array by position, so the type list in GetORSRV and their indexes must change
 * together. CreateJob writes the session, its orders, their specification and the supplier
 * documents in one transaction, then reloads Jobs through GetJobsDB and opens the continue dialog
 * for the new session. GetLog and GetSpecDB join the scan log with the summed order specification
 * per article for the scan pages, and SendProcessDataSRV turns that log into SmtLogORCV rows for
 * the server. DeleteProcDB removes every row keyed to a session GUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.ORCV_IWFR;
using DraneRex.Server;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Модель приёма по заказу: сессия STJobORCV по заказу или группе заказов (их спецификации STSpecORCV),
    /// диалог продолжения, журнал STLogORCV, вложения и передача принятого на сервер (OrderReceiveBO).
    /// </summary>
    public class ORCVModel : ReceiveModel<Smt_ORCVJob>
    {
        /// <summary>
        /// Matches the literal 'ORCV' that DeleteProcDB uses as ProcType and that the order search
        /// passes to the server; these are separate strings and must be changed together.
        /// </summary>
        public override string SHORT_PROCNAME
        {
            get { return "ORCV"; }
        }

        /// <summary>
        /// Also appears in the text of the messages built in SendProcessDataSRV.
        /// </summary>
        public override string PROCNAME
        {
            get { return "Приём по заказу"; }
        }

        public ORCVModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// Replaces Jobs with all STJobORCV rows. Orders and DocsSupply are ignored by the SQLite
        /// mapping, so they are filled only by the loop below, all on one connection. Returns the
        /// same objects typed as the base job.
        /// </summary>
        public override List<Smt_Job> GetJobsDB()
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                Jobs = conn.Query<Smt_ORCVJob>("SELECT * FROM STJobORCV");
                foreach (var job in Jobs)
                {
                    // STOrderORCV stores only ID and GUID, so each order takes its client name and
                    // state from the session row.
                    job.Orders = conn.QueryScalars<string>("SELECT ID FROM STOrderORCV WHERE GUID = ?", job.GUID)
                        .Select(id => new Smt_OR { ID = id, DocType = "OR", ClientName = job.ClientName, DocState = job.DocState }).ToList();
                    job.DocsSupply = conn.Query<Smt_Doc>("SELECT ID, DocType FROM STDocSupplyORCV WHERE GUID = ?", job.GUID);
                }
            }
            // Jobs is assigned by this method, which is why CreateJob calls it before looking up
            // the session it has just inserted.
            return Jobs.Cast<Smt_Job>().ToList();
        }

        /// <summary>
        /// Заказы с сервера: заголовки, сроки поставки, спецификации, признаки приёма, карточки и штрихкоды их
        /// товаров, накладные и УПД поставщика по заказам со строками и марками (OrderReceiveBO.GetOR). onResult получает
        /// ответ сервера или null.
        /// </summary>
        public void GetORSRV(string[] ids, EventHandler<object[]> onResult)
        {
            // A null reply, or one without a non-empty order array in slot 0, becomes an error
            // naming the requested ids, e.g. "Заказ поставщику 123, 456 не найден на сервере".
            RunSRV("Загрузка заказа поставщику с сервера приложений", ids, arg =>
            {
                // The position of each type here fixes the res index read later: 0 orders, 1 order
                // extras, 2 specification lines, 3 and 4 the two receive flags, 5 cards, 6
                // barcodes, 7 supplier documents, 8 supplier document lines with marks.
                Type[] types = new[] { typeof(SmtDocOR[]), typeof(SmtDocORAdd1[]), typeof(SmtSpecOR[]), typeof(bool), typeof(bool),
                    typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]), typeof(SmtDocBase3[]), typeof(SmtDocWE[]) };
                object[] res = TerminalNetConnector.ExecuteBO(BO, "GetOR", types, new object[] { arg });
                if (res == null || !(res[0] is SmtDocOR[] orders) || orders.Length == 0)
                    throw new BaseException("Заказ поставщику " + string.Join(", ", arg) + " не найден на сервере");
                return res;
            }, onResult);
        }

        /// <summary>Заказы ответа GetOR для списков документов</summary>
        public static List<Smt_OR> GetOrders(object[] res)
        {
            // Each order is paired with its extras by Id, and gets null when there are none. The
            // one pair of flags in res[3] and res[4] is copied to every order, because the reply
            // carries no per-order flags.
            var adds = (SmtDocORAdd1[])res[1];
            return ((SmtDocOR[])res[0]).Select(o =>
            {
                var order = Smt_OR.Fill(o, adds.FirstOrDefault(a => a.Id == o.Id), (SmtDocBase3[])res[7]);
                order.IsConfidentReceive = (bool)res[3];
                order.IsNotCheckORQty = (bool)res[4];
                return order;
            }).ToList();
        }

        /// <summary>
        /// Новая сессия приёма по ответу GetOR: товары заказов, сессия, заказы и их спецификации, затем диалог
        /// продолжения. Данные документа поставщика берутся из его накладной или УПД (первой), а без них вводятся на
        /// терминале (IsChangeDoc); строки и марки документов - в STDocBaseSpec и STMarksWE.
        /// </summary>
        public void CreateJob(object[] res)
        {
            // GetORSRV refuses an empty order array, so orders[0] exists for its replies. The
            // first order supplies the session's DocID, state, client and supply date.
            var orders = (SmtDocOR[])res[0];
            var add = ((SmtDocORAdd1[])res[1]).FirstOrDefault(a => a.Id == orders[0].Id);
            // Cards and barcodes are saved outside the session transaction below, so they stay
            // stored even if that transaction fails.
            MainModel.SaveCardsBD((SmtCardRecord[])res[5], false);
            MainModel.SaveBarcodesBD((SmtBarCodeRecord1[])res[6], false);
            // Only supplier documents based on one of these orders are kept. With two such
            // documents, CountWEUI is 2 and the session takes its number, sum and dates from the
            // first.
            var wes = ((SmtDocBase3[])res[7]).Where(w => orders.Any(o => o.Id == w.DocBaseID)).ToArray();
            var we = wes.FirstOrDefault();

            // Without a supplier document the fields get DocSum -1, empty strings and
            // DateTime.MinValue, IsReceiveByWE is false and IsChangeDoc is true. A document whose
            // type is empty counts as "WE".
            var job = new Smt_ORCVJob
            {
                DocID = orders[0].Id,
                DocState = orders[0].DocState,
                ClientName = orders[0].ClientName ?? string.Empty,
                DocSum = we != null ? we.DocSum : -1,
                DocSupplID = we != null ? we.DocSupplID : string.Empty,
                SupplierInvoice = we != null ? we.SupplierInvoice : string.Empty,
                DocCreateDate = we != null ? we.CreateDate : DateTime.MinValue,
                DocWEUIID = we != null ? we.DocID : string.Empty,
                DocWEUIType = we != null ? (string.IsNullOrEmpty(we.DocType) ? "WE" : we.DocType) : string.Empty,
                IsReceiveByWE = we != null,
                CountWEUI = wes.Length,
                IsConfidentReceive = (bool)res[3],
                IsNotCheckORQty = (bool)res[4],
                IsChangeDoc = we == null,
                SupplyDate = add != null ? add.SupplyDate : DateTime.MinValue,
                SupplyTime = add != null ? add.SupplyTime.ToString() : string.Empty,
                CountOR = orders.Length
            };
            // Runs before the transaction because the INSERT reads GUID, LocID, LocName, DataBase,
            // User and the three times from the job, and none of these is set in the initializer
            // above.
            PROCModelCreate.InitJob(job, MainModel);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    // The next number is computed inside the same transaction as the insert: 1 for
                    // an empty table, otherwise the maximum plus one.
                    job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) + 1 FROM STJobORCV");
                    // The 26 placeholders follow the column list one to one, so a column added
                    // here needs its value at the same position.
                    conn.Execute("INSERT INTO STJobORCV (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, DocID, DocState, ClientName, " +
                        "DocSum, DocSupplID, SupplierInvoice, DocCreateDate, DocWEUIID, DocWEUIType, IsNotCheckORQty, IsReceiveByWE, IsConfidentReceive, IsChangeDoc, " +
                        "SupplyDate, SupplyTime, CountOR, CountWEUI) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)",
                        job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User, job.StartTime, job.EndTime, job.SendTime, job.DocID,
                        job.DocState, job.ClientName, job.DocSum, job.DocSupplID, job.SupplierInvoice, job.DocCreateDate, job.DocWEUIID, job.DocWEUIType,
                        job.IsNotCheckORQty, job.IsReceiveByWE, job.IsConfidentReceive, job.IsChangeDoc, job.SupplyDate, job.SupplyTime, job.CountOR, job.CountWEUI);
                    // STSpecORCV rows are keyed by order ID, not by session. Rows already stored
                    // for the order are therefore cleared before its fresh specification is
                    // inserted, so that lines are not doubled.
                    foreach (var order in orders)
                    {
                        conn.Execute("INSERT INTO STOrderORCV (ID, GUID) VALUES (?,?)", order.Id, job.GUID);
                        conn.Execute("INSERT INTO STDocORCV (ID, DocType, GUID) VALUES (?,'OR',?)", order.Id, job.GUID);
                        conn.Execute("DELETE FROM STSpecORCV WHERE ID = ?", order.Id);
                    }
                    // Both ID and DocID take the order Id, and WithDue is left NULL. A missing
                    // MaxPrice is stored as 0, which GetSpecDB turns back into NULL.
                    foreach (var spec in (SmtSpecOR[])res[2])
                        conn.Execute("INSERT INTO STSpecORCV (Quantity, QuantityDeviation, QuantityReceived, MaxPrice, WithDue, Article, ID, DocID, DocType, SpecItem, DisplayItem) " +
                            "VALUES (?,?,?,?,NULL,?,?,?,'OR',?,?)", spec.Quantity, spec.QuantityDeviation, spec.QuantityReceived, spec.MaxPrice ?? 0,
                            spec.Article, spec.Id, spec.Id, spec.SpecItem, spec.DisplayItem);
                    // Each supplier document is registered twice, has its old lines and marks
                    // cleared by number and type, and gets its lines from res[8] matched by DocID.
                    // A document missing from res[8], or a line without items, adds no lines or no
                    // marks.
                    foreach (var doc in wes)
                    {
                        string docType = string.IsNullOrEmpty(doc.DocType) ? "WE" : doc.DocType;
                        conn.Execute("INSERT INTO STDocSupplyORCV (ID, DocType, GUID) VALUES (?,?,?)", doc.DocID, docType, job.GUID);
                        conn.Execute("INSERT INTO STDocBase (ID, DocType, GUID) VALUES (?,?,?)", doc.DocID, docType, job.GUID);
                        conn.Execute("DELETE FROM STDocBaseSpec WHERE DocID = ? AND DocType = ?", doc.DocID, docType);
                        conn.Execute("DELETE FROM STMarksWE WHERE DocID = ? AND DocType = ?", doc.DocID, docType);
                        var lines = ((SmtDocWE[])res[8]).FirstOrDefault(d => d.DocID == doc.DocID)?.Specification ?? new SmtSpecWE[0];
                        foreach (var line in lines)
                        {
                            conn.Execute("INSERT INTO STDocBaseSpec (DocID, Article, DocType, Quantity) VALUES (?,?,?,?)", doc.DocID, line.Article, docType, line.Quantity);
                            foreach (var mark in line.Items ?? new SmtSpecTobaccoWE[0])
                                conn.Execute("INSERT INTO STMarksWE (DocID, DocType, Mark) VALUES (?,?,?)", doc.DocID, docType, mark.MarkCode);
                        }
                    }
                });
            }
            // First would throw if the GUID were absent, but the transaction above has just
            // committed that row.
            GetJobsDB();
            ContinueORCV(Jobs.First(j => j.GUID == job.GUID));
        }

        public void ContinueORCV(Smt_ORCVJob job)
        {
            ShowContinueDlg(job, () => new ORCVContinueDlg(this));
        }

        /// <summary>Сессия, её журнал, упаковочные листы, заказы, спецификации и вложения</summary>
        public void DeleteProcDB(string guid)
        {
            MainModel.InsertionDocsDelete(guid);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    conn.Execute("DELETE FROM STLogORCV WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'ORCV'", guid);
                    conn.Execute("DELETE FROM STSpecORCV WHERE ID IN (SELECT ID FROM STOrderORCV WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STOrderORCV WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STDocORCV WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STDocBaseSpec WHERE DocID || DocType IN (SELECT ID || DocType FROM STDocSupplyORCV WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STMarksWE WHERE DocID || DocType IN (SELECT ID || DocType FROM STDocSupplyORCV WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STDocBase WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STDocSupplyORCV WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STJobORCV WHERE GUID = ?", guid);
                });
            }
            // Forgets the open session when it is the one deleted.
            if (ProcData != null && ProcData.GUID == guid)
                ProcData = null;
        }

        /// <summary>
        /// Returns true only when exactly one row is inserted. QuantityReading, TimeScan and Mark
        /// are stored as QuantityScan, DateScan and MarkCode, and GetLog maps them back with
        /// aliases.
        /// </summary>
        public bool AddLogRowDB(string guid, ORCVLogRow data)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                return conn.Execute("INSERT INTO STLogORCV (GUID, BarCode, DocPK, QuantityScan, TimeFitness, DateScan, Article, QuantityBarCode, MarkCode, SubArticle) " +
                    "VALUES (?,?,?,?,?,?,?,?,?,?)", guid, data.Barcode, data.DocPK, data.QuantityReading, data.TimeFitness, data.TimeScan, data.Article,
                    data.QuantityBarcode, data.Mark, data.SubArticle) == 1;
            }
        }

        /// <summary>
        /// Журнал сессии, новые строки сначала, с данными заказа по товару строки (заказано, допуск, принято ранее,
        /// макс. цена).
        /// </summary>
        public List<ORCVLogRow> GetLog(string guid, bool isShowCheck)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // The card is joined on the base card, the one with an empty SubArticle. Order
                // figures are summed per article over all orders of the session: an article
                // ordered 10 and 5 in two orders shows QuantityDoc 15. QuantityWE sums the
                // article's lines in the session's supplier documents. The parameters fill the
                // placeholders in order: isShowCheck, then guid for the subquery, then guid for
                // WHERE.
                return conn.Query<ORCVLogRow>("SELECT L.ID AS NumRow, L.BarCode AS Barcode, L.Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                    "L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, L.DateScan AS TimeScan, L.TimeFitness, IFNULL(L.DocPK,'') AS DocPK, " +
                    "IFNULL(L.MarkCode,'') AS Mark, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsOSU,0) AS IsOSU, " +
                    "IFNULL(C.IsAlcohol,0) AS IsAlcohol, IFNULL(C.DataType,0) AS CardType, 1 AS IsPersist, ? AS IsShowCheck, " +
                    "IFNULL(S.Quantity,0) AS QuantityDoc, IFNULL(S.QuantityDeviation,0) AS QuantityDeviation, IFNULL(S.QuantityReceived,0) AS QuantityReceived, " +
                    "IFNULL(S.MaxPrice,0) AS MaxPrice, " +
                    "IFNULL((SELECT SUM(P.Quantity) FROM STDocBaseSpec P, STDocSupplyORCV D WHERE P.Article = L.Article AND D.ID = P.DocID AND D.DocType = P.DocType AND D.GUID = L.GUID),0) AS QuantityWE " +
                    "FROM STLogORCV L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' " +
                    "LEFT JOIN (SELECT Article, SUM(Quantity) AS Quantity, SUM(QuantityDeviation) AS QuantityDeviation, SUM(QuantityReceived) AS QuantityReceived, MAX(MaxPrice) AS MaxPrice " +
                    "FROM STSpecORCV WHERE ID IN (SELECT ID FROM STOrderORCV WHERE GUID = ?) GROUP BY Article) S ON S.Article = L.Article " +
                    "WHERE L.GUID = ? ORDER BY L.ID DESC", isShowCheck, guid, guid);
            }
        }

        /// <summary>
        /// Спецификация заказов сессии по товарам: заказано, допуск, принято ранее, принимается (журнал), количество
        /// в документах поставщика (isWE), число заказов с товаром.
        /// </summary>
        public List<ORCVSpecRow> GetSpecDB(string guid, bool isWE)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // QuantityScan sums pack size times scans and treats a missing pack size as 1:
                // rows 6×2 and NULL×3 give 15. The ×1.0 keeps the sum decimal. A MaxPrice of 0
                // becomes NULL, and CountOR counts the article's spec rows. Parameters are isWE
                // followed by guid three times, in placeholder order.
                return conn.Query<ORCVSpecRow>("SELECT MIN(S.DisplayItem) AS DisplayItem, S.Article, IFNULL(C.ShortName,'') AS ShortName, SUM(S.Quantity) AS Quantity, " +
                    "SUM(S.QuantityDeviation) AS QuantityDeviation, SUM(S.QuantityReceived) AS QuantityReceived, NULLIF(MAX(S.MaxPrice),0) AS MaxPrice, MIN(S.ID) AS ID, " +
                    "COUNT(*) AS CountOR, ? AS IsByWE, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsOSU,0) AS IsOSU, " +
                    "IFNULL(C.IsNonMarkRemain,0) AS IsNonMarkRemain, IFNULL(C.IsAlcohol,0) AS IsAlcohol, IFNULL(C.DataType,0) AS CardType, " +
                    "IFNULL((SELECT SUM(IFNULL(L.QuantityBarCode,1.0)*L.QuantityScan*1.0) FROM STLogORCV L WHERE L.GUID = ? AND L.Article = S.Article),0) AS QuantityScan, " +
                    "IFNULL((SELECT SUM(P.Quantity) FROM STDocBaseSpec P, STDocSupplyORCV D WHERE P.Article = S.Article AND D.ID = P.DocID AND D.DocType = P.DocType AND D.GUID = ?),0) AS QuantityWE " +
                    "FROM STSpecORCV S LEFT JOIN STCard C ON C.Article = S.Article AND C.SubArticle = '' " +
                    "WHERE S.ID IN (SELECT ID FROM STOrderORCV WHERE GUID = ?) GROUP BY S.Article ORDER BY MIN(S.DisplayItem)", isWE, guid, guid, guid);
            }
        }

        /// <summary>Вложения сессии (фото документов); отмечены отосланные</summary>
        public List<ListItem> GetInsDocs()
        {
            // The list is also kept on ProcData, so ProcData must be set before this call.
            ProcData.InsertedDocs = MainModel.InsertionDocGet(ProcData.GUID, null)
                .Select(d => new ListItem(d.Path, Path.GetFileName(d.Path), d.IsSended)).ToList();
            return ProcData.InsertedDocs;
        }

        public void AddInsDoc(string path)
        {
            MainModel.InsertionDocNew(path, ProcData.GUID);
        }

        public void DelInsDoc(string path)
        {
            MainModel.InsertionDocDelete(path, ProcData.GUID);
        }

        /// <summary>
        /// Передача принятого на сервер (OrderReceiveBO.SendOrderReceiveData): заказы, документ поставщика, журнал и
        /// накладные/УПД поставщика, по которым принято;
        /// при успехе сессия получает время передачи. onCompleted вызывается всегда, успех - ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_ORCVJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            // The log is read with isShowCheck false and turned into send rows, with the shelf
            // life in the TimeFitness slot.
            SendJobSRV(procData, "процесса \"" + PROCNAME + "\"", PROCNAME + " передан. " + procData.DocID, () =>
            {
                SmtLogORCV[] log = GetLog(procData.GUID, false).Select(r => new SmtLogORCV(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.TimeFitness, r.DocPK, r.Mark)).ToArray();
                // A session whose Orders list was not loaded sends only its DocID as the order
                // list.
                string[] orders = procData.Orders != null && procData.Orders.Count > 0 ? procData.Orders.Select(o => o.ID).ToArray() : new[] { procData.DocID };
                return TerminalNetConnector.ExecuteBO(BO, "SendOrderReceiveData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, orders, procData.DocSupplID, procData.SupplierInvoice, procData.DocCreateDate, procData.DocSum,
                    procData.StartTime, procData.EndTime, log, procData.DocsSupplyOut);
            }, isShowMessage, onCompleted);
        }
    }
}
