namespace DraneRex.ORDZ
{
    /// <summary>Data part of ORDZContinueModel: the order model it shows and whether the order was just created.</summary>
    public partial class ORDZContinueModel
    {
        public ORDZModel ORDZModel { get; private set; }
        public bool IsNew { get; private set; }
    }
}
