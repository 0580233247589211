/*
 * Immutable property of one product card as the server sends it: the card's article, the property
 * id, the value and the name, all set once by the constructor.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Свойство карточки товара (сервер)
    /// </summary>
    public class SmtCardProperties
    {
        public SmtCardProperties(string article, string propId, string propVal, string propName)
        {
            Article = article;
            PropId = propId;
            PropVal = propVal;
            PropName = propName;
        }

        public string Article { get; }
        public string PropId { get; }
        public string PropVal { get; }
        public string PropName { get; }
    }
}
