/*
 * Immutable stock figures for one article on the sales floor, from the server: display, maximum
 * and minimum levels, sale rate, current stock, pack size, matrix membership, minimum quantity and
 * SupplRemain. The constructor copies all ten values without checking how they relate, so a
 * MinLevel above MaxLevel is kept as received.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Запасы товара в зале (сервер)
    /// </summary>
    public class SmtStocksRALLEMEX
    {
        /// <summary>
        /// Eight of the ten arguments are decimals, placed around the single bool isInMatrix, so
        /// swapping two of them still compiles unnoticed.
        /// </summary>
        public SmtStocksRALLEMEX(string article, decimal showLevel, decimal maxLevel, decimal minLevel, decimal saleRate, decimal reminder, decimal packSize, bool isInMatrix, decimal minQuantity, decimal supplRemain)
        {
            Article = article;
            ShowLevel = showLevel;
            MaxLevel = maxLevel;
            MinLevel = minLevel;
            SaleRate = saleRate;
            Reminder = reminder;
            PackSize = packSize;
            IsInMatrix = isInMatrix;
            MinQuantity = minQuantity;
            SupplRemain = supplRemain;
        }

        public string Article { get; }
        public decimal ShowLevel { get; }
        public decimal MaxLevel { get; }
        public decimal MinLevel { get; }
        public decimal SaleRate { get; }
        public decimal Reminder { get; }
        public decimal PackSize { get; }
        public bool IsInMatrix { get; }
        public decimal MinQuantity { get; }
        public decimal SupplRemain { get; }
    }
}
