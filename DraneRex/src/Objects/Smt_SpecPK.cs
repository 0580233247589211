/*
 * Mutable PK specification row for display, with flags for marked, alcohol, non-mark remainder and
 * OSU goods. QuantityStr formats Quantity through ServiceFunc.ToQuantityStr.
 */
using DraneRex.Core;

namespace DraneRex.Objects
{
    public class Smt_SpecPK
    {
        public int SpecItem { get; set; }
        public string Article { get; set; }
        public string ShortName { get; set; }
        public decimal Quantity { get; set; }
        public string QuantityStr { get { return ServiceFunc.ToQuantityStr(Quantity); } }
        public bool IsMarked { get; set; }
        public bool IsAlcohol { get; set; }
        public bool IsNonMarkRemain { get; set; }
        public string CodeTNVED { get; set; }
        public bool IsOSU { get; set; }
    }
}
