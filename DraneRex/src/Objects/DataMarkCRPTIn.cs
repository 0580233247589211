namespace DraneRex.Objects
{
    /// <summary>
    /// Запрос проверки марок в ГИС МТ (JSON)
    /// </summary>
    public class DataMarkCRPTIn
    {
        public string[] codes { get; set; }
    }
}
