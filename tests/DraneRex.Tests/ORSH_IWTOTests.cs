/*
 * Each test drives shipping through AppDriver for two kinds of document: a customer order, logged
 * as ORSH and OC, and a requisition, logged as IWTO and SO. Open loads the documents of all states
 * and opens the chosen one past its continue dialog. Send finishes the job and transfers it. Kept
 * reads back the server's file for a document number. In that file the header's fifth
 * tab-separated part starts with the process, the document type and the number. Each following
 * line is a log row made of the barcode, the article, an empty field and two quantities, with a
 * mark or a packing list identifier at the end where one was used.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>The shipping (tile «Отгрузка»): the documents loaded from the server, ORSH by a customer order, IWTO by a requisition.</summary>
	[Collection("Forms")]
	public class ORSH_IWTOTests
	{
		/// <summary>The documents of all states loaded, the one chosen opens its continue dialog and then its process.</summary>
		static AppDriver Open(string docID)
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Отгрузка");
			app.Do("tap Загрузить");
			// "все" lists documents of every state, so the accepted order ЗК-000302 appears too.
			app.Do("tap все");
			app.Do("tap Загрузить документы за дней:");
			app.Do("tap " + docID);
			app.Do("tap Продолжить");
			return app;
		}

		/// <summary>The job's file the server kept: its header line and the log rows.</summary>
		static string[] Kept(string docID)
		{
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "shipping");
			// A file matches when its first line carries the number between tabs. Several files
			// can match once a document has been sent more than once on the shared server, and
			// Last takes the final one in GetFiles order.
			return Directory.GetFiles(dir).Select(File.ReadAllLines).Last(l => l[0].Contains("\t" + docID + "\t"));
		}

		static void Send(AppDriver app, string send = "Передать на сервер")
		{
			app.Do("tap Завершение");
			app.Do("tap Завершить отгрузку");
			app.Do("tap " + send);
			app.WaitFor("Данные переданы на сервер");
		}

		[Fact]
		public void CustomerOrderShippedByScanIsKeptOnTheServer()
		{
			AppDriver app = Open("ЗК-000301");
			// The scan is followed by typing 12 into the quantity field and pressing Ввод. The
			// second scan is entered with the quantity left as shown, which becomes 1 in the row.
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 12");
			app.Do("tap Ввод");
			app.Do("scan 4600000000015");
			app.Do("tap Ввод");
			Send(app);

			string[] kept = Kept("ЗК-000301");
			// Split with a count of 5 keeps everything after the fourth tab in element 4. For
			// example, "a\tb\tc\td\tORSH\tOC\tЗК-000301" gives "ORSH\tOC\tЗК-000301".
			Assert.StartsWith("ORSH\tOC\tЗК-000301", kept[0].Split('\t', 5)[4]);
			// The header must not hold the default date 01.01.0001, which would mean a date was
			// left unset.
			Assert.DoesNotContain("01.01.0001", kept[0]);
			// The file holds one header line and one row for each of the two scans.
			Assert.Equal(3, kept.Length);
			Assert.StartsWith("4607001234562\t10001\t\t1\t12\t", kept[1]);
			Assert.StartsWith("4600000000015\t30001\t\t1\t1\t", kept[2]);
		}

		[Fact]
		public void QuantityChangedInTheLogIsShown()
		{
			AppDriver app = Open("ЗК-000301");
			app.Do("scan 4600000000015");
			app.Do("type ScanningEB 3");
			app.Do("tap Ввод");
			app.Do("tap Журнал");
			app.Do("tap 4600000000015");
			app.Do("tap btChange");
			app.Do("type ScanningEB 2");
			// Changing the row to 2 makes the log show 1 x 2 = 2.
			Assert.Contains("| 1 x 2 = 2 |", app.Do("tap btOK"));
		}

		[Fact]
		public void TheSameGoodsScannedAgainAddOneToTheQuantityTyped()
		{
			string manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
			// A broadcast scanner: the second scan is not typed into the quantity field.
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
			try
			{
				AppDriver app = Open("ЗК-000301");
				app.Do("scan 4607001234562");
				app.Do("type ScanningEB 5");
				// 5 typed for the scanned goods, plus one for the same barcode scanned again,
				// leaves 6 in ScanningEB.
				Assert.Contains("[6] (ScanningEB)", app.Do("scan 4607001234562"));
				// Going back leaves without entering the 6.
				app.Do("back");
			}
			finally { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", manufacturer); }
		}

		[Fact]
		public void RequisitionShippedByScanIsKeptOnTheServer()
		{
			AppDriver app = Open("СТ-000077");
			app.Do("scan 4601234000017");
			app.Do("type ScanningEB 24");
			app.Do("tap Ввод");
			Send(app);

			string[] kept = Kept("СТ-000077");
			Assert.StartsWith("IWTO\tSO\tСТ-000077", kept[0].Split('\t', 5)[4]);
			Assert.StartsWith("4601234000017\t40001\t\t1\t24\t", kept[1]);
		}

		[Fact]
		public void RequisitionLogRowQuantityIsChanged()
		{
			AppDriver app = Open("СТ-000077");
			app.Do("scan 4601234000017");
			app.Do("tap Ввод");
			app.Do("tap Журнал");
			app.Do("tap 4601234000017");
			app.Do("tap btChange");
			app.Do("type ScanningEB 5");
			Assert.Contains("| 1 x 5 = 5 |", app.Do("tap btOK"));
		}

		[Fact]
		public void AcceptedCustomerOrderIsConfirmedWithoutScanningAndShippedInFull()
		{
			AppDriver app = Open("ЗК-000302");
			// An accepted order opens with no log tab, because it is confirmed without scanning.
			Assert.DoesNotContain("Журнал", app.Screen);
			Send(app, "Подтвердить отгрузку");

			// The kept file holds only its header, with no log rows.
			Assert.Single(Kept("ЗК-000302"));
			// Every spec line of the server's document ends with Received equal to Quantity, so
			// the order is shipped in full.
			Assert.All(AppDriver.Server.Server.Office.Documents.Single(d => d.Id == "ЗК-000302").Spec, l => Assert.Equal(l.Quantity, l.Received));
		}

		[Fact]
		public void UnfinishedJobIsOfferedAgainAndDeletedOnYes()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Отгрузка");
			app.Do("tap Загрузить");
			app.Do("tap все");
			app.Do("tap Загрузить документы за дней:");
			app.Do("tap ЗК-000301");
			// Going back right after choosing the document leaves an unfinished job, and the tile
			// then shows it again.
			app.Do("back");
			Assert.Contains("ЗК-000301", app.Do("tap Отгрузка"));
			app.Do("tap Удалить");
			Assert.Equal("Вы действительно хотите удалить текущее задание?", Forms.CurrentAlert.Message);
			// Confirming the deletion returns to the new-document dialog, and the list no longer
			// holds the order.
			Assert.StartsWith("=== ORSH_IWTONewDlg", app.Do("tap Да"));
			Assert.DoesNotContain("ЗК-000301", app.Screen);
		}

		[Fact]
		public void CustomerOrderScanRefusesMoreThanOrderedAndGoodsOutsideTheOrder()
		{
			AppDriver app = Open("ЗК-000301");
			app.Do("scan 4601234000024");
			app.Do("type ScanningEB 3");
			app.Do("tap Ввод");
			// The entered quantity is refused with the limit 12 that the order allows for article
			// 40001. Отменить then drops the entry.
			Assert.Equal("Количество отгружаемого товара 40001 Вода питьевая 1,5 л больше допустимого (12)", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отменить");

			app.Do("scan 4000000000013");
			Assert.StartsWith("Не найден товар со штрихкодом \"4000000000013\" в заказе \"ЗК-000301\"", Forms.CurrentAlert.Message);
			Assert.Contains("Товар 50001 Средство для мытья посуды 500 мл не входит в спецификацию заказа от клиента ЗК-000301", app.Do("tap Да"));
			app.Do("tap Ввод");
			app.Do("tap Отменить");
			// Log rows start on a new line with "  - ", so the absence of that text means the log
			// is empty.
			Assert.DoesNotContain("\n  - ", app.Do("tap Журнал"));
		}

		[Fact]
		public void RequisitionScanRefusesGoodsOutsideTheRequisition()
		{
			AppDriver app = Open("СТ-000077");
			Assert.Contains("Товар не входит в складское требование № СТ-000077", app.Do("scan 4607001234562"));
			app.Do("tap Ввод");
			Assert.Equal("Товар не входит в складское требование и не будет добавлен!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отменить");
			Assert.DoesNotContain("\n  - ", app.Do("tap Журнал"));
		}

		[Fact]
		public void FilterByGoodsLeavesTheDocumentsThatHoldThem()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Отгрузка");
			app.Do("tap Загрузить");
			app.Do("tap все");
			// Before filtering, the list holds the requisition. The goods filter "Гречка" keeps
			// the order and drops the requisition.
			Assert.Contains("СТ-000077", app.Do("tap Загрузить документы за дней:"));
			app.Do("tap Фильтр");
			app.Do("type TextGood Гречка");
			string screen = app.Do("tap Применить");
			Assert.Contains("Товар спецификации содержит: \"Гречка\"", screen);
			Assert.Contains("ЗК-000301", screen);
			Assert.DoesNotContain("СТ-000077", screen);
		}

		[Fact]
		public void DocumentFoundByNumberStartsItsShipping()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Отгрузка");
			app.Do("tap По номеру");
			// The partial number 000077 is enough to find СТ-000077.
			app.Do("type DocEB 000077");
			app.Do("tap OK");
			Assert.Equal("Найден документ складское требование № СТ-000077", Forms.CurrentAlert.Message);
			// Removing "\r" lets the newline check hold whichever line ending the screen uses.
			Assert.Contains("Отгрузка перемещения по складскому требованию\nСТ-000077", app.Do("tap OK").Replace("\r", ""));
		}

		/// <summary>The packing list of 12 waters scanned and accepted: its tab lists it.</summary>
		static void AddPackingList(AppDriver app)
		{
			// A "PK|" code carries the packing list identifier. The dialog lists its 12 waters of
			// article 40001, and Да adds the list.
			app.Do("scan PK|7d2f0c4e-1b6a-4f39-9e21-5a8c3d1f6b02");
			Assert.Contains("- 40001 | 12 | Вода питьевая 1,5 л", app.WaitFor("=== PKDlg"));
			app.Do("tap Да");
			Assert.Contains("- 7d2f0c4e-1b6a-4f39-9e21-5a8c3d1f6b02 |", app.Do("tap Уп. листы"));
			// The driver returns from the packing list tab to the scan tab.
			app.Do("tap Отгрузка");
		}

		[Fact]
		public void CustomerOrderShippedByPackingListAndMarksIsKeptOnTheServer()
		{
			const string mark = "010460700123456221MLK5hG2kL";
			// Marked runs the body with goods 10001 set as marked. The flag is false here and true
			// in the requisition test, whose name says marks move.
			AppDriver.Marked("10001", false, () =>
			{
				AppDriver app = Open("ЗК-000305");
				AddPackingList(app);
				Assert.Contains("Маркированный товар: отсканируйте марку", app.Do("scan 4607001234562"));
				app.Do("tap Ввод");
				Assert.Equal("Товар не будет добавлен! Введите марку маркированного товара.", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				app.Do("tap Отменить");
				app.Do("scan " + mark);
				app.Do("tap Ввод");
				app.Do("scan " + mark);
				Assert.Equal("Марка «" + mark + "» уже добавлена в журнал!", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				Send(app);

				string[] kept = Kept("ЗК-000305");
				Assert.Equal(3, kept.Length);
				// The packing list row has an empty barcode and holds 12 and 1, with the list's
				// identifier in its last field.
				Assert.StartsWith("\t40001\t\t12\t1\t", kept[1]);
				Assert.EndsWith("\t7d2f0c4e-1b6a-4f39-9e21-5a8c3d1f6b02\t", kept[1]);
				Assert.StartsWith("4607001234562\t10001\t\t1\t1\t", kept[2]);
				// The mark row ends with the mark itself.
				Assert.EndsWith("\t" + mark, kept[2]);
			});
		}

		[Fact]
		public void RequisitionShippedByPackingListAndMarksWhenMarksMove()
		{
			const string mark = "010460123400001721AQA9uJ4cD";
			AppDriver.Marked("40001", true, () =>
			{
				AppDriver app = Open("СТ-000079");
				AddPackingList(app);
				Assert.Contains("Марка: " + mark, app.Do("scan " + mark));
				app.Do("tap Ввод");
				app.Do("scan " + mark);
				Assert.Equal("Марка «" + mark + "» уже добавлена в журнал!", Forms.CurrentAlert.Message);
				app.Do("tap OK");
				Send(app);

				string[] kept = Kept("СТ-000079");
				Assert.Equal(3, kept.Length);
				Assert.StartsWith("\t40001\t\t12\t1\t", kept[1]);
				Assert.StartsWith("4601234000017\t40001\t\t1\t1\t", kept[2]);
				Assert.EndsWith("\t" + mark, kept[2]);
			});
		}

		[Fact]
		public void DocumentBarcodeScannedOnTheListStartsItsShipping()
		{
			string manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");
			// A broadcast scanner: the list screen has no field for a keyboard wedge to type into.
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
			try
			{
				AppDriver app = AppDriver.LoggedIn();
				app.Do("tap Отгрузка");
				// An "OC|" code scanned on the list opens the shipping of that order directly at
				// its continue dialog.
				app.Do("scan OC|ЗК-000301");
				Assert.Contains("Отгрузка товаров по заказу от клиента\nЗК-000301", app.WaitFor("=== ORSHContinueDlg").Replace("\r", ""));
			}
			finally { Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", manufacturer); }
		}
	}
}
