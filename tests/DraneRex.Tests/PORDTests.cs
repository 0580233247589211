/*
 * UI tests of a customer's pre-order. Goods are found by barcode or by part of a name, quantities
 * are typed, and the order time and forwarding are set before sending. Each test opens the
 * pre-order through Open and orders through Order, which waits for the quantity prompt before
 * typing. Dispose closes any open pre-order dialog and restores the device variables that the
 * constructor set. The sending test reads the newest file kept in the preorder folder.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>PORD (Предзаказ от клиента): goods cards found on the server, quantities, the order time and forwarding, sent; continued or deleted.</summary>
	[Collection("Forms")]
	public class PORDTests : IDisposable
	{
		const string Milk = "4607001234562";
		/// <summary>
		/// Field initializers run before the constructor, so these hold the values that Dispose
		/// restores.
		/// </summary>
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER"), _model = Environment.GetEnvironmentVariable("ANDROID_MODEL");

		// A device whose scanner broadcasts its codes, on an action no other test's device uses.
		public PORDTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "ATOL");
			Environment.SetEnvironmentVariable("ANDROID_MODEL", "ATOL Smart.Lite");
		}

		// The process dialog is left, so that its scanner's receiver does not take the next test's scans.
		public void Dispose()
		{
			// ToList copies the modal stack first, so Exit may remove pages during the loop.
			foreach (PORD.PORDProcDlg dlg in Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.OfType<PORD.PORDProcDlg>().ToList())
				dlg.Exit();
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
			Environment.SetEnvironmentVariable("ANDROID_MODEL", _model);
		}

		/// <summary>Предзаказ от клиента → started: the pre-order's page shown.</summary>
		static AppDriver Open()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Предзаказ от клиента");
			app.Do("tap Продолжить");
			return app;
		}

		/// <summary>
		/// Scans the text, waits for the quantity prompt, types the quantity and returns the screen
		/// after OK, or leaves the alert open when the quantity is refused.
		/// </summary>
		static string Order(AppDriver app, string find, string quantity)
		{
			app.Do("scan " + find);
			app.WaitFor("Количество заказа");
			app.Do("type QuantityEB " + quantity);
			return app.Do("tap OK");
		}

		[Fact]
		public void PreOrder_WithTimeAndForwarding_IsSentAndKeptOnServer()
		{
			AppDriver app = Open();
			// Order sum is quantity times price: 3 × 79.90 = 239.70.
			Assert.Contains("Сумма заказа: 239.70", Order(app, Milk, "3"));
			app.Do("tap Заверш.");
			app.Do("tap ciOption1");
			app.Do("tap Недостающий товар перенаправить поставщику");
			app.Do("tap OK");
			app.Do("tap btOrderTime");
			app.Do("type dpDate 20.12.2026");
			app.Do("type dpTime 15:30");
			app.Do("tap OK");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			string kept = new DirectoryInfo(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "preorder")).GetFiles().OrderBy(f => f.LastWriteTimeUtc).Select(f => File.ReadAllText(f.FullName)).Last();
			// The chosen date and time are kept joined by a hyphen, with seconds added.
			Assert.Contains("\t20.12.2026-15:30:00\t", kept);
			// The header ends with two True fields, for the chosen options. Milk's row holds its
			// code, the quantity 3, then 120, and the price written as 79.9.
			Assert.Contains("\tTrue\tTrue\n10001\t3\t120\t79.9\t", kept);
		}

		[Fact]
		public void OneCardOfSeveral_IsChosen_AndTheInfoShowsTheOrder()
		{
			AppDriver app = Open();
			// Part of a name finds several cards, water and vodka among them, and the list waits
			// for a choice.
			app.Do("scan Вод");
			Assert.Contains("39.90 | Ост:  | 300 | (шт) | Вода питьевая 1,5 л", app.WaitFor("Водка"));
			app.Do("tap Водка");
			Assert.Contains("60001 Водка \"Столичная\" 40% 0,5 л", app.Do("tap OK"));
			app.Do("type QuantityEB 2");
			Assert.Contains("60001 | Водка \"Столичная\" 40% 0,5 л  | Цена: | 459.00 | Заказать: | 2", app.Do("tap OK"));
			app.Do("tap Заверш.");
			string info = app.Do("tap btOrder");
			Assert.Contains("Товаров в заказе: \n  1\n", info);
			// One goods line with 2 × 459.00 gives the order sum 918.00.
			Assert.Contains("Сумма заказа: \n  918.00\n", info);
		}

		[Fact]
		public void UnfinishedPreOrder_IsContinued_ThenDeleted()
		{
			AppDriver app = Open();
			Order(app, Milk, "3");
			app.Do("back");
			Assert.Contains("=== ModePage", app.Do("back"));
			app.Do("tap Предзаказ от клиента");
			Assert.Contains("10001 | Молоко 3,2% 1 л  | Цена: | 79.90 | Заказать: | 3", app.Do("tap Продолжить"));
			app.Do("back");
			app.Do("tap Удалить");
			Assert.Equal("Удалить предзаказ от клиента?", Forms.CurrentAlert.Message);
			Assert.Contains("=== ModePage", app.Do("tap Да"));
			// After deletion, neither the entry screen nor the continued pre-order shows milk.
			Assert.DoesNotContain("Молоко", app.Do("tap Предзаказ от клиента") + app.Do("tap Продолжить"));
		}

		[Fact]
		public void UnknownGoods_AndWrongQuantity_AreRefused()
		{
			AppDriver app = Open();
			app.Do("scan 9999999999999");
			// The server lookup ends in an alert, so the test polls for it instead of checking at
			// once.
			app.WaitUntil(() => Forms.CurrentAlert != null);
			Assert.Equal("Товар «9999999999999» не найден", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			Order(app, Milk, "-1");
			Assert.Equal("Неверное количество!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отмена");
			// Neither refusal added anything: the sum stays 0.00.
			Assert.Contains("Сумма заказа: 0.00", app.Screen);
		}
	}
}
