/*
 * Drives the markdown job end to end through AppDriver. Open logs in, starts the job with all
 * goods loaded and reaches the scan page. Each test then scans and taps, reading the screen text
 * that Do returns. What the server kept is checked through Kept, which reads the newest file in a
 * folder of the server's keep directory. The constructor swaps the device profile in the
 * environment, and Dispose closes any open process dialog before restoring the profile, so these
 * tests must run one at a time in the Forms collection.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>DISC (Уценка): goods marked down for a reason to a discount article, logged, labels printed or refused, sent; the job continued or deleted.</summary>
	[Collection("Forms")]
	public class DISCTests : IDisposable
	{
		/// <summary>
		/// The tests expect Milk to have one discount article, Water to have none, and Buckwheat to
		/// have more than one to choose from.
		/// </summary>
		const string Milk = "4607001234562", Buckwheat = "4600000000015", Water = "4601234000017";
		/// <summary>
		/// These values are read before the constructor overwrites them, so Dispose can put them
		/// back. A null value clears the variable again on restore.
		/// </summary>
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER"), _model = Environment.GetEnvironmentVariable("ANDROID_MODEL");

		// A device whose scanner broadcasts its codes (a scan is not typed into the quantity field), on an action no other test's device uses.
		public DISCTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "ATOL");
			Environment.SetEnvironmentVariable("ANDROID_MODEL", "ATOL Smart.Lite");
		}

		// The process dialog is left, so that its scanner's receiver does not take the next test's scans.
		public void Dispose()
		{
			// ToList copies the matches before any Exit runs, so the loop does not enumerate the
			// live modal stack while dialogs leave it.
			foreach (DISC.DISCProcDlg dlg in Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.OfType<DISC.DISCProcDlg>().ToList())
				dlg.Exit();
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
			Environment.SetEnvironmentVariable("ANDROID_MODEL", _model);
		}

		/// <summary>Уценка → all goods loaded → the job started: the scan page shown.</summary>
		static AppDriver Open()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Уценка");
			app.Do("tap Начать");
			// Приступить only appears once the goods load has finished, which is why this step
			// waits for it.
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			return app;
		}

		/// <summary>
		/// Takes the file with the latest write time, so a test sees what its own send kept. If the
		/// folder is empty, Last throws.
		/// </summary>
		static string Kept(string folder) =>
			new DirectoryInfo(Path.Combine(AppDriver.Server.Server.Office.KeepDir, folder)).GetFiles().OrderBy(f => f.LastWriteTimeUtc).Select(f => File.ReadAllText(f.FullName)).Last();

		[Fact]
		public void Markdown_ForAReason_IsSentAndKeptOnServer()
		{
			AppDriver app = Open();
			Assert.Contains("У10001 Молоко 3,2% 1 л (уценка)", app.Do("scan " + Milk));
			app.Do("tap ReasonsCB");
			app.Do("tap Повреждена упаковка");
			app.Do("tap В журнал");
			// The row shows 0 of 1 labels printed; the label test sees the same counter become 1 /
			// 1 after printing.
			Assert.Contains("Повреждена упаковка | 0 / 1 | 10001   Молоко 3,2% 1 л", app.Do("tap Журнал"));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			// The leading newline makes the article match the start of a line, not text inside the
			// header.
			Assert.Contains("\n10001\t1\t1\t", Kept("discount"));
			Assert.Contains("\tУ10001\t44.9\t0\tПовреждена упаковка\t2990000100013", Kept("discount"));
		}

		[Fact]
		public void LabelPrintedAtOnce_IsRefusedInDemoMode_AndNothingLogged()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			app.Do("tap Печать");
			// In demo mode, printing from the scan page is refused before anything is logged, so
			// the log stays without milk.
			Assert.Equal("Действие невозможно! Демонстрационный режим!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			Assert.DoesNotContain("Молоко", app.Do("tap Журнал"));
		}

		[Fact]
		public void LabelsOfTheLog_ArePrintedOnTheServersPrinter()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			app.Do("tap В журнал");
			app.Do("tap Заверш.");
			app.Do("tap Печать этикеток");
			Assert.Contains("Сетевой принтер: Zebra-Sklad", app.Screen);
			app.Do("tap Печать");
			// Printing completes off the screen and ends in an alert, so the test waits for the
			// alert instead of reading it at once.
			app.WaitUntil(() => Forms.CurrentAlert != null);
			Assert.Equal("Напечатано 1 этикеток из 1", Forms.CurrentAlert.Message);
			app.Do("tap OK");

			Assert.Contains("\t1\tУ10001\tМолоко 3,2% 1 л (уценка)\t44.90\t2990000100013\tИстекает срок годности", Kept("pricecards"));
			string log = app.Do("tap Журнал");
			// Passing log as the message shows the whole screen when the 1 / 1 counter is missing.
			Assert.True(log.Contains("| 1 / 1 | 10001"), log);
		}

		[Fact]
		public void UnfinishedJob_IsContinued_ThenDeleted()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			app.Do("tap В журнал");
			// The first back leaves the scan page and the second leaves the job; the job is not
			// deleted, so Уценка offers to continue it.
			app.Do("back");
			Assert.Contains("=== ModePage", app.Do("back"));
			Assert.Contains("Приступить к уценке ?", app.Do("tap Уценка"));
			app.Do("tap Приступить");
			Assert.Contains("10001   Молоко 3,2% 1 л", app.Do("tap Журнал"));
			app.Do("back");
			// Deleting asks first, and Да clears the job and returns to the load settings.
			app.Do("tap Удалить");
			Assert.Equal("Предыдущие данные уценки будут удалены. Продолжать?", Forms.CurrentAlert.Message);
			Assert.Contains("Загружать все товары", app.Do("tap Да"));
		}

		[Fact]
		public void Scan_RepeatAddsOne_DiscArticleMustBeThereAndChosen()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			// A repeat scan of the same code raises the quantity field to 2 instead of adding a
			// new entry.
			Assert.Contains("[2] (ScanningEB)", app.Do("scan " + Milk));

			Assert.Contains("Нет уценочного артикула", app.Do("scan " + Water));
			app.Do("tap В журнал");
			Assert.Equal("Для товара нет уценочного артикула!", Forms.CurrentAlert.Message);
			app.Do("tap OK");

			Assert.Contains("Выберите уценочный артикул:", app.Do("scan " + Buckwheat));
			app.Do("tap В журнал");
			Assert.Equal("Выберите уценочный артикул!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap У30001-2 Гречка ядрица 900 г (рваная упаковка)");
			app.Do("tap В журнал");

			// A code with no goods behind it leaves nothing that can be logged, so В журнал asks
			// for a scan.
			app.Do("scan 1234567890128");
			app.WaitFor("Неизвестный штрихкод");
			app.Do("tap В журнал");
			Assert.Equal("Отсканируйте товар!", Forms.CurrentAlert.Message);
			app.Do("tap OK");

			string log = app.Do("tap Журнал");
			Assert.Contains("30001   Гречка ядрица 900 г  | У30001-2", log);
			// Milk was scanned but never logged; the later scans replaced it on the page.
			Assert.DoesNotContain("Молоко", log);
		}

		[Fact]
		public void ScanOnTheLog_FindsTheLoggedRow()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			app.Do("tap В журнал");
			app.Do("tap Журнал");
			app.Do("scan " + Milk);
			Assert.Equal("Найти товар со штрихкодом " + Milk + " в журнале?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			Assert.Null(Forms.CurrentAlert);
		}

		[Fact]
		public void Finish_WithAnEmptyLog_AsksFirst()
		{
			AppDriver app = Open();
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			Assert.Equal("Отсутствуют записи в журнале.\n Завершить уценку?", Forms.CurrentAlert.Message);
			Assert.Contains("<Завершить>", app.Do("tap Нет"));
			// The screens from both taps are joined, so <Передать> is found after the second
			// Завершить is answered with Да.
			Assert.Contains("<Передать>", app.Do("tap Завершить") + app.Do("tap Да"));
		}
	}
}
