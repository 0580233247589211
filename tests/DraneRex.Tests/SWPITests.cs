/*
 * These tests open requisitions by number or from a list loaded for a number of days, pick against
 * their lines by scanning and typing quantities, and check the specification's requested, picked
 * and not-picked columns. Results are checked on screen and, after a send, in the file that the
 * server keeps under requisitionpicking. One test restarts the app by closing the server host and
 * calling Program.Start, then checks that the unfinished job and its chosen sort survive. Open
 * repeats the menu path that Requisition_IsPickedAndSent spells out inline.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>SWPI (Комплектация требования): a requisition opened by its number, picked against its lines, sent to PickRequisitionBO.</summary>
	[Collection("Forms")]
	public class SWPITests
	{
		[Fact]
		public void Requisition_IsPickedAndSent()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciPicking");
			app.Do("tap ciSWPI");
			app.Do("type DocEB ТО-000011");
			app.Do("tap Открыть");
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			// Each scan is followed by a typed quantity and btInput, which records that quantity
			// against the scanned goods.
			app.Do("scan 4600000000015");
			app.Do("type ScanningEB 4");
			app.Do("tap btInput");
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 6");
			app.Do("tap btInput");
			string spec = app.Do("tap Спецификация");
			Assert.Contains("- 10001 | Молоко 3,2% 1 л | затребовано: | отобрано: | не отобрано: | 6 | 6 | 0", spec);
			// The columns read requested, picked and not picked: for the 10 requested, 4 are
			// picked, so 10 − 4 = 6 remain.
			Assert.Contains("- 30001 | Гречка ядрица 900 г | затребовано: | отобрано: | не отобрано: | 10 | 4 | 6", spec);
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.WaitFor("Данные переданы на сервер");

			// Single throws unless exactly one kept file holds SW and this requisition number
			// between tabs, so the file must be unique in the keep folder.
			string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "requisitionpicking")).Select(File.ReadAllText).Single(t => t.Contains("\tSW\tТО-000011\t"));
			Assert.Equal(new[] { "4600000000015\t30001\t\t1\t4", "4607001234562\t10001\t\t1\t6" },
				kept.Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(l => string.Join("\t", l.Split('\t').Take(5))));
			// Нет answers the question shown after the send.
			app.Do("tap Нет");
		}

		/// <summary>Комплектация → Комплектация требования; the requisition opened by its number, its picking begun.</summary>
		static AppDriver Open(string docId)
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciPicking");
			app.Do("tap ciSWPI");
			app.Do("type DocEB " + docId);
			app.Do("tap Открыть");
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			return app;
		}

		[Fact]
		public void LoadedForNoDaysNoneIsFound_ForManyTheLocationsOnes_ARequisitionShowsItsOperationDestinationAndSelectionDate_ALoadAgainDropsTheJobsIfAgreed()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciPicking");
			app.Do("tap ciSWPI");
			app.Do("tap Загрузить");
			app.Do("type ebDays 0");
			app.Do("tap Загрузить за дней:");
			// A load for zero days finds no requisition and reports this in an alert, which must
			// be dismissed before loading again.
			app.WaitFor("Требования на отбор не найдены");
			app.Do("tap OK");

			app.Do("tap Загрузить");
			app.Do("type ebDays 100000");
			app.Do("tap Загрузить за дней:");
			string screen = app.WaitFor("ТО-000011").Replace("\r", "");
			// Loaded for 100000 days, the list holds ТО-000012 above ТО-000011 and does not
			// include ТО-000013.
			Assert.Contains("  - ТО-000012\n  - ТО-000011\n", screen);
			Assert.DoesNotContain("ТО-000013", screen);
			app.Do("tap ТО-000011");
			screen = app.WaitFor("Приступить").Replace("\r", "");
			Assert.Contains("Операция\n  Перемещение в магазин\n  Место назначения\n  Магазин №1 (ул. Ленина)\n  Дата отбора\n  14.12.26 00:00", screen);

			// Loading again drops the documents read and, asked again, the device's jobs.
			Assert.Contains("- ТО-000011 | ", app.Do("back"));
			app.Do("tap Загрузить");
			app.Do("type ebDays 100000");
			app.Do("tap Загрузить за дней:");
			// A second load asks two questions in turn: first about dropping the documents read,
			// then about dropping the picking jobs on the device; both must be answered Да before
			// the list is loaded again.
			Assert.Equal("Считанные ранее документы будут удалены. Продолжать?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			Assert.Equal("Комплектации требований на устройстве будут удалены. Продолжать?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			screen = app.WaitFor("ТО-000011").Replace("\r", "");
			Assert.Contains("  - ТО-000012\n  - ТО-000011\n", screen);
		}

		[Fact]
		public void GoodsOutsideTheRequisition_AreCheckedOnTheServerIfAskedThenRefused()
		{
			AppDriver app = Open("ТО-000012");
			app.Do("scan 4607001234562");
			// The question about the foreign barcode comes after the scan has been handled, so the
			// test waits for the alert rather than reading it at once.
			app.WaitUntil(() => Forms.CurrentAlert != null);
			Assert.Equal("Не найден товар со штрихкодом \"4607001234562\" в требовании на отбор \"ТО-000012\".\nПроверить принадлежность штрихкода товару требованию на отбор на сервере? ", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			string screen = app.WaitFor("не входит");
			Assert.Contains("Товар не входит в спецификацию требования на отбор № ТО-000012", screen);
			// Once the server says the goods are outside the specification, btInput is disabled so
			// they cannot be picked.
			Assert.Contains("<btInput> недоступно", screen);
			app.Do("tap btNo");
			// After btNo the specification is unchanged: both of its lines still have 0 picked.
			Assert.Contains("Позиций: \n  2\n  - 50001 | Средство для мытья посуды 500 мл | затребовано: | отобрано: | не отобрано: | 3 | 0 | 3\n  - 10002 | Кефир 2,5% 0,9 л | затребовано: | отобрано: | не отобрано: | 4 | 0 | 4", app.Do("tap Спецификация").Replace("\r", ""));
		}

		[Fact]
		public void AQuantityChangedInTheLogRow_IsPicked()
		{
			AppDriver app = Open("ТО-000012");
			app.Do("scan 4607001234579");
			app.Do("type ScanningEB 4");
			app.Do("tap btInput");
			app.Do("tap Журнал");
			app.Do("tap 4607001234579");
			app.Do("tap btChange");
			app.Do("type ScanningEB 3");
			app.Do("tap OK");
			// The log row's quantity of 4, changed to 3, replaces the picked amount, leaving 4 − 3
			// = 1 not picked.
			Assert.Contains("- 10002 | Кефир 2,5% 0,9 л | затребовано: | отобрано: | не отобрано: | 4 | 3 | 1", app.Do("tap Спецификация"));
		}

		[Fact]
		public void UnfinishedJob_IsContinuedAfterRestartWithItsSpecificationSortedByName_ThenDeleted()
		{
			AppDriver app = Open("ТО-000012");
			app.Do("scan 4607001234579");
			app.Do("type ScanningEB 4");
			app.Do("tap btInput");
			string screen = app.Do("tap Спецификация");
			// Before any sort is chosen, 50001 is listed before 10002.
			Assert.True(screen.IndexOf("- 50001 | Средство") < screen.IndexOf("- 10002 | Кефир"), screen);
			// The sort label holds no text until a sort is chosen: its tap is the user's on the sort icon.
			var sort = (StackLayout)((StackLayout)((ContentView)((Page)Application.Current.MainPage.Navigation.ModalStack.Last().LogicalChildren.Single(p => p.GetType().Name == "SWPIProcPageSpec")).FindByName<View>("lSort")).Content).Children[0];
			sort.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(sort);
			// Choosing the name sort puts Кефир before Средство.
			screen = app.Do("tap название");
			Assert.True(screen.IndexOf("- 10002 | Кефир") < screen.IndexOf("- 50001 | Средство"), screen);
			app.Do("back");
			app.Do("back");
			app.Do("back");

			DraneRex.Server.TerminalNetConnector.CloseHost();
			// Closing the server host and calling Program.Start again acts as a restart; after
			// logging in, the app offers to resume the unfinished picking.
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("Приступить к комплектации требования?");
			app.Do("tap Да");
			app.Do("tap ТО-000012");
			app.WaitFor("Приступить");
			app.Do("tap Приступить");
			screen = app.Do("tap Спецификация");
			// The picked 4 and the name sort both survive the restart.
			Assert.Contains("- 10002 | Кефир 2,5% 0,9 л | затребовано: | отобрано: | не отобрано: | 4 | 4 | 0", screen);
			Assert.True(screen.IndexOf("- 10002 | Кефир") < screen.IndexOf("- 50001 | Средство"), screen);
			app.Do("back");
			app.Do("tap Удалить");
			Assert.Equal("Вы действительно хотите удалить текущее задание?", Forms.CurrentAlert.Message);
			screen = app.Do("tap Да");
			// Once the deletion is confirmed, ТО-000012 is no longer listed.
			Assert.DoesNotContain("ТО-000012", screen);
		}
	}
}
