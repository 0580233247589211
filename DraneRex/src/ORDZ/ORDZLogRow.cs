using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Строка журнала для задания ЗАКАЗ ПОСТАВЩИКУ
    /// </summary>
    public class ORDZLogRow : PROCLogRow
    {
        /// <summary>
        /// Adds nothing to the base row; it gives the supplier-order log its own type.
        /// </summary>
        public ORDZLogRow() : base()
        {
        }
    }
}
