using System;
using System.IO;
using System.Linq;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Server;
using Xamarin.Forms;
using Xunit;

// The app, its connector and its data folder are one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraneRex.Tests
{
	/// <summary>
	/// The app as the device host (stubs/Device) runs it: MainActivity started with a data folder of its own, against the
	/// stand-in server in-process; commands and the printed screen are the host's.
	/// </summary>
	sealed class AppDriver
	{
		static AppServerFixture server;
		public static AppServerFixture Server => server ??= new AppServerFixture();

		/// <summary>A new device: its own data folder; the server's address set as the user set it before.</summary>
		public static AppDriver Start(string database = "TORG", int location = 1, string locName = "Склад Центральный")
		{
			string home = Path.Combine(TestEnvironment.DataHome, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
			TerminalNetConnector.CloseHost();
			if (database != null)
				UserSettings.SetLastData(new RegisterUserData { Host = "127.0.0.1", Port = Server.Port, Database = database, LocationId = location, LocName = locName }, null);
			var app = new AppDriver();
			Quiet(() => Program.Start());
			return app;
		}

		/// <summary>Started and logged in: the main menu is shown.</summary>
		public static AppDriver LoggedIn(string login = "ADMIN", string password = "admin")
		{
			AppDriver app = Start();
			app.Do("type Пользователь " + login);
			app.Do("type Пароль " + password);
			app.Do("tap btOK");
			app.WaitUntil(() => Modals == 0 && Forms.CurrentAlert == null);
			return app;
		}

		public static int Modals => Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.Count;

		/// <summary>One command of the host (tap, type, key, scan, back); the screen after it.</summary>
		public string Do(string command)
		{
			Quiet(() => Program.Execute(command));
			return Screen;
		}

		/// <summary>The screen as the host prints it.</summary>
		public string Screen => Quiet(() => Program.Show());

		public string WaitFor(string text)
		{
			WaitUntil(() => Screen.Contains(text));
			return Screen;
		}

		public void WaitUntil(Func<bool> condition)
		{
			Assert.True(Forms.RunUntil(condition, TimeSpan.FromSeconds(15)), "not reached in time; the screen:\n" + Screen);
		}

		static string Quiet(Action action)
		{
			TextWriter console = Console.Out;
			var screen = new StringWriter();
			Console.SetOut(screen);
			try { action(); }
			finally { Console.SetOut(console); }
			return screen.ToString();
		}

		/// <summary>The goods of the article carry marks on the server while the action runs, and IsRegMarkMoving is as given.</summary>
		public static void Marked(string article, bool isMarkMoving, Action action)
		{
			StubServer.BackOffice office = Server.Server.Office;
			office.Goods.Single(g => g.Article == article).IsMarked = true;
			office.Server.IsRegMarkMoving = isMarkMoving;
			try { action(); }
			finally
			{
				office.Goods.Single(g => g.Article == article).IsMarked = false;
				office.Server.IsRegMarkMoving = false;
			}
		}
	}
}
