namespace DraneRex.Objects
{
    /// <summary>
    /// Причина уценки (STDiscReason)
    /// </summary>
    public class Smt_DiscReason
    {
        public int Id { get; set; }
        public string Reason { get; set; }
    }
}
