namespace DraneRex.PORD
{
    /// <summary>Data part of PORDContinueModel: the pre-order model and the forwarding options chosen for the pre-order.</summary>
    public partial class PORDContinueModel
    {
        private bool _isOrderForwarding;
        private bool _isRemain;

        public PORDModel PORDModel { get; private set; }
    }
}
