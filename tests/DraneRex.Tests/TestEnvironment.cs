using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace DraneRex.Tests
{
	/// <summary>The app's local data (database, settings, licence and temp folders) goes to a fresh folder per test run.</summary>
	static class TestEnvironment
	{
		public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "DraneRexData" + Guid.NewGuid().ToString("N"));

		[ModuleInitializer]
		internal static void Init()
		{
			Directory.CreateDirectory(DataHome);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
		}
	}
}
