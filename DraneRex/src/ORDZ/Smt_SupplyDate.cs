/*
 * Editable expected-delivery entry for display: SupplyDateStr and QuantityStr format the date and
 * quantity through ServiceFunc each time they are read.
 */
using System;
using DraneRex.Core;

namespace DraneRex.ORDZ
{
    public class Smt_SupplyDate
    {
        public string Article { get; set; }

        public DateTime SupplyDate { get; set; }
        public string SupplyDateStr { get { return DraneRex.Core.ServiceFunc.DateToStr(SupplyDate); } }
        public decimal Quantity { get; set; }
        public string QuantityStr { get { return DraneRex.Core.ServiceFunc.ToQuantityStr(Quantity); } }
    }
}
