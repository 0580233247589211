namespace DraneRex.Core
{
    /// <summary>
    /// Кодировка текста, передаваемого на принтер этикеток.
    /// </summary>
    public enum CodingIndex
    {
        Utf8,
        Dos
    }
}
