/*
 * Keeps the picking state of one order both in the device database and in the row objects shown on
 * screen, and writes each change to both. OnScan is the entry point for scans. A goods barcode
 * raises its row's collected quantity. For marked goods or alcohol it instead arms MarkRow, so
 * that the following unknown codes are stored as that row's marks. The agreement checks reread the
 * specification from the database, and the job-level methods flag the job row by its GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.OCPI
{
    /// <summary>
    /// Сборка заказа сессии: сканирование товара и марок в строки заказа, дата и время поставки, согласование,
    /// отмена и завершение комплектации.
    /// </summary>
    public class OCPIProcModel
    {
        public OCPIModel OCPIModel { get; }

        public Smt_OCPIJob ProcData
        {
            get { return OCPIModel.ProcData; }
        }

        /// <summary>Строка маркированного товара или алкоголя, марки которой сканируются после его штрихкода</summary>
        public OCPISpecRow MarkRow { get; set; }

        public OCPIProcModel(OCPIModel model)
        {
            OCPIModel = model;
        }

        public List<OCPISpecRow> GetSpec()
        {
            return OCPIModel.GetSpec(ProcData.GUID);
        }

        /// <summary>
        /// Скан в строки заказа. Штрихкод товара заказа прибавляет его количество, а у маркированного товара и алкоголя
        /// ждёт марки; иной код после такого штрихкода - марка этой строки. Возвращает сообщение (null - скан принят),
        /// isError - скан отклонён.
        /// </summary>
        public string OnScan(string barcode, IList<OCPISpecRow> rows, out bool isError)
        {
            // Every early return is a rejection, so the flag starts set and is cleared only on the
            // two accepting paths.
            isError = true;
            if (ProcData.IsEnded)
                return "Комплектация заказа завершена. Сканирование невозможно.";
            SmtBarCodeData bc = OCPIModel.MainModel.GetBCDataDB(barcode);
            if (bc != null)
            {
                // Goods are matched to order rows by article, so any barcode of that article finds
                // the first row carrying it.
                OCPISpecRow row = rows.FirstOrDefault(r => r.Article == bc.Article);
                if (row == null)
                    return string.Format("Товар \"{0}\" ({1}) отсутствует в заказе № {2}.", bc.ShortName, bc.Article, ProcData.DocID);
                if (!row.IsAvaliable)
                    return string.Format("Товар \"{0}\" отмечен как отсутствующий.", row.ShortName);
                isError = false;
                // MarkRow stays armed after a mark is accepted, so several marks can follow one
                // goods scan; a plain goods barcode disarms it.
                if (row.IsMarked || row.IsAlcohol)
                {
                    MarkRow = row;
                    return string.Format("Отсканируйте {0} товара \"{1}\".", row.IsMarked ? "код маркировки" : "акцизную марку", row.ShortName);
                }
                MarkRow = null;
                // The barcode's own quantity is added when it is positive, otherwise one. A pack
                // barcode of 6 on a row at 4 gives 10, and a barcode with quantity 0 gives 5.
                SetRealQuantity(row, row.RealQuantity + (bc.Quantity > 0 ? bc.Quantity : 1));
                return null;
            }
            // A code that is not a known goods barcode counts as a mark only while a marked or
            // alcohol row is armed.
            if (MarkRow == null)
                return string.Format("Товар со штрихкодом \"{0}\" не найден в заказе № {1}.", barcode, ProcData.DocID);
            // The duplicate check searches only the armed row's two mark lists, so the same code
            // on another row is not caught here.
            if (MarkRow.Marks.Any(m => m.Mark == barcode) || MarkRow.AlcoMarks.Any(m => m.Mark == barcode))
                return string.Format("Марка \"{0}\" уже отсканирована.", barcode);
            AddMark(MarkRow, barcode);
            isError = false;
            return null;
        }

        void AddMark(OCPISpecRow row, string mark)
        {
            string table = row.IsMarked ? "STSpecMarkOCPI" : "STSpecAlcoOCPI";
            // Display numbers run across both lists. A row that already has two marks gives the
            // new one number 3.
            int item = row.Marks.Count + row.AlcoMarks.Count + 1;
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("INSERT INTO " + table + " (ID, DocType, SpecItem, DisplayItem, Article, Quantity, Barcode, Mark) VALUES (?,?,?,?,?,1,?,?)",
                    ProcData.DocID, ProcData.DocType, row.SpecItem, item, row.Article, row.Article, mark);
            if (row.IsMarked)
                row.Marks.Add(new OCPISpecMarkRow() { DisplayItem = item, SpecItem = row.SpecItem, Barcode = row.Article, Mark = mark, Quantity = 1 });
            else
                row.AlcoMarks.Add(new OCPISpecAlcoRow() { DisplayItem = item, SpecItem = row.SpecItem, Barcode = row.Article, Mark = mark });
            SetRealQuantity(row, row.RealQuantity + 1);
        }

        void SetRealQuantity(OCPISpecRow row, decimal quantity)
        {
            row.RealQuantity = quantity;
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("UPDATE STSpecOCPI SET RealQuantity = ? WHERE ID = ? AND SpecItem = ?", quantity, ProcData.DocID, row.SpecItem);
            row.Refresh();
        }

        /// <summary>Собранное количество строки и её марки сбрасываются</summary>
        public void ClearRow(OCPISpecRow row)
        {
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
            {
                conn.Execute("DELETE FROM STSpecMarkOCPI WHERE ID = ? AND SpecItem = ?", ProcData.DocID, row.SpecItem);
                conn.Execute("DELETE FROM STSpecAlcoOCPI WHERE ID = ? AND SpecItem = ?", ProcData.DocID, row.SpecItem);
            }
            row.Marks.Clear();
            row.AlcoMarks.Clear();
            // MarkRow is released if it is the row being cleared, so a following code is not taken
            // as a mark of a row that was just reset.
            if (MarkRow == row)
                MarkRow = null;
            SetRealQuantity(row, 0);
        }

        /// <summary>Отметка товара, которого нет в наличии</summary>
        public void SetAvaliable(OCPISpecRow row, bool isAvaliable)
        {
            row.IsAvaliable = isAvaliable;
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("UPDATE STSpecOCPI SET IsAvaliable = ? WHERE ID = ? AND SpecItem = ?", isAvaliable, ProcData.DocID, row.SpecItem);
            row.Refresh();
            // IsNotAvaliable is raised explicitly so that bindings on the inverse flag update as
            // well.
            row.OnPropertyChanged("IsNotAvaliable");
        }

        /// <summary>Согласование нужно, если собрано не то, что заказано, или изменены дата и время поставки</summary>
        public bool IsNeedAgree()
        {
            // For example, 5 ordered and 4 collected on any row, or a new supply time that differs
            // from the order's, requires agreement.
            return ProcData.NewSupplyDate != ProcData.SupplyDate || ProcData.NewSupplyTime != ProcData.SupplyTime
                || GetSpec().Any(r => r.RealQuantityEx != r.Quantity);
        }

        /// <summary>Согласовать можно заказ, в котором собрана хотя бы одна позиция</summary>
        public bool IsCanAgree()
        {
            // An order whose rows all have zero collected cannot be agreed.
            return GetSpec().Any(r => r.RealQuantityEx > 0);
        }

        public void UpdateSupplyDateTimeBD()
        {
            // Writes the values already in ProcData, so the caller must set NewSupplyDate and
            // NewSupplyTime first.
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("UPDATE STJobOCPI SET NewSupplyDate = ?, NewSupplyTime = ? WHERE GUID = ?", ProcData.NewSupplyDate, ProcData.NewSupplyTime, ProcData.GUID);
        }

        public void AgreeProc()
        {
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("UPDATE STJobOCPI SET IsAgree = 1 WHERE GUID = ?", ProcData.GUID);
        }

        public void CancelProc()
        {
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("UPDATE STJobOCPI SET IsCanceled = 1 WHERE GUID = ?", ProcData.GUID);
        }

        /// <summary>Завершение комплектации: время завершения сессии</summary>
        public DateTime CloseProc()
        {
            // The same timestamp is both stored and returned, so the caller gets exactly the saved
            // end time.
            DateTime endTime = DateTime.Now;
            using (var conn = new SQLiteConn(OCPIModel.DB.DBPath))
                conn.Execute("UPDATE STJobOCPI SET EndTime = ? WHERE GUID = ?", endTime, ProcData.GUID);
            return endTime;
        }
    }
}
