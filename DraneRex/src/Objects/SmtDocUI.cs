/*
 * Serializable record of a UI document: its id, the supplier's document number, creation date,
 * client index and name, an integer status and its SmtSpecWE rows. Only Specification can be
 * replaced after construction, and the other values are fixed by the constructor. The constructor
 * assigns the fields in a different order from its parameters, which does not change the result.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtDocUI
    {
        private  string _docID;
        private string _supplierDoc;
        private  DateTime _createDate;
        private int _clientIndex;
        private string _clientName;
        private int _status;
        private SmtSpecWE[] _specification;
        public SmtDocUI(string docID, string supplierDoc, DateTime createDate, int clientIndex, string clientName, int status, SmtSpecWE[] specification)
        {
            _docID = docID;
            _supplierDoc = supplierDoc;
            _createDate = createDate;
            _status = status;
            _specification = specification;
            _clientIndex = clientIndex;
            _clientName = clientName;
        }
        public string DocID { get { return _docID; } }
        public string SupplierDoc { get { return _supplierDoc; } }
        public DateTime CreateDate { get { return _createDate; } }
        public int ClientIndex { get { return _clientIndex; } }
        public string ClientName { get { return _clientName; } }
        public int Status { get { return _status; } }
        public SmtSpecWE[] Specification { get { return _specification; } set { _specification = value; } }
    }
}
