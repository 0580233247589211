using System;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace DraneRex.Tests
{
	/// <summary>
	/// Tests that drive pages through the Forms stand-in: the thread that calls Forms.Init is the UI
	/// thread, so these tests run one at a time, apart from the others.
	/// </summary>
	[CollectionDefinition("Forms", DisableParallelization = true)]
	public class FormsCollection
	{
	}

	/// <summary>The device's part: an activity that shows one empty page, started on the test's thread.</summary>
	class FormsHost : FormsAppCompatActivity
	{
		public static void Start()
		{
			new FormsHost().Launch();
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Forms.Init(this, savedInstanceState);
			LoadApplication(new Application { MainPage = new ContentPage() });
		}

		public static void RunUntil(Func<bool> condition)
		{
			Assert.True(Forms.RunUntil(condition, TimeSpan.FromSeconds(10)), "the UI thread did not get there in time");
		}
	}
}
