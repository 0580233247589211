/*
 * UI tests of receiving goods by a supplier order, a group of orders, a supplier's waybill or a
 * transfer. Each test reaches its document through Choose, which loads the last 30 days and picks
 * the document. It then scans, enters quantities, finishes and sends. Kept reads back the file
 * that the server stored for the document. Transfers and waybill orders log in at the shop through
 * AtShop; other tests use the default login. Several tests restart the program mid-job to check
 * that an unfinished job is continued and can be deleted.
 */
using System;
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
		/// <summary>
		/// Location name passed along with location 2 when the shop's session is started.
		/// </summary>
		const string Shop = "Магазин №1 (ул. Ленина)";

		/// <summary>Receiving → the front end (by its button) → the documents of the last 30 days loaded → the document chosen.</summary>
		static void Choose(AppDriver app, string docId, string button = "btReceiveOR")
		{
			// The button defaults to btReceiveOR. Transfer tests either pass "Приём перемещения"
			// or use the default and pick a transfer document from the same list.
			app.Do("tap Приёмка");
			app.Do("tap " + button);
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
			// Checked before the job starts, so a wrong document chosen fails here rather than on
			// a scan.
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
			// Waits until login has closed every modal page and no alert remains, so the next tap
			// reaches the main menu.
			app.WaitUntil(() => AppDriver.Modals == 0 && Forms.CurrentAlert == null);
			return app;
		}

		/// <summary>At the shop, the order ЗП-000124 received alone by its supplier's waybill СК-2031: the scan page.</summary>
		static AppDriver ReceiveByWaybill()
		{
			AppDriver app = AtShop();
			Choose(app, "ЗП-000124");
			app.Do("tap Принять");
			app.Do("tap Продолжить");
			return app;
		}

		/// <summary>
		/// Reads every file in the kept folder and returns the only one containing the text. Single
		/// throws when none or more than one match, so the text must pick out one file, for example
		/// by adding the waybill number or a packing-list id.
		/// </summary>
		static string Kept(string folder, string text)
		{
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, folder);
			return Directory.GetFiles(dir).Select(File.ReadAllText).Single(t => t.Contains(text));
		}

		/// <summary>
		/// A full supplier-order receiving: the waybill number and sum are typed, one line of 5 is
		/// entered, and the job is sent.
		/// </summary>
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
			// The scan screen shows what was ordered and what was received earlier for the goods.
			Assert.Contains("Заказано/принято ранее", app.Do("scan 4607001234562"));
			app.Do("type ScanningEB 5");
			app.Do("tap Ввод");
			Assert.Contains("4607001234562 | 1 x 5 = 5 | 10001", app.Do("tap Журнал"));
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			app.Do("tap Отправить");
			app.WaitUntil(() => Forms.CurrentAlert != null);
			// The alert counts the rows sent: one log row gives "Записей: 1".
			Assert.Contains("Приём по заказу ЗП-000123 принят. Записей: 1", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			// The typed waybill number ТН-77 follows the order id in the kept file, which is how
			// this file is found.
			string kept = Kept("orderreceive", "ЗП-000123\tТН-77");
			Assert.Contains("4607001234562\t10001", kept);
		}

		/// <summary>
		/// Order ЗП-000125 allows at most 80 of kefir. 81 is refused, and exactly 80 is accepted
		/// and logged as 1 x 80 = 80.
		/// </summary>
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

		/// <summary>
		/// A barcode outside the order is reported by an alert. Answering Нет leaves the refusal
		/// text on the screen, and after Ввод and Отмена nothing is logged.
		/// </summary>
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

		/// <summary>
		/// A second order is found by typing only its number digits, 000123, and the group then
		/// counts two orders.
		/// </summary>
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
			// After deleting the group job, one modal page is left open: the receiving page.
			Assert.Equal(1, AppDriver.Modals);
		}

		/// <summary>
		/// A transfer at the shop: goods outside it are refused, and the goods in it are received
		/// and sent.
		/// </summary>
		[Fact]
		public void TransferReceivedAndSent()
		{
			AppDriver app = AtShop();
			Choose(app, "ПН-000045", "Приём перемещения");
			Assert.Contains("Приступить к приёму перемещения?", app.Screen);
			app.Do("tap Продолжить");
			// Goods not in the transfer are refused (the transfer is received once: its rule is checked on the way).
			Assert.Contains("Товар не входит в спецификацию накладной на перемещение № ПН-000045", app.Do("scan 4607001234579"));
			app.Do("tap btInput");
			Assert.Equal("Товар не входит в спецификацию накладной на перемещение и не будет добавлен!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			// btNo dismisses the refused entry so that the next scan starts fresh.
			app.Do("tap btNo");
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 3");
			app.Do("tap btInput");
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			// Sending a transfer ends with a question about deleting it instead of a separate
			// alert.
			Assert.Contains("Данные переданы. Удалить приём перемещения?", app.Do("tap Отправить"));
			string kept = Kept("movereceive", "ПН-000045");
			Assert.Contains("4607001234562\t10001", kept);
			// The refused kefir barcode never reaches the kept file.
			Assert.DoesNotContain("4607001234579", kept);
		}

		/// <summary>
		/// A packing list scanned by a PK| code adds its goods once; a second scan of the same list
		/// is refused.
		/// </summary>
		[Fact]
		public void OrderPackingListAddedOnceAndSent()
		{
			AppDriver app = ReceiveOrder("ЗП-000123");
			app.Do("scan PK|a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13");
			// The packing-list dialog lists its goods, here 10001 with 12, before it is accepted.
			Assert.Contains("- 10001 | 12 | Молоко 3,2% 1 л", app.WaitFor("=== PKDlg"));
			app.Do("tap Да");
			Assert.Contains("- a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13 |", app.Do("tap Уп. листы"));
			app.Do("tap Приём");
			app.Do("scan PK|a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13");
			Assert.Equal("Упаковочный лист a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13 уже присутствует в процессе!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			app.Do("tap Отправить");
			app.WaitUntil(() => Forms.CurrentAlert != null);
			// The kept file is found by the packing-list id, and its row holds 12 and 1 for goods
			// 10001.
			Assert.Contains("\t10001\t\t12\t1\t", Kept("orderreceive", "a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13"));
		}

		/// <summary>
		/// The body runs inside AppDriver.Marked for goods 10001. A plain barcode scan asks for the
		/// mark instead, and a mark already logged is refused a second time.
		/// </summary>
		[Fact]
		public void OrderMarkedGoodsAreReceivedByTheirMarkOnce()
		{
			const string mark = "010460700123456221MLK5hG2kL";
			AppDriver.Marked("10001", false, () =>
			{
				AppDriver app = ReceiveOrder("ЗП-000123");
				Assert.Contains("Маркированный товар: отсканируйте марку", app.Do("scan 4607001234562"));
				app.Do("tap Ввод");
				Assert.Equal("Введите марку товара. Для маркированного товара надо сканировать только марку.", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				app.Do("tap Отмена");
				// Scanning the mark itself shows it on the screen and can be entered.
				Assert.Contains("Марка: " + mark, app.Do("scan " + mark));
				app.Do("tap Ввод");
				app.Do("scan " + mark);
				Assert.Equal("Марка «" + mark + "» уже добавлена в журнал!", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				app.Do("tap Завершение");
				app.Do("tap Завершить");
				app.Do("tap Отправить");
				app.WaitUntil(() => Forms.CurrentAlert != null);
				// Only one record is sent, because the repeated mark was not added.
				Assert.Contains("Записей: 1", Forms.CurrentAlert.Message);
				Assert.Contains("4607001234562\t10001\t\t1\t1\t", Kept("orderreceive", mark));
			});
		}

		/// <summary>
		/// A camera photo is attached to the job, and the attachment is sent separately after the
		/// job has been sent.
		/// </summary>
		[Fact]
		public void OrderPhotoAttachedAndSentAfterTheJob()
		{
			string photo = Path.Combine(TestEnvironment.DataHome, "orcv_photo.png");
			// The photo is a copy of a server image, written under the test data folder. It
			// overwrites any copy left by an earlier run.
			File.Copy(Path.Combine(AppDriver.Server.Server.Office.DataDir, "images", "10001.png"), photo, true);
			// The environment variable names the file that the camera button takes as its photo.
			// The finally block clears it so that other tests get no photo.
			Environment.SetEnvironmentVariable("DRANEREX_CAMERA_PHOTO", photo);
			try
			{
				AppDriver app = ReceiveOrder("ЗП-000125");
				app.Do("tap Вложения");
				// The new attachment is listed with a name that starts with "DraneRex ".
				Assert.Contains("- DraneRex ", app.Do("tap btCamera"));
				app.Do("tap Приём");
				app.Do("scan 4607001234579");
				app.Do("tap Ввод");
				app.Do("tap Завершение");
				app.Do("tap Завершить");
				app.Do("tap Отправить");
				app.WaitUntil(() => Forms.CurrentAlert != null);
				app.Do("tap OK");
				app.Do("tap Вложения");
				app.Do("tap btSend");
				Assert.Equal("Передать не отправленные вложения на сервер?", Forms.CurrentAlert.Message);
				app.Do("tap Да");
				string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "insertions");
				// Polls until a "DraneRex *.jpg" file of the same length as the copied photo
				// appears anywhere under the insertions folder. The length check ties the sent
				// file to this photo.
				app.WaitUntil(() => Directory.Exists(dir) && Directory.GetFiles(dir, "DraneRex *.jpg", SearchOption.AllDirectories).Any(f => new FileInfo(f).Length == new FileInfo(photo).Length));
			}
			finally { Environment.SetEnvironmentVariable("DRANEREX_CAMERA_PHOTO", null); }
		}

		/// <summary>
		/// An order code scanned on the receiving menu opens that order's dialog without choosing
		/// it from the list.
		/// </summary>
		[Fact]
		public void OrderBarcodeScannedOnTheReceivingMenuStartsItsReceiving()
		{
			string manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
			// A broadcast scanner: the receiving menu has no field for a keyboard wedge.
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
			try
			{
				AppDriver app = AppDriver.LoggedIn();
				app.Do("tap Приёмка");
				app.Do("scan OR|ЗП-000123");
				// WaitFor is used because the dialog opens after the scan rather than as its
				// direct result.
				Assert.Contains("приём по заказу № ЗП-000123", app.WaitFor("=== ORCV_IWFRAddMultiORDlg"));
				Assert.Contains("Приступить к приёмке товаров", app.Do("tap Принять"));
			}
			finally { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", manufacturer); }
		}

		/// <summary>
		/// An order job with 5 of kefir survives a restart. After the restart, the prompt to
		/// continue it is answered Да and the log still shows the row.
		/// </summary>
		[Fact]
		public void UnfinishedOrderIsContinuedAfterRestartThenDeleted()
		{
			AppDriver app = ReceiveOrder("ЗП-000125");
			app.Do("scan 4607001234579");
			app.Do("type ScanningEB 5");
			app.Do("tap Ввод");
			app.Do("back");
			DraneRex.Server.TerminalNetConnector.CloseHost();
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("<Да>");
			// The prompt after login asks whether to continue receiving.
			Assert.Equal("Приступить к приёму поставки?", Forms.CurrentAlert.Message);
			Assert.Contains("ЗП-000125", app.Do("tap Да"));
			app.Do("tap Продолжить");
			app.Do("tap OK");
			Assert.Contains("4607001234579 | 1 x 5 = 5 | 10002", app.Do("tap Журнал"));
			app.Do("back");
			app.Do("tap Удалить");
			app.Do("tap Да");
			Assert.StartsWith("=== ORCV_IWFRNewDlg", app.Screen);
			// Once deleted, the job no longer offers "Продолжить" on the new-receiving dialog.
			Assert.DoesNotContain("<Продолжить>", app.Screen);
		}

		/// <summary>
		/// A transfer with marked goods 10001 takes only the marks listed in it. A plain barcode
		/// asks for a mark, a mark outside the transfer is refused, and a listed mark is taken
		/// without any alert.
		/// </summary>
		[Fact]
		public void TransferMarkedGoodsAreReceivedOnlyByTheTransfersMarks()
		{
			const string mark = "010460700123456221MLK5hG2kL", other = "010460700123456221MLK7tY3mN";
			AppDriver.Marked("10001", true, () =>
			{
				AppDriver app = AtShop();
				Choose(app, "ПН-000052");
				app.Do("tap Продолжить");
				app.Do("scan 4607001234562");
				app.Do("tap btInput");
				Assert.Equal("Введите марку товара. Для маркированного товара надо сканировать только марку.", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				app.Do("tap btNo");
				app.Do("scan " + other);
				app.Do("tap btInput");
				Assert.Equal("Марка " + other + " отсутствует в накладной на перемещение. Товар не будет добавлен в журнал.", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				app.Do("tap btNo");
				app.Do("scan " + mark);
				app.Do("tap btInput");
				Assert.Null(Forms.CurrentAlert);
				app.Do("tap Завершение");
				app.Do("tap Завершить");
				Assert.Contains("Данные переданы. Удалить приём перемещения?", app.Do("tap Отправить"));
				string kept = Kept("movereceive", "ПН-000052");
				// The kept transfer file holds the accepted mark and not the refused one.
				Assert.Contains("4607001234562\t10001\t", kept);
				Assert.Contains(mark, kept);
				Assert.DoesNotContain(other, kept);
			});
		}

		[Fact]
		public void UnfinishedTransferIsContinuedAfterRestartThenDeleted()
		{
			AppDriver app = AtShop();
			Choose(app, "ПН-000045");
			app.Do("tap Продолжить");
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 3");
			app.Do("tap btInput");
			app.Do("back");
			DraneRex.Server.TerminalNetConnector.CloseHost();
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("<Да>");
			Assert.Contains("ПН-000045", app.Do("tap Да"));
			app.Do("tap Продолжить");
			Assert.Contains("4607001234562 | 1 x 3 = 3", app.Do("tap Журнал"));
			app.Do("back");
			app.Do("tap Удалить");
			app.Do("tap Да");
			Assert.StartsWith("=== ORCV_IWFRNewDlg", app.Screen);
			Assert.DoesNotContain("<Продолжить>", app.Screen);
		}

		/// <summary>
		/// A packing list with goods outside the transfer, 40001, is refused whole; a list of the
		/// transfer's goods is added.
		/// </summary>
		[Fact]
		public void TransferTakesOnlyAPackingListOfItsGoods()
		{
			AppDriver app = AtShop();
			Choose(app, "ПН-000045");
			app.Do("tap Продолжить");
			app.Do("scan PK|7d2f0c4e-1b6a-4f39-9e21-5a8c3d1f6b02");
			app.WaitFor("=== PKDlg");
			app.Do("tap Да");
			Assert.Equal("Ошибка добавления упаковочного листа 7d2f0c4e-1b6a-4f39-9e21-5a8c3d1f6b02 в процесс. Товар 40001 Вода питьевая 1,5 л  не входит в спецификацию накладной", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("scan PK|a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13");
			app.WaitFor("=== PKDlg");
			app.Do("tap Да");
			Assert.Contains("- a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13 |", app.Do("tap Уп. листы"));
			string log = app.Do("tap Журнал");
			// The list's row is logged under its PK| code as 12 x 1 = 12, and the refused list
			// leaves nothing in the log.
			Assert.Contains("PK|a41c9e7b-3d52-4f8e-b7a1-2c6e9d0f4a13 | 12 x 1 = 12", log);
			Assert.DoesNotContain("7d2f0c4e", log);
		}

		/// <summary>
		/// An order at the shop is received by its supplier's waybill. The scan screen shows the
		/// waybill quantity, and 6 x 16 = 96 matches it.
		/// </summary>
		[Fact]
		public void OrderReceivedByItsSupplierWaybillAndSent()
		{
			AppDriver app = AtShop();
			Choose(app, "ЗП-000124");
			// The option is tapped twice: the screen after the first tap is checked for the
			// order's row with its waybill СК-2031 and sum.
			Assert.Contains("- ЗП-000124 | 02.12.2026 11:00:00 | поставщик:   ИП Соколов | сумма:    12600.00 | накл. пост: СК-2031", app.Do("tap приём группы заказов"));
			app.Do("tap приём группы заказов");
			// The job title shows the waybill and, in parentheses, ПР-000215, which the kept file
			// also carries.
			Assert.Contains("СК-2031 (ПР-000215)", app.Do("tap Принять"));
			app.Do("tap Продолжить");
			Assert.Contains("В документе поставщика: \n  96\n", app.Do("scan 4601234000024"));
			app.Do("type ScanningEB 16");
			app.Do("tap Ввод");
			Assert.Contains("4601234000024 | 6 x 16 = 96 | 40001", app.Do("tap Журнал"));
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			app.Do("tap Отправить");
			app.WaitUntil(() => Forms.CurrentAlert != null);
			Assert.Contains("Приём по заказу ЗП-000124 принят. Записей: 1", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			// The kept file is found by the order id followed by the waybill and СФ-2031.
			string kept = Kept("orderreceive", "ЗП-000124\tСК-2031\tСФ-2031");
			Assert.Contains("\tПР-000215\n", kept);
			Assert.Contains("4601234000024\t40001\t\t6\t16\t", kept);
		}

		/// <summary>
		/// For buckwheat the waybill holds 5. Entering 6 asks before adding, and answering Нет
		/// keeps it out of the log.
		/// </summary>
		[Fact]
		public void OrderByWaybillAsksBeforeTakingMoreThanTheWaybill()
		{
			AppDriver app = ReceiveByWaybill();
			app.Do("scan 4600000000015");
			app.Do("type ScanningEB 6");
			app.Do("tap Ввод");
			Assert.Equal("Количество принимаемого товара 30001 Гречка ядрица 900 г больше количества в документе поставщика (5).\n Добавить товар в журнал?", Forms.CurrentAlert.Message);
			app.Do("tap Нет");
			app.Do("tap Отмена");
			Assert.DoesNotContain("4600000000015", app.Do("tap Журнал"));
		}

		/// <summary>
		/// Under AppDriver.Marked for goods 40001, a mark absent from the waybill asks before it is
		/// added. After Нет and Отмена, a second mark is taken without any alert.
		/// </summary>
		[Fact]
		public void OrderByWaybillAsksAboutAMarkNotInTheWaybill()
		{
			AppDriver.Marked("40001", false, () =>
			{
				AppDriver app = ReceiveByWaybill();
				app.Do("scan 010460123400001721AQB8vL4mC");
				app.Do("tap Ввод");
				Assert.Equal("Марка 010460123400001721AQB8vL4mC отсутствует в документе поставщика. Продолжать добавление товара?", Forms.CurrentAlert.Message);
				app.Do("tap Нет");
				app.Do("tap Отмена");
				app.Do("scan 010460123400001721AQB6nH2zQ");
				app.Do("tap Ввод");
				Assert.Null(Forms.CurrentAlert);
				// Exactly one log line holds barcode 4601234000017 with 1 x 1 = 1, so the refused
				// mark added nothing.
				Assert.Single(app.Do("tap Журнал").Split('\n'), l => l.Contains("| 4601234000017 | 1 x 1 = 1 | 40001"));
			});
		}
	}
}
