/*
 * Connects the terminal to the application server and runs server-side document operations.
 * ConnectLoginServer runs a modal progress worker that connects, registers the session, can check
 * for a newer APK, and then loads rights, server time, database id, staff, printer settings and
 * measurement units, with several steps gated by the server version. Its result reaches the caller
 * as a (message, flag) tuple. TryConnectServer wraps this with a yes/no prompt and is used by
 * GetPrinters. The search, print and change-check methods run TerminalBO calls in ModalWorker.Run
 * and pass results to a callback, using the shared IsDataReaded and LastException members to
 * report failures.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Xamarin.Forms;
using SQLite;

using SQLitePCL;
using Xamarin.Essentials;
using DeviceInfo = Plugin.DeviceInfo.CrossDeviceInfo;

using DraneRex.Core;
using DraneRex.Server;
using DraneRex.Dialogs;
using DraneRex.Objects;
using static DraneRex.Droid.MainActivity;
using Android.Media;
using static DraneRex.Objects.PROCModel;
using AndroidX.Core.Content;
using static Java.Util.Jar.Attributes;
using Android.Content;
using DraneRex.Droid;
using static Android.Icu.Text.Transliterator;

namespace DraneRex
{
	public partial class MainModel 
	{
		/// <summary>	Connect login server. </summary>
		public void ConnectLoginServer(bool isAfterCheckVers, bool isCheckVersion,
			EventHandler<Tuple<string, bool>> connectCompletedHandler)
		{
			// errorMessage is reassigned before each stage, so on failure the completion lambda
			// starts from the message of the stage that was running and appends the exception text
			// to it.
			string errorMessage = "Ошибка соединения с сервером приложений.";
			// Starts true and becomes false only when a newer APK is found; false skips every
			// data-loading stage and makes the completion report (empty, true).
			bool isRefreshVers = true;
			try
			{
				// The first lambda does the work and reports progress; the second reads ev.Error
				// and ev.Result and always ends by calling connectCompletedHandler.
				ModalWorker.RunProgress<object, object[]>("Соединение с сервером приложений", null,
					(sndr, ev) =>
					{
						//Отображаем окно ожидания
						ModalWorkerProgress progress = new ModalWorkerProgress("Установление соединения");
						progress.MaxValue = 13;
						progress.CurValue = 0;
						ev.ReportProgress(progress);

						// With isAfterCheckVers true the connect, registration and update check
						// are skipped and the code goes straight to data loading, because
						// isRefreshVers is still true.
						if (!isAfterCheckVers)
						{
							// ServerConnectProc runs only when there is no connection yet; port is
							// passed by ref and written back to UserData.Port, so a port changed
							// by the server is kept.
							if (!IsConnected)
							{
								int servPack;
								string version;
								int legeslType;
								ushort port = UserData.Port;
								bool isRegMark;
								bool isRegMarkMoving;
								string markURL;
								TerminalBO.ServerConnectProc(ev, progress, UserData.Host, ref port,
									UserData.Database, UserData.LocationId, UserData.LocName, 
									out version, out servPack, out legeslType, out isRegMark, 
									out isRegMarkMoving, out markURL, true);
								// IsConnected is set only after ServerConnectProc returns; if it
								// throws, the flag stays false and the worker fails with the
								// connection message.
								IsConnected = true;

								UserData.SmVersion = version;
								UserData.ServPack = servPack;
								UserData.Port = port;
								UserData.Legislation = legeslType;
								UserData.IsRegMark = isRegMark;
								UserData.IsRegMarkMoving = isRegMarkMoving;
								UserData.MarkURL = markURL;
								// Marking is enabled only if the server reports it and the license
								// does not forbid the "MARK" procedure.
								MainActivity.Instance.IsMark = isRegMark && Lic.IsNotForbiddenProc("MARK");
								MainActivity.Instance.IsMarkMoving = isRegMarkMoving;

								progress.CurValue = 1;
								ev.ReportProgress(progress);
								ev.Sleep(500);
							}
							// регистрируемся на сервере
							progress.Operation = "Регистрация";
							errorMessage = "Ошибка регистрации на сервере приложений";
							ev.ReportProgress(progress);

							// Any open host is closed before reopening it with the current
							// credentials and the client version read from the executing assembly,
							// so registration also runs when already connected.
							TerminalNetConnector.CloseHost();
							int curServPack;
							string cur_version = ServiceFunc.GetVersion(Assembly.GetExecutingAssembly().GetName(), out curServPack);
							TerminalNetConnector.OpenHost(
								  UserData.Host, UserData.Port, UserData.Database, UserData.LocationId, UserData.Login, UserData.Password, cur_version);

							progress.CurValue = 2;
							ev.ReportProgress(progress);
							ev.Sleep(500);

							//проверяем обновление приложения
							if (isCheckVersion)
							{
								progress.Operation = "Запрос обновления с сервера приложений";
								errorMessage = ERR_REFRESH;
								ev.ReportProgress(progress);

								Version vers = new Version(0, 0, 0, 0);
								SmtFileLoadData apkData = null;

								Type[] outputTypes = { typeof(SmtFileLoadData), typeof(string) };
								object[] result =
									TerminalNetConnector.ExecuteBO("TerminalBO", "GetLastApkFileData", outputTypes);
								if ((result[0] != null) && (result[1] != null))
								{
									string serverCreationTime = result[1].ToString();
									apkData = result[0] as SmtFileLoadData;

									// Version(string) throws on text that is not a version, and
									// that ends the worker with ERR_REFRESH as the message.
									vers = apkData == null || string.IsNullOrEmpty(serverCreationTime)
										? new Version(0, 0, 0, 0)
										: new Version(serverCreationTime);
								}

								string localVersionTime = string.Empty;
								Version localAPK_filevers = GetLocalAPKFileVers(out localVersionTime);
								var currentVersion = new Version(cur_version);
								if (apkData != null && vers > currentVersion && vers > localAPK_filevers)
									isRefreshVers = false;

								if (!string.IsNullOrEmpty(localVersionTime))
									if (localAPK_filevers > currentVersion)
										isRefreshVers = false;

								progress.CurValue = 3;
								ev.ReportProgress(progress);
								ev.Sleep(500);
							}
						}
						if (isRefreshVers)
						{
							// Key and license files are exchanged only when IsValidZentemexVersion
							// accepts "1.49.1" with 3.
							if (IsValidZentemexVersion("1.49.1", 3))
							{
								SendKeyFileSRV(ev, progress);
								LoadLicFileSRV(ev, progress);
							}

							//Читаем права пользователя
							progress.Operation = "Чтение прав пользователя";
							errorMessage = "Ошибка чтения прав пользователя с сервера приложений";
							ev.ReportProgress(progress);

							var outputTypes_7 = new[] { typeof(bool[]) };
							object[] resultArr_7 = TerminalNetConnector.ExecuteBO("TerminalBO", "GetRigths", outputTypes_7);
							// The cast yields null if the reply is not a bool[]; whatever is
							// received is persisted by SaveStoredData before CheckUserDataChanged
							// runs.
							_rights = resultArr_7[0] as bool[];
							SaveStoredData();

							CheckUserDataChanged();

							progress.CurValue = 6;
							ev.ReportProgress(progress);
							ev.Sleep(500);

							//Читаем дату сервера
							progress.Operation = "Синхронизация";
							errorMessage = "Ошибка синхронизации";
							ev.ReportProgress(progress);

							var outputTypes_2 = new[] { typeof(string), typeof(int) };
							resultArr_7 = TerminalNetConnector.ExecuteBO("TerminalBO", "GetSystemTimeEx", outputTypes_2);
							// A missing time is only reported, and the connection continues; at
							// most other stages an exception ends the whole worker.
							if (resultArr_7 == null || resultArr_7.Length == 0 || resultArr_7[0] == null)
								ErrorHandler.Report(new Exception(errorMessage));
							else
							{
								// The text must match day.month.year with an hour that has no
								// leading zero, for example "01.02.2030 9:05:00"; any other format
								// throws and aborts the worker with the synchronisation message.
								// Zone defaults to 0 when the second value is absent.
								DateTime curDateTime = DateTime.ParseExact(resultArr_7[0].ToString(), "dd.MM.yyyy H:mm:ss", CultureInfo.InvariantCulture);
								int zone = 0;
								if (resultArr_7.Length > 1 && resultArr_7[1] != null)
									zone = Convert.ToInt32(resultArr_7[1]);
								ServiceFunc.SetSystemTime(curDateTime, zone);
							}

							progress.CurValue = 7;
							ev.ReportProgress(progress);
							ev.Sleep(500);

							//Читаем идентификатор базы данных
							progress.Operation = "Идентификация базы данных";
							errorMessage = "Ошибка идентификации базы данных";
							ev.ReportProgress(progress);

							var outputTypes_3 = new[] { typeof(string) };
							resultArr_7 = TerminalNetConnector.ExecuteBO("TerminalBO", "GetDataBaseGuid", outputTypes_3);
							// This result is not null-checked, so an empty reply ends the
							// connection with the database identification message.
							_userData.BdGUID = resultArr_7[0].ToString();

							progress.CurValue = 8;
							ev.ReportProgress(progress);
							ev.Sleep(500);

							//Читаем сотрудников
							progress.Operation = "Чтение списка пользователей";
							errorMessage = "Ошибка чтения списка пользователей";
							ev.ReportProgress(progress);

							// Staff lists are requested only when IsValidVersion accepts "1.32.1"
							// with 0; on an empty reply the previous Staffs value is kept.
							if (ServiceFunc.IsValidVersion("1.32.1", 0, UserData.SmVersion, UserData.ServPack))
							{
								var outputTypes_10 = new[] { typeof(SmtStaff[]) };
								resultArr_7 = TerminalNetConnector.ExecuteBO("TerminalBO", "GetStaff", outputTypes_10);
								if (resultArr_7 != null && resultArr_7.Length != 0 && resultArr_7[0] != null)
								{
									Staffs = resultArr_7[0] as SmtStaff[];
								}
							}

							progress.CurValue = 9;
							ev.ReportProgress(progress);
							ev.Sleep(500);

							//Читаем список должностей
							progress.Operation = "Чтение списка должностей";
							errorMessage = "Ошибка чтения списка должностей";
							ev.ReportProgress(progress);

							if (ServiceFunc.IsValidVersion("1.32.1", 0, UserData.SmVersion, UserData.ServPack))
							{
								var outputTypes_11 = new[] { typeof(SmtStaff[]) };
								resultArr_7 = TerminalNetConnector.ExecuteBO("TerminalBO", "GetOfficeStaff", outputTypes_11);
								if (resultArr_7 != null && resultArr_7.Length != 0 && resultArr_7[0] != null)
								{
									OfficeStaffs = resultArr_7[0] as SmtStaff[];
								}
							}

							progress.CurValue = 10;
							ev.ReportProgress(progress);
							ev.Sleep(500);

							//Читаем настройки печати
							progress.Operation = "Чтение настроек печати";
							errorMessage = "Ошибка чтения настроек печати";
							ev.ReportProgress(progress);

							// The checks run from newest to oldest. Newer servers supply both
							// document (type 1) and price-label (type 2) printers, middle versions
							// only the document printer name, and older ones get the "AnyPrinter"
							// placeholder.
							if (ServiceFunc.IsValidVersion("1.48", 0, UserData.SmVersion, UserData.ServPack))
							{
								DocTsdPrinter = GetPrinterData(UserData.LocationId, 1);
								PriceTsdPrinter = GetPrinterData(UserData.LocationId, 2);
							}
							else if (ServiceFunc.IsValidVersion("1.41", 2, UserData.SmVersion, UserData.ServPack))
							{
								var outputTypes_12 = new[] { typeof(string) };
								resultArr_7 = TerminalNetConnector.ExecuteBO("TerminalBO", "GetDocTSDPrinter", outputTypes_12);
								if (resultArr_7 != null && resultArr_7.Length != 0 && resultArr_7[0] != null)
								{
									DocTsdPrinter = new Smt_PrinterInfo() { Name = resultArr_7[0] as string, Comment = string.Empty };
								}
							}
							else
								DocTsdPrinter = new Smt_PrinterInfo() { Name = "AnyPrinter", Comment = string.Empty };

							progress.CurValue = 11;
							ev.ReportProgress(progress);
							ev.Sleep(500);
							// Measurement units are loaded only when IsValidVersion accepts
							// "1.51"; otherwise step 12 is never reported.
							if (ServiceFunc.IsValidVersion("1.51", 0, UserData.SmVersion, UserData.ServPack))
							{
								//Читаем единицы измерения
								progress.Operation = "Чтение единиц измерения";
								errorMessage = "Ошибка чтения единиц измерения";

								GetMeasurementsSRVBO();

								progress.CurValue = 12;
								ev.ReportProgress(progress);
								ev.Sleep(500);
							}
						}
						// A non-null Result marks success; the completion treats a null Result as
						// a failure of the last stage.
						ev.Result = new object[] { true };

					},
					(sndr, ev) =>
					{
						if (ev.Error != null)
						{
							// The inner exception text is appended only if errorMessage does not
							// already contain it, so the same text is not shown twice.
							if ((ev.Error.InnerException != null) && (!errorMessage.Contains(ev.Error.InnerException.Message)))
								errorMessage += "\n\r" + ev.Error.Message + "\n\r" + ev.Error.InnerException.Message;
							else
								errorMessage += "\n\r" + ev.Error.Message;

							// The tuple carries the message and an update-available flag; failures
							// always pass false.
							connectCompletedHandler(sndr, new Tuple<string, bool>(errorMessage, false));
						}
						else
						{
							if (!isRefreshVers)
							{
								// An available update is reported with an empty message, true and
								// a null sender, ahead of the Result check.
								connectCompletedHandler(null, new Tuple<string, bool>(string.Empty, true));
							}
							else if (ev.Result == null)
							{
								connectCompletedHandler(sndr, new Tuple<string, bool>(errorMessage, false));
							}
							else
								connectCompletedHandler(sndr, new Tuple<string, bool>(string.Empty, false));
						}
					});
			}
			catch (Exception ex)
			{
				// This catch reports only exceptions raised by the RunProgress call itself;
				// failures inside the work lambda go through ev.Error.
				ErrorHandler.Report(new Exception(errorMessage, ex));
			}
		}

		/// <summary>
		/// Clears IsDataReaded and LastException, makes sure there is a connection (prompting the
		/// user), then refreshes both printers. The handler gets null arguments on every path, so
		/// callers check LastException.
		/// </summary>
		public void GetPrinters(EventHandler printerProcCompletedHandler)
		{
			IsDataReaded = false;
			string errorMessage = "Ошибка запроса данных принтера";
			LastException = null;

			TryConnectServer(true, (sndr_1, isconnected) =>
			{
				if (isconnected)
				{
					try
					{
						ModalWorker.Run<string, object[]>("Запрос принтеров для печати документов и этикеток", null,
							(sndr, ev) =>
							{
								if (ServiceFunc.IsValidVersion("1.48", 0, UserData.SmVersion, UserData.ServPack))
								{
									DocTsdPrinter = GetPrinterData(UserData.LocationId, 1);
									PriceTsdPrinter = GetPrinterData(UserData.LocationId, 2);
								}
								// Set even when the server version is too old and nothing was
								// loaded; only an exception in the lambda leaves it false.
								IsDataReaded = true;
							},
							(sndr, ev) =>
							{
								try
								{
									// обработка результата обратного вызова
									if (!IsDataReaded)
										LastException = new Exception(errorMessage);
								}
								catch (Exception ex)
								{
									LastException = ex;
								}
								finally
								{
									// In the finally block, so the handler is called even if
									// recording the error fails.
									printerProcCompletedHandler(this, null);
								}
							});
					}
					catch (Exception ex)
					{
						ErrorHandler.Report(new Exception(errorMessage, ex));
					}
				}
				else
				{
					// Without a connection the handler is called with LastException still null.
					printerProcCompletedHandler(this, null);
				}
			});
		}

		/// <summary>
		/// Returns null when the server gives no printer name; a missing comment becomes an empty
		/// string, so a reply of {"P1", null} gives Name "P1" and Comment "".
		/// </summary>
		private Smt_PrinterInfo GetPrinterData(int locID, int printerType)
		{
			Smt_PrinterInfo printer = null;
			var outputTypes = new[] { typeof(string), typeof(string) };
			object[] resultArr = TerminalNetConnector.ExecuteBO("TerminalBO",
				"GetPrinterData", outputTypes, locID, printerType);
			string name = string.Empty;
			string comment = string.Empty;
			if (resultArr != null && resultArr.Length != 0 && resultArr[0] != null)
			{
				name = resultArr[0] as string;
			}

			if (resultArr != null && resultArr.Length > 1 && resultArr[1] != null)
			{
				comment = resultArr[1] as string;
			}

			if (!string.IsNullOrEmpty(name))
				printer = new Smt_PrinterInfo() { Name = name, Comment = comment };

			return printer;
		}

		/// <summary>	Try connect server. </summary>
		public void TryConnectServer(bool isShow, EventHandler<bool> connectCompletedHandler)
		{
			// Delegates with checkBC false, so the stored barcode answer is ignored and the
			// connection state decides the result.
			TryConnectServer(isShow, false, connectCompletedHandler);
		}


		public void TryConnectServer(bool isShow, bool checkBC, EventHandler<bool> connectCompletedHandler)
		{
			// Once the barcode question has been answered (1 or -1), that answer is returned as
			// the result without checking the connection: 1 gives true and -1 gives false.
			if (checkBC && _reqBarCodeFromSrv != 0)
			{
				connectCompletedHandler(this, _reqBarCodeFromSrv == 1 ? true : false);
				return;
			}

			if (!IsConnected)
			{
				if (isShow)
				{
					// After Yes, ConnectLoginServer runs without the update check, and success is
					// judged by IsConnected rather than by the returned tuple.
					MessageBox.Show("Нет соединения с сервером приложений. Попытаться установить соединение? ",
						"Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						(sndr_1, ev_1) =>
						{
							if (ev_1 == DialogResult.Yes)
							{
								ConnectLoginServer(false, false, (sndr, ev) =>
									{
										// On failure the handler is called only after the user
										// closes the error box.
										if (!IsConnected)
										{
											MessageBox.Show("Ошибка соединения с сервером приложений.", "Внимание!",
												MessageBoxButtons.OK, MessageBoxIcon.Hand,
												(sndr_2, ev_2) =>
												{
													connectCompletedHandler(this, IsConnected);
												});
										}
										else
										{
											connectCompletedHandler(this, IsConnected);
										}
									});
							}
							else
							{
								connectCompletedHandler(this, false);
							}
						});
				}
				else
				{
					connectCompletedHandler(this, false);
				}
			}
			else
			{
				connectCompletedHandler(this, true);
			}
		}

		/// <summary>
		/// _reqBarCodeFromSrv is tri-state: 0 means not yet asked, 1 means yes and -1 means no. The
		/// question is shown only while it is 0, and the handler always gets null data.
		/// </summary>
		public void ISBarCodeFromSrv(EventHandler<object[]> getArtCompletedHandler)
		{
			if (_reqBarCodeFromSrv == 0)
			{
				MessageBox.Show("Запрашивать данные неизвестных штрихкодов у сервера приложений?",
					"Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					(sndr1, ev1) =>
					{
						if (ev1 == DialogResult.Yes)
							_reqBarCodeFromSrv = 1;
						else
							_reqBarCodeFromSrv = -1;

						getArtCompletedHandler(this, null);
					});
			}
			else
				getArtCompletedHandler(this, null);
		}

		/// <summary>
		/// The search filter puts the location in the _iloc slot for "IW" documents and in the _cl
		/// slot otherwise; unused slots get -2, and only documents in the Store and Accepted states
		/// are searched.
		/// </summary>
		public void FindDocsSRV(string docIdpart, string doctype, string procType, EventHandler<string[]> findDocsHandler)
		{
			var docName = "документа";
			if (doctype == "IW")
				docName = "накладной на перемещение";
			if (doctype == "OR")
				docName = "заказа поставщика";

			string errorMessage = string.Format("Ошибка поиска {0} на сервере", docName);
			IsDataReaded = false;
			LastException = null;

			try
			{
				int _buGr = -2;
				int _cl = -2;
				int _iloc = -2;
				if (doctype == "IW") _iloc = UserData.LocationId;
				else _cl = UserData.LocationId;

				int[] state = new int[] { Convert.ToInt32(DraneRex.Core.DocState.Store), Convert.ToInt32(DocState.Accepted) };
				var data = new SmtDocFindFilter(docIdpart, _cl, _buGr, _iloc, doctype, state);
				object[] arguments = { data, procType};

				ModalWorker.Run<object[], object[]>(string.Format("Поиск {0} на сервере", docName), arguments,
					(sndr, ev) =>
					{
						var outputTypes = new[] { typeof(string[]), typeof(string) };

						object[] result =
							TerminalNetConnector.ExecuteBO("TerminalBO", 
							"FindDocs", outputTypes, arguments);
						// An empty reply throws, so the completion sees IsDataReaded false, sets
						// LastException and passes null to the handler.
						if (result != null && result.Count() > 0 && result[0] != null)
						{
							ev.Result = result;
							IsDataReaded = true;
						}
						else
						{
							throw new BaseException(string.Format("Ошибка поиска {0} на сервере", docName));
						}
					},
					(sndr, ev) =>
					{
						try
						{
							// обработка результата обратного вызова
							if (!IsDataReaded)
								LastException = new Exception(errorMessage);
						}
						catch (Exception ex)
						{
							LastException = ex;
						}
						finally
						{
							// gs stays null if the reply is missing or its first item is not a
							// string[].
							string[] gs = null;
							if (ev.Result != null && ev.Result.Count() > 0 && ev.Result[0] != null)
							{
								gs = ev.Result[0] as string[];
							}
							findDocsHandler(this, gs);
						}
					});
			}
			catch (Exception ex)
			{
				DraneRex.Core.ErrorHandler.Report(ex);
			}
		}

		public void FindDocsExSRV(string docIdpart, string doctype, string procType, EventHandler<SmtDocEx[]> findDocsHandler)
		{
			// Uses the default state set Store and Accepted.
			int[] state = new int[] { Convert.ToInt32(DraneRex.Core.DocState.Store), Convert.ToInt32(DocState.Accepted) };
			FindDocsExSRV(docIdpart, doctype, procType, state, findDocsHandler);
		}

		/// <summary>
		/// Same filter layout as FindDocsSRV, but with the caller's states, a long-running call and
		/// SmtDocEx results.
		/// </summary>
		public void FindDocsExSRV(string docIdpart, string doctype, string procType, int[] states, EventHandler<SmtDocEx[]> findDocsHandler)
		{
			var docName = "документа";
			if (doctype == "IW")
				docName = "накладной на перемещение";
			if (doctype == "OR")
				docName = "заказа поставщика";

			string errorMessage = string.Format("Ошибка поиска {0} на сервере", docName);
			IsDataReaded = false;
			LastException = null;

			try
			{
				int _buGr = -2;
				int _cl = -2;
				int _iloc = -2;
				if (doctype == "IW") _iloc = UserData.LocationId;
				else _cl = UserData.LocationId;

				var data = new SmtDocFindFilter(docIdpart, _cl, _buGr, _iloc, doctype, states);
				object[] arguments = { data, procType };

				ModalWorker.Run<object[], object[]>(string.Format("Поиск {0} на сервере", docName), arguments,
					(sndr, ev) =>
					{
						var outputTypes = new[] { typeof(SmtDocEx[]), typeof(string) };

						object[] result =
							TerminalNetConnector.ExecuteLongBO("TerminalBO",
							"FindDocsEx", outputTypes, arguments);
						SmtDocEx[] gs = null;
						// Unlike FindDocsSRV, an empty reply does not throw; IsDataReaded stays
						// false and the completion sets LastException.
						if (result != null && result.Count() > 0 && result[0] != null)
						{
							gs = result[0] as SmtDocEx[];
							if (gs.Length == 1 && string.IsNullOrEmpty(gs[0].DocType))
								gs = null;

							ev.Result = result;
							IsDataReaded = true;
						}
					},
					(sndr, ev) =>
					{
						try
						{
							// обработка результата обратного вызова
							if (!IsDataReaded)
								LastException = new Exception(errorMessage);
						}
						catch (Exception ex)
						{
							LastException = ex;
						}
						finally
						{
							SmtDocEx[] gs = null;
							if (ev.Result != null && ev.Result.Count() > 0 && ev.Result[0] != null)
							{
								gs = ev.Result[0] as SmtDocEx[];
								// ev.Result holds the raw reply, so the rule that a single entry
								// with an empty DocType means no documents is applied again here
								// before the handler sees it.
								if (gs.Length == 1 && string.IsNullOrEmpty(gs[0].DocType))
									gs = null;
							}
							findDocsHandler(this, gs);
						}
					});
			}
			catch (Exception ex)
			{
				DraneRex.Core.ErrorHandler.Report(ex);
			}
		}


		/// <summary>
		/// Sends the document type, id and location id as strings; the handler gets false only when
		/// the worker reported an error.
		/// </summary>
		public void PrintDocSRV(string docType, string docId, EventHandler<bool> printDocsHandler)
		{
			bool result = true;
			LastException = null;

			try
			{
				object[] arguments = { docType, docId, UserData.LocationId.ToString() };

				ModalWorker.Run<object[], object[]>("Печать документа", arguments,
					(sndr, ev) =>
					{
						var outputTypes = new[] { typeof(object) };
						// When IsValidZentemexVersion accepts "1.42" with 5, the long-running call
						// variant is used.
						if (IsValidZentemexVersion("1.42", 5))
							TerminalNetConnector.ExecuteLongBO("TerminalBO",
								"PrintDocument", outputTypes, arguments);
						else
							TerminalNetConnector.ExecuteBO("TerminalBO",
								"PrintDocument", outputTypes, arguments);
					},
					(sndr, ev) =>
					{
						try
						{
							// обработка результата обратного вызова
							if (ev.Error != null)
							{
								result = false;
								// The error is rethrown so the catch records it in LastException
								// and reports it, while the finally still calls the handler.
								throw ev.Error;
							}
						}
						catch (Exception ex)
						{
							LastException = ex;
							ErrorHandler.Report(ex);
						}
						finally
						{
							printDocsHandler(this, result);
						}
					});
			}
			catch (Exception ex)
			{
				DraneRex.Core.ErrorHandler.Report(ex);
			}
		}

		/// <summary>
		/// The handler gets true only when the server copy changed after loadTime and the user
		/// chooses to reread it.
		/// </summary>
		public void CheckDoc(string procType, string docId, string docType, DateTime loadTime, EventHandler<bool> checkDocsHandler)
		{
			CheckDocEx(procType, docId, docType, loadTime, (sndr, ev) =>
			{
				if (ev)
				{
					DraneRex.Dialogs.MessageBox.Show(string.Format("Документ {0} \"{1}\" был изменён на сервере приложений. Перечитать документ?",
						PROCModel.GetFullDocType(docType).ToLower(), docId), "Внимание!", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, (sndr1, ev1) => { checkDocsHandler(this, ev1 == DialogResult.Yes); });
				}
				else
					checkDocsHandler(this, false);
			});
		}

		private void CheckDocEx(string procType, string docId, string docType, DateTime loadTime, EventHandler<bool> checkDocsHandler)
		{
			// The check runs only when IsCheckInfo is set and IsValidZentemexVersion accepts
			// "1.49" with 4; otherwise the document counts as unchanged.
			if (MainActivity.Instance.IsCheckInfo && IsValidZentemexVersion("1.49", 4))
			{
				LastException = null;
				try
				{
					object[] arguments = { procType, docId, docType };
					ModalWorker.Run<object[], object[]>("Проверка изменений документа", arguments,
						(sndr, ev) =>
						{
							var outputTypes = new[] { typeof(DateTime) };

							object[] result = TerminalNetConnector.ExecuteBO("TerminalBO", 
								"GetLastDocChange", outputTypes, arguments);
							ev.Result = result;
						},
						(sndr, ev) =>
						{
							bool isNew = false;
							try
							{
								if (ev != null && ev.Error != null)
									throw ev.Error;

								// A server change time later than loadTime marks the document as
								// new; e.g. loaded at 10:00 and changed at 10:05 gives true.
								// Errors and empty replies give false.
								if (ev != null && ev.Result != null && ev.Result.Length != 0
									&& Convert.ToDateTime(ev.Result[0]) > loadTime)
									isNew = true;
							}
							catch (Exception ex)
							{
								LastException = ex;
								ErrorHandler.Report(ex);
							}
							finally
							{
								checkDocsHandler(this, isNew);
							}
						});
				}
				catch (Exception ex)
				{
					DraneRex.Core.ErrorHandler.Report(ex);
				}
			}
			else checkDocsHandler(this, false);
		}

		/// <summary>
		/// Registers a one-argument UPPER on this connection handle, replacing SQLite's built-in
		/// upper, which folds only ASCII; it has to be called on each connection that needs it.
		/// </summary>
		public void AddUpperFunction(SQLiteConn conn)
		{
			SQLitePCL.raw.sqlite3_create_function(conn.Handle, "UPPER", 1, null, SQLite_UpperEx);
		}

		void SQLite_UpperEx(sqlite3_context ctx, object user_data, sqlite3_value[] args)
		{
			var text = Convert.ToString(SQLitePCL.raw.sqlite3_value_text(args[0]).utf8_to_string());
			// Uses .NET ToUpper with the current culture, so non-Latin letters such as Cyrillic
			// are also upper-cased in queries.
			SQLitePCL.raw.sqlite3_result_text(ctx, text.ToUpper());
		}

		/// <summary>
		/// Wraps the count query with progress steps 0 and 1 and a 500 ms pause after each step,
		/// reusing the caller's progress object.
		/// </summary>
		private int GetCountImageSRV<TArgument, TResult>(string typeBO, TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, ModalWorkerProgress progress, params object[] arguments)
		{
			//Читаем количество файлов
			progress.Operation = "Чтение количества изображений товаров";
			progress.CurValue = 0;
			ev.ReportProgress(progress);
			ev.Sleep(500);

			int value = GetCountImageSRV(typeBO, arguments);

			progress.CurValue = 1;
			ev.ReportProgress(progress);
			ev.Sleep(500);
			return value;
		}

		private int GetCountImageSRV(string typeBO, object[] inputValues)
		{
			int count = 0;
			var outputTypes = new[] { typeof(int) };
			object[] resultArr = TerminalNetConnector.ExecuteBO(typeBO, "GetCardImageCount", outputTypes, inputValues);
			// A null count throws BaseException instead of returning 0, which ends the calling
			// worker.
			if (resultArr[0] != null)
				count = Convert.ToInt32(resultArr[0]);
			else
				throw new BaseException("Ошибка получения количества изображений товаров с сервера");

			return count;
		}
	}
}
