/*
 * UI tests of the remains control. Each test drives the app through AppDriver commands ("tap",
 * "scan", "type", "back"), and those commands return the screen text that the asserts search. Each
 * test logs in, most of them through DairyControl, and stores the driver in _app. Dispose then
 * uses _app to leave the process dialog, and it restores the manufacturer variable that the
 * constructor overrode. The sending test also reads the newest file the server keeps.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>OINV (Контроль остатков) from the main menu, on a device whose scanner broadcasts its codes.</summary>
	[Collection("Forms")]
	public class OINVTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor body, so this holds the value from before
		/// the override, and Dispose puts that value back.
		/// </summary>
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");

		public OINVTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
		}

		/// <summary>
		/// Set by every test when it logs in, so that Dispose can act on the same driver; it stays
		/// null if a test fails before login.
		/// </summary>
		AppDriver _app;

		/// <summary>The process dialog left (its scanner closed), so that its receiver takes no scan of the next test.</summary>
		public void Dispose()
		{
			// No "back" is sent while an alert is open, and none when no test got as far as
			// logging in.
			if (_app != null && Forms.CurrentAlert == null)
				_app.Do("back");
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
		}

		/// <summary>A control of the dairy group started: its goods read from the server, the scan page shown.</summary>
		AppDriver DairyControl()
		{
			// Storing the driver in _app here lets Dispose close the dialog even when an assert
			// below fails.
			AppDriver app = _app = AppDriver.LoggedIn();
			app.Do("tap ciInventory");
			app.Do("tap ciOINV");
			app.WaitFor("Молочная продукция");
			app.Do("tap Молочная продукция");
			app.Do("tap Загрузить");
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			return app;
		}

		[Fact]
		public void ControlOfAGroupShowsRemainsAndIsSentToServer()
		{
			AppDriver app = DairyControl();
			app.Do("scan 4607001234562");
			// The same barcode is scanned a second time, so the screen shows the count [2] beside
			// ScanningEB.
			Assert.Contains("[2] (ScanningEB)", app.Do("scan 4607001234562"));
			Assert.Contains("10002 Кефир 2,5% 0,9 л", app.Do("scan 4607001234579"));
			app.Do("tap Ввод");
			// Deviation is quantity minus remains: 2 − 120 = −118, with the price 89.90 shown for
			// the row.
			Assert.Contains("- 10001 | Молоко 3,2% 1 л  | цена: | количество: | остаток: | отклонение: | 89.90 | 2 | 120 | -118", app.Do("tap Специф."));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "operinventory");
			// The newest file in the operinventory folder, by last write time, is taken as the one
			// this test sent.
			string[] kept = File.ReadAllLines(Directory.GetFiles(dir).OrderBy(File.GetLastWriteTimeUtc).Last());
			Assert.Contains("\tTORG\t1\tADMIN\t", kept[0]);
			// The first line is a header with the document type, a count and the user. For each
			// row, field 5 is dropped and the first six remaining fields are compared, in file
			// order: kefir's row with 1, then milk's row with 2 and remains 120.
			Assert.Equal(new[] { "4607001234579\t10002\t\t1\t1\t60", "4607001234562\t10001\t\t1\t2\t120" },
				kept.Skip(1).Select(l => string.Join("\t", l.Split('\t').Where((f, i) => i != 5).Take(6))));
		}

		/// <summary>
		/// Only the goods of the checked planogram unit are loaded. Kefir is found in it, and a
		/// barcode outside it is refused.
		/// </summary>
		[Fact]
		public void ByPlanogramUnits_TheGoodsOfTheUnitCheckedAreControlled()
		{
			AppDriver app = _app = AppDriver.LoggedIn();
			app.Do("tap ciInventory");
			app.Do("tap ciOINV");
			app.WaitFor("Молочная продукция");
			app.Do("tap по элементам планограммы");
			app.Do("tap Загрузить");
			app.WaitFor("Элементы планограммы");
			app.Do("tap Молочный");
			app.Do("tap Выбрать");
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			Assert.Contains("10002 Кефир 2,5% 0,9 л", app.Do("scan 4607001234579"));
			Assert.Contains("Товар не входит в список: Неизвестный штрихкод", app.Do("scan 4600000000015"));
			app.Do("tap Ввод");
		}

		[Fact]
		public void LogRowQuantityIsChanged()
		{
			AppDriver app = DairyControl();
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("tap Журнал");
			app.Do("tap 4607001234562");
			// The change dialog for the tapped row shows the row's starting remains, 120.
			Assert.Contains("Ост. нач: 120", app.Do("tap btChange"));
			app.Do("type ScanningEB 3");
			Assert.Contains("| 4607001234562 | 1 x 3 = 3 | Ост. нач: 120 | 10001   Молоко 3,2% 1 л", app.Do("tap OK"));
			// After the quantity is changed to 3, the deviation becomes 3 − 120 = −117.
			Assert.Contains("- 10001 | Молоко 3,2% 1 л  | цена: | количество: | остаток: | отклонение: | 89.90 | 3 | 120 | -117", app.Do("tap Специф."));
		}

		/// <summary>
		/// Typing 2.5 is accepted at first. The refusal comes only when the next scan tries to move
		/// on from that entry.
		/// </summary>
		[Fact]
		public void FractionalQuantityIsRefusedOnTheNextScan()
		{
			AppDriver app = DairyControl();
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 2.5");
			app.Do("scan 4607001234579");
			Assert.Equal("Количество упаковок/единиц должно быть целым числом!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
		}

		[Fact]
		public void GoodsOutsideTheGroupsAreRefused()
		{
			AppDriver app = DairyControl();
			Assert.Contains("Товар не входит в список: Неизвестный штрихкод", app.Do("scan 4600000000015"));
			app.Do("tap Ввод");
			// Entering the refused barcode raises a second alert. After OK and Отмена, the log
			// holds no row for it.
			Assert.Equal("Товар не входит в список и не будет добавлен!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отмена");
			Assert.DoesNotContain("4600000000015", app.Do("tap Журнал"));
		}

		[Fact]
		public void UnfinishedControlIsContinuedAfterRestartThenReplacedByANewOne()
		{
			AppDriver app = DairyControl();
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("back");
			// The host is closed and the program is started again. Only the password is typed, and
			// the prompt to continue the unfinished control is answered Да.
			DraneRex.Server.TerminalNetConnector.CloseHost();
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("<Да>");
			app.Do("tap Да");
			app.Do("tap Приступить");
			// The row entered before the restart is still in the log, with its remains of 120.
			Assert.Contains("| 4607001234562 | 1 x 1 = 1 | Ост. нач: 120 | 10001   Молоко 3,2% 1 л", app.Do("tap Журнал"));
			app.Do("back");
			app.Do("tap Удалить");
			// Deleting asks before replacing the current control; answering Да opens the settings
			// page of a new one.
			Assert.Equal("Удалить текущий контроль остатков и создать новый?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			app.WaitFor("=== OINVSettings");
		}
	}
}
