using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace StubServer
{
	/// <summary>
	/// A record written as one field: its values in wire order (the client's constructor order).
	/// </summary>
	public sealed class Rec
	{
		public readonly object[] Fields;
		public Rec(params object[] fields) { Fields = fields; }
	}

	/// <summary>
	/// The terminal protocol as the client writes and reads it: frames `0x02 "ST01" byte UTF-8 0x03`, fields
	/// separated by TAB and quoted with BEL when they hold a TAB or BEL (a BEL inside is doubled).
	/// </summary>
	public static class Wire
	{
		const byte STX = 0x02, ETX = 0x03;
		const char Sep = '\x09', Quote = '\x07';
		const string DateFormat = "dd.MM.yyyy-HH:mm:ss";

		/// <summary>Reads one frame; false when the client closed the connection.</summary>
		public static bool ReadFrame(Stream stream, out byte command, out string data)
		{
			command = 0;
			data = null;
			int b;
			while ((b = stream.ReadByte()) != STX)
				if (b < 0)
					return false;
			byte[] head = new byte[5];
			for (int i = 0; i < head.Length; i++)
			{
				if ((b = stream.ReadByte()) < 0)
					return false;
				head[i] = (byte)b;
			}
			if (Encoding.ASCII.GetString(head, 0, 4) != "ST01")
				throw new InvalidDataException("Неверная версия протокола");
			command = head[4];
			MemoryStream payload = new MemoryStream();
			while ((b = stream.ReadByte()) != ETX)
			{
				if (b < 0)
					return false;
				payload.WriteByte((byte)b);
			}
			data = Encoding.UTF8.GetString(payload.ToArray());
			return true;
		}

		public static void WriteFrame(Stream stream, byte errorCode, string data)
		{
			MemoryStream frame = new MemoryStream();
			frame.WriteByte(STX);
			frame.Write(Encoding.ASCII.GetBytes("ST01"));
			frame.WriteByte(errorCode);
			// The client stops at the first ETX, so none may stand inside the text.
			frame.Write(Encoding.UTF8.GetBytes(data.Replace("\x03", "")));
			frame.WriteByte(ETX);
			stream.Write(frame.ToArray());
			stream.Flush();
		}

		/// <summary>A record of values, one field each.</summary>
		public static string Record(IEnumerable values)
		{
			StringBuilder builder = new StringBuilder();
			bool first = true;
			foreach (object value in values)
			{
				if (!first)
					builder.Append(Sep);
				first = false;
				builder.Append(Field(value));
			}
			return builder.ToString();
		}

		/// <summary>A BO's outputs: the nulls at the end are left out, as the client reads a missing field as null (an empty one as an empty record).</summary>
		public static string Reply(IEnumerable<object> values)
		{
			return Record(values.Reverse().SkipWhile(v => v == null).Reverse());
		}

		/// <summary>One value as the client's ParameterSerializer reads it (byte[] goes as a Base64 string).</summary>
		public static string Field(object value)
		{
			switch (value)
			{
				case null: return string.Empty;
				case string s: return Quoted(s);
				case DateTime d: return d.ToString(DateFormat, CultureInfo.InvariantCulture);
				case byte[] bytes: return Convert.ToBase64String(bytes);
				case Rec rec: return Quoted(Record(rec.Fields));
				case IEnumerable items: return Quoted(Record(items));
				default: return Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		static string Quoted(string text)
		{
			if (text.IndexOf(Sep) < 0 && text.IndexOf(Quote) < 0)
				return text;
			return Quote + text.Replace(Quote.ToString(), new string(Quote, 2)) + Quote;
		}

		/// <summary>Splits a record into its fields, unquoted.</summary>
		public static List<string> Split(string record)
		{
			List<string> fields = new List<string>();
			if (string.IsNullOrEmpty(record))
				return fields;
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < record.Length; i++)
			{
				char c = record[i];
				if (quoted)
				{
					if (c != Quote)
						field.Append(c);
					else if (i + 1 < record.Length && record[i + 1] == Quote)
						field.Append(record[++i]);
					else
						quoted = false;
				}
				else if (c == Quote)
					quoted = true;
				else if (c == Sep)
				{
					fields.Add(field.ToString());
					field.Clear();
				}
				else
					field.Append(c);
			}
			fields.Add(field.ToString());
			return fields;
		}

		public static DateTime ParseDate(string field)
		{
			return DateTime.ParseExact(field, DateFormat, CultureInfo.InvariantCulture);
		}
	}
}
