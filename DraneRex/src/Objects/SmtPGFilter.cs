namespace DraneRex.Objects
{
    /// <summary>
    /// Отбор по планограмме на сервере
    /// </summary>
    public class SmtPGFilter
    {
        public SmtPGFilter(string planogrammaID, int locID)
        {
            PlanogrammaID = planogrammaID;
            LocID = locID;
        }

        public string PlanogrammaID { get; }
        public int LocID { get; }
    }
}
