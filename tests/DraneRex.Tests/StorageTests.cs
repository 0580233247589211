/*
 * Each test checks that local storage outlives a restart of the app: once for the settings written
 * by UserSettings and once for the SQLite database behind DBase. xUnit builds a new instance for
 * each test, so every test gets its own data folder, which XDG_DATA_HOME points at. What is
 * written is then read back through the same calls or through a new connection. This class is not
 * in the "Forms" collection.
 */
using System;
using System.IO;
using DraneRex.Core;
using DraneRex.DataBase;
using DraneRex.Objects;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>Local storage: the settings and the SQLite database outlive a restart of the app.</summary>
	public class StorageTests
	{
		// A data folder of its own, as a new device has (the app's tests before may have used theirs).
		readonly string _home = Path.Combine(TestEnvironment.DataHome, Guid.NewGuid().ToString("N"));

		public StorageTests()
		{
			// The folder must exist before XDG_DATA_HOME is pointed at it, which makes the
			// settings file and database land inside it.
			Directory.CreateDirectory(_home);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", _home);
		}

		[Fact]
		public void SettingsWrittenByUserSettingsAreReadAfterRestart()
		{
			var user = new RegisterUserData { Host = "127.0.0.1", Port = 43405, Database = "SHOP", LocationId = 12, LocName = "Магазин 12",
				Login = "Иванов", Password = "123", SmVersion = "1.51", ServPack = 3, IsRegMark = true, BdGUID = "B1" };
			UserSettings.SetLastData(user, new[] { true, false, true });
			UserSettings.SetIpAdresses(new[] { "10.0.0.1", "127.0.0.1" }, "127.0.0.1");
			UserSettings.SetFileData(new SmtFileLoadData("DraneRex_2_4_1_0.apk", 300000, 77, 204800, 102400), "/tmp/x.apkTEMP");

			// the settings live in their file only: what is read now is what a new start reads
			Assert.True(File.Exists(Path.Combine(_home, "Plugin.Settings", "Settings.json")));
			// workMode stays UNKNOWN because no work mode was saved.
			RegisterUserData read = UserSettings.GetLastData(out ProcessTypes workMode, out bool[] rights);
			// The values are boxed into object arrays, so Port must be compared as ushort. 43405
			// as an int would not be equal to it.
			Assert.Equal(new object[] { "127.0.0.1", (ushort)43405, "SHOP", 12, "Магазин 12", "Иванов", "123", "1.51", 3, true, "B1" },
				new object[] { read.Host, read.Port, read.Database, read.LocationId, read.LocName, read.Login, read.Password, read.SmVersion, read.ServPack, read.IsRegMark, read.BdGUID });
			Assert.Equal(new[] { true, false, true }, rights);
			Assert.Equal(ProcessTypes.UNKNOWN, workMode);
			Assert.Equal(new[] { "10.0.0.1", "127.0.0.1" }, UserSettings.GetIpAdresess(out string currentIp));
			Assert.Equal("127.0.0.1", currentIp);
			SmtFileLoadData file = UserSettings.GetFileData(out string tmpPath);
			Assert.Equal("/tmp/x.apkTEMP", tmpPath);
			// Length, Checksum and Position compare as long. In the tuple, the literals 300000L,
			// 77L and 204800L keep them from being taken as int.
			Assert.Equal(("DraneRex_2_4_1_0.apk", 300000L, 77L, 204800L, 102400), (file.Name, file.Length, file.Checksum, file.Position, file.Portion));
		}

		[Fact]
		public void DatabaseCreatesItsSchemaOnceAndKeepsItsDataWhenOpenedAgain()
		{
			// The constructor sets up the schema that the inserts below rely on.
			var db = new DBase();
			using (var conn = new SQLiteConn(db.DBPath))
			{
				conn.Execute("INSERT OR REPLACE INTO STSysInfo (ParamName, ParamValue) values (?,?)", "DBID", "A");
				// INSERT OR REPLACE on the same ParamName leaves one row, now holding "B".
				conn.Execute("INSERT OR REPLACE INTO STSysInfo (ParamName, ParamValue) values (?,?)", "DBID", "B");
				conn.Execute("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Price) values (1, '0012', 'Хлеб', 25.5)");
				conn.Execute("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Price) values (1, '0012', 'Хлеб белый', 26)");
				conn.Execute("INSERT INTO STLogINVT (JobID, BarCode, Article, QuantityScan, DateScan) values (1, '4600000000012', '0012', 2, '2026-01-01 10:00:00')");
			}

			var reopened = new DBase();
			// A second DBase gets the same path, so it opens the same file instead of a new one.
			Assert.Equal(db.DBPath, reopened.DBPath);
			using (var conn = new SQLiteConn(reopened.DBPath))
			{
				Assert.Equal("B", conn.ExecuteScalar<string>("SELECT ParamValue FROM STSysInfo WHERE ParamName = ?", "DBID"));
				// articles keep their leading zeros, prices stay numbers
				Assert.Equal("Хлеб белый", conn.ExecuteScalar<string>("SELECT ShortName FROM STCard WHERE Article = '0012'"));
				Assert.Equal(1, conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STCard WHERE Price > 9"));
				// QuantityScan 2 is greater than 10 - 9 = 1 only when it is compared as a number,
				// so the count of 1 shows it was stored as one.
				Assert.Equal(1, conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogINVT WHERE QuantityScan > 10 - 9"));
				// the log numbering the processes reset after clearing their log
				conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogINVT'");
			}
		}
	}
}
