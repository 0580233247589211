/*
 * Mutable mark row of a PK document. QuantityStr formats Quantity through
 * ServiceFunc.ToQuantityStr for display.
 */
using DraneRex.Core;

namespace DraneRex.Objects
{
    public class Smt_MarkPK
    {
        public int SpecItem { get; set; }
        public string MarkCode { get; set; }
        public string Barcode { get; set; }
        public decimal Quantity { get; set; }
        public string QuantityStr { get { return ServiceFunc.ToQuantityStr(Quantity); } }
    }
}
