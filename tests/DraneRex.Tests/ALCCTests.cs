/*
 * Drives the alcohol count through the app's screens by text commands, and checks what each screen
 * shows and what the server keeps. Open logs in and, when a UTM check is asked for, starts a
 * StubUtm.Utm on a loopback port and points the UTM settings at it. It then walks the menus to the
 * scan page for a free, waybill or supplier-order count. Enter types one code and returns the
 * screen after it, so a test can assert on the message that code produced. Two tests finish and
 * send the count; one restarts the program part-way through.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DraneRex.Core;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>ALCC (Подсчёт алкоголя): EGAIS marks counted free or against a waybill (TTN), sent to AlcoholCountingBO.</summary>
	[Collection("Forms")]
	public class ALCCTests
	{
		/// <summary>
		/// Vodka is the EAN entered before VodkaMark; the kept record pairs them with article 60001
		/// and alcocode 0100000000001234567.
		/// </summary>
		const string Vodka = "4601111000017";
		const string VodkaMark = "NUUIQES0RCN1HST8X3B0QGFE0IJL9J1EG191TTIEJNGQ5MVRXBI2I50XNFV9JJKTT4AU";

		/// <summary>
		/// Подсчёт → Подсчёт алкоголя; by a TTN (its number), with a supplier order (its number), or free (all goods), the marks checked as utmCheck says (its switch)
		/// through the stand-in UTM the settings point at; the scan page shown.
		/// </summary>
		static AppDriver Open(string ttn = null, string utmCheck = null, string order = null)
		{
			AppDriver app = AppDriver.LoggedIn();
			if (utmCheck != null)
			{
				// Port 0 lets the system pick a free loopback port, and the listener is stopped at
				// once so the UTM can bind that port itself.
				var free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				int port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
				var utm = new StubUtm.Utm(Path.Combine(AppContext.BaseDirectory, "data", "marks.txt"), port);
				utm.Start();
				// Run keeps serving requests, so it gets a background thread, which does not keep
				// the test process alive.
				new Thread(utm.Run) { IsBackground = true }.Start();
				UserSettings.SetUTM("127.0.0.1", port.ToString());
			}
			app.Do("tap ciCounting");
			app.Do("tap ciALCC");
			if (ttn != null)
				app.Do("tap Подсчёт по ТТН ЕГАИС");
			if (order != null)
				app.Do("tap Приёмка по заказу поставщику");
			app.Do("tap Далее");
			// The entry 030000123456 appears only once the server's list has arrived, so the test
			// waits for it before tapping it.
			app.WaitFor("030000123456");
			app.Do("tap 030000123456");
			if (ttn != null)
				app.Do("tap " + ttn);
			if (order != null)
			{
				app.Do("type OREB " + order);
				app.Do("tap Загрузить");
			}
			// A free count needs its own Далее and Загрузить, and it is the only path that picks
			// the UTM check switch.
			if (ttn == null)
			{
				if (utmCheck != null)
					app.Do("tap " + utmCheck);
				app.Do("tap Далее");
				app.Do("tap Загрузить");
			}
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			return app;
		}

		/// <summary>A code typed into the manual field and entered.</summary>
		static string Enter(AppDriver app, string code)
		{
			app.Do("type ManualEB " + code);
			return app.Do("tap btManual");
		}

		[Fact]
		public void FreeCount_IsSentAndKeptOnServer()
		{
			AppDriver app = Open();
			Enter(app, Vodka);
			Assert.Contains("Алкокод: 0100000000001234567", Enter(app, VodkaMark));
			app.Do("tap В журнал");
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Принято марок: 1");
			app.Do("tap OK");

			// Single fails unless exactly one kept alcohol file holds this mark.
			string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "alcohol")).Select(File.ReadAllText).Single(t => t.Contains(VodkaMark));
			// The kept line is tab-separated: EAN, article 60001, an empty field, the mark and its
			// alcocode.
			Assert.Contains(Vodka + "\t60001\t\t" + VodkaMark + "\t0100000000001234567", kept);
		}

		[Fact]
		public void MarkBeforeItsGoodsAndRepeatedMark_AreRefused()
		{
			AppDriver app = Open();
			// A mark entered before any EAN is refused with this message, and the alert needs an
			// OK before the next code.
			Assert.Contains("Перед вводом кода алкогольной марки товара необходимо ввести его EAN код.", Enter(app, VodkaMark));
			app.Do("tap OK");
			Enter(app, Vodka);
			Enter(app, VodkaMark);
			app.Do("tap В журнал");
			// The goods' EAN stays for their next mark.
			Assert.Contains($"Товар с таким кодом марки\"{VodkaMark}\" уже присутствует в журнале!", Enter(app, VodkaMark));
			app.Do("tap OK");
			// Cleared, the goods are not taken for those of the next goods' mark.
			Assert.Contains("Очистить данные?", Enter(app, Vodka));
			app.Do("tap Да");
			Enter(app, "4602222000026");
			// A mark of the second goods resolves to article 60002 and its own alcocode; CR is
			// stripped so the two-line check holds with either newline style.
			Assert.Contains("60002   Вино красное сухое 12% 0,75 л\n  Алкокод: 0200000000007654321", Enter(app, "CFPH0T31IPA2ZLPKZ3LKJKLFF2XI9GKM7F5V3JFHPX9IW3MO0DM5KLNRWJF7C58RZBZ8").Replace("\r", ""));
			Assert.Null(Forms.CurrentAlert);
		}

		[Fact]
		public void ByTTN_BoxCodeLogsItsMarks_CountIsSent()
		{
			AppDriver app = Open("А-1001");
			// Entering an 18-digit box code logs the box's marks: 4 in the batch, against the 6
			// pieces the waybill lists.
			Enter(app, "879919792583550027");
			app.Do("tap В журнал");
			Assert.Contains("0100000000001234567 | Парт.кол. 4 | ТТН шт. 6", app.Do("tap Алкокоды"));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Принято марок: 4");
			app.Do("tap OK");
		}

		[Fact]
		public void UtmCheck_PassesARegisteredMark_RefusesAnUnknownOne()
		{
			AppDriver app = Open(utmCheck: "проверять все марки");
			Enter(app, Vodka);
			Assert.Contains("Проверка УТМ ЕГАИС пройдена.", Enter(app, VodkaMark));
			app.Do("tap В журнал");
			Assert.Contains("Продукция не зарегистрирована в ЕГАИС и не будет включена в подсчет.", Enter(app, "ABCDEFG" + VodkaMark.Substring(7)));
			app.Do("tap OK");
		}

		[Fact]
		public void BySupplierOrder_MarkCountsAgainstTheOrder()
		{
			AppDriver app = Open("А-1001", order: "ЗП-000200");
			Enter(app, VodkaMark);
			app.Do("tap В журнал");
			// The order row reads ordered 6, actual 1, not delivered 5 (6 − 1), already delivered
			// 0, by waybill 0.
			Assert.Contains("- Водка \"Столичная\" 40% 0,5 л | 60001 | по заказу: | фактическое: | не поставлено: | уже поставлено: | по накладной: | 6 | 1 | 5 | 0 | 0", app.Do("tap Заказ"));
		}

		[Fact]
		public void ByTTN_UnfinishedCountIsContinuedAfterRestartThenDeletedForANewOne()
		{
			AppDriver app = Open("А-1001");
			Enter(app, "879919792583550027");
			app.Do("tap В журнал");
			app.Do("back");
			// Closing the connector and starting the program again in the same data folder acts as
			// a restart, so the unfinished count is still on the device.
			DraneRex.Server.TerminalNetConnector.CloseHost();
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("<Да>");
			// After login the app offers to continue the waybill count it finds.
			Assert.Contains("Приступить к подсчёту алкоголя на основании ТТН № \"TTN-0301234567\" ?", app.Do("tap Да"));
			app.Do("tap Приступить");
			Assert.Contains("0100000000001234567 | Парт.кол. 4 | ТТН шт. 6", app.Do("tap Алкокоды"));
			app.Do("back");
			app.Do("tap Удалить");
			Assert.Equal("Удалить текущий подсчёт алкоголя и создать новый?", Forms.CurrentAlert.Message);
			// Confirming the deletion returns to the ALCCIsByTTNDlg page.
			Assert.Contains("=== ALCCIsByTTNDlg", app.Do("tap Да"));
		}
	}
}
