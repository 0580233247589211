/*
 * Immutable serializable specification row of a PK document. Besides the row number, display
 * number, article, quantity and barcode, it carries country, gtd, excise and certificate text, a
 * complex article with its quantity, item and total gross weights, a package name and
 * ExciseGTDCertTBL. The weights are kept as strings, unlike the decimal gross weights on SmtDocPK,
 * so any arithmetic on them needs parsing by the caller. All fields are readonly and set only by
 * the constructor, which checks nothing, so nulls pass straight through to the getters.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtSpecPK
    {
        private readonly int _specItem;
        private readonly int _displayItem;
        private readonly string _article;
        private readonly decimal _quantity;
        private readonly string _barcode;
        private readonly string _country;
        private readonly string _gtd;
        private readonly string _excise;
        private readonly string _certNum;
        private readonly string _complexArt;
        private readonly decimal _complexQuantity;
        private readonly string _itemGrossWeight;
        private readonly string _totalGrossWeight;
        private readonly string _packName;
        private readonly string _exciseGTDCertTBL;

        /// <summary>
        /// Many string parameters sit side by side here. Swapping two arguments still compiles and
        /// only shows up later as wrong data.
        /// </summary>
        public SmtSpecPK(int specItem, int displayItem, string article, decimal quantity, string barcode, string country, string gtd, string excise, string certNum, string complexArt, decimal complexQuantity, string itemGrossWeight, string totalGrossWeight, string packName, string exciseGTDCertTBL)
        {
            _specItem = specItem;
            _displayItem = displayItem;
            _article = article;
            _quantity = quantity;
            _barcode = barcode;
            _country = country;
            _gtd = gtd;
            _excise = excise;
            _certNum = certNum;
            _complexArt = complexArt;
            _complexQuantity = complexQuantity;
            _itemGrossWeight = itemGrossWeight;
            _totalGrossWeight = totalGrossWeight;
            _packName = packName;
            _exciseGTDCertTBL = exciseGTDCertTBL;
        }

        public int SpecItem { get { return _specItem; } }
        public int DisplayItem { get { return _displayItem; } }
        public string Article { get { return _article; } }
        public decimal Quantity { get { return _quantity; } }
        public string Barcode { get { return _barcode; } }
        public string Country { get { return _country; } }
        public string Gtd { get { return _gtd; } }
        public string Excise { get { return _excise; } }
        public string CertNum { get { return _certNum; } }
        public string ComplexArt { get { return _complexArt; } }
        public decimal ComplexQuantity { get { return _complexQuantity; } }
        public string ItemGrossWeight { get { return _itemGrossWeight; } }
        public string TotalGrossWeight { get { return _totalGrossWeight; } }
        public string PackName { get { return _packName; } }
        public string ExciseGTDCertTBL { get { return _exciseGTDCertTBL; } }
    }
}
