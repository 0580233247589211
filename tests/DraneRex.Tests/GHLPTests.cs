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
			app.WaitUntil(() => Application.Current.MainPage.Navigation.ModalStack.Last() is GHLPProcDlg);
			return app;
		}

		[Fact]
		public void AGroupOfTheClassifierTreeListsItsGoodsWithTheirRemainsFilteredByTheRemain()
		{
			AppDriver app = Open();
			string screen = app.Do("tap Продукты питания");
			Assert.Contains("1.1. Молочная продукция", screen);
			app.Do("tap Молочная продукция");
			screen = app.Do("tap Товары");
			Assert.Contains("1.1. | 10001 | 120 | Молоко 3,2% 1 л", screen);
			Assert.Contains("1.1. | 10002 | 60 | Кефир 2,5% 0,9 л", screen);
			Assert.DoesNotContain("Гречка", screen);

			app.Do("tap btSetFilter");
			app.Do("tap в диапазоне");
			app.Do("type FromEB 100");
			app.Do("type ToEB 150");
			screen = app.Do("tap Применить");
			Assert.Contains("1.1. | 10001 | 120 | Молоко 3,2% 1 л", screen);
			Assert.DoesNotContain("Кефир", screen);
		}

		[Fact]
		public void AScannedBarcodeShowsItsGoodsPriceRemainAndCountry()
		{
			AppDriver app = Open();
			string screen = app.Do("scan 4607001234562").Replace("\r", "");
			Assert.Contains("вкладки: Классиф. | Товары | <Инф.>", screen);
			Assert.Contains("10001 Молоко 3,2% 1 л", screen);
			Assert.Contains("Цена: \n  79.90", screen);
			Assert.Contains("Остаток: \n  120", screen);
			Assert.Contains("Страна: \n  Россия", screen);
		}
	}
}
