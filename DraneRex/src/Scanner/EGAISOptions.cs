namespace DraneRex.Scanner
{
	/// <summary>
	/// Управление параметрами ЕГАИС.
	/// </summary>
	public sealed class EgaisOptions
	{
		#region Constants

		/// <summary>
		/// Длина фрагмента кода ЕГАИС со значением кода товара. 
		/// </summary>
		public const int AlcCodeLength = 19;

		/// <summary>
		/// Признак формы Б (все формы Б)
		/// </summary>
		public const string AllFormB = "*";

		/// <summary>
		///     Порт, на которм работает сервер ЕГАИС по умолчанию.
		/// </summary>
		public const int DefaultPort = 8080;

		/// <summary>
		///     Адрес сервера ЕГАИС по умолчанию.
		/// </summary>
		public const string DefaultURL = "http://localhost:8080";

		/// <summary>
		/// Версия формата 1.
		/// </summary>
		public const string FormatVersion_1 = "1";

		/// <summary>
		/// Версия формата 2.
		/// </summary>
		public const string FormatVersion_2 = "2";

		/// <summary>
        /// Версия формата 3.
		/// </summary>
		public const string FormatVersion_3 = "3";

		/// <summary>
		/// Значение "игнорировать" для параметров запросов ЕГАИС.
		/// </summary>
		public const string Ignore = "$IGNORE$";

		/// <summary>
		/// Текст статуса для варианта "Проигнорировать сообщение".
		/// </summary>
		public const string IgnoreText = "Входящий пакет пропущен и оставлен для последующей обработки";

		/// <summary>
		///     Для запросов для определения значения глоссария для
		///     непонятных слов, встречающихся в запросе.
		/// </summary>
		public const int InvalidGlid = 0;

		/// <summary>
		///     Длина марки в штриход-коде.
		/// </summary>
		public const int MarkLength = 150;

		/// <summary>
		///     Товар отсутствует в глоссарии.
		/// </summary>
		public const string NotFoundProductName = "<Товар не зарегистрирован в ЕГАИС>";

		/// <summary>
		///     Длина марки в штриход-коде pdf-417.
		/// </summary>
		public const int Pdf417Length = 68;

		#endregion Constants
	}
}
