namespace DraneRex.Objects
{
    /// <summary>
    /// Элемент планограммы для выбора основания сессии (сервер)
    /// </summary>
    public class SmtPlanogrammaUnit
    {
        public SmtPlanogrammaUnit(int iD, int type, string name)
        {
            ID = iD;
            Type = type;
            Name = name;
        }

        public int ID { get; }
        public int Type { get; }
        public string Name { get; }
    }
}
