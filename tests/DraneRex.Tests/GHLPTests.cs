/*
 * Exercises the goods-information screens through AppDriver on a device profile set in the
 * environment, and restores the manufacturer in Dispose. Open logs in, loads all goods and waits
 * until GHLPProcDlg is on top of the modal stack. From there the tests walk the classifier tree
 * and filter its goods list by remain. They also scan barcodes for the info tab, and, after a load
 * with images and planograms, open the image view and the zone views.
 */
using System;
using System.Linq;
using DraneRex.GHLP;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>GHLP (Справка о товаре) from the main menu, on a device whose scanner broadcasts its codes: nothing is sent back.</summary>
	[Collection("Forms")]
	public class GHLPTests : IDisposable
	{
		/// <summary>
		/// Only the manufacturer is swapped and restored; the model variable is left as it is.
		/// </summary>
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");

		public GHLPTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
		}

		/// <summary>Logged in, the Справка о товаре tile, all goods loaded as the settings offer: the classifier tab is shown.</summary>
		static AppDriver Open()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciGHLP");
			app.WaitFor("Загрузить");
			app.Do("tap Загрузить");
			// The load ends asynchronously, so the test waits for the process dialog to reach the
			// top of the stack, not for any text.
			app.WaitUntil(() => Application.Current.MainPage.Navigation.ModalStack.Last() is GHLPProcDlg);
			return app;
		}

		[Fact]
		public void AGroupOfTheClassifierTreeListsItsGoodsWithTheirRemainsFilteredByTheRemain()
		{
			AppDriver app = Open();
			// Tapping a group expands it to show its numbered subgroups.
			string screen = app.Do("tap Продукты питания");
			Assert.Contains("1.1. Молочная продукция", screen);
			app.Do("tap Молочная продукция");
			screen = app.Do("tap Товары");
			Assert.Contains("1.1. | 10001 | 120 | Молоко 3,2% 1 л", screen);
			Assert.Contains("1.1. | 10002 | 60 | Кефир 2,5% 0,9 л", screen);
			// Goods outside the chosen group stay off the list.
			Assert.DoesNotContain("Гречка", screen);

			app.Do("tap btSetFilter");
			app.Do("tap в диапазоне");
			app.Do("type FromEB 100");
			app.Do("type ToEB 150");
			// With the range 100 to 150, milk at 120 stays and kefir at 60 is filtered out.
			screen = app.Do("tap Применить");
			Assert.Contains("1.1. | 10001 | 120 | Молоко 3,2% 1 л", screen);
			Assert.DoesNotContain("Кефир", screen);
		}

		[Fact]
		public void AScannedBarcodeShowsItsGoodsPriceRemainAndCountry_AnUnknownOneShowsNothing()
		{
			AppDriver app = Open();
			// An unknown code raises no alert and leaves the classifier tab selected.
			app.Do("scan 4609999999999");
			app.WaitFor("вкладки: <Классиф.>");
			Assert.Null(Forms.CurrentAlert);
			// Carriage returns are stripped so that the multi-line expectations match on \n alone.
			string screen = app.Do("scan 4607001234562").Replace("\r", "");
			Assert.Contains("вкладки: Классиф. | Товары | <Инф.>", screen);
			Assert.Contains("10001 Молоко 3,2% 1 л", screen);
			Assert.Contains("Цена: \n  79.90", screen);
			Assert.Contains("Остаток: \n  120", screen);
			Assert.Contains("Страна: \n  Россия", screen);
			Assert.Contains("- Состав: молоко нормализованное", app.Do("tap Свойства"));
		}

		[Fact]
		public void LoadedWithImagesAndPlanograms_TheInfoShowsTheImageAndTheZonesTabTheGoodsZones()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciGHLP");
			app.WaitFor("Загрузить");
			// Both options are tapped before Загрузить, so this load brings images and planograms.
			app.Do("tap Загружать изображения");
			app.Do("tap С контролем на планограмме");
			app.Do("tap Загрузить");
			app.WaitUntil(() => Application.Current.MainPage.Navigation.ModalStack.Last() is GHLPProcDlg);
			app.Do("scan 4607001234562");
			app.WaitFor("<Инф.>");
			string screen = app.Do("tap FrameImage");
			Assert.IsType<DraneRex.Dialogs.ImageDlg>(Application.Current.MainPage.Navigation.ModalStack.Last());
			Assert.DoesNotContain("Изображение отсутствует", screen);
			app.Do("back");

			screen = app.Do("tap Зоны");
			Assert.Contains("- № 1 Молочный | полка  № 1 | 1.1. Молочная продукция | поз.: 0x30 | размер: 60x30", screen);
			Assert.Contains("- № 1 Молочный | полка  № 2 | 1.1. Молочная продукция | поз.: 60x30 | размер: 60x30", screen);
			// With no zone selected, the show-on-unit button asks for one first.
			Assert.Contains("Выберите зону товара", app.Do("tap btShowOnUnit"));
			app.Do("tap OK");
			app.Do("tap поз.: 60x30");
			screen = app.Do("tap btShowOnUnit");
			// After the second zone is chosen, the unit dialog lists both articles.
			Assert.Contains("=== PGUnitDlg\n  10001\n  10002\n", screen.Replace("\r", ""));
			app.Do("back");
			Assert.Contains("Молочный", app.Do("tap btShowPG"));
		}
	}
}
