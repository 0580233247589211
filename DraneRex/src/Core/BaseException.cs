using System;

namespace DraneRex.Core
{
	/// <summary>
	/// Базовое исключение приложения: его текст показывается пользователю как есть.
	/// </summary>
	[Serializable]
	public class BaseException : Exception
	{
		public BaseException()
		{
		}

		public BaseException(string message)
			: base(message)
		{
		}

		public BaseException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public BaseException(Exception innerException, string message)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Понятное пользователю описание ошибки связи (сокет, WIFI, сим-карта).
	/// </summary>
	[Serializable]
	public class RefinedException : BaseException
	{
		public RefinedException(string message)
			: base(message)
		{
		}

		public RefinedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// Ответ сервера приложений с кодом ошибки; текст ответа - текст ошибки.
	/// </summary>
	[Serializable]
	public class ResponseException : BaseException
	{
		private readonly byte _errorCode;

		public ResponseException(byte errorCode, string message)
			: base(message)
		{
			_errorCode = errorCode;
		}

		/// <summary>
		/// Код ошибки из пакета ответа.
		/// </summary>
		public byte ErrorCode { get { return _errorCode; } }
	}

	/// <summary>
	/// Внутренняя ошибка программы (нарушено соглашение между её частями).
	/// </summary>
	[Serializable]
	public class InternalException : BaseException
	{
		public InternalException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Ошибка бизнес-логики сервера приложений.
	/// </summary>
	[Serializable]
	public class BSException : BaseException
	{
		public BSException(string message)
			: base(message)
		{
		}
	}
}
