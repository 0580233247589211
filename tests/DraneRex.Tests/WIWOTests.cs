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
			Assert.Contains("359.60", app.Do("tap Заверш."));
			app.Do("tap Завершить");
			Assert.Contains("Данные переданы на сервер", app.Do("tap Отправить"));
			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "waysinwaysout");
			Assert.Contains(Directory.GetFiles(dir).Select(File.ReadAllText), t => t.Contains("4607001234562\t10001\t\t1\t4\t"));
		}

		[Fact]
		public void ZeroQuantityRefused()
		{
			AppDriver app = Count();
			app.Do("scan 4607001234579");
			app.Do("type ScanningEB 0");
			app.Do("tap Ввод");
			Assert.Contains("Количество упаковок/единиц должно быть целым положительным числом!", Forms.CurrentAlert.Message);
			app.Do("tap OK");
			app.Do("tap Отмена");
			Assert.DoesNotContain("4607001234579", app.Do("tap Журнал"));
		}
	}
}
