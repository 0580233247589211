/*
 * Checks the file-based count on a swapped device profile. FinishedCount logs in, continues the
 * offered count, scans milk and a weight cheese, finishes, and reaches the unloading dialog. From
 * there the result is either written to files in the app folder or sent to the server, whose
 * newest kept inventory file is then read. The file checks find their file by pattern with Single,
 * which throws unless exactly one file matches in that folder.
 */
using System;
using System.IO;
using System.Linq;
using DraneRex.Core;
using Xamarin.Forms;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>INVTF (Инвентаризация по файлу) from the main menu, on a device whose scanner broadcasts its codes.</summary>
	[Collection("Forms")]
	public class INVTFTests : IDisposable
	{
		readonly string _manufacturer = Environment.GetEnvironmentVariable("ANDROID_MANUFACTURER");

		public INVTFTests()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", "M3Mobile");
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("ANDROID_MANUFACTURER", _manufacturer);
		}

		/// <summary>A count of all goods read from the server: milk and a weight cheese scanned, finished; the unloading dialog shown.</summary>
		static AppDriver FinishedCount()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciINVTF");
			app.WaitFor("Приступить к инвентаризации?");
			app.Do("tap Продолжить");
			app.Do("scan 4607001234562");
			// The tests expect this code to count as 1.234 of article 20001 rather than as one
			// unit.
			app.Do("scan 2200021012343");
			app.Do("tap Ввод");
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			return app;
		}

		[Fact]
		public void FinishedCountIsUnloadedToLogAndSpecFiles()
		{
			AppDriver app = FinishedCount();
			app.Do("tap В файл");
			Assert.Equal("Результаты инвентаризации выгружены в файлы.", Forms.CurrentAlert.Message);
			Assert.Contains("=== ModePage", app.Do("tap OK"));

			string[] log = File.ReadAllLines(Directory.GetFiles(ServiceFunc.AppPath(), "ResultLogINVT_*.txt").Single());
			// Only the part from the first ';' onwards is compared, so whatever starts each line
			// is ignored.
			Assert.Equal(new[] { ";4607001234562;10001;1;", ";2200021;20001;1,234;" }, log.Select(l => l.Substring(l.IndexOf(';'))));
			// Each line of the spec file holds an article and its quantity, with the weight
			// written using a decimal comma.
			Assert.Equal(new[] { "10001;1;", "20001;1,234;" }, File.ReadAllLines(Directory.GetFiles(ServiceFunc.AppPath(), "ResultSpecINVT_*.txt").Single()));
		}

		[Fact]
		public void WithJsonFilesTheUnloadingShowsTheJsonFormatAndWritesJson()
		{
			AppDriver app = AppDriver.LoggedIn();
			// Set after login but before the count starts, so the unloading uses the JSON format.
			Plugin.Settings.CrossSettings.Current.AddOrUpdateValue("FileWorkType", 1);
			app.Do("tap ciINVTF");
			app.WaitFor("Приступить к инвентаризации?");
			app.Do("tap Продолжить");
			app.Do("scan 4607001234562");
			app.Do("tap Ввод");
			app.Do("tap Заверш.");
			Assert.DoesNotContain("по    \"Не завершен\"", app.Do("tap Завершить"));
			// With the setting at 1, the unloading dialog names the JSON file pattern.
			Assert.Contains("\"ResultSpecINVT_DD.mm.YY_HH.MM.SS.json\"", app.Do("tap Передать"));
			app.Do("tap В файл");
			app.Do("tap OK");

			var spec = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Directory.GetFiles(ServiceFunc.AppPath(), "ResultSpecINVT_*.json").Single()));
			Assert.Equal("10001", (string)spec.Single()["Article"]);
			// Quantity is read as a decimal, so 1 compares exactly.
			Assert.Equal(1m, (decimal)spec.Single()["Quantity"]);
			var log = Newtonsoft.Json.Linq.JArray.Parse(File.ReadAllText(Directory.GetFiles(ServiceFunc.AppPath(), "ResultLogINVT_*.json").Single()));
			Assert.Equal("4607001234562", (string)log.Single()["Barcode"]);
		}

		[Fact]
		public void LogAsEditedAndDeletedIsUnloaded()
		{
			AppDriver app = AppDriver.LoggedIn();
			app.Do("tap ciINVTF");
			app.WaitFor("Приступить к инвентаризации?");
			app.Do("tap Продолжить");
			app.Do("scan 4607001234562");
			app.Do("scan 4607001234579");
			app.Do("tap Ввод");
			app.Do("tap Журнал");
			app.Do("tap 4607001234562");
			app.Do("tap btChange");
			app.Do("type ScanningEB 3");
			// Changing the quantity to 3 turns the row into 1 x 3 = 3.
			Assert.Contains("| 4607001234562 | 1 x 3 = 3 |", app.Do("tap OK"));
			app.Do("tap 4607001234579");
			app.Do("tap btDelete");
			app.Do("tap btConfirmDelete");
			Assert.DoesNotContain("4607001234579", app.Do("tap Удалить"));
			app.Do("tap Заверш.");
			app.Do("tap Завершить");
			app.Do("tap Передать");
			app.Do("tap В файл");
			app.Do("tap OK");

			// Only milk is unloaded, with the edited 3; the deleted row is not in the spec.
			Assert.Equal(new[] { "10001;3;" }, File.ReadAllLines(Directory.GetFiles(ServiceFunc.AppPath(), "ResultSpecINVT_*.txt").Single()));
		}

		[Fact]
		public void FinishedCountIsSentToServer()
		{
			AppDriver app = FinishedCount();
			app.Do("tap На сервер");
			app.WaitFor("=== ModePage");

			string dir = Path.Combine(AppDriver.Server.Server.Office.KeepDir, "inventory");
			// The newest file by write time is the one this send kept.
			string[] kept = File.ReadAllLines(Directory.GetFiles(dir).OrderBy(File.GetLastWriteTimeUtc).Last());
			Assert.EndsWith("\t4", kept[0]);
			// Only the first five tab fields of each row are compared; the server file writes the
			// weight with a decimal point, unlike the local files.
			Assert.Equal(new[] { "4607001234562\t10001\t\t1\t1", "2200021\t20001\t\t1.234\t1" },
				kept.Skip(1).Select(l => string.Join("\t", l.Split('\t').Take(5))));
		}
	}
}
