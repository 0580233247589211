namespace DraneRex.Objects
{
    /// <summary>
    /// Ответ проверки марок в ГИС МТ (JSON): код ошибки, её описание, данные марок
    /// </summary>
    public class DataMarkCRPTOut
    {
        public int code { get; set; }
        public string description { get; set; }
        public CodeMarkCRPT[] codes { get; set; }
    }
}
