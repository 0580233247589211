namespace DraneRex.ORDZ
{
    /// <summary>
    /// Data part of the order job that Smt_ORDZJob.cs does not hold: the order's comment (STJobORDZ.Commentary), set in the
    /// order's information dialog and sent with the order.
    /// </summary>
    public partial class Smt_ORDZJob
    {
        public string Commentary { get; set; } = string.Empty;
    }
}
