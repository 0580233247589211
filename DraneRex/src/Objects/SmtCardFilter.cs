namespace DraneRex.Objects
{
    /// <summary>
    /// Отбор товара по штрихкоду на сервере: место хранения, основание, признак, штрихкод
    /// </summary>
    public class SmtCardFilter
    {
        public SmtCardFilter(int locID, int jobBase, bool isOnlyNullRemain, string barCode)
        {
            LocID = locID;
            JobBase = jobBase;
            IsOnlyNullRemain = isOnlyNullRemain;
            BarCode = barCode;
        }

        public int LocID { get; }
        public int JobBase { get; }
        public bool IsOnlyNullRemain { get; }
        public string BarCode { get; }
    }
}
