using Xamarin.Forms;
using DraneRex.Dialogs;

[assembly: Dependency(typeof(DraneRex.Droid.AndroidNotificationManager))]

namespace DraneRex.Droid
{
	/// <summary>
	/// Уведомления Android. Программа только подготавливает их при запуске; на устройстве-заменителе
	/// нет шторки уведомлений, так что готовить нечего.
	/// </summary>
	public class AndroidNotificationManager : INotificationManager
	{
		public void Initialize()
		{
		}
	}
}
