/*
 * UI tests of ordering from a supplier by a supply agreement or by a chosen goods matrix. Each
 * test sets a scanner device in the constructor and enters the order through Open or the matrix
 * path. It then scans goods, types quantities and checks the order list. Dispose closes every open
 * order process dialog and restores both device variables. The sending test reads the newest file
 * the server kept in its ordz folder.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>ORDZ (Заказ): an order to a supplier built on the goods of its basis, quantities entered, a comment, sent; the order continued or deleted.</summary>
	[Collection("Forms")]
	public class ORDZTests : IDisposable
	{
		/// <summary>
		/// Milk belongs to agreement CQ-0001 and to the dairy matrix; Water belongs to neither, so
		/// it is the refused barcode.
		/// </summary>
		const string Milk = "4607001234562", Water = "4601234000017";
		/// <summary>
		/// Captured before the constructor's override, because field initializers run first, and
		/// restored by Dispose.
		/// </summary>
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER"), _model = Environment.GetEnvironmentVariable("ANDROID_MODEL");

		// A device whose scanner broadcasts its codes, on an action no other test's device uses.
		public ORDZTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "ATOL");
			Environment.SetEnvironmentVariable("ANDROID_MODEL", "ATOL Smart.Lite");
		}

		// The process dialog is left, so that its scanner's receiver does not take the next test's scans.
		public void Dispose()
		{
			// ToList takes a copy of the modal stack, so Exit can change the stack while the loop
			// runs.
			foreach (ORDZ.ORDZProcDlg dlg in Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.OfType<ORDZ.ORDZProcDlg>().ToList())
				dlg.Exit();
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
			Environment.SetEnvironmentVariable("ANDROID_MODEL", _model);
		}

		/// <summary>Заказ → by the supply agreement CQ-0001 (milk and kefir) → the goods list shown.</summary>
		static AppDriver Open()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Заказ");
			app.Do("tap по соглашениям о поставках");
			app.Do("tap Начать");
			app.Do("tap CQ-0001");
			app.WaitFor("Приступить к заказу?");
			app.Do("tap Продолжить");
			return app;
		}

		[Fact]
		public void Order_WithAComment_IsSentAndKeptOnServer()
		{
			AppDriver app = Open();
			// Scanning milk shows the quantity planned for the agreement's next delivery, 48,
			// before the order quantity is typed.
			Assert.Contains("Поставка 15.12.2026: 48", app.Do("scan " + Milk));
			app.Do("type QuantityEB 36");
			app.Do("tap OK");
			Assert.Contains("10001 Молоко 3,2% 1 л  | Заказать: | 36", app.Do("tap Заказ"));
			app.Do("tap Заверш.");
			app.Do("tap btOrder");
			app.Do("type Комментарий Срочно");
			app.Do("tap OK");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			// The newest file by last write time in the ordz folder is taken as this test's order.
			string kept = new DirectoryInfo(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "ordz")).GetFiles().OrderBy(f => f.LastWriteTimeUtc).Select(f => File.ReadAllText(f.FullName)).Last();
			// The header line ends with the agreement and the typed comment; the next line begins
			// with milk's barcode, code and the quantity 36.
			Assert.Contains("\tCQ-0001\tСрочно\n", kept);
			Assert.Contains("\n4607001234562\t10001\t36\t", kept);
		}

		[Fact]
		public void UnfinishedOrder_IsContinued_ThenDeleted()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			app.Do("type QuantityEB 36");
			app.Do("tap OK");
			app.Do("back");
			// Two "back" commands reach the mode page, and the order stays open for continuing.
			Assert.Contains("=== ModePage", app.Do("back"));
			Assert.Contains("CQ-0001", app.Do("tap Заказ"));
			app.Do("tap Продолжить");
			Assert.Contains("10001 Молоко 3,2% 1 л  | Заказать: | 36", app.Do("tap Заказ"));
			app.Do("back");
			app.Do("tap Удалить");
			Assert.Equal("Удалить заказ?", Forms.CurrentAlert.Message);
			Assert.Contains("=== ModePage", app.Do("tap Да"));
			// After deleting, Заказ shows the choice of order basis again instead of the old
			// order.
			Assert.Contains("по соглашениям о поставках", app.Do("tap Заказ"));
		}

		[Fact]
		public void WrongQuantity_AndGoodsOutsideTheBasis_AreRefused()
		{
			AppDriver app = Open();
			app.Do("scan " + Milk);
			app.Do("type QuantityEB -1");
			app.Do("tap OK");
			// A negative number and a non-number are both refused with the same message, and
			// Отмена then drops the entry.
			Assert.Equal("Неверное количество!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("type QuantityEB много");
			app.Do("tap OK");
			Assert.Equal("Неверное количество!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отмена");

			app.Do("scan " + Water);
			Assert.Equal("Штрихкод 4601234000017 отсутствует в задании", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			// The refused entries left no milk line in the order.
			Assert.DoesNotContain("Молоко", app.Do("tap Заказ"));
		}

		[Fact]
		public void ByMatrices_NoneCheckedIsRefused_TheOneCheckedLoadsItsGoodsOnly()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Заказ");
			app.Do("tap по номенклатурам");
			app.Do("tap Начать");
			app.WaitFor("Матрица напитков");
			app.Do("tap Выбрать");
			// Choosing with no matrix checked shows an alert and loads nothing.
			app.WaitFor("Не выбран список для загрузки товаров!");
			app.Do("tap OK");

			app.Do("tap Начать");
			app.WaitFor("Матрица напитков");
			app.Do("tap 1. Матрица молочного отдела");
			app.Do("tap Выбрать");
			app.WaitFor("Приступить к заказу?");
			app.Do("tap Продолжить");
			// With only the dairy matrix checked, milk is found and water is refused as outside
			// the job.
			Assert.Contains("10001 Молоко", app.Do("scan " + Milk));
			app.Do("tap Отмена");
			app.Do("scan " + Water);
			Assert.Equal("Штрихкод 4601234000017 отсутствует в задании", Forms.CurrentAlert.Message);
			app.Do("tap OK");
		}
	}
}
