/*
 * Sets up a MARK counting job: modal dialogs pick the data source, barcode and card data are
 * loaded from the server, a new row is written to the local STJobMARK SQLite table, and then the
 * model is started. NewJob may first ask whether to count by a document (when the server version
 * check passes), or it goes straight to the settings dialog. A chosen document leads to
 * MARKSelectDocDlg and the document-based CreateJobDB overload, while the settings dialog calls
 * back into OnSelectSettings. Each dialog field is set when its dialog is pushed and cleared when
 * it is popped, so a second push is skipped while one is open. The fields _jobBase and
 * _isOnlyNullRemain carry the chosen source between these steps.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

using System;
using Xamarin.Forms;

namespace DraneRex.MARK
{
	public class MARKModelCreate : PROCModelCreate
	{
		MARKModel _model;
		SmtCardMARKFilter _filter;
		MARKSettingsDlg _settingsDlg;
		MARKIsByDocDlg _isByDocDlg;
		MARKSelectDocDlg _selectDocDlg;
		Smt_MARK _jobDoc;

		Smt_MARKJob _procData;
		bool _isOnlyNullRemain;

		//Конструктор
		public MARKModelCreate(MARKModel model) :
			base(model)
		{
			_model = model;
			_procData = null;
			_isOnlyNullRemain = false;
			_settingsDlg = null;
		}

		public MARKModel MARKModel
		{
			get { return _model; }
		}

		/// <summary>
		/// Создает подсчёт КИЗ
		/// </summary>
		/// <param name="isByOld">Признак создания подсчета по прошлому</param>
		public void CreateMARK(Boolean isByOld)
		{
			// With isByOld the server load is skipped: the base is set to ByOldData and the job
			// record is created at once.
			if (isByOld == true)
			{
				_jobBase = SmJobBase.ByOldData;
				CreateJobDB();
			}
			else
			{
				NewJob();
			}
		}

		//Создаем новый работу
		public void NewJob()
		{
			bool isReturn = false;
			int docType = 0;
			// If the version check fails, NewJob(0) opens the settings dialog. If it passes while
			// the dialog is already open, the call does nothing.
			if (MainModel.IsValidZentemexVersion("1.42", 4))
			{
				if (_isByDocDlg == null)
				{
					// A null result or one shorter than two entries leaves docType at 0, so
					// NewJob(0) then opens the settings dialog. Otherwise the second entry is the
					// document type.
					_isByDocDlg = new MARKIsByDocDlg(MainModel, (o, settings) =>
					{
						if ((settings != null) && (settings.Length >= 2))
						{
							isReturn = settings[0] == 1;
							docType = settings[1];
						}

						GetParent().Navigation.PopModalAsync();
						// The field is cleared before NewJob(docType) so that a later NewJob can
						// show this dialog again.
						_isByDocDlg = null;
						NewJob(docType);
					});
					GetParent().Navigation.PushModalAsync(_isByDocDlg);
					return;
				}
			}
			else
			{
				NewJob(0);
			}
		}

		private void NewJob(int docType)
		{
			// A non-zero type means counting by a server document instead of by settings.
			if (docType != 0)
			{
				SelectDoc(docType);
				return;
			}
			if (_settingsDlg == null)
			{
				_settingsDlg = new MARKSettingsDlg(this);
				_model.ParentDlg.Navigation.PushModalAsync(_settingsDlg);
			}
		}

		private void SelectDoc(int docType)
		{
			SelectDocFromSRV(docType);
		}

		private void SelectDocFromSRV(int docType)
		{
			if (_selectDocDlg == null)
			{
				_selectDocDlg = new MARKSelectDocDlg(this, docType, (o, settings) =>
				{
					// A non-null document creates the job while the dialog stays on screen, and
					// CloseSelectDocDlg pops it later. A null result means cancel, which only pops
					// and clears the dialog.
					if (settings != null)
					{
						_jobDoc = settings;
						_filter = null;

						CreateJobDB(settings, this);
						return;
					}
					else
					{
						GetParent().Navigation.PopModalAsync();
						_selectDocDlg = null;
					}
				});
				GetParent().Navigation.PushModalAsync(_selectDocDlg);
			}
		}

		public void CloseSelectDocDlg()
		{
			if (_selectDocDlg != null)
			{
				GetParent().Navigation.PopModalAsync();
				_selectDocDlg = null;
			}
		}


		public void ReNewJob()
		{
			// Restarting is ignored while document selection is still open.
			if (_selectDocDlg != null)
				return;

			NewJob();
		}

		public void CloseSettingsDlg()
		{
			if (_settingsDlg != null)
			{
				_model.ParentDlg.Navigation.PopModalAsync();
				_settingsDlg = null;
			}
		}

		/// <summary>
		/// Метод события выбора в диалоге настроек
		/// </summary>
		/// <param name="jobBase">Признак-источник данных</param>
		/// <param name="isOnlyNullRemain">Признак загрузки данных только по нулевым остаткам</param>
		public void OnSelectSettings(SmJobBase jobBase, Boolean isOnlyNullRemain)
		{
			_jobBase = jobBase;
			_isOnlyNullRemain = isOnlyNullRemain;

			LoadData();
		}

		protected override void CreateNewJob(Int32[] ids)
		{
			// The filter holds the user's location, an empty string, the only-null-remain flag,
			// the job base as an integer, the ids and _pgID. ByOldData creates the job from local
			// data without a server request.
			_filter = new SmtCardMARKFilter(MainModel.UserData.LocationId, String.Empty,
				_isOnlyNullRemain, (Int32)_jobBase, ids, _pgID);

			if (_jobBase == SmJobBase.ByOldData)
			{
				CreateJobDB();
			}
			else
			{
				GetData(_filter, GetDataSRV_Completed);
			}

		}

		/// <summary>
		/// Both the given navigation and the model's parent dialog are popped first. When byOld is
		/// false, the old MARK data is deleted and CreateMARK(true) creates a ByOldData job. When
		/// it is true, CreateNewJob(null) with ByOldData creates the job record and ContinueMARK
		/// follows.
		/// </summary>
		public void CreateMARK(INavigation oldDlg, Boolean byOld)
		{
			if (oldDlg != null)
			{
				oldDlg.PopModalAsync();
			}
			_model.ParentDlg.Navigation.PopModalAsync();
			if (byOld == false)
			{
				_model.DeleteOldMARKData();
				CreateMARK(true);
			}
			else
			{
				_jobBase = SmJobBase.ByOldData;
				CreateNewJob(null);
				_model.ContinueMARK();
			}
		}

		protected override void CloseCurActiveDlg()
		{
			// The settings dialog is closed before the base class closes its own active dialog.
			CloseSettingsDlg();
			base.CloseCurActiveDlg();
		}

		protected override void GetDataSRV()
		{
			GetData(_filter, GetDataSRV_Completed);
		}

		public void GetData(SmtCardMARKFilter filter, EventHandler getDataCompletedHandler)
		{
			// Old MARK data is deleted before the connection attempt, so it is gone even if the
			// server is unreachable.
			_model.DeleteOldMARKData();

			String errorMessage = "Ошибка чтения данных подсчета с сервера приложений";
			 
			// Both flags are reset so that FinalGetDataSRV sees only this run's outcome.
			MainModel.IsDataReaded = false;
			MainModel.LastException = null;

			MainModel.TryConnectServer(true, (sndr, isconnected) =>
			{
				if (isconnected)
				{
				   
					try
					{
						ModalWorker.RunProgress<SmtCardMARKFilter, object[]>("Подсчёт кодов КИЗ", filter, (sndr6, evn) =>
						{
							var p = new ModalWorkerProgress("Чтение префикса весового штрихкода");
							MainModel.GetWeightBarCodeSRV(_model.BO, evn, p);

							// For job base 8 only the weight barcode prefix is read; both branches
							// return the same one-element result.
							if (filter.JobBase != 8)
							{
								MainModel.GetBarCodesSRV(_model.BO, evn, p, filter);
								MainModel.GetCardsSRV(_model.BO, evn, p, filter);

								evn.Result = new object[] { true };
							}
							else
							{
								evn.Result = new object[] { true };
							}

						}, (sndr12, evn) =>
						{
							MainModel.FinalGetDataSRV(sndr12, evn, getDataCompletedHandler, errorMessage);

						});
					}
					catch (Exception e)
					{
						ErrorHandler.Report(new Exception(errorMessage, e));
					}
				}
				else
				{
					// Without a connection the handler is called with null arguments and nothing
					// is downloaded.
					getDataCompletedHandler.Invoke(this, null);
				}
			});
		}

		protected void CreateJobDB(EventHandler<bool> createEvent)
		{
			_procData = new Smt_MARKJob();

			// создание записи о процессе
			SaveBaseData(_procData);


			// Non-old sources record the download time under the Invalid base. Old data only reads
			// the last download settings into locals.
			if (_jobBase != SmJobBase.ByOldData)
			{
				UserSettings.SetLastDownLoad(SmJobBase.Invalid, DateTime.Now, _pgID);
			}
			else
			{
				SmJobBase jobBase;
				DateTime dateDown;
				String iLocIDs;
				UserSettings.GetLastDownLoad(out jobBase, out dateDown, out iLocIDs);
			}

			MainModel.SaveToTerminalLog(3, _procData.InfoStr);

			using (SQLiteConn sqlite = new SQLiteConn(MainModel.DB.DBPath))
			{
				// получаем номер очередного задания
				String sJobID = SafeString.AvoidNull(sqlite.ExecuteScalar<String>("SELECT IFNULL(MAX(JobID),0) AS JobID FROM STJobMARK;"));

				_procData.JobID = Convert.ToInt32(sJobID) + 1;

				String LocName = SafeString.ToDotNetSqlStr(_procData.LocName);
				String User = SafeString.ToDotNetSqlStr(_procData.User);
				String SQL = SqlText.Format(@"INSERT INTO STJobMARK (JobID, GUID, LocID, LocName, DataBase, User, StartTime) values ({0:U},{1:S},{2:U},{3:S},{4:S},{5:S},{6:T});",
					_procData.JobID, _procData.GUID, _procData.LocID, LocName, _procData.DataBase, User, _procData.StartTime);
				sqlite.Execute(SQL);
			}

			// Dialogs are closed before the model starts with this creator.
			CloseCurActiveDlg();
			_model.Start(this);
		}

		protected override void CreateJobDB()
		{
			// A no-op callback is passed.
			CreateJobDB((sndr, result) =>
			{
			});
		}

		protected void CreateJobDB(Smt_MARK doc, MARKModelCreate createModel)
		{
			_procData = new Smt_MARKJob();
			// Document-based jobs are always stored with the Invalid base, together with the
			// document's fields. IsCreateBeforeUPD is written as 0 or 1.
			_jobBase = SmJobBase.Invalid;
			// создание записи о процессе
			SaveBaseData(_procData);

			//Сохраняем последний источник данных и локацию в настройках
			UserSettings.SetLastDownLoad(SmJobBase.Invalid, DateTime.Now, _pgID);

			using (SQLiteConn sqlite = new SQLiteConn(MainModel.DB.DBPath))
			{
				// получаем номер очередного задания
				String sJobID = SafeString.AvoidNull(sqlite.ExecuteScalar<String>("SELECT IFNULL(MAX(JobID),0) AS JobID FROM STJobMARK;"));

				_procData.JobID = Convert.ToInt32(sJobID) + 1;

				String LocName = SafeString.ToDotNetSqlStr(_procData.LocName);
				String User = SafeString.ToDotNetSqlStr(_procData.User);
				String LocToName = SafeString.ToDotNetSqlStr(_procData.LocToName);
				String ClientName = SafeString.ToDotNetSqlStr(doc.ClientName);
				String SQL = SqlText.Format(@"INSERT INTO STJobMARK (JobID, GUID, LocID, LocName, DataBase, User, StartTime,
					DocID, SupplID, DocState, DocCreatedAt, DocType, LocToID, 
					LocToName, ClientID, ClientName, IsCreateBeforeUI) values ({0:U},{1:S},{2:U},{3:S},{4:S},{5:S},{6:T}, 
					{7:S},{8:S},{9:U},{10:T},{11:S},{12:U},
					{13:S},{14:U},{15:S},{16:U});",
					_procData.JobID, _procData.GUID, _procData.LocID, LocName, _procData.DataBase, User, _procData.StartTime,
					doc.ID, doc.DocSupplID, doc.DocState, doc.CreatedAt, doc.DocType, doc.LocToID,
					LocToName, doc.ClientID, ClientName, Convert.ToInt32(doc.IsCreateBeforeUPD));
				sqlite.Execute(SQL);
			}
			
			// No dialog is closed here, so the document selection dialog stays open until
			// CloseSelectDocDlg.
			_model.Start(createModel);
		}
		protected void CreateJobDB(Smt_MARK doc)
		{
			// This overload uses the current instance as the creator.
			CreateJobDB(doc, this);
		}
	}
}
