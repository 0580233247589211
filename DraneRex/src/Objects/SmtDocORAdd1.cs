/*
 * Immutable serializable record carrying extra supply data for a document: its Id, a supply date
 * and an integer supply time. Smt_OR.Fill copies the date and the time, as text, into the display
 * object when a record is given.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtDocORAdd1
    {
        private readonly string _id;
        private readonly DateTime _supplyDate;
        private readonly int _supplyTime;
        public SmtDocORAdd1(string id, DateTime supplyDate, int supplyTime)
        {
            _id = id;
            _supplyDate = supplyDate;
            _supplyTime = supplyTime;
        }
        public string Id { get { return _id; } }
        public DateTime SupplyDate { get { return _supplyDate; } }
        public int SupplyTime { get { return _supplyTime; } }
    }
}
