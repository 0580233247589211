namespace DraneRex.Objects
{
    /// <summary>
    /// Data half of PROCModelContinue: the process model and the job shown by the continue dialog.
    /// </summary>
    public partial class PROCModelContinue
    {
        public PROCModel PROCModel { get; set; }
        public Smt_Job ProcData { get; set; }
    }
}
