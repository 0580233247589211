namespace DraneRex.WIWO
{
    /// <summary>Вид цены продажи произвольного подсчёта (строка STPriceType)</summary>
    public class Smt_PriceType
    {
        public int ID { get; set; }
        public string Name { get; set; } = string.Empty;
    }
}
