namespace DraneRex.Objects
{
    /// <summary>
    /// Принтер сервера приложений: имя и комментарий
    /// </summary>
    public class Smt_PrinterInfo
    {
        public string Name { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Имя принтера для печати на сервере
        /// </summary>
        public string FullName => Name;
    }
}
