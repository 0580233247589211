/*
 * Starts the whole program as a device would, through AppDriver commands, and checks server setup,
 * login and rights, the version update, weight barcodes, the process sub-menus, leftover process
 * data, messages, the event log and quitting. Each test begins with AppDriver.Start or LoggedIn,
 * which give it a fresh data folder. It then reads the printed screen or inspects the ModePage and
 * its MainModel directly. Some tests call MainModel methods themselves to do what a process start
 * or the main menu's poll would do, so their effect can be checked at once.
 */
using System;
using System.IO;
using System.Linq;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>The program from its start (MainActivity, App, ModePage): the session, the main menu, its sub-menus, settings and quit; MainModel's login and process data.</summary>
	[Collection("Forms")]
	public class AppStartTests
	{
		/// <summary>
		/// The cast fails if the main page is anything other than a ModePage.
		/// </summary>
		static ModePage Mode => (ModePage)Xamarin.Forms.Application.Current.MainPage;

		[Fact]
		public void ServerSetupReportsAWrongAddressAndListsTheDatabasesAndLocationsOfTheRightOne()
		{
			AppDriver app = AppDriver.Start(database: null);
			// Nothing listens on loopback port 1, so Тест reports the server's ports unreachable.
			app.Do("type Адрес 127.0.0.1:1");
			app.Do("tap Тест");
			Assert.Contains("TCP порты сервера приложений на компьютере «127.0.0.1» недоступны", app.WaitFor("** Ошибка"));
			app.Do("tap OK");

			app.Do("type Адрес 127.0.0.1:" + AppDriver.Server.Port);
			app.Do("tap Тест");
			app.WaitFor("Успешно");
			// CR is stripped so the nested list matches with plain newlines.
			Assert.Contains("- TORG\n  - FILIAL", app.Do("tap БД").Replace("\r", ""));
			app.Do("tap TORG");
			Assert.Contains("- 2 | Магазин №1 (ул. Ленина)", app.Do("tap Выбрать"));
			app.Do("tap Магазин №1 (ул. Ленина)");
			app.Do("tap btOK");
			Assert.Contains("127.0.0.1, TORG\nМагазин №1 (ул. Ленина)", app.Do("tap OK").Replace("\r", ""));
		}

		[Fact]
		public void LoginRefusesAWrongPasswordThenLoadsTheSessionAndShowsTheTilesTheRightsAllow()
		{
			AppDriver app = AppDriver.Start(location: 2, locName: "Магазин №1 (ул. Ленина)");
			app.Do("type Пользователь KASSIR");
			app.Do("type Пароль 1111");
			app.Do("tap btOK");
			Assert.Contains("Неверное имя пользователя или пароль", app.WaitFor("** Ошибка"));
			app.Do("tap OK");
			// After the refused password no session is open.
			Assert.False(Mode.MainModel.IsConnected);

			app.Do("type Пароль 5555");
			app.Do("tap btOK");
			app.WaitUntil(() => AppDriver.Modals == 0 && Mode.MainModel.IsConnected);

			MainModel model = Mode.MainModel;
			// KASSIR has PCTR, GHLP, DISC and OINV; the licence is in demo mode and forbids nothing.
			Assert.True(model.Lic.IsDemo);
			Assert.True(model.IsRight(SmtRights.PCTR) && !model.IsRight(SmtRights.ORCV));
			Assert.Contains(model.Staffs, s => s.Name == "Кузнецов Олег Игоревич");
			Assert.Equal("Kyocera-Zal", model.DocTsdPrinter.Name);
			// Loading the session filled the measures table of the local database.
			using (var conn = new SQLiteConn(model.DB.DBPath))
				Assert.True(conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STMeasurement") > 0);

			var tiles = new[] { "ciInventory", "ciReceive", "ciShipping", "ciCounting", "ciPicking", "ciControl", "ciGHLP", "ciDISC", "ciMessinger" };
			// Only the inventory, control, GHLP, DISC and messages tiles are enabled for these
			// rights.
			Assert.Equal(new[] { true, false, false, false, false, true, true, true, true },
				tiles.Select(t => ((Xamarin.Forms.View)Mode.FindByName(t)).IsEnabled));
		}

		[Fact]
		public void ANewerVersionOnTheServerIsOfferedAtLoginDownloadedAndOfferedForInstalling()
		{
			// An apk named with a higher version under data/apk makes the server offer it at
			// login.
			string apk = Path.Combine(AppContext.BaseDirectory, "data", "apk", "DraneRex_99.0.0.0.apk");
			Directory.CreateDirectory(Path.GetDirectoryName(apk));
			// 150000 bytes of i mod 256 give a file whose downloaded copy can be compared byte for
			// byte.
			File.WriteAllBytes(apk, Enumerable.Range(0, 150000).Select(i => (byte)i).ToArray());
			try
			{
				AppDriver app = AppDriver.Start();
				app.Do("type Пользователь ADMIN");
				app.Do("type Пароль admin");
				app.Do("tap btOK");
				Assert.Contains("На сервере обнаружена версия 99_0_0_0", app.WaitFor("Загрузить версию для обновления?"));
				app.Do("tap Да");
				app.WaitFor("Установить версию 99_0_0_0 обновления?");
				// The file downloaded into License's temp folder must equal the server's apk.
				Assert.Equal(File.ReadAllBytes(apk), File.ReadAllBytes(Path.Combine(License.GetTempPath(), "DraneRex_99.0.0.0.apk")));
				app.Do("tap Нет");
				app.WaitUntil(() => AppDriver.Modals == 0 && Mode.MainModel.IsConnected);
			}
			finally
			{
				// Deleting the apk keeps later logins from being offered this update.
				File.Delete(apk);
			}
		}

		[Fact]
		public void WeightBarcodePrefixesOfTheServerAreAppliedToAWeightBarcode()
		{
			AppDriver.LoggedIn();
			MainModel model = Mode.MainModel;
			// With no prefixes loaded, the code is not split and comes back whole.
			Assert.Equal("2312345012500", model.GetArticleByBarcode("2312345012500", out decimal quantity, out DateTime date));

			// As a process's start loads them: its BO's prefixes into STBarDef and STSysInfo, then read back.
			model.GetWeightBarCodeSRV("PriceControlBO", new TaskWorkEventArgs<object, object[], ModalWorkerProgress>(null, p => { }), new ModalWorkerProgress(""));
			model.GetWeightBCPrefsBD();
			// Once loaded, the prefixes split the code into article 2312345 and quantity 1.25.
			Assert.Equal("2312345", model.GetArticleByBarcode("2312345012500", out quantity, out date));
			Assert.Equal(1.25m, quantity);
		}

		[Theory]
		[InlineData("Контроль", "Контроль цен", "PCTRContinueDlg")]
		[InlineData("Инвентаризация", "ciINVT", "INVTSettingsDlg")]
		[InlineData("Подсчёт", "Произвольный подсчёт", "WIWOContinueDlg")]
		[InlineData("Комплектация", "Комплектация заказа", "OCPINewDlg")]
		[InlineData("Приёмка", "Приём поставки", "ORCV_IWFRNewDlg")]
		public void EachSubMenuStartsItsProcess(string tile, string button, string firstPage)
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap " + tile);
			// The tile opens its sub-menu as the single modal page.
			Assert.Equal(1, AppDriver.Modals);
			app.Do("tap " + button);
			// The process's first page is recognised by its type name on top of the modal stack.
			app.WaitUntil(() => Mode.Navigation.ModalStack.LastOrDefault()?.GetType().Name == firstPage);
			// Still one modal page: the process page replaces the sub-menu rather than stacking on
			// it.
			Assert.Equal(1, AppDriver.Modals);
		}

		[Fact]
		public void LeftoverDataOfAnotherProcessIsOfferedForDeletionBeforeTheNextStarts()
		{
			AppDriver app = AppDriver.LoggedIn();
			// Starting PCTR leaves its data behind, so it counts as an unfinished process.
			Mode.SelectProcess(ProcessTypes.PCTR);
			app.WaitFor("Приступить к контролю цен?");
			Assert.True(Mode.MainModel.IsPersistOldProcData(out string procName));
			Assert.Equal("Контроль цен", procName);

			string selected = null;
			// Selecting DISC first asks whether to delete the PCTR data; the callback receives
			// DISC once Да is tapped.
			Mode.MainModel.SelectProcess("DISC", (s, e) => selected = e);
			Assert.Contains("остались данные незавершённого режима \"Контроль цен\".\nУдалить их?", app.WaitFor("Удалить их?").Replace("\r", ""));
			app.Do("tap Да");
			app.WaitUntil(() => selected != null);
			Assert.Equal("DISC", selected);
			Assert.False(Mode.MainModel.IsPersistOldProcData(out procName));
		}

		[Fact]
		public void AMessageIsSentToAStaffMemberAndTheUsersMessagesAreReceivedIntoTheOpenConversation()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Сообщения");
			// Sending before a recipient is chosen is refused with a prompt.
			app.Do("tap btSend");
			Assert.Contains("Выберите пользователя или должность для отправки сообщений", app.WaitFor("Выберите"));
			app.Do("tap OK");
			app.Do("tap btStaff");
			app.Do("tap Иванов Пётр Сергеевич");

			// As the main menu's poll does: the server's new messages for ADMIN are kept unread and handed to the open window.
			foreach (var mess in new Messinger.MessingerModel(Mode.MainModel).ReceiveMessagesSRV())
				Mode.MainModel.ReadMessage(mess);
			string screen = app.WaitFor("Приёмка ЗП-000123 ожидается завтра к 9:00");
			// The conversation shows only the chosen member's messages.
			Assert.DoesNotContain("Проверьте ценники", screen);

			app.Do("type SendMessageEB Пересчитайте стеллаж 5");
			app.Do("tap btSend");
			// The server appends each sent message to messages_out.txt as a tab-separated line, so
			// the test waits until this one is there.
			app.WaitUntil(() => File.Exists(MessagesOut) && File.ReadAllText(MessagesOut).Contains("\tADMIN\tИванов Пётр Сергеевич\tПересчитайте стеллаж 5"));
			app.Do("back");
			// The other sender's message stays unread.
			Assert.Equal("Непрочитанных: 1", ((Controls.CtrlInf)Mode.FindByName("ciMessinger")).CommentText);
		}

		static string MessagesOut => Path.Combine(AppDriver.Server.Server.Office.KeepDir, "messages_out.txt");

		[Fact]
		public void EventLogShowsTheErrorsReportedAndQuitChangesTheLocationOrEndsTheApp()
		{
			AppDriver app = AppDriver.LoggedIn();
			// The reported error shows an alert and goes into the event log that ciLog lists
			// below.
			ErrorHandler.Report(new Exception("Проверка журнала"));
			app.WaitFor("Проверка журнала");
			app.Do("tap OK");

			app.Do("tap Настройки");
			Assert.Contains("Проверка журнала", app.Do("tap ciLog"));
			app.Do("back");
			app.Do("tap btBack");

			app.Do("tap Выход");
			// Changing the location leads to SelectServerDlg; Назад leaves it without a change.
			Assert.Contains("=== SelectServerDlg", app.Do("tap Сменить место хранения"));
			app.Do("tap Назад");
			app.WaitUntil(() => AppDriver.Modals == 0);

			app.Do("tap Выход");
			app.Do("tap btOK");
			// Confirming the quit finishes MainActivity.
			Assert.True(MainActivity.Instance.IsFinishing);
		}
	}
}
