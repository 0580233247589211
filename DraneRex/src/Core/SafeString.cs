using System;
using System.Globalization;

namespace DraneRex.Core
{
	/// <summary>
	/// Безопасная работа со строками: пустые значения и строки для текста SQL.
	/// </summary>
	public static class SafeString
	{
		/// <summary>
		/// Строка вместо null.
		/// </summary>
		public static string AvoidNull(string value)
		{
			return value ?? String.Empty;
		}

		/// <summary>
		/// Строка для записи в базу: без null и без пробелов по краям.
		/// </summary>
		public static string ToDotNetSqlStr(this string value)
		{
			return AvoidNull(value).Trim();
		}

		/// <summary>
		/// То же, что ToDotNetSqlStr.
		/// </summary>
		public static string ToDotNetSqlString(this string value)
		{
			return ToDotNetSqlStr(value);
		}

		/// <summary>
		/// Строковая константа SQL: текст в апострофах, апостроф внутри удвоен; null - NULL.
		/// </summary>
		public static string ToSqlString(string value)
		{
			if (value == null)
				return "NULL";
			return "'" + value.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Дата из текста поля базы (как его пишет SqlText.Format); пустое или неверное значение - DateTime.MinValue.
		/// </summary>
		public static DateTime SqlDateFromStr(string value)
		{
			if (String.IsNullOrWhiteSpace(value))
				return DateTime.MinValue;
			DateTime result;
			if (DateTime.TryParseExact(value, SqlText.DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				return result;
			if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				return result;
			return DateTime.MinValue;
		}
	}
}
