namespace DraneRex.Scanner
{
    /// <summary>
    /// Сканер штрихкодов терминала. Обработчик, переданный в конструктор, получает каждый считанный штрихкод.
    /// </summary>
    public interface IScanner
    {
        /// <summary>
        /// Подключение к сканеру и переход в режим сканирования
        /// </summary>
        void Open();

        /// <summary>
        /// Закрытие интерфейса и освобождение памяти
        /// </summary>
        void Close();

        /// <summary>
        /// Включение/выключение передачи штрихкодов обработчику
        /// </summary>
        void Activate(bool isActive);
    }
}
