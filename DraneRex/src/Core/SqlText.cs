using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DraneRex.Core
{
	/// <summary>
	/// Текст SQL-команды со значениями. Коды в {n:X}: S - строка в апострофах, U - целое, N - число,
	/// T - дата и время, D - дата; null - NULL. Без кода значение пишется как есть.
	/// </summary>
	public static class SqlText
	{
		/// <summary>
		/// Формат даты и времени в базе, тот же, что у sqlite-net.
		/// </summary>
		public const string DateTimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff";

		private static readonly Regex _placeholder = new Regex(@"\{\{|\}\}|\{(\d+)(?::([A-Za-z]))?\}", RegexOptions.Compiled);

		public static string Format(string format, params object[] args)
		{
			if (format == null)
				throw new ArgumentNullException("format");

			return _placeholder.Replace(format, match =>
			{
				if (match.Value == "{{")
					return "{";
				if (match.Value == "}}")
					return "}";
				int index = Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
				if (args == null || index >= args.Length)
					throw new FormatException("Нет значения для {" + index + "} в тексте SQL");
				return FormatValue(args[index], match.Groups[2].Success ? Char.ToUpperInvariant(match.Groups[2].Value[0]) : ' ');
			});
		}

		private static string FormatValue(object value, char code)
		{
			if (value == null || value is DBNull)
				return code == ' ' ? String.Empty : "NULL";

			switch (code)
			{
				case 'S':
					return SafeString.ToSqlString(Convert.ToString(value, CultureInfo.InvariantCulture));
				case 'U':
					if (value is bool)
						return (bool)value ? "1" : "0";
					if (value is string)
						return FormatNumberText((string)value, NumberStyles.Integer);
					return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
				case 'N':
					if (value is string)
						return FormatNumberText((string)value, NumberStyles.Number);
					return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
				case 'T':
					return FormatDate(value, false);
				case 'D':
					return FormatDate(value, true);
				default:
					return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Число, записанное текстом (с точкой или запятой); иной текст - строковой константой.
		/// </summary>
		private static string FormatNumberText(string text, NumberStyles style)
		{
			decimal number;
			if (Decimal.TryParse(text.Trim().Replace(',', '.'), style, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return SafeString.ToSqlString(text);
		}

		private static string FormatDate(object value, bool dateOnly)
		{
			if (value is string)
				return SafeString.ToSqlString((string)value);
			DateTime date = value is DateTimeOffset ? ((DateTimeOffset)value).DateTime : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
			if (dateOnly)
				date = date.Date;
			return "'" + date.ToString(DateTimeFormat, CultureInfo.InvariantCulture) + "'";
		}
	}
}
