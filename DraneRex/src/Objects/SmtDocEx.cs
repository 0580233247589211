/*
 * Serializable, read-only document header returned by an extended server search. Only the
 * constructor fills the private fields, and getter-only properties expose them. ConvertTo turns
 * the header into the Smt_Doc row that the document choice list shows.
 */
using System;

namespace DraneRex.Objects
{
    /// <summary>
    /// Документ из расширенного поиска на сервере (TerminalBO.FindDocsEx): заказ поставщику (OR),
    /// перемещение (IW), заказ клиента (OC) или отгрузка перемещения (SO).
    /// </summary>
    [Serializable]
    public class SmtDocEx
    {
        string _id;
        string _docType;
        int _docState;
        DateTime _createDate;
        string _clientName;
        decimal _docSum;
        DateTime _supplyDate;
        /// <summary>
        /// Minutes since midnight, kept as an int. ConvertTo turns the value into a string, which
        /// Smt_Doc.ShipingDateTimeStr parses back into a number.
        /// </summary>
        int _supplyTime;
        string _locFromName;
        string _locToName;

        public SmtDocEx(string id, string docType, int docState, DateTime createDate, string clientName, decimal docSum,
            DateTime supplyDate, int supplyTime, string locFromName, string locToName)
        {
            _id = id;
            _docType = docType;
            _docState = docState;
            _createDate = createDate;
            _clientName = clientName;
            _docSum = docSum;
            _supplyDate = supplyDate;
            _supplyTime = supplyTime;
            _locFromName = locFromName;
            _locToName = locToName;
        }

        public string ID { get { return _id; } }
        public string DocType { get { return _docType; } }
        public int DocState { get { return _docState; } }
        public DateTime CreateDate { get { return _createDate; } }
        public string ClientName { get { return _clientName; } }
        public decimal DocSum { get { return _docSum; } }
        public DateTime SupplyDate { get { return _supplyDate; } }
        /// <summary>Время поставки в минутах от начала суток</summary>
        public int SupplyTime { get { return _supplyTime; } }
        public string LocFromName { get { return _locFromName; } }
        public string LocToName { get { return _locToName; } }

        /// <summary>
        /// Строка списка выбора документов
        /// </summary>
        public static Smt_Doc ConvertTo(SmtDocEx doc)
        {
            return new Smt_Doc()
            {
                ID = doc.ID,
                DocType = doc.DocType,
                DocState = doc.DocState,
                CreatedAt = doc.CreateDate,
                ClientName = doc.ClientName ?? string.Empty,
                DocSum = doc.DocSum,
                SupplyDate = doc.SupplyDate,
                SupplyTime = doc.SupplyTime.ToString(),
                LocFromName = doc.LocFromName ?? string.Empty,
                LocToName = doc.LocToName ?? string.Empty
            };
        }
    }
}
