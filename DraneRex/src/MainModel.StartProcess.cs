/*
 * Loads reference data from the server and decides which work process to open. Manufacturers and
 * card properties arrive in pages through TerminalNetConnector.ExecuteBO: a First call, then Next
 * calls until the server flags the last page, each page stored and counted on the shared progress
 * object. Process start-up is a chain of callbacks. A Start method goes through InitProcess, which
 * either builds the model at once or calls TryStartProcess. SelectProcess then walks _processes
 * using the shared _procIdx to look for stored data, and StartProcByType calls a Start method
 * again with checking off.
 */
using SQLite;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Server;
using DraneRex.DataBase;

namespace DraneRex
{
	partial class MainModel
	{
		/// <summary>
		/// Returns the count reported by GetCountManufacturersSRV; when it is zero or less, no page
		/// is requested and nothing is stored.
		/// </summary>
		public int GetManufacturersSRV<TArgument, TResult>(
			string typeBO,
			TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
			ModalWorkerProgress progress, 
			params object[] arguments)
		{
			int count = GetCountManufacturersSRV(typeBO, ev, progress, arguments);
			if (count > 0)
			{
				progress.Operation = "Чтение производителей товаров";
				progress.CurValue = 0;
				progress.MaxValue = count;
				ev.ReportProgress(progress);

				// получаем первый набор данных
				Type[] types = new Type[] { typeof(bool), typeof(Objects.SmtManufacturer[]) };
				// The first call carries the caller's arguments. Each reply is read as a last-page
				// flag in slot 0 and a page of manufacturers in slot 1.
				object[] outValues = TerminalNetConnector.ExecuteBO(typeBO, "ReadManufacturersFirst", types, arguments);
				if ((outValues != null) && (outValues.Length > 1) && (outValues[0] != null) && (outValues[1] != null))
				{
					SaveManufacturersToDB(ev, progress, outValues[1]);
				}
				else
				{
					// A missing or short reply, or a null in either slot, aborts the load with
					// BaseException.
					throw new BaseException("Ошибка получения производителей товаров с сервера");
				}

				// продолжаем получать данные, если это необходимо
				bool isLast = Convert.ToBoolean(outValues[0]);
				while (!isLast)
				{
					// Next calls pass an empty argument list, unlike the First call.
					outValues = TerminalNetConnector.ExecuteBO(typeBO, "ReadManufacturersNext", types, new object[] { });
					if ((outValues != null) && (outValues.Length > 1) && (outValues[0] != null) && (outValues[1] != null))
					{
						isLast = Convert.ToBoolean(outValues[0]);
						SaveManufacturersToDB(ev, progress, outValues[1]);
					}
					else
					{
						throw new BaseException("Ошибка получения производителей товаров с сервера");
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Stores one page, then advances CurValue by the page length, capped at MaxValue. With
		/// MaxValue 250 and three pages of 100, CurValue goes 100, 200, then 250 instead of 300.
		/// ev.Interrogate runs before each save.
		/// </summary>
		private void SaveManufacturersToDB<TArgument, TResult>(
			TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev, 
			ModalWorkerProgress progress,
			object arguments)
		{
			ev.Interrogate();
			Objects.SmtManufacturer[] manufacturers = arguments as Objects.SmtManufacturer[];
			SaveManufacturersBD(manufacturers);
			progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + manufacturers.Length);
			ev.ReportProgress(progress);
		}

		/// <summary>
		/// Reads the producer name for one article from STCardProducer in the local database,
		/// opening a connection for this call only. The article is inserted through SqlText.Format
		/// with the S placeholder, not by concatenation.
		/// </summary>
		public string GetManufacturer(string article)
		{
			string manufacturer = String.Empty;
			using (SQLiteConn conn = new SQLiteConn(DB.DBPath))
			{
				string sqlText = SqlText.Format("SELECT Name FROM STCardProducer where Article = {0:S};", new object[] { article });
				manufacturer = SafeString.AvoidNull(conn.ExecuteScalar<string>(sqlText));
			}
			return manufacturer;
		}

		/// <summary>
		/// Progress wrapper around the server count. It shows the operation with CurValue and
		/// MaxValue both 0, pauses 500 through ev.Sleep, asks the server, then shows CurValue 1 and
		/// pauses again before returning.
		/// </summary>
		private int GetCountPropertiesSRV<TArgument, TResult>(
			string typeBO,
			TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
			ModalWorkerProgress progress,
			params object[] arguments)
		{
			progress.Operation = "Чтение количества свойств карточек товаров";
			progress.CurValue = 0;
			progress.MaxValue = 0;
			ev.ReportProgress(progress);
			ev.Sleep(500);
			int count = GetCountPropertiesSRV(typeBO, arguments);
			progress.CurValue = 1;
			ev.ReportProgress(progress);
			ev.Sleep(500);
			return count;
		}

		/// <summary>
		/// Only outValues[0] is examined: null becomes BaseException, and any other value goes
		/// through Convert.ToInt32.
		/// </summary>
		private int GetCountPropertiesSRV(string typeBO, object[] inputValues)
		{
			int count = 0;
			Type[] types = new Type[] { typeof(int) };
			object[] outValues = TerminalNetConnector.ExecuteBO(typeBO, "GetCardPropertiesCount", types, inputValues);
			if (outValues[0] != null)
			{
				count = Convert.ToInt32(outValues[0]);
			}
			else
			{
				throw new BaseException("Ошибка получения количества свойств карточек товаров с сервера");
			}
			return count;
		}

		/// <summary>
		/// Same paged pattern as GetManufacturersSRV, using ReadCardPropertiesFirst and
		/// ReadCardPropertiesNext and storing SmtCardProperties pages through SavePropertiesToDB.
		/// </summary>
		public int GetPropertiesSRV<TArgument, TResult>(
			string typeBO,
			TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
			ModalWorkerProgress progress,
			params object[] arguments)
		{
			int count = GetCountPropertiesSRV(typeBO, ev, progress, arguments);
			if (count > 0)
			{
				// The count step left MaxValue 0 and CurValue 1; both are reset here so the pages
				// fill a bar sized to the real count.
				progress.Operation = "Чтение свойств карточек товаров";
				progress.CurValue = 0;
				progress.MaxValue = count;
				ev.ReportProgress(progress);

				// получаем первый набор данных
				Type[] types = new Type[] { typeof(bool), typeof(Objects.SmtCardProperties[]) };
				object[] outValues = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardPropertiesFirst", types, arguments);
				if ((outValues != null) && (outValues.Length > 1) && (outValues[0] != null) && (outValues[1] != null))
				{
					SavePropertiesToDB(ev, progress, outValues[1]);
				}
				else
				{
					throw new BaseException("Ошибка получения свойств карточек товаров с сервера");
				}

				// продолжаем получать данные, если это необходимо
				bool isLast = Convert.ToBoolean(outValues[0]);
				while (!isLast)
				{
					outValues = TerminalNetConnector.ExecuteBO(typeBO, "ReadCardPropertiesNext", types, new object[] { });
					if ((outValues != null) && (outValues.Length > 1) && (outValues[0] != null) && (outValues[1] != null))
					{
						isLast = Convert.ToBoolean(outValues[0]);
						SavePropertiesToDB(ev, progress, outValues[1]);
					}
					else
					{
						throw new BaseException("Ошибка получения свойств карточек товаров с сервера");
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Counterpart of SaveManufacturersToDB for property pages: save through SavePropertiesBD,
		/// then advance CurValue by the page length without passing MaxValue.
		/// </summary>
		private void SavePropertiesToDB<TArgument, TResult>(
			TaskWorkEventArgs<TArgument, TResult, ModalWorkerProgress> ev,
			ModalWorkerProgress progress,
			object arguments)
		{
			ev.Interrogate();
			Objects.SmtCardProperties[] cardProperties = arguments as Objects.SmtCardProperties[];
			SavePropertiesBD(cardProperties);
			progress.CurValue = Math.Min(progress.MaxValue, progress.CurValue + cardProperties.Length);
			ev.ReportProgress(progress);
		}

		/// <summary>
		/// Выбираем процесс без запуска
		/// </summary>
		public void SelectProcess(string procType, EventHandler<string> getCurProcCompletedHandler)
		{
			// _procIdx is shared with the recursive overload, which advances it. It stays on the
			// process where the scan stopped, so the Yes answer below deletes that process's data.
			_procIdx = 0;
			// The work delegate runs the recursive scan and keeps the tuple its callback delivers
			// in ev.Result. The completion delegate turns that tuple into the single string handed
			// to getCurProcCompletedHandler.
			ModalWorker.Run<object, Tuple<bool, bool, string, string>>
			(
                String.Empty, false,
				null,
				(sndr, ev) => {
					SelectProcess(procType, (sndr1, ev1) => {
						ev.Result = ev1;
						ev.Sleep(200);
					});
                },
				(sndr, ev) => {
				    if (ev.Error != null)
						ErrorHandler.Report(ev.Error);
					if (ev.Result != null)
                    {
                        // A non-empty Item3 is the issues text for a process that has stored data
                        // but problems loading it, and it is put to the user as a question.
                        if (!String.IsNullOrEmpty(ev.Result.Item3))
                        {
                            MessageBox.Show(ev.Result.Item3, "Внимание!",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) => {
                                    if (ev1 == DialogResult.Yes)
                                    {
										// удаляем в БД данные о текущем процессе
										_processes[_procIdx].DeleteOldData();
                                        // After deleting, selection restarts from _procIdx 0, so
                                        // other processes with stored data are found in later
                                        // rounds. No yields an empty string, which TryStartProcess
                                        // treats as nothing to start.
                                        SelectProcess(procType, getCurProcCompletedHandler);
                                    }
                                    else
										getCurProcCompletedHandler(this, String.Empty);
                                });
                        }
                        else
                        {
							// Item4 is the found process's short name, OTHER after non-matching
							// data was deleted, or the requested procType when the scan passed the
							// end.
							getCurProcCompletedHandler(this, ev.Result.Item4);
                        }
                    }
					else
						getCurProcCompletedHandler(this, String.Empty);
                });
		}

		/// <summary>
		/// Выбираем процесс без запуска
		/// </summary>
		public void SelectProcess(string procType, EventHandler<Tuple<bool, bool, string, string>> onSelect)
		{
			// цикл по процессам
			if (_procIdx >= _processes.Length)
			{
				// End of the scan with nothing found: procType is handed back unchanged, so a
				// requested type comes back as itself and an empty request comes back empty.
				onSelect(this, new Tuple<bool, bool, string, string>(false, false, String.Empty, procType));
				return;
			}
			// выбор с текущим типом процесса
			// выбор без учёта типа процесса
			//   1) процесс не задан - проверяем все процессы
			//   2) процесс задан - выбор будет в случае несоответствия указанному процессу
			bool bIgnoreProcType = true;
			// bIgnoreProcType is true when the current process is not the requested one. A
			// combined request matches either code: for ORCV_IWFR, ShortName IWFR gives false and
			// PCTR gives true. An empty procType gives false, so every process counts as matching.
			if (procType == "ORCV_IWFR")
				bIgnoreProcType = !String.IsNullOrEmpty(procType) && _processes[_procIdx].ShortName != "IWFR" && _processes[_procIdx].ShortName != "ORCV";
			else if (procType == "ORSH_IWTO")
				bIgnoreProcType = !String.IsNullOrEmpty(procType) && _processes[_procIdx].ShortName != "IWTO" && _processes[_procIdx].ShortName != "ORSH";
			else
				bIgnoreProcType = !String.IsNullOrEmpty(procType) && procType != _processes[_procIdx].ShortName;
			// проверяем процесс
			_processes[_procIdx].CheckProcess(bIgnoreProcType, (sndr, ev) =>
			{
				// ev carries the deleted, exists and issues values from CheckProcess. The branches
				// stop the scan in this priority: exists with issues, deleted, exists.
				if (ev != null)
				{
					bool bDeleted = ev.Item1;
					bool bExist = ev.Item2;
					string issues = ev.Item3;
					if (bExist && !String.IsNullOrEmpty(issues))
					{
						// процесс есть, но имеются проблемы с его загрузкой
						onSelect(this, new Tuple<bool, bool, string, string>(ev.Item1, ev.Item2, ev.Item3, _processes[_procIdx].ShortName));
					}
					else if (bDeleted)
					{
						// процесс не соответствует указанному типу и данные удалены из БД устройства
						onSelect(this, new Tuple<bool, bool, string, string>(ev.Item1, ev.Item2, ev.Item3, "OTHER"));
					}
					else if (bExist)
					{
						// процесс есть в БД устройства
						onSelect(this, new Tuple<bool, bool, string, string>(ev.Item1, ev.Item2, ev.Item3, _processes[_procIdx].ShortName));
					}
					else
					{
						// нет проблем, перебираем все процессы
						_procIdx++;
						// The index advances only on this branch, so after a stop it still points
						// at the process the caller may delete.
						SelectProcess(procType, onSelect);
					}
				}
				else
				{
					// A null result from CheckProcess ends the scan with all values empty.
					onSelect(this, new Tuple<bool, bool, string, string>(false, false, String.Empty, String.Empty));
				}
			});
		}

		/// <summary>
		/// Пытаемся запустить процесс с заданным кодом. Если процесс не задан, значит
		/// делаем всё для того, чтобы его запустить
		/// </summary>
		public void TryStartProcess(string procType, string barcode, EventHandler onSelect)
		{
			// ev is the string from SelectProcess: a short code, OTHER, the requested procType, or
			// empty.
			SelectProcess(procType, (sndr, ev) =>
			{
				if ((ev != null) && (ev.Length >= 1))
				{
					// Empty and OTHER start nothing. For example, procType ORCV_IWFR with no
					// stored data anywhere gives ev ORCV_IWFR, which equals procType and reaches
					// StartProcByType with isInit false.
					if (!String.IsNullOrEmpty(ev) && (ev != "OTHER"))
					{
						// процесс есть
						if (String.IsNullOrEmpty(procType))
                        {
                            // обработка команды не задана
                            string text = String.Empty;
							// подсчёт алкоголя
                            if (ev == "ALCC")
								text = "к подсчёту алкоголя";
							// уценка
							else if (ev == "DISC")
								text = "к уценке";
							// справка о товаре
							else if (ev == "GHLP")
								text = "к справке о товаре";
							// контроль зала
							else if (ev == "RALLEMEX")
								text = "к контролю зала";
							// инвентаризация
							else if (ev == "INVT")
								text = "к инвентаризации";
							// подсчёт КИЗ
							else if (ev == "MARK")
								text = "к подсчёту кодов КИЗ";
							// комплектация заказа
							else if (ev == "OCPI")
								text = "к комплектации заказа";
							// контроль остатков
							else if (ev == "OINV")
								text = "к контролю остатков";
							// заказ
							else if (ev == "ORDZ")
								text = "к заказу";
							// контроль цен
							else if (ev == "PCTR")
								text = "к контролю цен";
							// предзаказ от клиента
							else if (ev == "PORD")
								text = "к предзаказу от клиента";
							// комплектация требования
							else if (ev == "SWPI")
								text = "к комплектации требования";
							// подсчёт
							else if (ev == "WIWO")
								text = "к подсчёту";
							// приём перемещения или приём по заказу
							else if ((ev == "ORCV_IWFR") || (ev == "ORCV") || (ev == "IWFR"))
								text = "к приёму поставки";
							// отгрузка перемещения или отгрузка по заказу
							else if ((ev == "ORSH_IWTO") || (ev == "ORSH") || (ev == "IWTO"))
								text = "к отгрузке";
							// With no requested type, the found process is offered by name. A code
							// missing from the chain above leaves text empty and ends with
							// onSelect(null).
							if (!String.IsNullOrEmpty(text))
							{
								text = String.Format("Приступить {0}?", text);
								MessageBox.Show(text, "Внимание!",
									MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr2, ev2) => {
										if (ev2 == DialogResult.Yes)
										{
											// A start after the user's Yes passes isInit true; the
											// matching branches below pass false.
											StartProcByType(ev, barcode, true, onSelect);
										}
										else
										{
											onSelect?.Invoke(this, null);
										}
									});
							}
							else
								onSelect?.Invoke(this, null);
						}
						// заданная обработка совпадает с выбранной
						else if (procType == ev)
						{
							StartProcByType(ev, barcode, false, onSelect);
						}
						// для приёма и отгрузки поставки
						else if (procType == "ORCV_IWFR")
						{
							// Stored data of either ORCV or IWFR satisfies a combined receiving
							// request, and the found code is passed on; ORSH and IWTO are handled
							// the same way below.
							if ((ev == "ORCV") || (ev == "IWFR"))
								StartProcByType(ev, barcode, false, onSelect);
							else
								onSelect?.Invoke(this, null);
						}
						else if (procType == "ORSH_IWTO")
						{
							if ((ev == "ORSH") || (ev == "IWTO"))
								StartProcByType(ev, barcode, false, onSelect);
							else
								onSelect?.Invoke(this, null);
						}
						else
							onSelect?.Invoke(this, null);
					}
					else
						onSelect?.Invoke(this, null);
				}
				else
					onSelect?.Invoke(this, null);
			});
		}

		/// <summary>
		/// Запускаем процесс по типу
		/// </summary>
		private void StartProcByType(string procType, string barcode, bool isInit, EventHandler onSelect)
		{
			// подсчёт алкоголя
            if (procType == "ALCC")
                StartALCC(false, isInit, onSelect);
            // уценка
            else if (procType == "DISC")
                StartDISC(false, isInit, onSelect);
			// справка о товаре
            else if (procType == "GHLP")
                StartGHLP(false, isInit, onSelect);
            // контроль зала
            else if (procType == "RALLEMEX")
                StartRALLEMEX(false, isInit, onSelect);
            // инвентаризация
            else if (procType == "INVT")
                StartINVT(false, isInit, onSelect);
            // контроль КИЗ
            else if (procType == "MARK")
                StartMARK(false, isInit, onSelect);
            // комплектация заказа
            else if (procType == "OCPI")
                StartOCPI(false, isInit, onSelect);
            // контроль остатков
            else if (procType == "OINV")
                StartOINV(false, isInit, onSelect);
            // заказ
            else if (procType == "ORDZ")
                StartORDZ(false, isInit, onSelect);
            // контроль цен
            else if (procType == "PCTR")
                StartPCTR(false, isInit, onSelect);
            // предзаказ от клиента
            else if (procType == "PORD")
				StartPORD(false, isInit, onSelect);
            // комплектация требования
            else if (procType == "SWPI")
                StartSWPI(false, isInit, onSelect);
            // произвольный подсчёт
            else if (procType == "WIWO")
				StartWIWO(false, isInit, onSelect);
			// приём перемещения или приём по заказу
			else if ((procType == "ORCV_IWFR") || (procType == "ORCV") || (procType == "IWFR"))
				StartORCV_IWFR(false, isInit, barcode, onSelect);
			// отгрузка перемещения или отгрузка по заказу
			else if ((procType == "ORSH_IWTO") || (procType == "ORSH") || (procType == "IWTO"))
				StartORSH_IWTO(false, isInit, barcode, onSelect);
			else
				onSelect?.Invoke(this, null);
		}

        /// <summary>
        /// Shared by every Start method. With withCheck false, startProc builds the model, then
        /// onSelect and ModeDlg.EnableDisable run; isInit changes nothing on its own. With
        /// withCheck true, TryStartProcess finds any stored process and ends in StartProcByType,
        /// which calls a Start method with withCheck false, so the second pass builds the model
        /// instead of checking again. onSelect is invoked without a null test here, so a null
        /// handler throws NullReferenceException.
        /// </summary>
        private void InitProcess(
			string procName, string procType, bool withCheck, bool isInit,
			EventHandler startProc, EventHandler onSelect)
		{
			// если необходимо проверить данные или в БД устройства нет данных для процесса
			if (withCheck || isInit)
			{
				// если не проверяем данные, запускаем процесс
				if (!withCheck)
				{
					startProc(this, null);
					onSelect(this, null);
					ModeDlg.EnableDisable();
					return;
				}
				// проверяем есть ли в БД данные для процесса
				TryStartProcess(procType, String.Empty, (sndr2, ev2) =>
				{
					onSelect(sndr2, ev2);
					ModeDlg.EnableDisable();
				});
			}
			else
			{
				// Same three steps, in the same order, as the unchecked branch above.
				startProc(this, null);
				onSelect(this, null);
				ModeDlg.EnableDisable();
			}
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА ИНВЕНТАРИЗАЦИИ
		/// </summary>
		public void StartINVT(bool withCheck, bool isInit, EventHandler onSelect)
		{
			// Each Start method passes a display name, the code matched by SelectProcess, and a
			// lambda that builds its model from this model and ModeDlg. A check for INVT also
			// matches the INVTF entry, which shares that short name.
			InitProcess("Инвентаризация", "INVT", withCheck, isInit,
				(sndr2, ev2) =>
				{
					INVT.INVTModel obj = new INVT.INVTModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА ПРИЁМА ПОСТАВКИ
		/// </summary>
		public void StartORCV_IWFR(bool withCheck, bool isInit, string barcode, EventHandler onSelect)
		{
			// The combined code lets the check accept stored data of either receiving process.
			InitProcess("Приём поставки", "ORCV_IWFR", withCheck, isInit,
				(sndr2, ev2) =>
				{
					ORCV_IWFR.ORCV_IWFRModel obj = new ORCV_IWFR.ORCV_IWFRModel(this, this.ModeDlg);
					// A non-empty barcode opens the document through StartByNum; otherwise the
					// model starts normally.
					if (String.IsNullOrEmpty(barcode))
					{
						obj.Start();
					}
					else
                    {
                        obj.StartByNum(barcode);
                    }
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА ОТГРУЗКИ
		/// </summary>
		public void StartORSH_IWTO(bool withCheck, bool isInit, string barcode, EventHandler onSelect)
		{
			// Shipping counterpart of StartORCV_IWFR: ORSH_IWTO covers ORSH and IWTO, and a
			// barcode goes to StartByNum.
			InitProcess("Отгрузка", "ORSH_IWTO", withCheck, isInit,
				(sndr2, ev2) =>
				{
					ORSH_IWTO.ORSH_IWTOModel obj = new ORSH_IWTO.ORSH_IWTOModel(this, this.ModeDlg);
					if (String.IsNullOrEmpty(barcode))
					{
						obj.Start();
					}
					else
					{
						obj.StartByNum(barcode);
					}
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА  ПОДСЧЕТА АЛКОГОЛЯ
		/// </summary>
		public void StartALCC(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Подсчёт алкоголя", "ALCC", withCheck, isInit,
				(sndr2, ev2) =>
				{
					ALCC.ALCCModel obj = new ALCC.ALCCModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА  ПРОИЗВОЛЬНЫЙ ПОДСЧЕТ
		/// </summary>
		public void StartWIWO(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Произвольный подсчёт", "WIWO", withCheck, isInit,
                (sndr2, ev2) =>
                {
                    WIWO.WIWOModel obj = new WIWO.WIWOModel(this, this.ModeDlg);
                    obj.Start();
                }, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА КОНТРОЛЬ ЦЕН
		/// </summary>
		public void StartPCTR(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Контроль цен", "PCTR", withCheck, isInit,
				(sndr2, ev2) =>
				{
					PCTR.PCTRModel obj = new PCTR.PCTRModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА КОНТРОЛЬ КИЗ
		/// </summary>
		public void StartMARK(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Контроль КИЗ", "MARK", withCheck, isInit,
				(sndr2, ev2) =>
				{
					MARK.MARKModel obj = new MARK.MARKModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА ЗАКАЗ
		/// </summary>
		public void StartORDZ(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Заказ", "ORDZ", withCheck, isInit,
				(sndr2, ev2) =>
				{
					ORDZ.ORDZModel obj = new ORDZ.ORDZModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА СПРАВКА О ТОВАРЕ
		/// </summary>
		public void StartGHLP(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Справка о товаре", "GHLP", withCheck, isInit,
				(sndr2, ev2) =>
				{
					GHLP.GHLPModel obj = new GHLP.GHLPModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА УЦЕНКА
		/// </summary>
		public void StartDISC(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Уценка", "DISC", withCheck, isInit,
				(sndr2, ev2) =>
				{
					DISC.DISCModel obj = new DISC.DISCModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}
		
		/// <summary>
		/// СТАРТ ПРОЦЕССА КОНТРОЛЬ ОСТАТКОВ
		/// </summary>
		public void StartOINV(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Контроль остатков", "OINV", withCheck, isInit,
				(sndr2, ev2) =>
				{
					OINV.OINVModel obj = new OINV.OINVModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА КОМПЛЕКТАЦИЯ ЗАКАЗА
		/// </summary>
		public void StartOCPI(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Комплектация заказа", "OCPI", withCheck, isInit,
				(sndr2, ev2) =>
				{
					OCPI.OCPIModel obj = new OCPI.OCPIModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА КОМПЛЕКТАЦИЯ ТРЕБОВАНИЯ
		/// </summary>
		public void StartSWPI(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Комплектация требования", "SWPI", withCheck, isInit,
				(sndr2, ev2) =>
				{
					SWPI.SWPIModel obj = new SWPI.SWPIModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА КОНТРОЛЬ ЗАЛА
		/// </summary>
		public void StartRALLEMEX(bool withCheck, bool isInit, EventHandler onSelect)
		{
			InitProcess("Контроль зала", "RALLEMEX", withCheck, isInit,
				(sndr2, ev2) =>
				{
					RALLEMEX.RALLEMEXModel obj = new RALLEMEX.RALLEMEXModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}

		/// <summary>
		/// СТАРТ ПРОЦЕССА ПРЕДЗАКАЗ ОТ КЛИЕНТА
		/// </summary>
		public void StartPORD(bool withCheck, bool isInit, EventHandler onSelect)
		{
			// As with the other single-code starts, a check for PORD matches only the entry whose
			// ShortName is PORD.
			InitProcess("Предзаказ от клиента", "PORD", withCheck, isInit,
				(sndr2, ev2) =>
				{
					PORD.PORDModel obj = new PORD.PORDModel(this, this.ModeDlg);
					obj.Start();
				}, onSelect);
		}
	}
}
