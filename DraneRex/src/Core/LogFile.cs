using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace DraneRex.Core
{
	/// <summary>
	/// Журнал в текстовом файле.
	/// </summary>
	public static class LogFile
	{
		private static readonly object _lock = new object();

		/// <summary>
		/// Имя файла журнала в папке: "&lt;имя&gt;.log".
		/// </summary>
		public static string FormatLogFileName(string directory, string name)
		{
			return Path.Combine(directory ?? String.Empty, name + ".log");
		}

		/// <summary>
		/// Дописывает в журнал строку с датой и временем.
		/// </summary>
		public static void Write(string fileName, string text)
		{
			lock (_lock)
			{
				string directory = Path.GetDirectoryName(fileName);
				if (!String.IsNullOrEmpty(directory))
					Directory.CreateDirectory(directory);
				File.AppendAllText(fileName, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture) + " " + text + Environment.NewLine,
					Encoding.UTF8);
			}
		}
	}
}
