using DraneRex.Objects;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// Data half of ORCV_IWFRMultiORModel: the order the receiving starts from.
    /// </summary>
    public partial class ORCV_IWFRMultiORModel
    {
        public Smt_OR DataOR { get; private set; }
    }
}
