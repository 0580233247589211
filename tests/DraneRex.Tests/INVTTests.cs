/*
 * Drives the regular inventory count through AppDriver on a swapped device profile. NewCount logs
 * in, opens the count, optionally taps a basis option, and continues to the scan page. It stores
 * the driver in _app so that Dispose can leave the process dialog afterwards. LastKept reads the
 * newest file in the server's inventory keep folder; its first line is a header, and each later
 * line is a row per scanned code. Restart closes the server host and starts the program again on
 * the same data, so an unfinished count is offered at login.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>INVT (Инвентаризация) from the main menu, on a device whose scanner broadcasts its codes.</summary>
	[Collection("Forms")]
	public class INVTTests : IDisposable
	{
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");

		public INVTTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
		}

		/// <summary>
		/// Set by NewCount and by the zones test; when it is null, Dispose skips the back press.
		/// </summary>
		AppDriver _app;

		/// <summary>The process dialog left (its scanner closed), so that its receiver takes no scan of the next test.</summary>
		public void Dispose()
		{
			// The back press is skipped while an alert is still open.
			if (_app != null && Forms.CurrentAlert == null)
				_app.Do("back");
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
		}

		/// <summary>A new count of all goods: its continue dialog answered, the scan page shown.</summary>
		AppDriver NewCount(string basis = null)
		{
			AppDriver app = _app = AppDriver.LoggedIn();
			app.Do("tap ciInventory");
			app.Do("tap ciINVT");
			// basis is the label of a setting option, tapped before Начать; when it is null, the
			// settings stay as they are.
			if (basis != null)
				app.Do("tap " + basis);
			app.Do("tap Начать");
			app.WaitFor("Приступить к инвентаризации?");
			app.Do("tap Продолжить");
			return app;
		}

		/// <summary>The lines of the count the server kept last.</summary>
		static string[] LastKept()
		{
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "inventory");
			return File.ReadAllLines(Directory.GetFiles(dir).OrderBy(File.GetLastWriteTimeUtc).Last());
		}

		[Fact]
		public void CountOfKnownWeightAndUnknownGoodsIsSentToServer()
		{
			AppDriver app = NewCount();
			app.Do("scan 4607001234562");
			// The second scan of the same code only raises the quantity to 2.
			Assert.Contains("[2] (ScanningEB)", app.Do("scan 4607001234562"));
			Assert.Contains("20001 Сыр Российский весовой", app.Do("scan 2200021012343"));
			// An unknown code is still counted, and it is sent with an empty article.
			Assert.Contains("Неизвестный штрихкод", app.Do("scan 4699999999998"));
			app.Do("tap Ввод");
			string spec = app.Do("tap Специф.");
			Assert.Contains("10001 | 2 | Молоко 3,2% 1 л", spec);
			Assert.Contains("20001 | 1.234 | Сыр Российский весовой", spec);
			app.Do("tap Заверш.");
			Assert.DoesNotContain("по    \"Не завершен\"", app.Do("tap Завершить"));
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			string[] kept = LastKept();
			Assert.Contains("\tTORG\t1\tADMIN\t", kept[0]);
			// Milk's two scans make a single row carrying 2 in its fifth field.
			Assert.Equal(new[] { "4607001234562\t10001\t\t1\t2", "2200021\t20001\t\t1.234\t1", "4699999999998\t\t\t1\t1" },
				kept.Skip(1).Select(l => string.Join("\t", l.Split('\t').Take(5))));
		}

		[Fact]
		public void ByInventoryZones_OnlyTheGoodsOfTheZonesCheckedAreCounted()
		{
			AppDriver app = _app = AppDriver.LoggedIn();
			app.Do("tap ciInventory");
			app.Do("tap ciINVT");
			app.Do("tap по зонам инвентаризации");
			app.Do("tap Начать");
			app.WaitFor("Бакалея и напитки");
			app.Do("tap Выбрать");
			// Choosing with no zone ticked is refused, so Начать is tapped again to reopen the
			// zone list.
			app.WaitFor("Не выбран список для загрузки товаров!");
			app.Do("tap OK");

			app.Do("tap Начать");
			app.WaitFor("Молочный отдел");
			app.Do("tap Молочный отдел");
			app.Do("tap Выбрать");
			app.WaitFor("Приступить к инвентаризации?");
			app.Do("tap Продолжить");
			Assert.Contains("10001 Молоко", app.Do("scan 4607001234562"));
			// Goods outside the chosen zone are shown but refused on Ввод, and Отмена drops them.
			Assert.Contains("Товар не входит в список: Неизвестный штрихкод", app.Do("scan 4600000000015"));
			app.Do("tap Ввод");
			Assert.Equal("Товар не входит в список и не будет добавлен!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отмена");
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");
			// Only milk reaches the server.
			Assert.Equal(new[] { "4607001234562\t10001" }, LastKept().Skip(1).Select(l => string.Join("\t", l.Split('\t').Take(2))));
		}

		[Fact]
		public void QuantityOfPackagesMustBeAPositiveWholeNumber()
		{
			AppDriver app = NewCount();
			app.Do("scan 4607001234562");
			// A 0 is refused on Ввод and the field keeps 0; a 1.5 is refused when the next scan
			// commits it.
			app.Do("type ScanningEB 0");
			app.Do("tap Ввод");
			Assert.Contains("Количество упаковок/единиц должно быть целым положительным числом!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			Assert.Contains("[0] (ScanningEB)", app.Screen);
			app.Do("type ScanningEB 1.5");
			app.Do("scan 4607001234562");
			Assert.Equal("Количество упаковок/единиц должно быть целым числом!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
		}

		[Fact]
		public void LogRowIsEditedThenDeleted()
		{
			AppDriver app = NewCount();
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("scan 4607001234579");
			app.Do("tap Ввод");
			app.Do("tap Журнал");
			app.Do("tap 4607001234579");
			app.Do("tap btChange");
			app.Do("type ScanningEB 5");
			app.Do("type CommentEB на витрине");
			// Kefir's quantity of 5 shows as 1 x 5 = 5 and carries over to the spec.
			Assert.Contains("| 4607001234579 | 1 x 5 = 5 | 10002   Кефир 2,5% 0,9 л", app.Do("tap OK"));
			Assert.Contains("10002 | 5 | Кефир 2,5% 0,9 л", app.Do("tap Специф."));
			app.Do("tap Журнал");
			// Opening the edit again shows the saved comment.
			app.Do("tap btChange");
			Assert.Contains("[на витрине] (CommentEB)", app.Screen);
			app.Do("back");

			app.Do("tap btDelete");
			app.Do("tap btConfirmDelete");
			// Deleting takes two confirmations, and the other row stays in the log.
			string log = app.Do("tap Удалить");
			Assert.DoesNotContain("4607001234579", log);
			Assert.Contains("4607001234562", log);
			Assert.DoesNotContain("10002", app.Do("tap Специф."));
		}

		/// <summary>The device started again on its data folder and logged in: the unfinished count is offered.</summary>
		static void Restart(AppDriver app)
		{
			// The running server host is closed before the program starts again on the same data
			// folder.
			DraneRex.Server.TerminalNetConnector.CloseHost();
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("Приступить к инвентаризации?");
		}

		[Fact]
		public void UnfinishedCountIsContinuedAfterRestartThenDeleted()
		{
			AppDriver app = NewCount();
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("back");
			Restart(app);
			// Да accepts the offered unfinished count.
			app.Do("tap Да");
			app.Do("tap Продолжить");
			Assert.Contains("| 4607001234562 | 1 x 1 = 1 | 10001   Молоко 3,2% 1 л", app.Do("tap Журнал"));
			app.Do("back");
			app.Do("tap Удалить");
			Assert.Equal("Удалить инвентаризацию и её журнал?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			app.Do("tap ciInventory");
			// After the deletion, a new count starts from its settings dialog.
			Assert.Contains("=== INVTSettingsDlg", app.Do("tap ciINVT"));
		}
	}
}
