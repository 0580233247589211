/*
 * Immutable price type from the server: a numeric id and its display name, set only by the
 * constructor.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Вид цены (сервер)
    /// </summary>
    public class SmtPriceType
    {
        public SmtPriceType(int iD, string name)
        {
            ID = iD;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }
    }
}
