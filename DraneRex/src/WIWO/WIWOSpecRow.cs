/*
 * WIWO spec row adding a text of quantity, unit price and their product; for example, 2 at 10
 * gives 2 x 10 = 20 before price formatting.
 */
using DraneRex.Objects;

namespace DraneRex.WIWO
{
    public class WIWOSpecRow : PROCSpecRow
    {
        public string SumQtyPriceStr 
        { 
            get 
            { 
                return this.QuantityStr + " x " + Core.ServiceFunc.ToPriceStr(this.Price) + " = " 
                        + Core.ServiceFunc.ToPriceStr(this.Price * this.Quantity);
            } 
        }
    }
}
