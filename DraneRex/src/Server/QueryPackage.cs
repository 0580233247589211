using System;

namespace DraneRex.Server
{
	/// <summary>
	/// Пакет запроса взаимодействия с сервером.
	/// </summary>
	internal class QueryPackage
	{
		/// <summary>
		/// Тип команды.
		/// </summary>
		public readonly TeminalCommand Command;

		/// <summary>
		/// Данные команды.
		/// </summary>
		public readonly string Data;

		/// <summary>
		/// Data is sent as UTF-8 by the stream adapter, so it should not be null.
		/// </summary>
		public QueryPackage(TeminalCommand command, string data)
		{
			// Command is written as a single byte, so its value must fit in 0–255.
			Command = command;
			Data = data;
		}

		/// <summary>
		/// Пакет запроса следующего элемента.
		/// </summary>
		public static readonly QueryPackage QueryNext = new QueryPackage(TeminalCommand.NextRecord, String.Empty);

		/// <summary>
		/// Пакет подтверждения успешной обработки ответа от сервера.
		/// </summary>
		public static readonly QueryPackage SuccessEnd = new QueryPackage(TeminalCommand.EndOfFile, "0");
	}
}
