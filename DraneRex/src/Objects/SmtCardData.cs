/*
 * Mutable card of a product joined with its class. It holds the class id, tree and name beside the
 * card's name, unit, country, comment, price, and its marking and alcohol flags.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Карточка товара с его группой (STCard, STCardClass)
    /// </summary>
    public class SmtCardData
    {
        public int IdClass { get; set; }
        public string ClassTree { get; set; }
        public string ClassName { get; set; }
        public string ShortName { get; set; }
        public string Measurement { get; set; }
        public string Country { get; set; }
        public string CardComment { get; set; }
        public decimal Price { get; set; }
        public bool IsMarked { get; set; }
        public bool IsAlcohol { get; set; }
    }
}
