namespace DraneRex.Objects
{
    /// <summary>
    /// Отбор товаров для загрузки с сервера: место хранения, основание сессии и его ИД, планограмма
    /// </summary>
    public class SmtCardFilter2
    {
        public SmtCardFilter2(int locID, int jobBase, int[] jobBaseIDs, string planogrammaID)
        {
            LocID = locID;
            JobBase = jobBase;
            JobBaseIDs = jobBaseIDs;
            PlanogrammaID = planogrammaID;
        }

        public int LocID { get; }
        public int JobBase { get; }
        public int[] JobBaseIDs { get; }
        public string PlanogrammaID { get; }
    }
}
