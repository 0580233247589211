/*
 * Each test starts a free count through Count, which logs in, opens the count from the counting
 * menu and waits for the scan page. Scans are entered with Ввод, finished with Заверш. then
 * Завершить, and sent with Отправить; the results are checked on screen and in the files the
 * server keeps under waysinwaysout or insertions/WIWO. Photo tests make the camera return a
 * prepared file by setting DRANEREX_CAMERA_PHOTO and clear it again in finally, so that later
 * tests are not affected.
 */
using System;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>Free counting (WIWO): a count started from the counting menu, scanned, sent.</summary>
	[Collection("Forms")]
	public class WIWOTests
	{
		/// <summary>Counting → free count → the new count's header confirmed: the scan page.</summary>
		static AppDriver Count()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap Подсчёт");
			app.Do("tap ciWIWO");
			// The start button is waited for before it is tapped, and the scan page is confirmed
			// by its barcode label.
			app.WaitFor("Приступить к подсчёту?");
			app.Do("tap Приступить");
			app.WaitFor("Штриховой код");
			return app;
		}

		[Fact]
		public void CountSent()
		{
			AppDriver app = Count();
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 4");
			app.Do("tap Ввод");
			// With four units entered, the finish page must show the total 359.60.
			Assert.Contains("359.60", app.Do("tap Заверш."));
			app.Do("tap Завершить");
			Assert.Contains("Данные переданы на сервер", app.Do("tap Отправить"));
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "waysinwaysout");
			// The kept line for the scan holds the barcode, goods code 10001, an empty field, 1
			// and the quantity 4.
			Assert.Contains(Directory.GetFiles(dir).Select(File.ReadAllText), t => t.Contains("4607001234562\t10001\t\t1\t4\t"));
			// Да after the send returns to ModePage.
			Assert.Contains("=== ModePage", app.Do("tap Да"));
		}

		[Fact]
		public void ZeroQuantityRefused()
		{
			AppDriver app = Count();
			app.Do("scan 4607001234579");
			app.Do("type ScanningEB 0");
			app.Do("tap Ввод");
			// A quantity of 0 is refused with an alert, because only positive whole numbers are
			// accepted.
			Assert.Contains("Количество упаковок/единиц должно быть целым положительным числом!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отмена");
			// Отмена drops the pending scan, so the refused barcode never appears in the log.
			Assert.DoesNotContain("4607001234579", app.Do("tap Журнал"));
		}

		[Fact]
		public void PhotoAttachedIsSentWithTheCount()
		{
			AppDriver app = Count();
			// The JPEG start and end markers wrap 16 random bytes from a new GUID, so the file the
			// server keeps can be recognised by its exact content.
			byte[] jpeg = new byte[] { 0xFF, 0xD8 }.Concat(Guid.NewGuid().ToByteArray()).Concat(new byte[] { 0xFF, 0xD9 }).ToArray();
			string photo = Path.Combine(TestEnvironment.DataHome, Guid.NewGuid().ToString("N") + ".jpg");
			File.WriteAllBytes(photo, jpeg);
			app.Do("tap Влож.");
			Environment.SetEnvironmentVariable("DRANEREX_CAMERA_PHOTO", photo);
			try { Assert.Contains("- DraneRex ", app.Do("tap Фото")); }
			finally { Environment.SetEnvironmentVariable("DRANEREX_CAMERA_PHOTO", null); }
			app.Do("tap Подсчёт");
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Отправить");
			// The upload finishes after Отправить returns, so the test polls until a DraneRex
			// *.jpg with the same bytes appears somewhere under insertions/WIWO.
			app.WaitUntil(() => Directory.Exists(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "insertions", "WIWO"))
				&& Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "insertions", "WIWO"), "DraneRex *.jpg", SearchOption.AllDirectories)
					.Any(f => File.ReadAllBytes(f).SequenceEqual(jpeg)));
		}

		[Fact]
		public void ClientOrderCount_NeedsItsOrderNumber_IsSentWithIt()
		{
			AppDriver app = Count();
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("tap Заверш.");
			app.Do("tap ciOper");
			app.Do("tap Заказ клиента");
			// With the operation set to Заказ клиента, finishing asks for an order number until
			// one is given.
			Assert.Contains("Введите номер заказа", app.Do("tap Завершить"));
			app.Do("tap OK");
			app.Do("tap ciOrder");
			// OK with the order number still empty asks for it again.
			Assert.Contains("Введите номер заказа", app.Do("tap OK"));
			app.Do("tap OK");
			app.Do("scan ЗК-77");
			app.Do("tap OK");
			app.Do("tap Завершить");
			Assert.Contains("Данные переданы на сервер", app.Do("tap Отправить"));
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "waysinwaysout");
			// The order number ЗК-77 ends the kept header line, and the counted goods line follows
			// directly after it.
			Assert.Contains(Directory.GetFiles(dir).Select(File.ReadAllText), t => t.Contains("\t-2\t-1\t-2\t-1\t-1\t-2\tЗК-77\n4607001234562\t10001\t"));
		}

		[Fact]
		public void UnfinishedCountIsContinuedAfterRestartThenDeleted()
		{
			AppDriver app = Count();
			app.Do("scan 4607001234579");
			app.Do("tap Ввод");
			app.Do("back");
			// Closing the server host and restarting the app leaves the unfinished count in place;
			// after logging in, Да resumes it, and its scan is still in the log.
			DraneRex.Server.TerminalNetConnector.CloseHost();
			Program.Start();
			app.Do("type Пароль admin");
			app.Do("tap btOK");
			app.WaitFor("<Да>");
			app.Do("tap Да");
			app.Do("tap Приступить");
			Assert.Contains("4607001234579", app.Do("tap Журнал"));
			app.Do("back");
			app.Do("tap ciWIWO");
			app.Do("tap Удалить");
			// Deleting asks for confirmation, and the next new count starts with an empty log.
			Assert.Equal("Вы действительно хотите удалить текущий подсчёт?", Forms.CurrentAlert.Message);
			app.Do("tap Да");
			app.Do("tap Подсчёт");
			app.Do("tap ciWIWO");
			app.WaitFor("Приступить к подсчёту?");
			app.Do("tap Приступить");
			Assert.DoesNotContain("4607001234579", app.Do("tap Журнал"));
		}

		[Fact]
		public void AnAttachmentIsDeletedOnlyWhenChosen()
		{
			AppDriver app = Count();
			app.Do("tap Влож.");
			// With no attachments, Удалить reports that there is nothing to delete.
			Assert.Contains("Файлы вложений отсутствуют!", app.Do("tap Удалить"));
			app.Do("tap OK");
			string photo = Path.Combine(TestEnvironment.DataHome, Guid.NewGuid().ToString("N") + ".jpg");
			File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
			Environment.SetEnvironmentVariable("DRANEREX_CAMERA_PHOTO", photo);
			string screen;
			try { screen = app.Do("tap Фото"); }
			finally { Environment.SetEnvironmentVariable("DRANEREX_CAMERA_PHOTO", null); }
			// The attachment's name is the text of the line that starts with "- DraneRex ",
			// without the "- " prefix and up to " |".
			string name = screen.Split('\n').Select(l => l.Trim()).Single(l => l.StartsWith("- DraneRex ")).Substring(2).Split(" |")[0];
			Assert.True(File.Exists(Path.Combine(DraneRex.Core.License.GetInsertionsPath(), name)));
			// Удалить refuses until an attachment is chosen, and the file stays in the insertions
			// folder.
			Assert.Contains("Выберите вложение для удаления!", app.Do("tap Удалить"));
			app.Do("tap OK");
			app.Do("tap " + name);
			Assert.DoesNotContain(name, app.Do("tap Удалить"));
			// Once the attachment is chosen, Удалить removes both its row and its file.
			Assert.False(File.Exists(Path.Combine(DraneRex.Core.License.GetInsertionsPath(), name)));
		}
	}
}
