namespace DraneRex.Objects
{
    /// <summary>
    /// Ответ ГИС МТ с ошибкой (JSON)
    /// </summary>
    public class DataOutError
    {
    }
}
