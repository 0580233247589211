using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Work on an order: the goods list of the basis, the order (goods with a quantity), the search in both, the
    /// quantity entered for a goods row and the end of the order.
    /// </summary>
    public class ORDZProcModel : PROCProcModel
    {
        public ORDZModel ORDZModel { get; private set; }
        /// <summary>Заказ изменился, страница заказа перечитывает его</summary>
        public bool IsNeedReloadSpec { get; set; }

        public ORDZProcModel(ORDZModel model)
            : base(model, null)
        {
            ORDZModel = model;
            IsNeedReloadSpec = true;
        }

        public int GetMaxGoodsListRowNum()
        {
            return ORDZModel.GetGoodsCount();
        }

        /// <summary>At most maxLoadCount goods rows from the row number toprowNum on</summary>
        public List<ORDZGoodRow> GetGoodsRows(int toprowNum, int maxRowNum, int maxLoadCount)
        {
            return ORDZModel.GetGoodsRows(Math.Max(0, toprowNum), maxLoadCount);
        }

        public List<ORDZGoodRow> GetSpec()
        {
            return ORDZModel.GetSpec();
        }

        public int FindInGoodsListORDZ(int startRow, string findStr, bool isfull)
        {
            return FindRow(ORDZModel.GetGoodsRows(0, -1), startRow, findStr, isfull);
        }

        public int FindInSpecORDZ(int startRow, string findStr, bool isfull)
        {
            return FindRow(GetSpec(), startRow, findStr, isfull);
        }

        /// <summary>
        /// The number of the first row after startRow (then from the top) whose article is the one of the barcode or
        /// article findStr (isfull) or whose article or name holds it; -1 when none.
        /// </summary>
        private int FindRow(List<ORDZGoodRow> rows, int startRow, string findStr, bool isfull)
        {
            if (isfull)
                findStr = MainModel.GetBCDataDB(findStr, true)?.Article ?? findStr;
            Func<ORDZGoodRow, bool> match = r => isfull
                ? string.Equals(r.Article, findStr, StringComparison.OrdinalIgnoreCase)
                : ServiceFunc.FindSubStrInStr(r.Article, findStr, true) || ServiceFunc.FindSubStrInStr(r.ShortName, findStr, true);
            ORDZGoodRow found = rows.FirstOrDefault(r => r.NumRow > startRow && match(r)) ?? rows.FirstOrDefault(match);
            return found != null ? found.NumRow : -1;
        }

        /// <summary>
        /// Sets the quantity ordered of a row; a negative quantity is refused.
        /// </summary>
        public bool SetQuantity(ORDZGoodRow row, string barcode, decimal quantity)
        {
            if (quantity < 0)
                return false;
            ORDZModel.SetQuantity(row, barcode, quantity);
            IsNeedReloadSpec = true;
            return true;
        }

        public List<Smt_SupplyDate> GetSupplyDates(string article)
        {
            return ORDZModel.GetSupplyDates(article);
        }

        public int GetMaxLogRowNum()
        {
            return ORDZModel.GetLogCount(ORDZModel.ProcData.JobID);
        }

        public DateTime CloseProc()
        {
            return ORDZModel.CloseJob();
        }
    }
}
