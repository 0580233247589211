namespace DraneRex.Core
{
    /// <summary>
    /// Общие константы
    /// </summary>
    public static class UsingConst
    {
        /// <summary>Длины текстовых полей</summary>
        public static class TextLength
        {
            public const int co255 = 255;
        }
    }
}
