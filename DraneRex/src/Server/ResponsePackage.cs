using System;

namespace DraneRex.Server
{
	/// <summary>
	/// Пакет ответа сервера.
	/// </summary>
	internal class ResponsePackage
	{
		/// <summary>
		/// Код ошибки "нет ошибки".
		/// </summary>
		public const byte NoError = 0x00;

		/// <summary>
		/// Код ошибки "обшибка с кодом элемента".
		/// </summary>
		public const byte Error = 0x05;

		/// <summary>
		/// Код ошибки "неожиданная исключительная ситуация на сервере".
		/// </summary>
		public const byte ErrorUnexpected = 0x02;

		/// <summary>
		/// Код ошибки "использовано неверное колличество данных".
		/// </summary>
		public const byte ErrorInvalidFieldsCount = 0x03;

		/// <summary>
		/// Код ошибки "неверный формат".
		/// </summary>
		public const byte ErrorInvalidFormat = 0x04;

		/// <summary>
		/// Код ошибки "неожиданная исключительная ситуация обмена".
		/// </summary>
		public const byte ErrorCommunication = 0x01;

		/// <summary>
		/// Код ошибки сообщения.
		/// </summary>
		public readonly byte ErrorCode;

		/// <summary>
		/// Сообщение сервера.
		/// </summary>
		public readonly string Data;

		/// <summary>
		/// A response built without a code always counts as successful.
		/// </summary>
		public ResponsePackage(string data)
		{
			// The stream reader throws ResponseException for any code other than NoError, so a
			// ResponsePackage it returns always carries NoError.
			ErrorCode = NoError;
			Data = data;
		}

		/// <summary>
		/// The code is the byte read right after the four-byte version in the frame.
		/// </summary>
		public ResponsePackage(byte errorCode, string data)
		{
			ErrorCode = errorCode;
			Data = data;
		}

		/// <summary>
		/// Пакет пустого ответа сервера.
		/// </summary>
		public static readonly ResponsePackage Empty = new ResponsePackage(String.Empty);
	}
}
