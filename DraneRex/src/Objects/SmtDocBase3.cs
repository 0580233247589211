/*
 * Serializable, read-only record of a document: its ID, base and supplier IDs, sum, creation date,
 * supplier invoice and type. All of these are set once through the constructor and exposed by
 * getters.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtDocBase3
    {
        string _docID;
        string _docBaseID;
        string _docSuppID;
        decimal _docSum;
        DateTime _createDate;
        string _supplierInvoice;
        string _docType;

        public SmtDocBase3(string docID, string docBaseID, string docSuppID, decimal docSum, DateTime createDate, string supplierInvoice, string docType)
        {
            _docID = docID;
            _docBaseID = docBaseID;
            _docSuppID = docSuppID;
            _docSum = docSum;
            _createDate = createDate;
            _supplierInvoice = supplierInvoice;
            _docType = docType;
        }

        public string DocID
        {
            get { return _docID; }
        }

        public string DocBaseID
        {
            get { return _docBaseID; }
        }

        public string DocSupplID
        {
            get { return _docSuppID; }
        }

        public decimal DocSum
        {
            get { return _docSum; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
        }
        public string SupplierInvoice
        {
            get { return _supplierInvoice; }
        }

        public string DocType
        {
            get { return _docType; }
        }
        /// <summary>
        /// Text conversion yields the supplier document ID rather than DocID.
        /// </summary>
        public override string ToString()
        {
            return DocSupplID;
        }

    }
}
