/*
 * Adds settable IDCO, NumCO and ContractType to the Smt_Doc document fields.
 */
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    public class Smt_CQ : Smt_Doc
    {
        public string IDCO { get; set; }
        public string NumCO { get; set; }
        public int ContractType { get; set; }
    }
}
