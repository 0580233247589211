namespace DraneRex.IWTO
{
    /// <summary>Data half of IWTOSpecRow: the quantity of the requisition line shipped before.</summary>
    public partial class IWTOSpecRow
    {
        public decimal QuantityShiped { get; set; }
    }
}
