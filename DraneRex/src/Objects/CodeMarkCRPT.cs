namespace DraneRex.Objects
{
    /// <summary>
    /// Состояние марки в ГИС МТ (JSON)
    /// </summary>
    public class CodeMarkCRPT
    {
        public bool valid { get; set; }
        public bool verified { get; set; }
        public bool found { get; set; }
        public bool realizable { get; set; }
        public bool sold { get; set; }
        public bool IsExpireDateExeed { get; set; }
    }
}
