namespace DraneRex.Dialogs
{
    /// <summary>
    /// Результат проверки соединения с сервером приложений
    /// </summary>
    public enum TestResult
    {
        None,
        Good,
        Error,
        Running
    }

    /// <summary>
    /// Адрес проверяемого сервера приложений
    /// </summary>
    public class RegisterServerData
    {
        public string Host { get; }
        public ushort Port { get; }

        public RegisterServerData(string host, ushort port)
        {
            Host = host;
            Port = port;
        }
    }
}
