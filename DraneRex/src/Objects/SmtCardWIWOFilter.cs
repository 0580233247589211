/*
 * Immutable filter for looking up one barcode on the server for a free count. It carries the same
 * six values as SmtCardMARKFilter, in the same order, plus the client id last.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Отбор товара по штрихкоду на сервере для произвольного подсчёта
    /// </summary>
    public class SmtCardWIWOFilter
    {
        public SmtCardWIWOFilter(int locID, string barCode, bool isOnlyNullRemain, int jobBase, int[] jobBaseIDs, string planogrammaID, int clientID)
        {
            LocID = locID;
            BarCode = barCode;
            IsOnlyNullRemain = isOnlyNullRemain;
            JobBase = jobBase;
            JobBaseIDs = jobBaseIDs;
            PlanogrammaID = planogrammaID;
            ClientID = clientID;
        }

        public int LocID { get; }
        public string BarCode { get; }
        public bool IsOnlyNullRemain { get; }
        public int JobBase { get; }
        /// <summary>
        /// The array is stored by reference, so changing its items after construction also changes
        /// what this filter reports.
        /// </summary>
        public int[] JobBaseIDs { get; }
        public string PlanogrammaID { get; }
        public int ClientID { get; }
    }
}
