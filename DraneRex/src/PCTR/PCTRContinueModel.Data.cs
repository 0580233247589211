namespace DraneRex.PCTR
{
    /// <summary>Data half of PCTRContinueModel: the price-check model whose job is shown.</summary>
    public partial class PCTRContinueModel
    {
        public PCTRModel PCTRModel { get; set; }
    }
}
