using System;
using System.Text;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.Server
{
	/// <summary>
	/// Построение пакетов запросов и разбор ответов сервера приложений.
	/// Поля пакета разделяются табуляцией и кодируются ParameterSerializer.
	/// </summary>
	internal static class PackageProcessor
	{
		/// <summary>
		/// Пакет команды из полей.
		/// </summary>
		public static QueryPackage CreatePackage(TeminalCommand command, params object[] fields)
		{
			return new QueryPackage(command, JoinFields(fields));
		}

		/// <summary>
		/// Вызов метода бизнес-объекта: бизнес-объект, метод, аргументы.
		/// </summary>
		public static QueryPackage CreatePackageBO(string businessObjectName, string methodName, object[] arguments)
		{
			return new QueryPackage(TeminalCommand.ExecuteBO, JoinFields(businessObjectName, methodName, arguments));
		}

		/// <summary>
		/// Начало долговременного вызова метода бизнес-объекта.
		/// </summary>
		public static QueryPackage CreatePackageBOBegin(string businessObjectName, string methodName, object[] arguments)
		{
			return new QueryPackage(TeminalCommand.ExecuteBOBegin, JoinFields(businessObjectName, methodName, arguments));
		}

		/// <summary>
		/// Запрос результата долговременного вызова по идентификатору выполнения.
		/// </summary>
		public static QueryPackage CreatePackageBOEnd(string businessObjectName, string methodName, string doneId)
		{
			return CreatePackage(TeminalCommand.ExecuteBOEnd, businessObjectName, methodName, doneId);
		}

		/// <summary>
		/// Запись места хранения: база данных, код, название.
		/// </summary>
		public static LoginLocationRecord ParseLoginLocation(string data)
		{
			object[] fields = ParameterSerializer.DeserializeRecord(data, new Type[] { typeof(string), typeof(int), typeof(string) });
			return new LoginLocationRecord((string)fields[0], Convert.ToInt32(fields[1]), (string)fields[2]);
		}

		/// <summary>
		/// Время сервера и его настройки: время, смещение UTC в часах, версия, сервис-пак, законодательство,
		/// признаки регистрации и перемещения маркированного товара, адрес сервиса маркировки.
		/// Поля, которых нет в ответе старого сервера, получают значения по умолчанию.
		/// </summary>
		public static DateTime ParseUTFTime(string data, out int utcHours, out string smVersion, out int servPack,
			out int legislation, out bool isRegMark, out bool isRegMarkMoving, out string markURL)
		{
			object[] fields = ParameterSerializer.DeserializeRecord(data, new Type[] { typeof(DateTime), typeof(int), typeof(string),
				typeof(int), typeof(int), typeof(bool), typeof(bool), typeof(string) });
			utcHours = fields[1] == null ? 0 : (int)fields[1];
			smVersion = (string)fields[2] ?? string.Empty;
			servPack = fields[3] == null ? -1 : (int)fields[3];
			legislation = fields[4] == null ? -1 : (int)fields[4];
			isRegMark = fields[5] == null || (bool)fields[5];
			isRegMarkMoving = fields[6] != null && (bool)fields[6];
			markURL = (string)fields[7] ?? string.Empty;
			return (DateTime)fields[0];
		}

		private static string JoinFields(string businessObjectName, string methodName, object[] arguments)
		{
			object[] fields = new object[2 + (arguments == null ? 0 : arguments.Length)];
			fields[0] = businessObjectName;
			fields[1] = methodName;
			if (arguments != null)
				arguments.CopyTo(fields, 2);
			return JoinFields(fields);
		}

		private static string JoinFields(object[] fields)
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < fields.Length; i++)
			{
				if (i > 0)
					builder.Append('\x09');
				builder.Append(ParameterSerializer.Serialize(fields[i]));
			}
			return builder.ToString();
		}
	}
}
