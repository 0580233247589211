/*
 * Immutable serializable mark row of a PK document: a mark code, a barcode and a quantity,
 * together with a SpecItem number. SmtDocPK keeps an array of these as Mark. Every value is fixed
 * by the constructor.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtSpecTobaccoPK
    {
        private readonly int _specItem;
        private readonly string _markCode;
        private readonly string _barcode;
        private readonly decimal _quantity;
        public SmtSpecTobaccoPK(int specItem, string markCode, string barcode, decimal quantity)
        {
            _specItem = specItem;
            _markCode = markCode;
            _quantity = quantity;
            _barcode = barcode;
        }
        public int SpecItem { get { return _specItem; } }
        public string MarkCode { get { return _markCode; } }
        public string Barcode { get { return _barcode; } }
        public decimal Quantity { get { return _quantity; } }
    }
}
