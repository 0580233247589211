/*
 * Holds one pick requisition as received from the server; it cannot change after construction, and
 * CreateDateStr gives the creation date as text for the list.
 */
using System;

namespace DraneRex.SWPI
{
    /// <summary>Требование на отбор с сервера (PickRequisitionBO): номер, операция, место назначения, дата отбора.</summary>
    [Serializable]
    public class SmtDocSWPI
    {
        public SmtDocSWPI(string id, string docType, int docState, DateTime createDate, int opCode, string opName, string locNameTo, DateTime selectDate)
        {
            ID = id;
            DocType = docType;
            DocState = docState;
            CreateDate = createDate;
            OpCode = opCode;
            OpName = opName;
            LocNameTo = locNameTo;
            SelectDate = selectDate;
        }

        public string ID { get; }
        public string DocType { get; }
        public int DocState { get; }
        public DateTime CreateDate { get; }
        public int OpCode { get; }
        public string OpName { get; }
        public string LocNameTo { get; }
        public DateTime SelectDate { get; }

        /// <summary>
        /// Formatted through ServiceFunc.DateToStr on every read.
        /// </summary>
        public string CreateDateStr
        {
            get { return Core.ServiceFunc.DateToStr(CreateDate); }
        }
    }
}
