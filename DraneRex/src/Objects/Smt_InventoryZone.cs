namespace DraneRex.Objects
{
    /// <summary>
    /// Зона инвентаризации (STProcessInvZones)
    /// </summary>
    public class Smt_InventoryZone
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
