/*
 * Each test walks the marking-code count through AppDriver, from menu taps to what the server
 * keeps. Open goes from the menu to the scan page, either as a free count or against a base
 * document that is first picked from a list. Enter types a mark and presses Ввод once or twice.
 * The tests then check three things: the screen text that Do returns, the alert in
 * Forms.CurrentAlert, and the tab-separated files the server writes under KeepDir/mark. The class
 * is in the "Forms" collection, so it never runs alongside other tests that drive the same UI
 * thread or change the same environment variables.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>MARK (Контроль КИЗ): marking codes counted free or against a document, the job continued or deleted, sent.</summary>
	[Collection("Forms")]
	public class MARKTests
	{
		/// <summary>
		/// Milk is the mark that most tests log. MilkNotInDoc is a mark that document ПР-000210
		/// does not hold, which is why entering it asks whether to add it.
		/// </summary>
		const string Milk = "010460700123456221MLK5hG2kL", MilkNotInDoc = "010460700123456221MLK9zz9zz";

		/// <summary>Подсчёт → Подсчет кодов КИЗ; a document's switch (or none: free) and the job's settings; the scan page shown.</summary>
		static AppDriver Open(string docSwitch = null, string doc = null)
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciCounting");
			app.Do("tap ciMARK");
			// With docSwitch null the default option is kept, and that default is the free count
			// "без документа - основания".
			if (docSwitch != null)
				app.Do("tap " + docSwitch);
			app.Do("tap Далее");
			// A document list is filled after it is loaded, so the driver waits for the number to
			// appear before tapping it. Without a document, Начать starts the job directly.
			if (doc != null)
			{
				app.WaitFor(doc);
				app.Do("tap " + doc);
				app.Do("tap Выбрать");
			}
			else
				app.Do("tap Начать");
			// The dialog with Продолжить appears only once the job is set up, so the driver waits
			// for it before tapping.
			app.WaitFor("Продолжить");
			app.Do("tap Продолжить");
			return app;
		}

		/// <summary>A mark typed and entered: the first "Ввод" checks it, the second logs it.</summary>
		static string Enter(AppDriver app, string mark, bool log = true)
		{
			app.Do("type MarkEB " + mark);
			string screen = app.Do("tap Ввод");
			// If the first Ввод raises an alert, such as a repeated mark, a goods barcode or a
			// mark outside the document, the second tap is skipped. The screen with the alert is
			// returned so the caller can assert on its text. Passing log: false also stops after
			// the check.
			return log && Forms.CurrentAlert == null ? app.Do("tap Ввод") : screen;
		}

		[Fact]
		public void FreeCount_IsSentAndKeptOnServer()
		{
			AppDriver app = Open();
			Assert.Contains("Марок в журнале: 1", Enter(app, Milk));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			// Single fails on zero or on several kept files holding Milk. The file's row carries
			// the goods barcode and article 10001, separated by tabs.
			string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "mark")).Select(File.ReadAllText).Single(t => t.Contains(Milk));
			Assert.Contains("4607001234562\t10001\t", kept);
		}

		[Fact]
		public void RepeatedMarkAndGoodsBarcode_AreRefused()
		{
			AppDriver app = Open();
			Enter(app, Milk);
			Assert.Contains($"Введённый штрихкод марки \"{Milk}\" уже присутствует в журнале!", Enter(app, Milk));
			app.Do("tap OK");
			Assert.Contains("Штрихкод «4607001234562» Штрихкод товара не является кодом марки", Enter(app, "4607001234562"));
			app.Do("tap OK");
			Assert.Contains("Марок в журнале: 1", app.Screen);
		}

		[Fact]
		public void ByInvoice_MarkOutsideTheDocument_IsLoggedOnlyOnYes()
		{
			AppDriver app = Open("загружать коды КИЗ из накладной поставщика", "ПР-000210");
			Assert.Contains("Марок в журнале: 1", Enter(app, Milk));
			Assert.Contains($"Товар с маркой \"{MilkNotInDoc}\" отсутствует в накладной поставщика, добавить марку в журнал?", Enter(app, MilkNotInDoc));
			// Answering Нет leaves the mark outside the document unlogged, so the count stays at
			// 1.
			Assert.Contains("Марок в журнале: 1", app.Do("tap Нет"));
		}

		[Fact]
		public void ByInvoice_ScannedMarkOutsideTheDocument_IsLoggedOnYesWhenTheNextMarkIsScanned()
		{
			// The current value is saved so the finally block can restore it for the tests that
			// follow.
			string manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
			// A broadcast scanner: a scan is not typed into the mark field, so it is no manual entry.
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
			try
			{
				AppDriver app = Open("загружать коды КИЗ из накладной поставщика", "ПР-000210");
				Assert.Contains($"Товар с маркой \"{MilkNotInDoc}\" отсутствует", app.Do("scan " + MilkNotInDoc));
				app.Do("tap Да");
				// While the first question is still pending, scanning Milk brings the question
				// about MilkNotInDoc back, and Да then logs MilkNotInDoc.
				Assert.Contains($"Товар с маркой \"{MilkNotInDoc}\" отсутствует", app.Do("scan " + Milk));
				Assert.Contains("Марок в журнале: 1", app.Do("tap Да"));
				Assert.Contains($"[{Milk}] (код марки)", app.Screen);
				app.Do("tap Заверш.");
				app.Do("tap Нет");
				app.Do("tap Завершить");
				app.Do("tap Передать");
				app.WaitFor("Данные переданы на сервер");
				string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "mark")).Select(File.ReadAllText).Single(t => t.Contains(MilkNotInDoc));
				Assert.DoesNotContain(Milk, kept);
			}
			finally { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", manufacturer); }
		}

		[Fact]
		public void UnfinishedJob_IsContinuedThenDeleted()
		{
			AppDriver app = Open();
			Enter(app, Milk);
			app.Do("back");
			app.Do("back");
			app.Do("tap ciCounting");
			Assert.Contains("Приступить к подсчёту кодов КИЗ?", app.Do("tap ciMARK"));
			Assert.Contains("Марок в журнале: 1", app.Do("tap Продолжить"));
			app.Do("back");
			// Deleting takes Удалить and then Да. Afterwards the start page is back at the
			// free-count option.
			app.Do("tap Удалить");
			app.Do("tap Да");
			app.Do("tap ciCounting");
			Assert.Contains("без документа - основания", app.Do("tap ciMARK"));
		}

		[Fact]
		public void ByTransfer_ChosenFromTheList_IsCountedAndSentWithTheDocument()
		{
			AppDriver app = Open("загружать коды КИЗ из накладной на перемещение", "ПН-000048");
			Assert.Contains("Марок в журнале: 1", Enter(app, "010460700123456221MLK3pD9wS"));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "mark")).Select(File.ReadAllText).Single(t => t.Contains("MLK3pD9wS"));
			// The row carries the transfer document's number followed by its type IW.
			Assert.Contains("\tПН-000048\tIW\t", kept);
		}

		/// <summary>УПД на приход → Найти УПД: the document dialog (MARKAddDocUIDlg) shown.</summary>
		static AppDriver FindUPD()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciCounting");
			app.Do("tap ciMARK");
			app.Do("tap загружать коды КИЗ из УПД на приход");
			app.Do("tap Далее");
			app.WaitFor("Найти УПД");
			app.Do("tap Найти УПД");
			return app;
		}

		[Fact]
		public void ByUPD_FoundByTheSuppliersNumber_IsCounted()
		{
			AppDriver app = FindUPD();
			// 1452 is the supplier's number of the document, and the search finds it as
			// УПД-000081.
			app.Do("type DocEB 1452");
			app.Do("tap OK");
			app.WaitFor("Найден документ № УПД-000081");
			app.Do("tap OK");
			app.WaitFor("Продолжить");
			app.Do("tap Продолжить");
			Assert.Contains("Марок в журнале: 1", Enter(app, "010460700123456221MLK8uV7qA"));
		}

		[Fact]
		public void BeforeTheUPDIsAccepted_ItsNumberAndSupplierAreAskedFor_TheCountIsSentWithThem()
		{
			AppDriver app = FindUPD();
			app.Do("tap Подсчёт до приёма УПД");
			// OK checks the УПД number first and the supplier second. Each missing value gets its
			// own alert, which must be closed before going on.
			Assert.Contains("Не задан номер УПД.", app.Do("tap OK"));
			app.Do("tap OK");
			app.Do("type DocNoEB АМ-999");
			Assert.Contains("Не выбран контрагент поставщика УПД.", app.Do("tap OK"));
			app.Do("tap OK");
			app.Do("tap ...");
			app.WaitFor("ИП Соколов");
			app.Do("tap ИП Соколов");
			app.Do("tap OK");
			app.Do("tap OK");
			app.WaitFor("Продолжить");
			app.Do("tap Продолжить");
			Assert.Contains("Марок в журнале: 1", Enter(app, "010460700123456221MLK7tY3mN"));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "mark")).Select(File.ReadAllText).Single(t => t.Contains("\tАМ-999\t"));
			// The kept row carries user ADMIN, an empty field, type UI, the typed number АМ-999
			// and True.
			Assert.Contains("\tADMIN\t\tUI\tАМ-999\tTrue\t", kept);
		}

		[Fact]
		public void AMarkOfUnknownGoods_TakesTheGoodsEAN_ThenItsQuantityIsAskedOrOnePieceCounted()
		{
			AppDriver app = Open();
			// An unknown mark is logged only after a goods EAN is given. The alert asks for that
			// EAN, and the quantity dialog refuses 0.
			Assert.Contains("Товар марки не определён", Enter(app, "010469999999999921XYZ1abcde"));
			Assert.Equal("Не введен штрихкод товара для марки \"010469999999999921XYZ1abcde\"", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("type EANEB 4607001234579");
			app.Do("tap Ввод");
			app.WaitFor("Количество в упаковке");
			app.Do("type QuantityEB 0");
			Assert.Contains("Количество должно быть целым положительным числом!", app.Do("tap OK"));
			app.Do("tap OK");
			app.Do("type QuantityEB 3");
			Assert.Contains("Марок в журнале: 1", app.Do("tap OK"));
			string log = app.Do("tap Журнал");
			// The log ties the mark's barcode to article 10002, the goods of the typed EAN, and
			// counts 3 x 1 = 3.
			Assert.Contains("| 4699999999999 | 3 x 1 = 3 | 10002   Кефир 2,5% 0,9 л", log);
			// Log rows are the lines that begin with "  - ", and there is exactly one.
			Assert.Single(log.Split('\n'), line => line.StartsWith("  - "));

			// "Неизвестный товар - поштучно": the next such mark counts one piece, asked nothing.
			app.Do("tap Подсчёт");
			// In the one-piece mode the next unknown mark skips the quantity dialog and counts 1 x
			// 1 = 1. OK closes the alert asking for its EAN.
			app.Do("tap Неизвестный товар - поштучно");
			Enter(app, "010469999999999921XYZ2fghij");
			app.Do("tap OK");
			app.Do("type EANEB 4607001234579");
			Assert.Contains("Марок в журнале: 2", app.Do("tap Ввод"));
			Assert.Contains("| 4699999999999 | 1 x 1 = 1 | 10002   Кефир 2,5% 0,9 л", app.Do("tap Журнал"));
		}
	}
}
