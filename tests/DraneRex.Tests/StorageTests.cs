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
		[Fact]
		public void DatabaseCreatesItsSchemaOnceAndKeepsItsDataWhenOpenedAgain()
		{
			var db = new DBase();
			using (var conn = new SQLiteConn(db.DBPath))
			{
				conn.Execute("INSERT OR REPLACE INTO STSysInfo (ParamName, ParamValue) values (?,?)", "DBID", "A");
				conn.Execute("INSERT OR REPLACE INTO STSysInfo (ParamName, ParamValue) values (?,?)", "DBID", "B");
				conn.Execute("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Price) values (1, '0012', 'Хлеб', 25.5)");
				conn.Execute("INSERT OR REPLACE INTO STCard (IDClass, Article, ShortName, Price) values (1, '0012', 'Хлеб белый', 26)");
				conn.Execute("INSERT INTO STLogINVT (JobID, BarCode, Article, QuantityScan, DateScan) values (1, '4600000000012', '0012', 2, '2026-01-01 10:00:00')");
			}

			var reopened = new DBase();
			Assert.Equal(db.DBPath, reopened.DBPath);
			using (var conn = new SQLiteConn(reopened.DBPath))
			{
				Assert.Equal("B", conn.ExecuteScalar<string>("SELECT ParamValue FROM STSysInfo WHERE ParamName = ?", "DBID"));
				// articles keep their leading zeros, prices stay numbers
				Assert.Equal("Хлеб белый", conn.ExecuteScalar<string>("SELECT ShortName FROM STCard WHERE Article = '0012'"));
				Assert.Equal(1, conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STCard WHERE Price > 9"));
				Assert.Equal(1, conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STLogINVT WHERE QuantityScan > 10 - 9"));
				// the log numbering the processes reset after clearing their log
				conn.Execute("DELETE FROM sqlite_sequence WHERE name='STLogINVT'");
			}
		}
	}
}
