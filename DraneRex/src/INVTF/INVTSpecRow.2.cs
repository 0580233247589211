using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Core.Objects;
using static DraneRex.Controls.BaseControl;
using DraneRex.Objects;

namespace DraneRex.INVTF
{
    //
    // Summary:
    //     Класс для работы со строками суперспецификации (табл. SM_PROC_SPEC)
    public class INVTSpecRow : PROCSpecRow
    {
        /// <summary>
        /// Inventory spec row with no additions.
        /// </summary>
        public INVTSpecRow() : base() { }
    }

}
