/*
 * Tests the client's building blocks without the UI: the tab-separated wire record codec for BO
 * replies, SqlText.Format's literal codes against a real SQLite file, barcode classification and
 * parsing, and the EGAIS QueryFilter XML with the reading of its reply. Each class stands alone.
 * SqlTextTests writes a temporary database and deletes it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DraneRex.Core;
using DraneRex.Egais;
using DraneRex.Objects;
using DraneRex.Scanner;
using DraneRex.Server;
using SQLite;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>The wire record codec of the terminal protocol, as a BO reply is read.</summary>
	public class WireRecordTests
	{
		/// <summary>A nested wire record: its properties are in constructor order.</summary>
		public class Pair
		{
			/// <summary>
			/// The setters are private, so the decoder can fill a Pair only through this
			/// constructor.
			/// </summary>
			public Pair(string name, decimal price) { Name = name; Price = price; }
			public string Name { get; private set; }
			public decimal Price { get; private set; }
		}

		/// <summary>
		/// Each field is serialized on its own and the results are joined by tabs, which is how a
		/// reply record is laid out.
		/// </summary>
		private static string Record(params object[] fields)
		{
			var parts = new List<string>();
			foreach (object field in fields)
				parts.Add(ParameterSerializer.Serialize(field));
			return string.Join("\t", parts);
		}

		[Fact]
		public void RecordWithTabsBelsDatesDecimalsBooleansArraysAndNullsComesBackEqual()
		{
			var date = new DateTime(2024, 3, 5, 14, 7, 9);
			// Tabs and BEL occur inside strings, array items and nested records, so decoding
			// cannot simply split on every tab.
			string data = Record("a\tb", "x\x07y", date, 12.345m, true, new[] { 1, 2, 3 }, new[] { "p\tq", "r\x07s", "" },
				null, new Pair("n\tm", 1.5m), new[] { new Pair("k", 0m), new Pair("l\x07", 2m) });

			object[] result = ParameterSerializer.DeserializeRecord(data, new[] { typeof(string), typeof(string), typeof(DateTime),
				typeof(decimal), typeof(bool), typeof(int[]), typeof(string[]), typeof(string), typeof(Pair), typeof(Pair[]) });

			Assert.Equal("a\tb", result[0]);
			Assert.Equal("x\x07y", result[1]);
			Assert.Equal(date, result[2]);
			Assert.Equal(12.345m, result[3]);
			Assert.Equal(true, result[4]);
			Assert.Equal(new[] { 1, 2, 3 }, result[5]);
			Assert.Equal(new[] { "p\tq", "r\x07s", "" }, result[6]);
			// A null string may come back null or empty, so either is accepted.
			Assert.True(string.IsNullOrEmpty((string)result[7]));
			var pair = (Pair)result[8];
			Assert.Equal("n\tm", pair.Name);
			Assert.Equal(1.5m, pair.Price);
			var pairs = (Pair[])result[9];
			Assert.Equal(2, pairs.Length);
			Assert.Equal("k", pairs[0].Name);
			Assert.Equal(0m, pairs[0].Price);
			Assert.Equal("l\x07", pairs[1].Name);
			Assert.Equal(2m, pairs[1].Price);
		}

		[Fact]
		public void ShortRecordLeavesTheTrailingOutputsNull()
		{
			// Two fields against four types: the missing bool[] and DateTime come back null rather
			// than as defaults.
			object[] result = ParameterSerializer.DeserializeRecord(Record("Склад 1", 7), new[] { typeof(string), typeof(int), typeof(bool[]), typeof(DateTime) });

			Assert.Equal(new object[] { "Склад 1", 7, null, null }, result);
		}

		[Fact]
		public void LoginLocationIsReadFromItsRecord()
		{
			// The database name holds a tab and still stays one field.
			LoginLocationRecord location = PackageProcessor.ParseLoginLocation(Record("BASE\t1", 12, "Магазин \"Центр\""));

			Assert.Equal("BASE\t1", location.DatabaseName);
			Assert.Equal(12, location.LocationId);
			Assert.Equal("Магазин \"Центр\"", location.LocationName);
		}
	}

	/// <summary>SqlText.Format with each of its codes, as the SQL of the processes runs on the local database.</summary>
	public class SqlTextTests
	{
		[Fact]
		public void EachCodeWritesItsLiteral()
		{
			var time = new DateTime(2024, 1, 5, 9, 3, 7, 250);
			// S quotes the value and doubles its single quote; U writes it bare, with true as 1; N
			// writes the decimal with a point; T gives the time to the millisecond and D the date
			// at midnight; a null S writes NULL; a plain index writes the text raw; doubled braces
			// give one brace.
			string sql = SqlText.Format("{0:S} {1:U} {2:U} {3:U} {4:N} {5:T} {6:D} {7:S} {8} {{x}}",
				"O'Brien", 42, true, "1", 2.5m, time, time, null, "raw");

			Assert.Equal("'O''Brien' 42 1 1 2.5 '2024-01-05T09:03:07.250' '2024-01-05T00:00:00.000' NULL raw {x}", sql);
			// Index 1 with a single argument throws FormatException.
			Assert.Throws<FormatException>(() => SqlText.Format("{1:S}", "only one"));
		}

		public class Row
		{
			public string Name { get; set; }
			public int Qty { get; set; }
			public decimal Price { get; set; }
			public DateTime DateScan { get; set; }
		}

		[Fact]
		public void FormattedValuesReadBackFromTheDatabase()
		{
			string path = Path.Combine(Path.GetTempPath(), "sqltext" + Guid.NewGuid().ToString("N") + ".db");
			var time = new DateTime(2024, 1, 5, 9, 3, 7, 250);
			try
			{
				using (var conn = new SQLiteConn(path))
				{
					conn.Execute("CREATE TABLE T (Name TEXT, Qty INTEGER, Price NUMERIC, DateScan DATETIME)");
					conn.Execute(SqlText.Format("INSERT INTO T (Name, Qty, Price, DateScan) VALUES ({0:S},{1:U},{2:N},{3:T})", "Сыр 'Российский'", 3, 199.9m, time));
					conn.Execute(SqlText.Format("INSERT INTO T (Name, Qty, Price, DateScan) VALUES ({0:S},{1:U},{2:N},{3:T})", "Хлеб", 1, 30m, time.AddDays(1)));

					// The T literal matches only the row stored with that exact text, so the row
					// one day later is left out.
					List<Row> rows = conn.Query<Row>(SqlText.Format("SELECT * FROM T WHERE DateScan = {0:T}", time));

					Assert.Single(rows);
					Assert.Equal("Сыр 'Российский'", rows[0].Name);
					Assert.Equal(3, rows[0].Qty);
					Assert.Equal(199.9m, rows[0].Price);
					Assert.Equal(time, rows[0].DateScan);
					// The stored text parses back through SqlDateFromStr to the same time,
					// milliseconds included.
					Assert.Equal(time, SafeString.SqlDateFromStr(conn.ExecuteScalar<string>("SELECT DateScan FROM T WHERE Qty = 3")));
				}
			}
			finally
			{
				File.Delete(path);
			}
		}
	}

	/// <summary>Barcode classification on real shapes, with the weight prefixes and flags of a server.</summary>
	public class BarcodeRecognizerTests
	{
		/// <summary>
		/// 22 is the only weight prefix here, for 13-digit codes.
		/// </summary>
		private static readonly List<SmtBCParam> Prefixes = new List<SmtBCParam> { new SmtBCParam { Prefix = "22", Len = 13 } };
		private static readonly bool[] Flags = { false, false, false, true };
		private const string Pdf417 = "22N00002A1X4HEE9U2V1910050010054LSKGRE7Q03GW0A7U8VMQ4SZVV6C3ZW0NMEHJ";
		private const string GS = "\x1d";

		/// <summary>
		/// Each pair that differs only in its last digit shows the check digit deciding between a
		/// valid EAN-13, EAN-8 or weight code and Invalid.
		/// </summary>
		[Theory]
		[InlineData("4600682000013", SMBarcodeType.EAN13)]
		[InlineData("4600682000014", SMBarcodeType.Invalid)]
		[InlineData("46009333", SMBarcodeType.EAN8)]
		[InlineData("46009334", SMBarcodeType.Invalid)]
		[InlineData("2212345012503", SMBarcodeType.Weight)]
		[InlineData("2212345012504", SMBarcodeType.Invalid)]
		[InlineData(Pdf417, SMBarcodeType.EgaisPdf417)]
		[InlineData("04606203084623+Qj.f9TAAAAxyz1", SMBarcodeType.TobaccoItem)]
		[InlineData("010460620308462321ABC1234" + GS + "8005012000" + GS + "93abcd", SMBarcodeType.TobaccoBlock)]
		[InlineData("0104606203084623215AbCdEfGhIjKl" + GS + "93dGVz", SMBarcodeType.GS1)]
		[InlineData("012460620308462317250531", SMBarcodeType.ShelfLife)]
		[InlineData("123456789012345678", SMBarcodeType.EgaisBox)]
		[InlineData("OR|000123", SMBarcodeType.Doc)]
		public void ClassifiesTheShape(string barcode, SMBarcodeType expected)
		{
			Assert.Equal(expected, new BarcodeRecognizer().ClassifyBarcode(barcode, Prefixes, Flags));
		}

		[Fact]
		public void EgaisDataMatrixMarkIsRecognisedAsAlcoholWithItsSerial()
		{
			// A 150-character mark: 12 digits followed by 138 more characters.
			string mark = "236303830129" + new string('A', 138);
			Assert.True(BarcodeRecognizer.IsAlcohol(mark, out SMBarcodeType type, null));
			Assert.Equal(SMBarcodeType.EgaisMarkCode, type);
			// The serial is the first three characters, a dash and the next nine; the remaining
			// 138 come out as plomb.
			Assert.Equal("236-303830129", BarcodeRecognizer.GetMarkSerial(mark, out string plomb));
			Assert.Equal(138, plomb.Length);
			Assert.False(BarcodeRecognizer.IsAlcohol("4600682000013", out type, null));
		}

		[Fact]
		public void DataOfEachShapeIsTakenApart()
		{
			var recognizer = new BarcodeRecognizer();

			// With prefix 22, 2212345012503 splits into article 2212345 and quantity 1.25 from the
			// digits 01250; the final 3 is the check digit.
			Assert.Equal("2212345", recognizer.GetData("2212345012503", Prefixes, Flags, out decimal quantity, out DateTime date));
			Assert.Equal(1.25m, quantity);
			Assert.Equal("4600682000013", recognizer.GetData("4600682000013", Prefixes, Flags, out quantity, out date));
			// A plain EAN-13 is its own article, with quantity 1.
			Assert.Equal(1m, quantity);
			// GS1 fields: 01 carries the GTIN, whose 13 digits after its leading 0 make the
			// article; 17 gives the expiry, with day 00 read as the last day of the month; 10
			// holds the batch 12A that GetParty returns.
			Assert.Equal("4606203084623", recognizer.GetData("0104606203084623172505001012A", Prefixes, Flags, out quantity, out date));
			Assert.Equal(new DateTime(2025, 5, 31), date);
			Assert.Equal("12A", recognizer.GetParty("0104606203084623172505001012A"));

			string block = "010460620308462321ABC1234" + GS + "8005012000" + GS + "93abcd";
			// In the block code, 21 gives serial ABC1234 up to the GS, and 8005 holds 012000,
			// which GetTobaccoMrp reads as 120.
			Assert.Equal("4606203084623", recognizer.GetArticleKey(block, Prefixes, Flags));
			Assert.Equal("ABC1234", recognizer.GetTobaccoSerial(block));
			Assert.Equal(120m, recognizer.GetTobaccoMrp(block));
			// For the pack code the serial is the seven characters after the 14-digit GTIN.
			Assert.Equal("+Qj.f9T", recognizer.GetTobaccoSerial("04606203084623+Qj.f9TAAAAxyz1"));

			Assert.Equal("0300000000001234567", BarcodeRecognizer.GetAlcCodePdf417(Pdf417));
			// Letters typed in the Russian keyboard layout map to the Latin keys in the same
			// position: Щ to O and К to R.
			Assert.Equal("OR|123", BarcodeRecognizer.GetBarCodeRUS("ЩК|123"));
			// The PR| form carries the EAN, a price of 12345 read as 123.45, and category 2; a
			// plain EAN gives null for both.
			Assert.Equal("4600682000013", BarcodeRecognizer.IsBarcodeWithPrice("PR|4600682000013|12345|2", out decimal? price, out int? category));
			Assert.Equal(123.45m, price);
			Assert.Equal(2, category);
			Assert.Equal("4600682000013", BarcodeRecognizer.IsBarcodeWithPrice("4600682000013", out price, out category));
			Assert.Null(price);
			Assert.Null(category);
		}
	}

	/// <summary>The EGAIS XML writer's query for the transport module and the reading of its reply.</summary>
	public class EgaisXmlTests
	{
		[Fact]
		public void QueryFilterDocumentHoldsOwnerAndMarks()
		{
			var document = new EgaisXmlDocWriterQueryFilter();
			document.AppendRootDoc("030000123456");
			// The marks become MarkCode elements in the order they are given.
			document.AppendQueryFilter(new[] { "MARK1", "MARK2" });

			Assert.Equal("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
				"<ns:Documents Version=\"1.0\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ns=\"http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01\">" +
				"<ns:Owner><ns:FSRAR_ID>030000123456</ns:FSRAR_ID></ns:Owner>" +
				"<ns:Document><ns:QueryFilter><ns:MarkCodes><ns:MarkCode>MARK1</ns:MarkCode><ns:MarkCode>MARK2</ns:MarkCode></ns:MarkCodes></ns:QueryFilter></ns:Document>" +
				"</ns:Documents>", document.OuterXml);
			// A second AppendRootDoc on the same document throws.
			Assert.Throws<InvalidOperationException>(() => document.AppendRootDoc("030000123456"));
		}

		[Fact]
		public void ReplyGivesTheResultOrTheErrorText()
		{
			// The result text comes back with its surrounding spaces trimmed.
			Assert.Equal("Марка действительна", EgaisXmlDocWriter.DecodeQueryFilterReply(Xml(
				"<ns:Documents xmlns:ns=\"http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01\"><ns:Document><ns:ReplyFilter><ns:result> Марка действительна </ns:result></ns:ReplyFilter></ns:Document></ns:Documents>")));
			// The text of an error element is returned as the reply.
			Assert.Equal("Нет связи с ЕГАИС", EgaisXmlDocWriter.DecodeQueryFilterReply(Xml("<A><error>Нет связи с ЕГАИС</error></A>")));
			// With neither a result nor an error, the decoder throws a BaseException.
			Assert.ThrowsAny<BaseException>(() => EgaisXmlDocWriter.DecodeQueryFilterReply(Xml("<A><url>x</url></A>")));
		}

		private static XmlDocument Xml(string text)
		{
			var document = new XmlDocument();
			document.LoadXml(text);
			return document;
		}
	}
}
