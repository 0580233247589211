namespace DraneRex.Objects
{
    /// <summary>
    /// Отбор товаров на сервере для подсчёта кодов КИЗ: место хранения, штрихкод, только нулевые остатки, основание сессии
    /// и его ИД, планограмма
    /// </summary>
    public class SmtCardMARKFilter
    {
        public SmtCardMARKFilter(int locID, string barCode, bool isOnlyNullRemain, int jobBase, int[] jobBaseIDs, string planogrammaID)
        {
            LocID = locID;
            BarCode = barCode;
            IsOnlyNullRemain = isOnlyNullRemain;
            JobBase = jobBase;
            JobBaseIDs = jobBaseIDs;
            PlanogrammaID = planogrammaID;
        }

        public int LocID { get; }
        public string BarCode { get; }
        public bool IsOnlyNullRemain { get; }
        public int JobBase { get; }
        public int[] JobBaseIDs { get; }
        public string PlanogrammaID { get; }
    }
}
