/*
 * Three serializable records describe a WE document. SmtDocWE holds the header and an array of
 * SmtSpecWE rows, and each row holds an article and a quantity plus an array of SmtSpecTobaccoWE
 * mark codes. SmtDocUI reuses SmtSpecWE, so a change to that row type affects both document kinds.
 * Array properties have setters, so rows and marks can be attached after the header is built.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtDocWE
    {
        private  string _docID;
        private  string _docSuppID;
        private   decimal _docSum;
        private  DateTime _createDate;
        private  string _supplierInvoice;
        private int _status;
        private  SmtSpecWE[] _specification;
        public SmtDocWE(string docID, string docSuppID, decimal docSum, DateTime createDate, string supplierInvoice, int status, SmtSpecWE[] specification)
        {
            _docID = docID;
            _docSuppID = docSuppID;
            _docSum = docSum;
            _createDate = createDate;
            _supplierInvoice = supplierInvoice;
            _status = status;
            _specification = specification;
        }
        public string DocID { get { return _docID; } }
        public string DocSupplID { get { return _docSuppID; } }
        public decimal DocSum { get { return _docSum; } }
        public DateTime CreateDate { get { return _createDate; } }
        public string SupplierInvoice { get { return _supplierInvoice; } }
        public int Status { get { return _status; } }
        public SmtSpecWE[] Specification { get { return _specification; } set { _specification = value; } }
    }

    /// <summary>
    /// One specification row. Quantity is readonly, the row number and article are only assigned in
    /// the constructor, and Items can be replaced later through its setter. Each SmtSpecTobaccoWE
    /// child carries its own SpecItem value as well.
    /// </summary>
    [Serializable]
    public class SmtSpecWE
    {
        private  int _specItem;
        private  string _article;
        private  readonly decimal _quantity;
        private SmtSpecTobaccoWE[] _items;

        public SmtSpecWE(int specItem, string article, decimal quantity, SmtSpecTobaccoWE[] items)
        {
            _specItem = specItem;
            _article = article;
            _quantity = quantity;
            _items = items;
        }

        public int SpecItem { get { return _specItem; } }
        public string Article { get { return _article; } }
        public decimal Quantity { get { return _quantity; } }
        public SmtSpecTobaccoWE[] Items { get { return _items; } set { _items = value; } }
    }
    /// <summary>
    /// A single mark code attached to a row. Only the constructor sets its two values.
    /// </summary>
    [Serializable]
    public class SmtSpecTobaccoWE
    {
        private int _specItem;
        private readonly string _markCode;
        public SmtSpecTobaccoWE(int specItem, string markCode)
        {
            _specItem = specItem;
            _markCode = markCode;
        }
        public int SpecItem { get { return _specItem; } }
        public string MarkCode { get { return _markCode; } }

    }
}
