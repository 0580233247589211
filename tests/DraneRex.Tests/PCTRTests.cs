/*
 * Each test opens the price check and drives it by scanning goods, logging their labels, printing
 * and sending the log. The Model property reads the view model behind the scan page of the topmost
 * modal dialog, and tests use it to inspect the log and call printing directly. Results are
 * checked on the screen, in alerts, in the server's pricecontrol file named by the job's GUID, and
 * in the label file received by a local printer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DraneRex.Core;
using DraneRex.PCTR;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>PCTR (Контроль цен): goods scanned on the shelf, their labels logged, printed and sent to PriceControlBO.</summary>
	[Collection("Forms")]
	public class PCTRTests
	{
		/// <summary>Logged in, Контроль → Контроль цен, the new check started: its scan tab is shown.</summary>
		internal static AppDriver Open(Action settings = null)
		{
			AppDriver app = AppDriver.LoggedIn();
			// The settings are applied after login and before the check starts, because the start
			// reads them.
			settings?.Invoke();
			app.Do("tap ciControl");
			app.Do("tap btPCTR");
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			// The test waits until the top modal is PCTRProcDlg, because Model casts that dialog.
			app.WaitUntil(() => Application.Current.MainPage.Navigation.ModalStack.Last() is PCTRProcDlg);
			return app;
		}

		/// <summary>
		/// Model is valid only while PCTRProcDlg is the last dialog on the modal stack. Otherwise
		/// the cast throws.
		/// </summary>
		static PCTRProcModel Model => (PCTRProcModel)((PCTRProcDlg)Application.Current.MainPage.Navigation.ModalStack.Last()).ScanPage.BindingContext;

		[Fact]
		public void ScannedGoodsShowTheirPriceAndTheSentLogIsKeptOnTheServer_AnUnknownCodeIsShownUnknownAndNotSent()
		{
			AppDriver app = Open();
			app.Do("scan 4699999999999");
			app.WaitFor("Неизвестный штрихкод");
			// Отмена closes the prompt for the unknown code, so it is never logged or sent.
			app.Do("tap Отмена");
			string screen = app.Do("scan 4607001234562");
			Assert.Contains("10001 Молоко 3,2% 1 л", screen);
			Assert.Contains("Цена: 79.90\n", screen.Replace("\r", ""));
			Assert.Contains("Изменение цены: 01.12.2026 08:00:00", screen);
			Assert.Contains("Остаток: 120", screen);
			Assert.Contains("В матрице", screen);
			app.Do("tap В журнал");
			app.Do("scan 4601234000017");
			app.Do("tap В журнал");
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Выйти");

			string kept = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "pricecontrol", Model.PCTRModel.ProcData.GUID + ".txt");
			string[] lines = File.ReadAllLines(kept);
			Assert.StartsWith(Model.PCTRModel.ProcData.GUID + "\tTORG\t1\tADMIN\t", lines[0]);
			// Each row is compared without its last tab field. The rows come out in article order,
			// 40001 before 10001, not in scan order.
			Assert.Equal(new[] { "4601234000017\t1", "4607001234562\t1" }, lines.Skip(1).Select(l => l.Substring(0, l.LastIndexOf('\t'))));
		}

		[Fact]
		public void PriceTagCodeIsCheckedAgainstTheFloorPriceAndGivesTheLabelItsCategory()
		{
			AppDriver app = Open();
			// The tag's price field 8990 does not match 79.90, while 3990 matches 39.90. The last
			// field sets the label category, which shows as Акция in the log.
			Assert.Contains("Цена: 79.90 (не совпадает с ценником)", app.Do("scan PR|4607001234562|8990|2"));
			app.Do("tap В журнал");
			string screen = app.Do("scan PR|4601234000017|3990|3");
			Assert.Contains("Цена: 39.90\n", screen.Replace("\r", ""));
			Assert.Contains("4607001234562 | 1 | 10001   Молоко 3,2% 1 л  | Акция", app.Do("tap Журнал"));
		}

		[Fact]
		public void TheSameGoodsWithTheSameCategoryAreLoggedAgainOnlyWhenTheUserAgrees()
		{
			AppDriver app = Open();
			app.Do("scan 4607001234562");
			app.Do("tap В журнал");
			app.Do("scan 4607001234562");
			app.Do("tap В журнал");
			Assert.Equal("В журнале уже присутствуют записи для артикула \"10001\" c ценником \"Стандартный\" в количестве 1.\n Добавить ценник?",
				Forms.CurrentAlert.Message);
			app.Do("tap Нет");
			// Answering Нет keeps the log at the single row.
			Assert.Single(Model.GetLog());
		}

		[Fact]
		public void AWeighedCodeOfGoodsSoldByTheKilogramShowsItsWeightInKilograms()
		{
			AppDriver app = Open();
			// The weighed code shows a pack quantity of 1.234, in kilograms.
			Assert.Contains("Кол. в уп.:\n  1.234\n", app.Do("scan 2200021012343").Replace("\r", ""));
		}

		[Fact]
		public void PrintingALabelIsRefusedInDemoMode()
		{
			AppDriver app = Open();
			app.Do("scan 4607001234562");
			app.Do("tap Печать");
			Assert.Equal("Действие невозможно! Демонстрационный режим!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			// The refused print leaves the log empty.
			Assert.Empty(Model.GetLog());
		}

		[Fact]
		public void TheLabelBuiltFromTheServersTemplateReachesTheLanPrinterAndMarksTheRowPrinted()
		{
			// A fresh folder for each run keeps earlier label files from being taken for this one.
			string folder = Path.Combine(TestEnvironment.DataHome, "printed" + Guid.NewGuid().ToString("N"));
			// The using declaration stops the printer when the method ends.
			using var printer = new StubPrinter.LabelPrinter(0, folder);
			string printed = null;
			printer.Printed += file => printed = file;
			printer.Start();
			// Printing on the LAN label printer chosen in the settings: the check's start reads the label template from the server.
			AppDriver app = Open(() =>
			{
				UserSettings.PCTR.SetIsPrintOnLabelPrinter(true);
				// The printer is set to the local address and the port the listener got.
				UserSettings.PCTR.SetLabelPrinterData("127.0.0.1:" + printer.Port, true, true, false, false, CodingIndex.Utf8);
			});
			app.Do("scan 4607001234562");
			app.Do("tap В журнал");
			PCTRLogRow row = Model.GetLog().Single();

			Assert.True(Model.PrintLabelDirectLan("127.0.0.1", printer.Port, row.Article, row.Barcode, row.TimeScan, false, CodingIndex.Utf8, true));
			// The label arrives after the call returns, so the test waits for the Printed handler
			// to set the file path.
			app.WaitUntil(() => printed != null);
			string label = File.ReadAllText(printed, Encoding.UTF8);
			Assert.Contains("^FDМолоко 3,2% 1 л^FS", label);
			Assert.Contains("^FD4607001234562^FS", label);
			Assert.Contains("Арт. 10001  Россия", label);
			// In ZPL, ^FD…^FS holds field data and ^PQ0001 prints one copy.
			Assert.Contains("^PQ0001", label);
			Assert.True(Model.GetLog().Single().IsPrinted);
		}

		[Fact]
		public void TheImagesPageShowsTheScannedGoodsImageFromTheServer()
		{
			AppDriver app = Open();
			app.Do("scan 4601234000017");
			// The test waits for the model to take the article before opening the images tab, so
			// the tab shows that article's state.
			app.WaitUntil(() => Model.Article == "40001");
			Assert.Contains("Изображение отсутствует", app.Do("tap Изображение"));
			app.Do("tap Контроль");
			// Отмена leaves the current goods before the next scan.
			app.Do("tap Отмена");
			app.Do("scan 4607001234562");
			app.WaitUntil(() => Model.Article == "10001");
			Assert.DoesNotContain("Изображение отсутствует", app.Do("tap Изображение"));
			// The image stored by the app matches data/images/10001.png byte for byte.
			Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data", "images", "10001.png")), File.ReadAllBytes(Model.PCTRModel.GetImagePath("10001")));
		}
	}
}
