/*
 * Immutable serializable specification row of an OR document. It holds the ordered quantity, the
 * allowed deviation, the price, the received quantity and an optional maximum price. All fields
 * are readonly and set once by the constructor.
 */
using System;
using System.Globalization;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtSpecOR
    {
        private readonly string _id;
        private readonly int _specItem;
        private readonly int _displayItem;
        private readonly string _article;
        private readonly decimal _quantity;
        private readonly decimal _quantityDeviation;
        private readonly decimal _price;
        private readonly decimal? _maxPrice;
        private readonly decimal _quantityReceived;
        public SmtSpecOR(string id, int specItem, int displayItem, string article, decimal quantity, decimal quantityDeviation, decimal price, string maxPrice, decimal quantityReceived)
        {
            _id = id;
            _specItem = specItem;
            _displayItem = displayItem;
            _article = article;
            _quantity = quantity;
            _quantityDeviation = quantityDeviation;
            _price = price;
            // The maximum price arrives as text. Null or "" gives a null MaxPrice. Anything else
            // is parsed with the invariant culture, so "12.50" yields 12.50 whatever the device
            // locale. Whitespace-only or non-numeric text makes Convert.ToDecimal throw
            // FormatException.
            if (string.IsNullOrEmpty(maxPrice)) _maxPrice = null;
            else _maxPrice = Convert.ToDecimal(maxPrice, CultureInfo.InvariantCulture);
            _quantityReceived = quantityReceived;
        }

        public string Id { get { return _id; } }
        public int SpecItem { get { return _specItem; } }
        public int DisplayItem { get { return _displayItem; } }
        public string Article { get { return _article; } }
        public decimal Quantity { get { return _quantity; } }
        public decimal QuantityDeviation { get { return _quantityDeviation; } }
        public decimal Price { get { return _price; } }
        public decimal? MaxPrice { get { return _maxPrice; } }
        public decimal QuantityReceived { get { return _quantityReceived; } }
    }
}
