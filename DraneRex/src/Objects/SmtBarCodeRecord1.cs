/*
 * Immutable barcode record built once by its constructor and only read afterwards; all values are
 * stored as given, with no checks or defaults.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Штрихкод товара (сервер): штрихкод, артикул, субартикул, количество в упаковке
    /// </summary>
    public class SmtBarCodeRecord1
    {
        public SmtBarCodeRecord1(string barCode, string article, string subArticle, decimal? quantity)
        {
            BarCode = barCode;
            Article = article;
            SubArticle = subArticle;
            Quantity = quantity;
        }

        public string BarCode { get; }
        public string Article { get; }
        public string SubArticle { get; }
        /// <summary>
        /// Nullable, so a record may carry no pack quantity; null stays null here and is not
        /// replaced by one.
        /// </summary>
        public decimal? Quantity { get; }
    }
}
