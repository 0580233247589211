/*
 * Holds one serializable, read-only record that ties a disc article, barcode and name to a base
 * article and a price. Values are set once through the constructor and only exposed by getters.
 * DiscPrice is nullable, so a missing price stays null instead of becoming zero.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtDiscArticle
    {
        private string _discBarcode;
        private string _discArticle;
        private string _discName;
        private string _article;
        private decimal? _discPrice;
        public SmtDiscArticle(string discBarcode, string discArticle, string discName, string article, decimal? discPrice)
        {
            _discBarcode = discBarcode;
            _discArticle = discArticle;
            _discName = discName;
            _article = article;
            _discPrice = discPrice;
        }
        public string DiscBarcode { get { return _discBarcode; } }
        public string DiscArticle { get { return _discArticle; } }
        public string DiscName { get { return _discName; } }
        public string Article { get { return _article; } }
        public decimal? DiscPrice { get { return _discPrice; } }
    }
}
