/*
 * Mutable counterpart of SmtUserOp with the same three values.
 */
namespace DraneRex.Objects
{
    public class Smt_UserOp
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public int SysOp { get; set; }
    }
}
