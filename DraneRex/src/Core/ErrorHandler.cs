using System;
using System.Text;
using DraneRex.Dialogs;

namespace DraneRex.Core
{
	/// <summary>
	/// Обработка ошибок: журнал SmErrorLog в папке License.GetTempPath() и сообщение пользователю.
	/// </summary>
	public static class ErrorHandler
	{
		/// <summary>
		/// Записывает ошибку в журнал и показывает её; afterClose вызывается после закрытия сообщения.
		/// </summary>
		public static void Report(Exception exception, EventHandler<DialogResult> afterClose = null)
		{
			if (exception == null)
				return;
			LogException(exception);
			MessageBox.Show(GetMessage(exception), "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand, afterClose);
		}

		/// <summary>
		/// Записывает ошибку в журнал, ничего не показывая.
		/// </summary>
		public static void LogException(Exception exception)
		{
			if (exception == null)
				return;
			try
			{
				LogFile.Write(LogFile.FormatLogFileName(License.GetTempPath(), "SmErrorLog"), GetMessage(exception) + Environment.NewLine + exception);
			}
			catch (Exception)
			{
				// Журнал недоступен: ошибка уже не может быть записана.
			}
		}

		/// <summary>
		/// Выполняет действие; его ошибка показывается, а не выходит наружу.
		/// </summary>
		public static void SafeInvoke(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Report(e);
			}
		}

		/// <summary>
		/// Текст ошибки со всеми вложенными, без повторов.
		/// </summary>
		private static string GetMessage(Exception exception)
		{
			StringBuilder text = new StringBuilder();
			for (Exception e = exception; e != null; e = e.InnerException)
			{
				if (String.IsNullOrEmpty(e.Message) || text.ToString().Contains(e.Message))
					continue;
				if (text.Length > 0)
					text.Append('\n');
				text.Append(e.Message);
			}
			return text.ToString();
		}
	}
}
