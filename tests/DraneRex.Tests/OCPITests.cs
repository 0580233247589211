/*
 * Walks the order-picking job through AppDriver. Open logs in, loads the orders from the server,
 * opens the given order, and starts its job on the spec tab. Send taps Отправить and waits for the
 * success text. Kept reads a file the server stored under orderpicking, named by the send type and
 * the order number. The tests assert on screen text, alerts and those files, and one of them also
 * reads the order's State from the server's document list.
 */
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>OCPI (Комплектация заказа): orders loaded from the server, picked by scanning, agreed or cancelled and sent to OrderPickingBO.</summary>
	[Collection("Forms")]
	public class OCPITests
	{
		/// <summary>Logged in, the orders of the last days loaded, the one chosen opened in its job: its spec tab is shown.</summary>
		static AppDriver Open(string docID)
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciPicking");
			app.Do("tap ciOCPI");
			app.Do("tap Загрузить");
			app.Do("tap btLoadDoc");
			app.WaitFor(docID);
			app.Do("tap " + docID);
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			return app;
		}

		static string[] Kept(string file)
		{
			// If the server kept no such file, ReadAllLines throws and the test fails.
			return File.ReadAllLines(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "orderpicking", file));
		}

		static void Send(AppDriver app)
		{
			app.Do("tap Отправить");
			app.WaitFor("Данные переданы на сервер");
		}

		[Fact]
		public void OrderPickedByScanAgreedAndKeptOnTheServer()
		{
			AppDriver app = Open("ЗК-000302");
			// Each scan of an item that is in the order adds one to Собрано.
			Assert.Contains("Собрано: | 1", app.Do("scan 4607001234562"));
			app.Do("scan 4607001234562");
			app.Do("tap Завершение");
			// Agreement is offered because only 2 of the 12 ordered were picked.
			Assert.Contains("Заказано: | 12 | Собрано: | 2", app.Do("tap Согласовать"));
			app.Do("tap Согласовать");
			Send(app);

			string[] kept = Kept("OC_ЗК-000302.txt");
			Assert.Contains("\tOC\tЗК-000302\tTrue\tFalse\t", kept[0]);
			// The spec row is expected to carry article 10001 with 12 ordered and 2 picked.
			Assert.Equal("spec\t1\t10001\t12\t2\tTrue", kept[1]);
		}

		[Fact]
		public void FullyPickedOrderIsFinishedWithoutAgreement()
		{
			AppDriver app = Open("СТ-000079");
			// Four scans pick this order in full, so finishing needs no agreement.
			for (int i = 0; i < 4; i++)
				app.Do("scan 4601234000024");
			string end = app.Do("tap Завершение");
			Assert.Contains("<Завершить>", end);
			Assert.DoesNotContain("<Согласовать>", end);
			Assert.Contains("<Отправить>", app.Do("tap Завершить"));
		}

		[Fact]
		public void CancelledOrderIsSentAndCancelledOnTheServer()
		{
			AppDriver app = Open("СТ-000077");
			app.Do("tap Завершение");
			app.Do("tap Отменить");
			Assert.StartsWith("Вы действительно хотите отменить заказ?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			Send(app);

			Assert.Contains("\tSO\tСТ-000077\tFalse\tTrue\t", Kept("SO_СТ-000077.txt")[0]);
			// On the server, the cancelled order has State -1.
			Assert.Equal(-1, AppDriver.Server.Server.Office.Documents.Single(d => d.Id == "СТ-000077").State);
		}

		[Fact]
		public void ScanRefusesGoodsOutsideTheOrderAndAbsentGoodsAndAgreeingNothing()
		{
			AppDriver app = Open("ЗК-000301");
			// A code that is not in the order is refused with an alert that names the order.
			app.Do("scan 4000000000013");
			Assert.Equal("Товар со штрихкодом \"4000000000013\" не найден в заказе № ЗК-000301.", Forms.CurrentAlert.Message);
			app.Do("tap OK");

			app.Do("tap Гречка");
			// btAvaliable marks the selected goods as absent, and a later scan of those goods is
			// refused.
			Assert.Contains("Нет в наличии", app.Do("tap btAvaliable"));
			app.Do("scan 4600000000015");
			Assert.Equal("Товар \"Гречка ядрица 900 г\" отмечен как отсутствующий.", Forms.CurrentAlert.Message);
			app.Do("tap OK");

			app.Do("tap Завершение");
			app.Do("tap Согласовать");
			// With nothing picked, agreement is refused, and Нет closes the question.
			Assert.StartsWith("Согласование запрещено. В заказе не собрано ни одной позиции.", Forms.CurrentAlert.Message);
			app.Do("tap Нет");
		}

		[Fact]
		public void UnfinishedJobIsOfferedAgainAndDeletedOnYes()
		{
			AppDriver app = Open("ЗК-000301");
			// The job is left without being sent, so reopening the order offers to delete its
			// data.
			app.Do("back");
			app.Do("back");
			app.Do("back");
			app.Do("tap ciPicking");
			app.Do("tap ciOCPI");
			app.Do("tap ЗК-000301");
			app.Do("tap Удалить");
			Assert.Equal("Комплектация заказа № ЗК-000301 не отправлена на сервер. Удалить её данные?", Forms.CurrentAlert.Message);
			Assert.DoesNotContain("ЗК-000301", app.Do("tap Да"));
		}
	}
}
