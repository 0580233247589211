namespace DraneRex.Objects
{
    /// <summary>
    /// Категория ценника (строка STPriceListCategory)
    /// </summary>
    public class Smt_PriceCategory
    {
        public int ID { get; set; }
        public string Category { get; set; } = string.Empty;
    }
}
