/*
 * Each test drives the app through AppDriver by tapping, typing and scanning, and checks the
 * returned screen text, the alerts, the model of the topmost modal dialog and the files the server
 * keeps after a send. Open and Model are shared by most tests: Open leaves the check's scan page
 * showing, and Model reads that page's model for as long as the check's dialog is the last modal.
 * The Forms collection keeps these tests from running in parallel with the other tests in it, as
 * they all share one app state.
 */
using System;
using System.IO;
using System.Linq;
using DraneRex.RALLEMEX;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>RALLEMEX (Контроль зала): goods checked on the sales floor, ordered, their price tags logged and sent to HallControlBO.</summary>
	[Collection("Forms")]
	public class RALLEMEXTests
	{
		/// <summary>Logged in, the Контроль зала tile, the new check started: its scan tab is shown.</summary>
		static AppDriver Open()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciRALLEMEX");
			// The start button is waited for before it is tapped, because it appears only once the
			// tile's page has been shown.
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			return app;
		}

		/// <summary>
		/// The cast throws if any other page is the last modal, so this is valid only while the
		/// check's dialog is on top.
		/// </summary>
		static RALLEMEXProcModel Model => ((RALLEMEXProcDlg)Application.Current.MainPage.Navigation.ModalStack.Last()).ScanPage.ProcModel;

		[Fact]
		public void GoodsOnTheFloorAreShownOrderedLoggedAndTheSentCheckIsKeptOnTheServer()
		{
			AppDriver app = Open();
			// A single scan fills the whole goods card, and each assertion below checks one of its
			// rows.
			string screen = app.Do("scan 4607001234562");
			Assert.Contains("10001 Молоко 3,2% 1 л", screen);
			Assert.Contains("(маркетинговая Акция до: 31.12.2026 00:00:00)", screen);
			Assert.Contains("Выкладка: 24, мин.: 12, макс.: 48", screen);
			Assert.Contains("Продажи в день: 15.5, вчера: 17", screen);
			Assert.Contains("Остаток: 120, в матрице", screen);
			Assert.Contains("предложение: 0, у поставщика: 600", screen);
			app.Do("tap Заказ");
			app.Do("type QuantityEB 24");
			// OK after typing 24 into the quantity field records the order, and the card then
			// shows the ordered amount.
			Assert.Contains("В заказе: 24", app.Do("tap OK"));
			app.Do("tap В журнал");
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать данные");
			// Sending runs apart from the test thread, so the test polls IsSended before it reads
			// the summary screen.
			app.WaitUntil(() => Model.RALLEMEXModel.ProcData.IsSended);
			// Carriage returns are removed so that the expected text, joined by newlines, matches
			// whatever line ending the screen uses.
			Assert.Contains("Количество штрихкодов\n  1 поз.\n  <Печать>\n  Данные переданы на сервер\n  <Удалить данные>\n  <Выйти>", app.Screen.Replace("\r", ""));

			// The server keeps the sent check in a file named after its GUID: a tab-separated
			// header that begins with that GUID, then the order line (goods 10001, quantity 24),
			// then the price-tag line for the scanned barcode.
			string guid = Model.RALLEMEXModel.ProcData.GUID;
			string[] lines = File.ReadAllLines(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "hallcontrol", guid + ".txt"));
			Assert.StartsWith(guid + "\tTORG\t1\tADMIN\t", lines[0]);
			Assert.Equal("ORDER\t10001\t24", lines[1]);
			Assert.StartsWith("PRICE\t4607001234562\t1\t", lines[2]);
		}

		[Fact]
		public void PrintingAPriceTagIsRefusedInDemoModeAndNothingIsLogged()
		{
			AppDriver app = Open();
			app.Do("scan 4607001234562");
			app.Do("tap btPrint");
			app.Do("tap OK");
			// The refusal appears before anything is logged, and GetLog(true, true) stays empty
			// after it is dismissed.
			Assert.Equal("Действие невозможно! Демонстрационный режим!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			Assert.Empty(Model.GetLog(true, true));
		}

		[Fact]
		public void TheLogFilterShowsOrdersAndPriceTagsAndRefusesToShowNeither()
		{
			AppDriver app = Open();
			app.Do("scan 4607001234562");
			app.Do("tap Заказ");
			app.Do("type QuantityEB 12");
			app.Do("tap OK");
			app.Do("tap В журнал");
			app.Do("tap Журнал");
			app.Do("tap btSetFilter");
			// Unticking Контроль цен hides the price-tag entries, so only the order row of 12
			// remains and the scanned barcode does not appear.
			app.Do("tap Контроль цен");
			string screen = app.Do("tap OK");
			Assert.Contains(" заказ \n", screen.Replace("\r", ""));
			Assert.Contains("Потребн.: | 120 | 15.5 |   | 0 | Посл. зак: | Пост.: | Ост. пост.: | Заказать: | 24 | 15.12.2026 | 600 | 12", screen);
			Assert.DoesNotContain("4607001234562", screen);

			app.Do("tap btSetFilter");
			app.Do("tap Заказ");
			app.Do("tap OK");
			// With Заказ unticked as well, no entry type is selected, and the filter refuses with
			// an alert instead of showing an empty log.
			Assert.Equal("Выберите записи журнала для просмотра!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
		}

		[Fact]
		public void AnUnfinishedCheckIsContinuedOrDeletedForANewOne()
		{
			AppDriver app = Open();
			app.Do("scan 4607001234562");
			app.Do("tap В журнал");
			string guid = Model.RALLEMEXModel.ProcData.GUID;
			app.Do("tap Контроль");
			app.Do("back");
			app.Do("tap Приступить");
			// Leaving and pressing Приступить again resumes the same check: same GUID, and its
			// single log entry is still there.
			Assert.Equal(guid, Model.RALLEMEXModel.ProcData.GUID);
			Assert.Single(Model.GetLog(true, true));

			app.Do("back");
			app.Do("tap Удалить");
			Assert.Equal("Удалить текущий контроль зала и создать новый?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			// After deletion the test waits until only one modal is open and the start page is
			// back before it starts the new check.
			app.WaitUntil(() => AppDriver.Modals == 1 && app.Screen.Contains("Приступить"));
			app.Do("tap Приступить");
			Assert.NotEqual(guid, Model.RALLEMEXModel.ProcData.GUID);
			Assert.Empty(Model.GetLog(true, true));
		}

		[Fact]
		public void WithPlaceControlTheScannedGoodsZonesAreShownAndThePlanogramIsDrawn()
		{
			AppDriver app = AppDriver.LoggedIn();
			// The goods reference loads the planogram with its setting "С контролем на планограмме"; a new check then controls places on it.
			app.Do("tap ciGHLP");
			app.WaitFor("Загрузить");
			app.Do("tap С контролем на планограмме");
			app.Do("tap Загрузить");
			// The test waits for the goods reference dialog to be on top, then backs out of it
			// before opening the check.
			app.WaitUntil(() => Application.Current.MainPage.Navigation.ModalStack.Last() is DraneRex.GHLP.GHLPProcDlg);
			app.Do("back");
			app.Do("tap ciRALLEMEX");
			app.Do("tap Да");
			// The prompt answered with Да leads to the start page, where the planogram setting
			// that was loaded shows as ticked.
			Assert.Contains("флажок: вкл\n  С контролем на планограмме", app.WaitFor("Приступить").Replace("\r", ""));
			app.Do("tap Приступить");
			string screen = app.Do("scan 4607001234562");
			// With place control on, each zone row of the scanned goods lists its unit, shelf,
			// section, position and size.
			Assert.Contains("- № 1 Молочный | полка  № 1 | 1.1. Молочная продукция | поз.: 0x30 | размер: 60x30", screen);
			app.Do("tap btShowOnUnit");
			// Showing the goods on a unit needs a zone to be chosen first, so the button raises an
			// alert until one is tapped.
			Assert.Equal("Выберите зону товара", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap № 1 Молочный");
			Assert.Contains("=== PGUnitDlg", app.Do("tap btShowOnUnit"));
			app.Do("back");
			// The planogram dialog lists the units that were loaded, Молочный and Бакалея.
			Assert.Contains("=== PGDlg\n  Молочный\n  Бакалея", app.Do("tap btShowPG").Replace("\r", ""));
		}
	}
}
