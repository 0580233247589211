/*
 * Immutable price-tag category from the server: an id and its name. SmtLogPriceControl refers to
 * such a category by CategoryID.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Категория ценников (сервер)
    /// </summary>
    public class SmtPriceCategory
    {
        public SmtPriceCategory(int iD, string category)
        {
            ID = iD;
            Category = category;
        }

        public int ID { get; }
        public string Category { get; }
    }
}
