using System;
using System.Collections.Generic;
using System.Text;

namespace DraneRex.Core
{
	/// <summary>
	/// Запись из полей, разделённых символом-разделителем. Поле, в котором есть разделитель или символ
	/// кавычки, заключается в кавычки, а кавычка внутри него удваивается. Поля хранятся как прочитаны
	/// (в кавычках); снимает кавычки FromQuotedIfNeed.
	/// </summary>
	public class CommaSeparatedCollection
	{
		private readonly List<string> _items = new List<string>();

		/// <summary>
		/// Разбирает запись на поля. Пустая запись не содержит полей.
		/// </summary>
		public CommaSeparatedCollection(string data, char separator, char quote)
		{
			if (String.IsNullOrEmpty(data))
				return;

			StringBuilder field = new StringBuilder();
			bool inQuotes = false;
			for (int i = 0; i < data.Length; i++)
			{
				char c = data[i];
				if (inQuotes)
				{
					field.Append(c);
					if (c == quote)
					{
						// Удвоенная кавычка - символ поля, одиночная - конец кавычек.
						if (i + 1 < data.Length && data[i + 1] == quote)
						{
							field.Append(quote);
							i++;
						}
						else
							inQuotes = false;
					}
				}
				else if (c == separator)
				{
					_items.Add(field.ToString());
					field.Clear();
				}
				else
				{
					if (c == quote && field.Length == 0)
						inQuotes = true;
					field.Append(c);
				}
			}
			_items.Add(field.ToString());
		}

		/// <summary>
		/// Количество полей.
		/// </summary>
		public int Count
		{
			get { return _items.Count; }
		}

		/// <summary>
		/// Поле записи в том виде, как оно записано.
		/// </summary>
		public string this[int index]
		{
			get { return _items[index]; }
		}

		/// <summary>
		/// Заключает текст в кавычки, если в нём есть разделитель или кавычка.
		/// </summary>
		public static string ToQuotedIfNeed(string text, char separator, char quote)
		{
			if (String.IsNullOrEmpty(text))
				return String.Empty;
			if (text.IndexOf(separator) < 0 && text.IndexOf(quote) < 0)
				return text;
			string q = quote.ToString();
			return q + text.Replace(q, q + q) + q;
		}

		/// <summary>
		/// Снимает кавычки с поля, записанного ToQuotedIfNeed; иной текст возвращается как есть.
		/// </summary>
		public static string FromQuotedIfNeed(string text, char quote)
		{
			if (text == null || text.Length < 2 || text[0] != quote || text[text.Length - 1] != quote)
				return text;

			StringBuilder result = new StringBuilder(text.Length);
			for (int i = 1; i < text.Length - 1; i++)
			{
				char c = text[i];
				if (c == quote)
				{
					// Внутри кавычек кавычка бывает только удвоенной, иначе это не поле в кавычках.
					if (i + 1 >= text.Length - 1 || text[i + 1] != quote)
						return text;
					i++;
				}
				result.Append(c);
			}
			return result.ToString();
		}
	}
}
