namespace DraneRex.Server
{
	/// <summary>
	/// Команда протокола взаимодействия с сервером приложений (передаётся одним байтом).
	/// </summary>
	internal enum TeminalCommand : byte
	{
		/// <summary>Запрос жизни (пустой пакет).</summary>
		Prolong = 0,

		/// <summary>Запрос следующей записи.</summary>
		NextRecord = 1,

		/// <summary>Подтверждение успешной обработки ответа, завершение работы.</summary>
		EndOfFile = 2,

		/// <summary>Запрос открытого ключа сервера.</summary>
		GetPublicKey = 3,

		/// <summary>Регистрация пользователя.</summary>
		Register = 4,

		/// <summary>Запрос баз данных и мест хранения (устаревший).</summary>
		GetLocationsAndBases = 5,

		/// <summary>Запрос времени и версии сервера.</summary>
		GetSystemTime = 6,

		/// <summary>Вызов метода бизнес-объекта.</summary>
		ExecuteBO = 7,

		/// <summary>Начало долговременного вызова метода бизнес-объекта.</summary>
		ExecuteBOBegin = 8,

		/// <summary>Запрос результата долговременного вызова метода бизнес-объекта.</summary>
		ExecuteBOEnd = 9,

		/// <summary>Проверка состояния сервера.</summary>
		CheckState = 15,

		/// <summary>Начало запроса баз данных и мест хранения.</summary>
		GetLocationsAndBasesBegin = 16,

		/// <summary>Состояние запроса баз данных и мест хранения.</summary>
		GetLocationsAndBasesEnd = 17,

		/// <summary>Начало запроса базы и места хранения для работы.</summary>
		RequestBaseLocationBegin = 18,

		/// <summary>Состояние запроса базы и места хранения для работы.</summary>
		RequestBaseLocationEnd = 19,
	}
}
