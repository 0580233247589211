namespace DraneRex.WIWO
{
    /// <summary>Data half of WIWOContinueModel: the model of the free count it shows.</summary>
    public partial class WIWOContinueModel
    {
        public WIWOModel WIWOModel { get; set; }
    }
}
