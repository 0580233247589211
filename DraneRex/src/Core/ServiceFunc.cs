using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using Xamarin.Forms;

namespace DraneRex.Core
{
	/// <summary>
	/// Общие вспомогательные функции: числа, даты и время в тексте, версии, файлы, звуки.
	/// </summary>
	public static class ServiceFunc
	{
		#region Числа

		/// <summary>
		/// Количество: до трёх знаков после точки, без лишних нулей (2,5 - "2.5", 3 - "3").
		/// </summary>
		public static string ToQuantityStr(this decimal value)
		{
			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Цена: два знака после точки.
		/// </summary>
		public static string ToPriceStr(this decimal value)
		{
			return value.ToString("0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Цена по законодательству сервера: копейки есть во всех, кроме законодательства 1 (целые цены).
		/// </summary>
		public static string ToPriceStr(int legislation, decimal value)
		{
			if (legislation == 1)
				return Math.Round(value, 0, MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);
			return ToPriceStr(value);
		}

		/// <summary>
		/// Число с заданным разделителем дробной части, без лишних нулей.
		/// </summary>
		public static string StrFromDecimal(decimal value, char decimalSeparator)
		{
			return value.ToString("0.######", CultureInfo.InvariantCulture).Replace('.', decimalSeparator);
		}

		public static bool TryParseInt(this string text, out int value)
		{
			return Int32.TryParse((text ?? String.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// Число с точкой или запятой в дробной части.
		/// </summary>
		public static bool TryParseDecimal(string text, out decimal value)
		{
			return Decimal.TryParse((text ?? String.Empty).Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// Число с точкой или запятой; отрицательное и ноль - только если разрешены.
		/// </summary>
		public static bool TryParseDecimal(string text, bool allowNegative, bool allowZero, out decimal value)
		{
			if (!TryParseDecimal(text, out value))
				return false;
			if (value < 0 && !allowNegative)
				return false;
			if (value == 0 && !allowZero)
				return false;
			return true;
		}

		#endregion

		#region Даты и время

		public static string DateTimeToStr(this DateTime value)
		{
			return value == DateTime.MinValue ? String.Empty : value.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Дата и время без секунд.
		/// </summary>
		public static string DateTimeToStr1(this DateTime value)
		{
			return value == DateTime.MinValue ? String.Empty : value.ToString("dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
		}

		public static string DateTimeToStrShort(this DateTime value)
		{
			return value == DateTime.MinValue ? String.Empty : value.ToString("dd.MM.yy HH:mm", CultureInfo.InvariantCulture);
		}

		public static string DateToStr(this DateTime value)
		{
			return value == DateTime.MinValue ? String.Empty : value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
		}

		public static string DateToStrShort(this DateTime value)
		{
			return value == DateTime.MinValue ? String.Empty : value.ToString("dd.MM.yy", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Время суток, записанное числом минут от полуночи, в виде "ЧЧ:ММ".
		/// </summary>
		public static string IntToTimeStr(this int minutes)
		{
			TimeSpan time = IntToTimeSpan(minutes);
			return time.ToString(@"hh\:mm", CultureInfo.InvariantCulture);
		}

		public static TimeSpan IntToTimeSpan(int minutes)
		{
			return TimeSpan.FromMinutes(Math.Max(0, minutes) % (24 * 60));
		}

		public static int TimeSpanToInt(TimeSpan time)
		{
			return time.Hours * 60 + time.Minutes;
		}

		/// <summary>
		/// Время сервера для устройства. Часы устройства задаёт система (у приложения нет на это прав),
		/// поэтому здесь только запись в журнал отладки о расхождении.
		/// </summary>
		public static void SetSystemTime(DateTime serverTime, int utcHours)
		{
			Debug.WriteLine(String.Format(CultureInfo.InvariantCulture, "Время сервера {0:dd.MM.yyyy HH:mm:ss} (UTC{1:+0;-0}), время устройства {2:dd.MM.yyyy HH:mm:ss}",
				serverTime, utcHours, DateTime.Now));
		}

		#endregion

		#region Строки

		/// <summary>
		/// Есть ли подстрока в строке (без учёта регистра, если задано).
		/// </summary>
		public static bool FindSubStrInStr(string text, string subStr, bool ignoreCase)
		{
			if (String.IsNullOrEmpty(subStr))
				return true;
			if (String.IsNullOrEmpty(text))
				return false;
			return text.IndexOf(subStr, ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture) >= 0;
		}

		/// <summary>
		/// Свойство (субартикул) для показа после названия: пустое - пустая строка.
		/// </summary>
		public static string FormatSubArticleString(this string subArticle)
		{
			if (String.IsNullOrWhiteSpace(subArticle))
				return String.Empty;
			return "(" + subArticle.Trim() + ")";
		}

		/// <summary>
		/// Комментарий, под которым хранятся вложенные документы процесса.
		/// </summary>
		public static string GetInsDocComment(string shortProcName, string guid)
		{
			return shortProcName + "_" + guid;
		}

		#endregion

		#region Состояние документа

		public static string GetStatusName(this DocState state)
		{
			switch (state)
			{
				case DocState.Draft: return "Черновик";
				case DocState.Store: return "Отложен";
				case DocState.Accepted: return "Принят";
				case DocState.Cancelled: return "Аннулирован";
				default: return "Неизвестно";
			}
		}

		public static ImageSource GetImageSource(this DocState state)
		{
			switch (state)
			{
				case DocState.Draft: return ImageSource.FromFile("DocDraft.png");
				case DocState.Store: return ImageSource.FromFile("DocStore.png");
				case DocState.Accepted: return ImageSource.FromFile("DocAccepted.png");
				case DocState.Cancelled: return ImageSource.FromFile("DocCancelled.png");
				default: return null;
			}
		}

		#endregion

		#region Версии

		/// <summary>
		/// Версия сборки "major.minor.build"; ревизия - отдельно.
		/// </summary>
		public static string GetVersion(AssemblyName assemblyName, out int revision)
		{
			Version version = assemblyName.Version ?? new Version(1, 0, 0, 0);
			revision = Math.Max(0, version.Revision);
			return String.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", version.Major, version.Minor, Math.Max(0, version.Build));
		}

		/// <summary>
		/// Версия и сервис-пак не ниже заданных. Пустая или нечитаемая версия - не ниже ничего.
		/// </summary>
		public static bool IsValidVersion(string minVersion, int minServPack, string version, int servPack)
		{
			Version min, cur;
			if (!TryParseVersion(minVersion, out min) || !TryParseVersion(version, out cur))
				return false;
			int cmp = cur.CompareTo(min);
			return cmp > 0 || (cmp == 0 && servPack >= minServPack);
		}

		private static bool TryParseVersion(string text, out Version version)
		{
			version = null;
			if (String.IsNullOrWhiteSpace(text))
				return false;
			string s = text.Trim();
			if (s.IndexOf('.') < 0)
				s += ".0";
			if (!Version.TryParse(s, out version))
				return false;
			// 1.48 и 1.48.0 - одна версия.
			version = new Version(version.Major, version.Minor, Math.Max(0, version.Build), Math.Max(0, version.Revision));
			return true;
		}

		#endregion

		#region Файлы

		/// <summary>
		/// Папка данных приложения (там же, где база данных и лицензия).
		/// </summary>
		public static string AppPath()
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DraneRex");
			Directory.CreateDirectory(path);
			return path;
		}

		public static void DeleteFileByPath(string path)
		{
			if (!String.IsNullOrEmpty(path) && File.Exists(path))
				File.Delete(path);
		}

		/// <summary>
		/// Контрольная сумма файла: CRC-32 (IEEE 802.3).
		/// </summary>
		public static long CalculateCRC(string path)
		{
			uint crc = 0xFFFFFFFF;
			byte[] buffer = new byte[64 * 1024];
			using (FileStream stream = File.OpenRead(path))
			{
				int read;
				while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					for (int i = 0; i < read; i++)
						crc = _crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
				}
			}
			return crc ^ 0xFFFFFFFF;
		}

		private static readonly uint[] _crcTable = CreateCrcTable();

		private static uint[] CreateCrcTable()
		{
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
			return table;
		}

		#endregion

		#region Звуки

		/// <summary>
		/// Звук ошибки. Здесь у устройства нет динамика: звук отмечается в журнале отладки.
		/// </summary>
		public static void PlayError()
		{
			Debug.WriteLine("Звук: ошибка");
		}

		/// <summary>
		/// Звук нажатия кнопки (как PlayError).
		/// </summary>
		public static void PlayButtonClick()
		{
			Debug.WriteLine("Звук: нажатие");
		}

		#endregion
	}
}
