using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DraneRex.Dialogs
{
	public enum MessageBoxButtons
	{
		OK,
		YesNo
	}

	public enum MessageBoxIcon
	{
		Asterisk,
		Error,
		Exclamation,
		Hand,
		Information,
		Question,
		Stop,
		Warning
	}

	public enum MessageBoxDefaultButton
	{
		First,
		Second
	}

	public enum DialogResult
	{
		None,
		OK,
		Cancel,
		Retry,
		Yes,
		No
	}

	/// <summary>
	/// Сообщение пользователю (окно Xamarin.Forms над верхней страницей). Не ждёт ответа: выбор
	/// пользователя передаётся в onClose в главном потоке, после закрытия окна.
	/// </summary>
	public static class MessageBox
	{
		public static void Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, EventHandler<DialogResult> onClose = null)
		{
			if (Device.IsInvokeRequired)
			{
				Device.BeginInvokeOnMainThread(() => Show(text, caption, buttons, icon, onClose));
				return;
			}

			AlertArguments alert = buttons == MessageBoxButtons.YesNo
				? new AlertArguments(caption, text, "Да", "Нет")
				: new AlertArguments(caption, text, null, "OK");
			// Окно показывается и тогда, когда страницы ещё нет (ошибка при запуске программы).
			MessagingCenter.Send(TopPage() ?? new ContentPage(), Page.AlertSignalName, alert);

			alert.Result.Task.ContinueWith(t =>
			{
				DialogResult result = buttons == MessageBoxButtons.YesNo ? (t.Result ? DialogResult.Yes : DialogResult.No) : DialogResult.OK;
				Device.BeginInvokeOnMainThread(() => onClose?.Invoke(null, result));
			}, TaskContinuationOptions.OnlyOnRanToCompletion);
		}

		/// <summary>
		/// У окна Xamarin.Forms нет кнопки по умолчанию: defaultButton ни на что не влияет.
		/// </summary>
		public static void Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton,
			EventHandler<DialogResult> onClose)
		{
			Show(text, caption, buttons, icon, onClose);
		}

		static Page TopPage()
		{
			Page page = Application.Current?.MainPage;
			return page?.Navigation.ModalStack.LastOrDefault() ?? page;
		}
	}
}
