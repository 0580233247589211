using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>Receiving (ORCV_IWFR): a supplier order (ORCV) and a transfer (IWFR) chosen in the front end, received, sent.</summary>
	[Collection("Forms")]
	public class ORCV_IWFRTests
	{
		const string Shop = "Магазин №1 (ул. Ленина)";

		/// <summary>Receiving → the front end → the documents of the last 30 days loaded → the document chosen.</summary>
		static void Choose(AppDriver app, string docId)
		{
			app.Do("tap Приёмка");
			app.Do("tap btReceiveOR");
			app.Do("tap Загрузить");
			app.Do("type ebDays 30");
			app.Do("tap btLoadDoc");
			app.Do("tap " + docId);
			app.Do("tap Принять");
		}

		/// <summary>A supplier order chosen alone, its job started, the supplier's document left as it is: the scan page.</summary>
		static AppDriver ReceiveOrder(string orderId)
		{
			AppDriver app = AppDriver.LoggedIn();
			Choose(app, orderId);
			Assert.Contains("приём по заказу № " + orderId, app.Screen);
			app.Do("tap Принять");
			app.Do("tap Продолжить");
			app.Do("tap OK");
			return app;
		}

		/// <summary>Logged in at the shop that receives the transfer ПН-000045.</summary>
		static AppDriver AtShop()
		{
			AppDriver app = AppDriver.Start(location: 2, locName: Shop);
			app.Do("type Пользователь ADMIN");
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitUntil(() => AppDriver.Modals == 0 && Forms.CurrentAlert == null);
			return app;
		}

		static string Kept(string folder, string text)
		{
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, folder);
			return Directory.GetFiles(dir).Select(File.ReadAllText).Single(t => t.Contains(text));
		}

		[Fact]
		public void OrderReceivedAndSent()
		{
			AppDriver app = AppDriver.LoggedIn();
			Choose(app, "ЗП-000123");
			app.Do("tap Принять");
			Assert.Contains("Приступить к приёмке товаров", app.Screen);
			app.Do("tap Продолжить");
			app.Do("type NumEB ТН-77");
			app.Do("type SumEB 1000");
			app.Do("tap OK");
			Assert.Contains("Заказано/принято ранее", app.Do("scan 4607001234562"));
			app.Do("type ScanningEB 5");
			app.Do("tap Ввод");
			Assert.Contains("4607001234562 | 1 x 5 = 5 | 10001", app.Do("tap Журнал"));
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			app.Do("tap Отправить");
			app.WaitUntil(() => Forms.CurrentAlert != null);
			Assert.Contains("Приём по заказу ЗП-000123 принят. Записей: 1", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			string kept = Kept("orderreceive", "ЗП-000123");
			Assert.Contains("ЗП-000123\tТН-77", kept);
			Assert.Contains("4607001234562\t10001", kept);
		}

		[Fact]
		public void OrderRefusesMoreThanOrdered()
		{
			AppDriver app = ReceiveOrder("ЗП-000125");
			app.Do("scan 4607001234579");
			app.Do("type ScanningEB 81");
			app.Do("tap Ввод");
			Assert.Equal("Количество принимаемого товара 10002 Кефир 2,5% 0,9 л больше допустимого (80)", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("type ScanningEB 80");
			app.Do("tap Ввод");
			Assert.Contains("4607001234579 | 1 x 80 = 80 | 10002", app.Do("tap Журнал"));
		}

		[Fact]
		public void OrderRefusesGoodsNotOrdered()
		{
			AppDriver app = ReceiveOrder("ЗП-000125");
			app.Do("scan 4600000000015");
			Assert.StartsWith("Не найден товар со штрихкодом \"4600000000015\" в заказе \"ЗП-000125\"", Forms.CurrentAlert.Message);
			Assert.Contains("Товар не входит в спецификацию заказа поставщика № ЗП-000125", app.Do("tap Нет"));
			app.Do("tap Ввод");
			app.Do("tap Отмена");
			Assert.DoesNotContain("4600000000015", app.Do("tap Журнал"));
		}

		[Fact]
		public void GroupOfOrdersStartedAndDeleted()
		{
			AppDriver app = AppDriver.LoggedIn();
			Choose(app, "ЗП-000125");
			app.Do("tap приём группы заказов");
			app.Do("tap Добавить заказ");
			app.Do("type DocEB 000123");
			app.Do("tap OK");
			Assert.Equal("Найден документ заказ № ЗП-000123", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			Assert.Contains("Приём товаров по группе заказов (2)", app.Do("tap Принять"));
			app.Do("tap Удалить");
			Assert.Equal("Вы действительно хотите удалить текущее задание?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			Assert.Contains("Приём поставки", app.Screen);
			Assert.Equal(1, AppDriver.Modals);
		}

		[Fact]
		public void TransferReceivedAndSent()
		{
			AppDriver app = AtShop();
			Choose(app, "ПН-000045");
			Assert.Contains("Приступить к приёму перемещения?", app.Screen);
			app.Do("tap Продолжить");
			// Goods not in the transfer are refused (the transfer is received once: its rule is checked on the way).
			Assert.Contains("Товар не входит в спецификацию накладной на перемещение № ПН-000045", app.Do("scan 4607001234579"));
			app.Do("tap btInput");
			Assert.Equal("Товар не входит в спецификацию накладной на перемещение и не будет добавлен!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap btNo");
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 3");
			app.Do("tap btInput");
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			Assert.Contains("Данные переданы. Удалить приём перемещения?", app.Do("tap Отправить"));
			string kept = Kept("movereceive", "ПН-000045");
			Assert.Contains("4607001234562\t10001", kept);
			Assert.DoesNotContain("4607001234579", kept);
		}
	}
}
