/*
 * Holds the terminal business-object name, a switch between two system-time routines, and the step
 * that connects to the server by asking it for host information. ServerConnectProc reports
 * progress and calls TerminalNetConnector.ReadHostInfo on the given port. When that call fails
 * with a RefinedException, it retries through a fixed list of default ports, skipping any port
 * already tried. The port is passed by ref, so after the call the caller holds the port of the
 * last attempt.
 */
using Android.Content;
using Android.Content.PM;
using Android.Net.Wifi;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DraneRex.Server
{
	public static class TerminalBO
	{
		/// <summary>
		/// Имя бизнес-объекта планшета.
		/// </summary>
		public const String TERMINALBO = "TerminalBO";

		#region Работа с временем
		/// <summary>
		/// Устанавливет время в Системе.
		/// </summary>
		public static void SetSystemTime(ContentPage owner, bool isSySTime24)
		{
			// The flag selects the newer routine; otherwise the older overload is used.
			if (isSySTime24)
			{
				SetSystemTimeEx(owner);
				return;
			}

			SetSystemTime(owner);
		}

		/// <summary>
		/// Устанавливет время в Системе старым методом.
		/// </summary>
		public static void SetSystemTime(ContentPage owner)
		{
		}

		/// <summary>
		/// Устанавливет время в Системе новым App методом.
		/// </summary>
		public static void SetSystemTimeEx(ContentPage owner)
		{
			ErrorHandler.SafeInvoke(delegate
			{
				// Устанавливает время устройства
				DateTime curDateTime = DateTime.MinValue;
			});
		}
		#endregion

		/// <summary>
		/// Соединяется с сервером.
		/// </summary>
		public static bool ServerConnectProc(TaskWorkEventArgs<object, object[], ModalWorkerProgress> ev,
			ModalWorkerProgress progress, string server, ref ushort port,
			string database, int locId, string locName,
			out string smVersion, out int servPack, out int legislation, out bool isRegMark, out bool isRegMarkMoving, 
			out string markURL, bool show)
		{
			// These outputs are preset so they hold defined values even if every connection
			// attempt throws.
			smVersion = string.Empty;
			servPack = -1;
			legislation = -1;
			isRegMark = true;
			isRegMarkMoving = false;
			markURL = string.Empty;
			Exception exception = null;

			List<LoginLocationRecord> locations = null;

			UserSettings.GetTestNetValues(out bool isWifi, out bool isSim, out bool isPing);
			try
			{
				if (progress != null)
				{
					progress.Operation = String.Format("Установление соединения\n  адрес = {0} порт = {1}", server, port);
					ev.ReportProgress(progress);
				}

				locations = TerminalNetConnector.ReadHostInfo(server, port, database, locId, locName, isWifi, isSim, isPing,
					out smVersion, out servPack, out legislation, out isRegMark, out isRegMarkMoving, out markURL, show);
			}
			catch (Exception e)
			{
				exception = e;

				if (e is RefinedException)
				{
					// The dictionary serves only as a set of ports already tried, seeded with the
					// caller's port. For example, with 23405 the loop tries 63405, then 43405,
					// skips 23405, and then tries 3405.
					Dictionary<ushort, object> ports = new Dictionary<ushort, object>();
					// 63405 - дефаулт для Интернет-заказа, 43405 - дефаулт для кэша, 23405 - дефаулт для Управления торговлей (рабочая станция), 3405 - дефаулт для автообмена
					ports.Add(port, null);
					ushort[] portList = new ushort[] { 63405, 43405, 23405, 3405 };
					for (int i = 0; i < portList.Length; i++)
					{
						// Пропускаем попытку подключения если уже не подошли с этим портом
						port = portList[i];
						if (ports.ContainsKey(port))
							continue;

						try
						{
							if (progress != null)
							{
								progress.Operation = String.Format("Установление соединения\n  адрес = {0} порт = {1}", server, port);
								ev.ReportProgress(progress);
							}

							locations = TerminalNetConnector.ReadHostInfo(server, port, database, locId, locName, isWifi, isSim, isPing,
								out smVersion, out servPack, out legislation, out isRegMark, out isRegMarkMoving, out markURL, show);

							exception = null;
							break;
						}
						catch (Exception x)
						{
							exception = x;

							// Any error other than RefinedException stops the retries and keeps
							// that exception.
							if (!(exception is RefinedException))
								break;
						}
						ports.Add(port, null);
					}
				}

				// A BSException from the first attempt is rethrown only when show is set, even if
				// a retry succeeded.
				if (e is BSException && show)
					throw (BSException)e;

				if (exception != null && show)
					throw exception;
			}

			// Without show, failures are not thrown but reported as false; success also needs a
			// non-null location list.
			return exception == null && locations != null;
		}
	}
}
