namespace DraneRex.Dialogs
{
	/// <summary>
	/// Уведомления устройства; реализация платформы регистрируется для DependencyService.
	/// </summary>
	public interface INotificationManager
	{
		void Initialize();
	}
}
