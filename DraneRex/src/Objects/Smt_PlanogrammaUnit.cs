namespace DraneRex.Objects
{
    /// <summary>
    /// Элемент планограммы (STProcessUnitsPG)
    /// </summary>
    public class Smt_PlanogrammaUnit
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
