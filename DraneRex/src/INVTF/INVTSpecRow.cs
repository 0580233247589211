/*
 * Specification row type for this process; it adds nothing to PROCSpecRow.
 */
using DraneRex.Objects;

namespace DraneRex.INVTF
{
  public class INVTSpecRow : PROCSpecRow
  {
    public INVTSpecRow() : base() { }
  }
}
