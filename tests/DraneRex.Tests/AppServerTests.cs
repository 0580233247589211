/*
 * Runs StubServer's AppServer on a loopback port the system picks, and calls it through the static
 * TerminalNetConnector the way the client does. AppServerFixture loads the BackOffice from the
 * data folder, points it at a temporary folder for the files it keeps, and deletes that folder on
 * dispose. The tests of the class share one fixture: they list databases and locations, open
 * sessions and call BO methods, and each test opens its own session where it needs one.
 */
using System;
using System.IO;
using System.Linq;
using DraneRex.Objects;
using DraneRex.Server;
using StubServer;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>The stand-in application server on a free loopback port, with its kept files in a temporary folder.</summary>
	public sealed class AppServerFixture : IDisposable
	{
		public readonly AppServer Server;
		readonly string _keep = Path.Combine(Path.GetTempPath(), "DraneRexKept" + Guid.NewGuid().ToString("N"));

		public AppServerFixture()
		{
			// Port 0 asks the system for any free port; Port then reports the one that was taken.
			Server = new AppServer(BackOffice.Load(Path.Combine(AppContext.BaseDirectory, "data"), _keep), 0);
			Server.Start();
		}

		public ushort Port { get { return (ushort)Server.Port; } }

		public void Dispose()
		{
			Server.Dispose();
			// The recursive delete removes every file the server kept during the tests.
			Directory.Delete(_keep, true);
		}
	}

	/// <summary>The client's connector and BO calls against the stand-in server (the connector is static: one collection).</summary>
	[Collection("AppServer")]
	public class AppServerTests : IClassFixture<AppServerFixture>
	{
		const string Host = "127.0.0.1";
		readonly AppServerFixture _server;

		public AppServerTests(AppServerFixture server)
		{
			_server = server;
		}

		[Fact]
		public void ReadHostInfoListsDatabasesAndLocations()
		{
			// With no database named and location -2, the reply lists all three database and
			// location pairs.
			var list = TerminalNetConnector.ReadHostInfo(Host, _server.Port, "", -2, "", false, false, false);

			Assert.Equal(new[] { "TORG 1 Склад Центральный", "TORG 2 Магазин №1 (ул. Ленина)", "FILIAL 5 Магазин №2 (Северный)" },
				list.Select(l => l.DatabaseName + " " + l.LocationId + " " + l.LocationName));
		}

		[Fact]
		public void ReadHostInfoConfirmsKnownLocationAndNamesUnknownOne()
		{
			var list = TerminalNetConnector.ReadHostInfo(Host, _server.Port, "FILIAL", 5, "Северный", false, false, false);
			Assert.Equal(5, list.Single().LocationId);

			// An unknown database and a location missing from a known database each raise
			// ApplicationException naming what is missing.
			var noBase = Assert.Throws<ApplicationException>(() =>
				TerminalNetConnector.ReadHostInfo(Host, _server.Port, "ARCHIVE", 5, "Северный", false, false, false));
			Assert.Contains("База данных \"ARCHIVE\" отсутствует", noBase.Message);
			var noLocation = Assert.Throws<ApplicationException>(() =>
				TerminalNetConnector.ReadHostInfo(Host, _server.Port, "FILIAL", 1, "Склад", false, false, false));
			Assert.Contains("отсутствует место хранения соединения с ид. 1", noLocation.Message);
		}

		[Fact]
		public void OpenHostChecksPasswordAndBOCallReturnsUserRights()
		{
			var wrong = Assert.ThrowsAny<Exception>(() => TerminalNetConnector.OpenHost(Host, _server.Port, "TORG", 2, "KASSIR", "1234", "2.4"));
			Assert.Contains("Неверное имя пользователя или пароль", wrong.Message);

			TerminalNetConnector.OpenHost(Host, _server.Port, "TORG", 2, "KASSIR", "5555", "2.4");
			// GetRigths returns one flag for each SmtRights value, indexed by that value's int.
			var rights = (bool[])TerminalNetConnector.ExecuteBO("TerminalBO", "GetRigths", new[] { typeof(bool[]) })[0];

			// KASSIR has PCTR, GHLP, DISC and OINV.
			var granted = Enum.GetValues(typeof(SmtRights)).Cast<SmtRights>().Where(r => (int)r < rights.Length && rights[(int)r]).Select(r => r.ToString());
			// Names that SmtRights does not define are dropped from the expected list, and the
			// granted ones are sorted, so the order does not matter.
			Assert.Equal(new[] { "DISC", "GHLP", "OINV", "PCTR" }.Where(r => Enum.IsDefined(typeof(SmtRights), r)), granted.OrderBy(r => r));
		}

		[Fact]
		public void LongBOCallReturnsResultAfterPolling()
		{
			TerminalNetConnector.OpenHost(Host, _server.Port, "TORG", 1, "ADMIN", "admin", "2.4");

			// ExecuteLongBO returns only when the reply is ready; its first output is the array of
			// measures.
			var measures = (SmtMeasurement[])TerminalNetConnector.ExecuteLongBO("TerminalBO", "GetMeasures", new[] { typeof(SmtMeasurement[]) })[0];

			var gram = measures.Single(m => m.Abbrev == "г");
			Assert.Equal(5, measures.Length);
			Assert.Equal(0.001m, gram.RateParent);
			// A gram is 0.001 of measure 2, its parent.
			Assert.Equal(2, gram.IdParent);
		}

		[Fact]
		public void CallAfterServerDroppedConnectionReconnects()
		{
			TerminalNetConnector.OpenHost(Host, _server.Port, "FILIAL", 5, "KLADOVSHIK", "1234", "2.4");
			// The next ExecuteBO finds its connection dropped, yet the call still returns the
			// database guid.
			_server.Server.DropConnections();

			var guid = TerminalNetConnector.ExecuteBO("TerminalBO", "GetDataBaseGuid", new[] { typeof(string) })[0];

			Assert.Equal("b82e04d1-95c6-4f7a-8e3b-71a0c6d95e24", guid);
		}
	}
}
