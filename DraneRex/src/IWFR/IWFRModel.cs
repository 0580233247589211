/*
 * Runs receipt of a transfer (IWFR) on the terminal. GetIWSRV fetches a transfer invoice from the
 * server, and CreateJob stores its cards and barcodes, then in one transaction a new session row,
 * the document, its lines and marks, before opening the continue dialog. GetLog reads a session's
 * scan log joined with goods cards and the invoice quantity, SendProcessDataSRV turns that log
 * into SmtLogORSH records for the server, and DeleteProc removes a session with all rows tied to
 * its GUID. Sessions reach their documents through the GUID column of STDocIWFR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.ORCV_IWFR;
using DraneRex.ORSH;
using DraneRex.Server;

namespace DraneRex.IWFR
{
    /// <summary>
    /// Модель приёма перемещения: сессия STJobIWFR по накладной на перемещение (спецификация STSpecIWFR, марки
    /// STSpecTobaccoIWFR), диалог продолжения, журнал STLogIWFR и передача принятого на сервер (OrderReceiveBO).
    /// </summary>
    public class IWFRModel : ReceiveModel<Smt_IWFRJob>
    {
        public override string SHORT_PROCNAME
        {
            get { return "IWFR"; }
        }

        public override string PROCNAME
        {
            get { return "Приём перемещения"; }
        }

        public IWFRModel(MainModel model, ContentPage parent)
            : base(model, parent)
        {
        }

        /// <summary>
        /// Накладная на перемещение с сервера (OrderReceiveBO.GetIW): документ со спецификацией и марками, место
        /// хранения отправителя, карточки и штрихкоды товаров. onResult получает ответ сервера или null.
        /// </summary>
        public void GetIWSRV(string docId, EventHandler<object[]> onResult)
        {
            // The reply is expected in four parts in this order, and CreateJob reads them by
            // index. A null reply, or a first part that is not a document, becomes a BaseException
            // that uses arg as the document number.
            RunSRV("Загрузка накладной на перемещение с сервера приложений", docId, arg =>
            {
                Type[] types = new[] { typeof(SmtDocIW), typeof(string), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]) };
                object[] res = TerminalNetConnector.ExecuteBO(BO, "GetIW", types, arg);
                if (res == null || !(res[0] is SmtDocIW))
                    throw new BaseException("Накладная на перемещение " + arg + " не найдена на сервере");
                return res;
            }, onResult);
        }

        /// <summary>Новая сессия по ответу GetIW: товары, сессия, документ, спецификация и марки, затем диалог продолжения</summary>
        public void CreateJob(object[] res)
        {
            // Indexes follow the types of GetIWSRV: 0 is the document, 2 the cards and 3 the
            // barcodes, while part 1 is not used here. Cards and barcodes are saved first, outside
            // the session's transaction.
            var doc = (SmtDocIW)res[0];
            MainModel.SaveCardsBD((SmtCardRecord[])res[2], false);
            MainModel.SaveBarcodesBD((SmtBarCodeRecord1[])res[3], false);

            var job = new Smt_IWFRJob { DocID = doc.DocID, DocState = doc.Status };
            PROCModelCreate.InitJob(job, MainModel);
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    // The next JobID is read inside the same transaction as the insert. With an
                    // empty table IFNULL gives 0, so the first session gets 1; with JobIDs 3 and 7
                    // present the new one is 8.
                    job.JobID = conn.ExecuteScalar<int>("SELECT IFNULL(MAX(JobID),0) + 1 FROM STJobIWFR");
                    conn.Execute("INSERT INTO STJobIWFR (JobID, GUID, LocID, LocName, DataBase, User, StartTime, EndTime, SendTime, DocID, DocState) VALUES (?,?,?,?,?,?,?,?,?,?,?)",
                        job.JobID, job.GUID, job.LocID, job.LocName, job.DataBase, job.User, job.StartTime, job.EndTime, job.SendTime, job.DocID, job.DocState);
                    conn.Execute("INSERT INTO STDocIWFR (ID, DocType, GUID) VALUES (?,'IW',?)", doc.DocID, job.GUID);
                    // Lines and marks of this document ID are cleared first, so loading the same
                    // invoice again does not add a second copy of them.
                    conn.Execute("DELETE FROM STSpecIWFR WHERE ID = ?", doc.DocID);
                    conn.Execute("DELETE FROM STSpecTobaccoIWFR WHERE ID = ?", doc.DocID);
                    // A null specification or mark list counts as empty. DisplayItem takes the
                    // SpecItem value, and marks are stored by document ID only, without their
                    // line.
                    foreach (var spec in doc.Specification ?? new SmtSpecWE[0])
                    {
                        conn.Execute("INSERT INTO STSpecIWFR (Quantity, Article, ID, DocType, SpecItem, DisplayItem) VALUES (?,?,?,'IW',?,?)",
                            spec.Quantity, spec.Article, doc.DocID, spec.SpecItem, spec.SpecItem);
                        foreach (var mark in spec.Items ?? new SmtSpecTobaccoWE[0])
                            conn.Execute("INSERT INTO STSpecTobaccoIWFR (ID, MarkCode) VALUES (?,?)", doc.DocID, mark.MarkCode);
                    }
                });
            }
            // The dialog opens only after the transaction has been committed and the connection
            // closed.
            ContinueIWFR(job);
        }

        public void ContinueIWFR(Smt_IWFRJob job)
        {
            ShowContinueDlg(job, () => new IWFRContinueDlg(this));
        }

        /// <summary>Сессия, её журнал, упаковочные листы, документ, спецификация и марки</summary>
        public void DeleteProc(string guid)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                conn.RunInTransaction(() =>
                {
                    // Lines and marks are found through STDocIWFR by GUID, so they must be deleted
                    // before STDocIWFR itself; deleting the document row first would leave them in
                    // their tables.
                    conn.Execute("DELETE FROM STLogIWFR WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STProcDocPK WHERE ProcID = ? AND ProcType = 'IWFR'", guid);
                    conn.Execute("DELETE FROM STSpecIWFR WHERE ID IN (SELECT ID FROM STDocIWFR WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STSpecTobaccoIWFR WHERE ID IN (SELECT ID FROM STDocIWFR WHERE GUID = ?)", guid);
                    conn.Execute("DELETE FROM STDocIWFR WHERE GUID = ?", guid);
                    conn.Execute("DELETE FROM STJobIWFR WHERE GUID = ?", guid);
                });
            }
            // The in-memory session is dropped only when it is the one being deleted.
            if (ProcData != null && ProcData.GUID == guid)
                ProcData = null;
        }

        /// <summary>Журнал сессии, новые строки сначала, с количеством товара строки по накладной</summary>
        public List<IWFRLogRow> GetLog(string guid, bool isShowCheck)
        {
            using (var conn = new SQLiteConn(DB.DBPath))
            {
                // QuantityDoc sums the invoice quantity of the row's article over all lines of the
                // session's documents, so an article on two lines of 4 and 6 shows 10. isShowCheck
                // is bound as a constant column, every row is marked persisted, and goods without
                // a card get empty names and zero flags.
                return conn.Query<IWFRLogRow>("SELECT L.ID AS NumRow, L.BarCode AS Barcode, L.Article, IFNULL(L.SubArticle,'') AS SubArticle, IFNULL(C.ShortName,'') AS ShortName, " +
                    "L.QuantityBarCode AS QuantityBarcode, L.QuantityScan AS QuantityReading, L.DateScan AS TimeScan, IFNULL(L.DocPK,'') AS DocPK, IFNULL(L.IdPK,0) AS IdPK, " +
                    "IFNULL(L.MarkCode,'') AS Mark, IFNULL(C.MasurementId,0) AS MasurementId, IFNULL(C.IsMarked,0) AS IsMarked, IFNULL(C.IsOSU,0) AS IsOSU, " +
                    "IFNULL(C.IsNonMarkRemain,0) AS IsNonMarkRemain, IFNULL(C.IsAlcohol,0) AS IsAlcohol, 1 AS IsPersist, ? AS IsShowCheck, " +
                    "IFNULL((SELECT SUM(S.Quantity) FROM STSpecIWFR S, STDocIWFR D WHERE S.ID = D.ID AND D.GUID = L.GUID AND S.Article = L.Article),0) AS QuantityDoc " +
                    "FROM STLogIWFR L LEFT JOIN STCard C ON C.Article = L.Article AND C.SubArticle = '' WHERE L.GUID = ? ORDER BY L.ID DESC", isShowCheck, guid);
            }
        }

        /// <summary>
        /// Передача принятого на сервер (OrderReceiveBO.SendMoveReceiveData): накладная и журнал; при успехе сессия
        /// получает время передачи. onCompleted вызывается всегда, успех - ProcData.IsSended.
        /// </summary>
        public void SendProcessDataSRV(Smt_IWFRJob procData, bool isShowMessage, EventHandler onCompleted)
        {
            SendJobSRV(procData, "процесса \"" + PROCNAME + "\"", PROCNAME + " передан. " + procData.DocID, () =>
            {
                // The log goes out in GetLog's order, newest row first. Only barcode, article,
                // sub-article, quantities, time, packing list and mark are sent, and the reply is
                // read as a bool and a string.
                SmtLogORSH[] log = GetLog(procData.GUID, false).Select(r => new SmtLogORSH(r.Barcode, r.Article, r.SubArticle, r.QuantityBarcode,
                    r.QuantityReading, r.TimeScan, r.DocPK, r.Mark)).ToArray();
                return TerminalNetConnector.ExecuteBO(BO, "SendMoveReceiveData", new[] { typeof(bool), typeof(string) },
                    procData.GUID, procData.DocID, procData.StartTime, procData.EndTime, log);
            }, isShowMessage, onCompleted);
        }
    }
}
