namespace DraneRex.IWTO
{
    /// <summary>
    /// Data half of the transfer shipping job (Smt_IWTOJob.cs holds the display half): the
    /// requisition shipped and the location it goes to (STJobIWTO columns).
    /// </summary>
    public partial class Smt_IWTOJob
    {
        public string DocID { get; set; } = string.Empty;
        public int LocIDTo { get; set; }
        public string LocNameTo { get; set; } = string.Empty;
    }
}
