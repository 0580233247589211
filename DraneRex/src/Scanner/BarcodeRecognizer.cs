/*
 * Classifies scanned codes and pulls data out of them. ClassifyBarcode tests shapes in a fixed
 * order and returns an SMBarcodeType. The extraction methods branch on that type, or on the same
 * regular expressions, to cut out the article key, weight, shelf life, batch, tobacco serial and
 * price, and alcohol codes. The class keeps no state, so the static helpers simply create a fresh
 * instance to classify. Lengths come from BarcodeFormat, and the additionalTypes flags switch the
 * extra weight and box formats on or off.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using DraneRex.Objects;

namespace DraneRex.Scanner
{
	/// <summary>
	/// Распознавание штрихкодов: вид кода, ключ товара, вес, срок годности, данные марок.
	/// Флаги дополнительных видов (как MainModel.AdditionalTypesWeightBC): [0] весовой из 18 цифр,
	/// [1] весовой из 20 цифр, [2] весовой из 12 цифр без префикса, [3] коды упаковок ЕГАИС.
	/// </summary>
	public class BarcodeRecognizer
	{
		/// <summary>
		/// Group separator between GS1 fields; GS followed by 8005 starts the price field of a
		/// block code.
		/// </summary>
		private const char GS = '\x1d';
		private const string PricePrefix = "PR|";

		/// <summary>
		/// Two capital letters and a bar, as in "SW|123", mark a document code.
		/// </summary>
		private static readonly Regex _docBarcode = new Regex(@"^[A-Z]{2}\|");
		private static readonly Regex _markSerial = new Regex(@"^\d{3}-\d{8,9}$");
		/// <summary>
		/// "01" + 14-digit GTIN + "21" opens a GS1 mark with a serial; the shelf-life pattern must
		/// end right after the six date digits that follow "17", while the party pattern allows a
		/// batch after "10".
		/// </summary>
		private static readonly Regex _gs1 = new Regex(@"^01\d{14}21");
		private static readonly Regex _shelfLife = new Regex(@"^01\d{14}17\d{6}$");
		private static readonly Regex _shelfLifeParty = new Regex(@"^01\d{14}17\d{6}10.+$");
		/// <summary>
		/// 14 digits, then 7 printable ASCII characters, optionally followed by 8 more.
		/// </summary>
		private static readonly Regex _tobaccoItem = new Regex(@"^\d{14}[\x21-\x7E]{7}([\x21-\x7E]{8})?$");
		private static readonly Regex _alnum = new Regex(@"^[0-9A-Za-z]+$");

		// Алфавит, которым записана МРЦ в коде пачки (4 знака).
		private const string MrpAlphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz!\"%&'*+-./_,:;=<>?";

		#region Вид кода

		public SMBarcodeType ClassifyBarcode(string barcode, List<SmtBCParam> prefixes, bool[] additionalTypes)
		{
			// The order of the tests below decides overlaps; for example, a digit-only code of a
			// tobacco block length is taken as a block before weight prefixes or EAN checks run.
			if (String.IsNullOrEmpty(barcode))
				return SMBarcodeType.Invalid;

			if (_docBarcode.IsMatch(barcode))
				return SMBarcodeType.Doc;
			if (barcode.Length == BarcodeFormat.EgaisMarkLength)
				return SMBarcodeType.EgaisMarkCode;
			if (barcode.Length == BarcodeFormat.EgaisPdf417Length && _alnum.IsMatch(barcode))
				return SMBarcodeType.EgaisPdf417;
			if (_markSerial.IsMatch(barcode))
				return SMBarcodeType.EgaisMarkSer;
			if (_shelfLife.IsMatch(barcode))
				return SMBarcodeType.ShelfLife;
			if (_shelfLifeParty.IsMatch(barcode))
				return SMBarcodeType.ShelfLifeParty;
			if (_gs1.IsMatch(barcode))
				return barcode.Contains(GS + "8005") ? SMBarcodeType.TobaccoBlock : SMBarcodeType.GS1;
			// Pure digit strings are left to the numeric tests below, even when they fit the
			// tobacco pattern.
			if (_tobaccoItem.IsMatch(barcode) && !IsDigits(barcode))
				return SMBarcodeType.TobaccoItem;

			// Any other code containing a non-digit is a plain code.
			if (!IsDigits(barcode))
				return SMBarcodeType.Normal;

			if (barcode.Length == BarcodeFormat.Weight18Length && IsOn(additionalTypes, 0))
				return SMBarcodeType.WeightUser;
			// Box codes count unless flag 3 is present and false; a null or short flag array
			// defaults to on.
			if ((barcode.Length == BarcodeFormat.EgaisBox18Length || barcode.Length == BarcodeFormat.EgaisBox26Length) && IsOn(additionalTypes, 3, true))
				return SMBarcodeType.EgaisBox;
			if (barcode.Length == BarcodeFormat.TobaccoBlock1Length || barcode.Length == BarcodeFormat.TobaccoBlock2Length ||
				barcode.Length == BarcodeFormat.TobaccoBlock3Length || barcode.Length == BarcodeFormat.TobaccoBlock4Length)
				return SMBarcodeType.TobaccoBlock;
			if (IsPrefixWeight(barcode, prefixes))
				return SMBarcodeType.Weight;
			if (barcode.Length == BarcodeFormat.Weight20Length && IsOn(additionalTypes, 1))
				return SMBarcodeType.WeightUser;
			if (barcode.Length == BarcodeFormat.WeightBarcodeLength && IsOn(additionalTypes, 2))
				return SMBarcodeType.WeightUser;
			// EAN13- and EAN8-length codes must also pass the check digit; otherwise the code is
			// Invalid, not Normal.
			if (barcode.Length == BarcodeFormat.EAN13Length)
				return IsValidCheckDigit(barcode) ? SMBarcodeType.EAN13 : SMBarcodeType.Invalid;
			if (barcode.Length == BarcodeFormat.EAN8Length)
				return IsValidCheckDigit(barcode) ? SMBarcodeType.EAN8 : SMBarcodeType.Invalid;
			return SMBarcodeType.Normal;
		}

		public bool IsWeight(string barcode, List<SmtBCParam> prefixes, bool[] additionalTypes)
		{
			SMBarcodeType type = ClassifyBarcode(barcode, prefixes, additionalTypes);
			return type == SMBarcodeType.Weight || type == SMBarcodeType.WeightUser;
		}

		/// <summary>
		/// Алкогольная марка или упаковка алкоголя.
		/// </summary>
		public static bool IsAlcohol(string barcode, out SMBarcodeType type, bool[] additionalTypes)
		{
			// Classifies without weight prefixes, so the prefix-based weight test never matches
			// here.
			type = new BarcodeRecognizer().ClassifyBarcode(barcode, null, additionalTypes);
			return type == SMBarcodeType.EgaisPdf417 || type == SMBarcodeType.EgaisMarkCode ||
				type == SMBarcodeType.EgaisMarkSer || type == SMBarcodeType.EgaisBox;
		}

		/// <summary>
		/// Передаёт в onResult код DataMatrix алкогольной марки, если отсканирован он, иначе null.
		/// </summary>
		public static void IsCodeDataMatrix(string barcode, EventHandler<string> onResult)
		{
			SMBarcodeType type = new BarcodeRecognizer().ClassifyBarcode(barcode, null, null);
			bool isDataMatrix = type == SMBarcodeType.EgaisMarkCode || type == SMBarcodeType.EgaisMarkSer;
			// The result goes to the callback synchronously, with a null sender.
			onResult?.Invoke(null, isDataMatrix ? barcode : null);
		}

		#endregion

		#region Ключ товара и количество

		/// <summary>
		/// Код, по которому ищется товар: у весового - часть без веса, у кодов маркировки - EAN.
		/// </summary>
		public string GetArticleKey(string barcode, List<SmtBCParam> prefixes, bool[] additionalTypes)
		{
			switch (ClassifyBarcode(barcode, prefixes, additionalTypes))
			{
				case SMBarcodeType.Weight:
				case SMBarcodeType.WeightUser:
					// For a weight code the key is the leading part before the weight digits; its
					// length depends on the code length.
					return barcode.Substring(0, GetWeightKeyLength(barcode));
				case SMBarcodeType.ShelfLife:
				case SMBarcodeType.ShelfLifeParty:
				case SMBarcodeType.GS1:
					// GS1 and shelf-life codes carry the GTIN at characters 2-15, shortened to EAN
					// when it starts with 0.
					return GtinToEan(barcode.Substring(2, 14));
				case SMBarcodeType.TobaccoItem:
					return GtinToEan(barcode.Substring(0, 14));
				case SMBarcodeType.TobaccoBlock:
					// A block code in GS1 form is keyed like GS1; a numeric one is keyed by its
					// leading EAN13Length digits.
					return _gs1.IsMatch(barcode) ? GtinToEan(barcode.Substring(2, 14)) : barcode.Substring(0, BarcodeFormat.EAN13Length);
				default:
					return barcode;
			}
		}

		/// <summary>
		/// Ключ товара, количество (вес в кг у весового, иначе 1) и срок годности (если есть в коде).
		/// </summary>
		public string GetData(string barcode, List<SmtBCParam> prefixes, bool[] additionalTypes, out decimal quantity, out DateTime fitnessDate)
		{
			SMBarcodeType type = ClassifyBarcode(barcode, prefixes, additionalTypes);
			// Non-weight codes count as one unit, and DateTime.MinValue means the code has no
			// shelf life.
			quantity = type == SMBarcodeType.Weight || type == SMBarcodeType.WeightUser ? GetWeightQuantity(barcode) : decimal.One;
			fitnessDate = type == SMBarcodeType.ShelfLife || type == SMBarcodeType.ShelfLifeParty ? GetShelfLife(barcode) : DateTime.MinValue;
			return GetArticleKey(barcode, prefixes, additionalTypes);
		}

		/// <summary>
		/// Вес из весового штрихкода в килограммах (в коде - граммы).
		/// </summary>
		public decimal GetWeightQuantity(string barcode)
		{
			if (String.IsNullOrEmpty(barcode) || !IsDigits(barcode))
				return decimal.Zero;
			int keyLength = GetWeightKeyLength(barcode);
			// The weight digits always take Weight20WeightLength characters right after the key,
			// and a code too short for them gives zero; for example, weight digits 01250 mean 1250
			// g, returned as 1.25.
			if (barcode.Length < keyLength + BarcodeFormat.Weight20WeightLength)
				return decimal.Zero;
			return Int32.Parse(barcode.Substring(keyLength, BarcodeFormat.Weight20WeightLength), CultureInfo.InvariantCulture) / 1000m;
		}

		private static int GetWeightKeyLength(string barcode)
		{
			switch (barcode.Length)
			{
				// Only the 18- and 20-length formats have their own key length; every other weight
				// code, prefix ones included, uses WeightBarcodeKeyLength.
				case BarcodeFormat.Weight18Length: return BarcodeFormat.EAN13Length;
				case BarcodeFormat.Weight20Length: return BarcodeFormat.Weight20KeyLength;
				default: return BarcodeFormat.WeightBarcodeKeyLength;
			}
		}

		#endregion

		#region Срок годности и табак

		/// <summary>
		/// Срок годности (ГГММДД после "17"); день 00 - последний день месяца.
		/// </summary>
		public DateTime GetShelfLife(string barcode)
		{
			if (String.IsNullOrEmpty(barcode) || !(_shelfLife.IsMatch(barcode) || _shelfLifeParty.IsMatch(barcode)))
				return DateTime.MinValue;
			// The date follows "01", the GTIN and "17": YY at index 18, MM at 20 and DD at 22,
			// with the century fixed to 2000.
			int year = 2000 + Int32.Parse(barcode.Substring(18, 2), CultureInfo.InvariantCulture);
			int month = Int32.Parse(barcode.Substring(20, 2), CultureInfo.InvariantCulture);
			int day = Int32.Parse(barcode.Substring(22, 2), CultureInfo.InvariantCulture);
			if (month < 1 || month > 12)
				return DateTime.MinValue;
			// DD 00 means the month's last day, so MM 02 gives 28 or 29 by DaysInMonth; a bad
			// month or a day past the month's end yields MinValue instead of throwing.
			if (day == 0)
				day = DateTime.DaysInMonth(year, month);
			if (day > DateTime.DaysInMonth(year, month))
				return DateTime.MinValue;
			return new DateTime(year, month, day);
		}

		/// <summary>
		/// Номер партии (после "10").
		/// </summary>
		public string GetParty(string barcode)
		{
			if (String.IsNullOrEmpty(barcode) || !_shelfLifeParty.IsMatch(barcode))
				return String.Empty;
			// Takes everything after ShelfLifeLength plus the two characters of the "10" marker.
			return barcode.Substring(BarcodeFormat.ShelfLifeLength + 2);
		}

		/// <summary>
		/// Серийный номер кода маркировки табака.
		/// </summary>
		public string GetTobaccoSerial(string barcode)
		{
			if (String.IsNullOrEmpty(barcode))
				return String.Empty;
			if (_gs1.IsMatch(barcode))
			{
				// In the GS1 form the serial starts after "01", the GTIN and "21" (index 18) and
				// runs to the next GS or to the end.
				int end = barcode.IndexOf(GS, 18);
				return end < 0 ? barcode.Substring(18) : barcode.Substring(18, end - 18);
			}
			if (_tobaccoItem.IsMatch(barcode))
				return barcode.Substring(14, 7);
			return String.Empty;
		}

		/// <summary>
		/// Максимальная розничная цена из кода маркировки табака, в рублях.
		/// </summary>
		public decimal GetTobaccoMrp(string barcode)
		{
			if (String.IsNullOrEmpty(barcode))
				return decimal.Zero;
			int ai = barcode.IndexOf(GS + "8005", StringComparison.Ordinal);
			// The six price digits start five characters after the match, past GS and "8005", so
			// the code must reach ai + 11; for example, 012990 is 12990 kopecks, or 129.90.
			// NumberStyles.None rejects signs and spaces.
			if (_gs1.IsMatch(barcode) && ai >= 0 && barcode.Length >= ai + 11)
			{
				int kopecks;
				if (Int32.TryParse(barcode.Substring(ai + 5, 6), NumberStyles.None, CultureInfo.InvariantCulture, out kopecks))
					return kopecks / 100m;
				return decimal.Zero;
			}
			// Pack codes of TobaccoItemLength hold the price in four characters after the serial,
			// read as digits in base MrpAlphabet.Length; for example, "000A" is digit 10, so 10
			// kopecks, or 0.10. Any character outside the alphabet gives zero.
			if (barcode.Length == BarcodeFormat.TobaccoItemLength && _tobaccoItem.IsMatch(barcode))
			{
				long value = 0;
				foreach (char c in barcode.Substring(21, 4))
				{
					int digit = MrpAlphabet.IndexOf(c);
					if (digit < 0)
						return decimal.Zero;
					value = value * MrpAlphabet.Length + digit;
				}
				return value / 100m;
			}
			return decimal.Zero;
		}

		#endregion

		#region Алкогольные марки

		/// <summary>
		/// Код алкогольной продукции ЕГАИС (19 цифр) из марки PDF417: знаки 8-19 - число в 36-ричной записи.
		/// </summary>
		public static string GetAlcCodePdf417(string pdf417)
		{
			if (String.IsNullOrEmpty(pdf417) || pdf417.Length != BarcodeFormat.EgaisPdf417Length)
				return String.Empty;
			BigInteger value = BigInteger.Zero;
			// The 12 characters from index 7 are read case-insensitively as base 36, and the
			// result is padded with leading zeros to AlcCodeLength; "00000000000Z" gives 35.
			// BigInteger holds all twelve digits, and any other character gives an empty string.
			foreach (char c in pdf417.Substring(7, 12).ToUpperInvariant())
			{
				int digit = c >= '0' && c <= '9' ? c - '0' : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : -1;
				if (digit < 0)
					return String.Empty;
				value = value * 36 + digit;
			}
			return value.ToString(CultureInfo.InvariantCulture).PadLeft(EgaisOptions.AlcCodeLength, '0');
		}

		/// <summary>
		/// Серия и номер марки ("ССС-NNNNNNNNN") из кода новой марки; plomb - остальная (подписанная) часть кода.
		/// </summary>
		public static string GetMarkSerial(string markCode, out string plomb)
		{
			// plomb is cleared first so that it is empty on short input; a code of 12 or more
			// characters splits into 3 series characters, 9 number characters and the rest.
			plomb = String.Empty;
			if (String.IsNullOrEmpty(markCode) || markCode.Length < 12)
				return String.Empty;
			plomb = markCode.Substring(12);
			return markCode.Substring(0, 3) + "-" + markCode.Substring(3, 9);
		}

		#endregion

		#region Текст штрихкода

		private const string RusKeys = "йцукенгшщзхъфывапролджэячсмитьбюёіїєЙЦУКЕНГШЩЗХЪФЫВАПРОЛДЖЭЯЧСМИТЬБЮЁІЇЄ";
		private const string LatKeys = "qwertyuiop[]asdfghjkl;'zxcvbnm,.`s]'QWERTYUIOP{}ASDFGHJKL:\"ZXCVBNM<>~S}\"";

		/// <summary>
		/// Заменяет буквы русской (и украинской) раскладки латинскими с тех же клавиш: код, набранный
		/// или принятый в русской раскладке, становится тем, что напечатано на этикетке.
		/// </summary>
		public static string GetBarCodeRUS(string text)
		{
			if (String.IsNullOrEmpty(text))
				return text;
			StringBuilder result = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				int index = RusKeys.IndexOf(c);
				// Each character is mapped by its position in RusKeys to the character at the same
				// index of LatKeys; anything not in RusKeys, digits included, passes through, and
				// null or empty text is returned as is.
				result.Append(index < 0 ? c : LatKeys[index]);
			}
			return result.ToString();
		}

		public static string GetBarCodeRUS(ReadOnlySpan<char> text)
		{
			// Copies the span to a string and uses the string overload.
			return GetBarCodeRUS(text.ToString());
		}

		/// <summary>
		/// Ценник-штрихкод "PR|штрихкод|цена в копейках|категория" даёт штрихкод товара, цену и
		/// категорию; иной код возвращается как есть, без цены и категории.
		/// </summary>
		public static string IsBarcodeWithPrice(string barcode, out decimal? price, out int? category)
		{
			price = null;
			category = null;
			// For example, "PR|123|12990|2" returns 123 with price 129.90 and category 2. If the
			// price part is missing or not plain digits, the whole code is returned with no price;
			// a bad category only leaves category null.
			if (String.IsNullOrEmpty(barcode) || !barcode.StartsWith(PricePrefix, StringComparison.Ordinal))
				return barcode;
			string[] parts = barcode.Split('|');
			long kopecks;
			int cat;
			if (parts.Length < 3 || !Int64.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out kopecks))
				return barcode;
			price = kopecks / 100m;
			if (parts.Length > 3 && Int32.TryParse(parts[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out cat))
				category = cat;
			return parts[1];
		}

		#endregion

		#region Вспомогательные

		private static bool IsOn(bool[] flags, int index, bool byDefault = false)
		{
			// A missing flag falls back to byDefault, so a null array never throws.
			if (flags == null || flags.Length <= index)
				return byDefault;
			return flags[index];
		}

		private static bool IsDigits(string text)
		{
			// True for an empty string, since All holds vacuously; ClassifyBarcode and
			// GetWeightQuantity reject empty input before calling this.
			return text.All(c => c >= '0' && c <= '9');
		}

		private static bool IsPrefixWeight(string barcode, List<SmtBCParam> prefixes)
		{
			if (prefixes == null)
				return false;
			foreach (SmtBCParam prefix in prefixes)
			{
				if (String.IsNullOrEmpty(prefix.Prefix))
					continue;
				// A prefix without its own length applies to EAN13Length codes, which must then
				// also pass the check digit; other lengths match by prefix alone, and empty
				// prefixes are skipped.
				int length = prefix.Len > 0 ? prefix.Len : BarcodeFormat.EAN13Length;
				if (barcode.Length == length && barcode.StartsWith(prefix.Prefix, StringComparison.Ordinal) &&
					(length != BarcodeFormat.EAN13Length || IsValidCheckDigit(barcode)))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Контрольная цифра EAN/GTIN (последняя цифра кода).
		/// </summary>
		private static bool IsValidCheckDigit(string digits)
		{
			int sum = 0;
			// Weights 3 and 1 alternate leftwards from the digit before the check digit (4 - 3 =
			// 1, 4 - 1 = 3). For 4006381333931 the weighted sum of the first twelve digits is 89,
			// and (10 - 9) % 10 = 1 matches the last digit.
			for (int i = digits.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
				sum += (digits[i] - '0') * weight;
			return (10 - sum % 10) % 10 == digits[digits.Length - 1] - '0';
		}

		private static string GtinToEan(string gtin)
		{
			// A 14-digit GTIN with a leading zero loses that zero, leaving 13 digits; any other
			// value is returned unchanged.
			return gtin.Length == 14 && gtin[0] == '0' ? gtin.Substring(1) : gtin;
		}

		#endregion
	}
}
