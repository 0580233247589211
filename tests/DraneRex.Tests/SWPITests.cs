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
			app.Do("scan 4607001234562");
			app.Do("type ScanningEB 6");
			app.Do("tap btInput");
			Assert.Contains("- 10001 | Молоко 3,2% 1 л | затребовано: | отобрано: | не отобрано: | 6 | 6 | 0", app.Do("tap Спецификация"));
			app.Do("tap Завершение");
			app.Do("tap Завершить");
			app.Do("tap Передать");

			string kept = Directory.GetFiles(Path.Combine(AppDriver.Server.Server.Office.KeepDir, "requisitionpicking")).Select(File.ReadAllText).Single(t => t.Contains("\tSW\tТО-000011\t"));
			Assert.Contains("4607001234562\t10001\t\t1\t6\t", kept);
			app.Do("tap Нет");
		}
	}
}
