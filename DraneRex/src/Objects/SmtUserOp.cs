/*
 * Immutable serializable user operation: an integer ID, a title and a SysOp number, all readonly
 * and set once. Smt_UserOp holds the same three values with public setters.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtUserOp
    {
        private readonly int _id;
        private readonly string _title;
        private readonly int _sysOp;

        public SmtUserOp(int id, string title, int sysOp)
        {
            _id = id;
            _title = title;
            _sysOp = sysOp;
        }
        public int ID { get { return _id; } }
        public string Title { get { return _title; } }
        public int SysOp { get { return _sysOp; } }
    }
}
