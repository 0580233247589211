namespace DraneRex.IWTO
{
    /// <summary>Data half of IWTOContinueModel: the model of the job continued.</summary>
    public partial class IWTOContinueModel
    {
        public IWTOModel IWTOModel { get; private set; }
    }
}
