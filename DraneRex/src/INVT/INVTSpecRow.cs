/*
 * Inventory specification row that adds nothing beyond the common specification row.
 */
using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Core;


namespace DraneRex.INVT
{
    public class INVTSpecRow : PROCSpecRow
    {
        public INVTSpecRow() : base()
        {
        }
    }
}
