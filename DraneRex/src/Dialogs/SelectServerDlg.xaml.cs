/*
 * Lets the user pick an application server address, one of the databases that server reports, and
 * a storage location within that database, then passes the filled RegisterUserData to the callback
 * given to the constructor. OnTest parses the entered address and probes it through ModalWorker,
 * first on the requested port and then on fallback ports. On success it saves the address list,
 * updates _userData and hands the records to FillDataFromServer, which groups them by database
 * name into _locationMap. OnStoreLoc reads _locationMap for the chosen database to open the
 * location list, so a location can only be picked after a successful test in the same dialog
 * session. OnOK validates the three fields and passes _userData on, while both back paths pass
 * null to signal cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Server;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;


namespace DraneRex.Dialogs
{
	/// <summary>
	/// Выбор сервера приложений.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectServerDlg: ContentPage
	{
		//// <summary>
		/// Сопоставления имен локальных (на сервере) БД списку локальных мест хранения
		/// </summary>
		Dictionary<string, List<LoginLocationRecord>> _locationMap;
		/// <summary>
		/// Значения полей формы. null - пользователь отменил операцию
		/// </summary>
		RegisterUserData _userData;
        /// <summary>
        /// Высота стека тела формы
        /// </summary>
        double _bodyStackHeight;
        /// <summary>
        /// Обработчик выбора сервера
        /// </summary>
        EventHandler<RegisterUserData> _onSelectHandler;
        /// <summary>
        /// Текущее место хранения
        /// </summary>
        Smt_Location _currentLocation;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="userData">Текущие значения настроек пользователя</param>
        /// <param name="onSelectHandler">Обработчик выбора сервера</param>
        public SelectServerDlg(RegisterUserData userData, EventHandler<RegisterUserData> onSelectHandler)
		{
			_userData = userData;
            _locationMap = new Dictionary<string, List<LoginLocationRecord>>();
			// InitializeComponent creates the XAML controls, so it has to run before SetTestResult
			// and FillData touch TestImage, lbTest and the input fields.
			InitializeComponent();
            SetTestResult(TestResult.None, userData.Port);
            this.SizeChanged += OnSizeChanged;
			_onSelectHandler = onSelectHandler;
			FillData();
            // The storage location picker starts disabled; OnDataBaseChange enables it once a
            // non-empty database name is present.
            StoreLoc.IsEnabled = false;
		}

        /// <summary>
        /// Обработчик кнопки "Тест"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTest(object sender, EventArgs e)
        {
            OnTest();
        }

        /// <summary>
        /// Установить значение результата проверки на сервер
        /// </summary>
        /// <param name="result"></param>
        /// <param name="port"></param>
        private void SetTestResult(TestResult result, ushort port)
        {
            // The port is only shown for the Good state; None, Error and Running ignore it, and
            // Running clears the image while the connection is in progress.
            switch(result)
            {
                case TestResult.None:
                    TestImage.Source = "Help1.png";
                    lbTest.Text = "Не тестировано";
                    break;
                case TestResult.Good:
                    TestImage.Source = "Valid1.png";
                    lbTest.Text=$"Успешно\n(порт: {port})";
                    break;
                case TestResult.Error:
                    TestImage.Source = "Error1.png";
                    lbTest.Text = "Ошибка";
                    break;
                case TestResult.Running:
                    TestImage.Source = null;
                    lbTest.Text = "Подключение...";
                    break;
            }
        }

        /// <summary>
        /// Проверка ip адресса. IP добавляется в список адрессов, который будет сохранен в настройках
        /// </summary>
        private void OnTest()
        {
            ushort port;

            // получение данных от интерфейса
            string ip = SafeString.AvoidNull(IPAdress.Text).Trim();
            if (string.IsNullOrEmpty(ip))
            {
                MessageBox.Show("Не задан IP адрес сервера", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string server = ip;
            // When the text equals the saved Host, the saved port is reused instead of parsing the
            // text or falling back to the default.
            bool changedServer = server != _userData.Host;
            if (changedServer)
            { 
                // если новый сервер - ищем основной порт, определенный пользователем
                int iPortDiv = server.IndexOf(':');
                if (iPortDiv >= 0)
                {
                    // порт был задан в строке IP
                    try
                    {
                        string vPort = server.Substring(iPortDiv + 1);
                        port = Convert.ToUInt16(vPort);
                    }
                    catch(Exception) // некорректное значение порта
                    {
                        port = 63405;
                    }
                    server = server.Substring(0, iPortDiv);
                }
                else
                {
                    port = 63405; // если порт не задан - берем дефолтный   
                }
            }
            else
            { 
                port = _userData.Port;
            }

            // serverData carries the initial port into the worker as its argument; the worker
            // rebuilds it for each port it probes.
            RegisterServerData serverData = new RegisterServerData(server, port);
            
            // The first delegate does the network work and the second handles its outcome. Both
            // capture port and server, and the first reassigns port while probing, so the outcome
            // handler shows and stores the port that was tried last.
            ModalWorker.Run<RegisterServerData, List<LoginLocationRecord>>("Подключение к серверу приложений", serverData, 
                (s, e) => {
                    // Получение локальных баз с включением дефолтного, если порт, определенный пользователем, неработающий

                    List<ushort> testPorts = new List<ushort>();
                    // Probe order starts with the requested port, then the fixed fallbacks,
                    // skipping duplicates: for a requested 43405 the list is 43405, 63405, 23405,
                    // 3405.
                    testPorts.Add(e.Argument.Port);
                    if (!testPorts.Contains(63405))
                    {
                        testPorts.Add(63405);
                    }
                    if (!testPorts.Contains(43405))
                    {
                        testPorts.Add(43405);
                    }
                    if (!testPorts.Contains(23405))
                    {
                        testPorts.Add(23405);
                    }
                    if (!testPorts.Contains(3405))
                    {
                        testPorts.Add(3405);
                    }
                    Exception lastError = null;
                    List<LoginLocationRecord> localLocations = null;
                    bool hasResult = false;
                    // Stops at the first port whose ReadHostInfo returns without a
                    // RefinedException. Only the first such exception is remembered, so a reported
                    // error comes from the earliest failing port. Other exception types are not
                    // caught here and end the probe immediately.
                    for (int i = 0; i < testPorts.Count; i++)
                    {
                        port = testPorts[i];
                        serverData = new RegisterServerData(server, port);
                        try
                        {
                            localLocations = TerminalNetConnector.ReadHostInfo(serverData.Host, serverData.Port, string.Empty, -2, string.Empty,
													IsTestWIFI.IsToggled, IsTestSIM.IsToggled, IsPing.IsToggled);
							hasResult = true;
                        }
                        catch(RefinedException ex)//  ошибка
                        {
                            if (lastError == null)
                            {
                                lastError = ex;
                            }
                        }
                        if(hasResult)
                        {
                            break;
                        }
                    }
                    if (hasResult)
                    {
                        e.Result = new List<LoginLocationRecord>(localLocations);
                    }
                    else
                    {
                        // If every port failed, the first RefinedException is rethrown so it
                        // reaches the completion delegate as an error.
                        if (lastError != null)
                        {
                            throw lastError;
                        }
                    }
                }, (s, e) => {
                try
                {
                    // A non-null Result means success. An error or cancellation is rethrown into
                    // the catch below, so both paths share the status handling; if none of the
                    // three holds, the status is left unchanged.
                    if (e.Result != null)
                    {
                        // проверка успешна - сервер доступен
                        SetTestResult(TestResult.Good, port);
                        // обновим адреса серверов и сохраним настройки
                        SaveIPAdress(ip);
                        // Switching to a different host clears the remembered database, so a
                        // database picked on the previous server is not carried over.
                        if (changedServer)
                        {
                            _userData.Host = server;
                            _userData.Database = string.Empty;
                        }
                        _userData.Port = port;
                        // на случай, если сервер был выбран при помощи IP сканера, и в строке ip адреса лежала строка ip:port
                        IPAdress.Text = server;
                        FillDataFromServer(e.Result);
                    }
                    else if (e.Error != null || e.Cancelled)
                        throw e.Error ?? new OperationCanceledException();
                }
                catch (Exception ex)
                {
                        // Cancellation resets the status to "not tested" without reporting; any
                        // other failure is passed to ErrorHandler.Report and marked as an error.
                        if (e.Cancelled)
                        {
                            SetTestResult(TestResult.None, port);
                        }
                        else
                        {
                            ErrorHandler.Report(ex);
                            SetTestResult(TestResult.Error, port);
                        }
                    }
                });
        }

		/// <summary>
        /// Установить список локальных БД
        /// </summary>
        /// <param name="items">Список локальных БД</param>
        private void SetDataBases(String[] items)
        {
            // FillDataFromServer passes null here to clear the variants before the new list is
            // set.
            lbDataBase.SetVariants(items, "Выбор базы данных");
        }

		/// <summary>
        /// Загрузка данных с сервера приложений
        /// </summary>
        /// <param name="localLocations">Результат загрузки с сервера приложений</param>
        private void FillDataFromServer(List<LoginLocationRecord> localLocations)
        {
            // Rebuilds _locationMap from scratch by grouping records on DatabaseName. For example,
            // records for A, A and B give A with two entries and B with one, and the keys become
            // the database variants. A null list leaves both the map and the variants empty.
            _locationMap.Clear();
            SetDataBases(null);
            if (localLocations != null)
            {
                for (int i = 0; i < localLocations.Count; i++)
                {
                    List<LoginLocationRecord> current;
                    if (!_locationMap.TryGetValue(localLocations[i].DatabaseName, out current))
                    {
                        current = new List<LoginLocationRecord>();
                        _locationMap[localLocations[i].DatabaseName] = current;
                    }
                    current.Add(localLocations[i]);
                }
                string[] items = new string[_locationMap.Count];
				int j = 0;
                foreach (var name in _locationMap.Keys)
                {
                    items[j] = name;
					j++;
                }
                
                SetDataBases(items);
                // The previously saved database name is put back into the field even if this
                // server does not list it; when exactly one database exists, it is selected
                // outright instead.
                lbDataBase.Text = SafeString.AvoidNull(_userData.Database);
                if (_locationMap.Count == 1)
                {
                    // всегда есть одна БД, выбираем без запроса,
                    // чтобы не запутать пользователя в случае корректной работы,
                    lbDataBase.Text = items[0];
                }
            }
        }

        // обработка при изменении размера окна
        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Sizes follow the shorter page side: on a 360×640 page the image column and image get
            // 60, the test button 90 and the OK button 180.
            TestImageWidth.Width = Math.Min(this.Width, this.Height) / 6;
            BtTestWidth.Width = Math.Min(this.Width, this.Height) / 4;
            TestImage.WidthRequest = Math.Min(this.Width, this.Height) / 6;
            btTest.WidthRequest = Math.Min(this.Width, this.Height) / 4;
            btOK.WidthRequest = Math.Min(this.Width, this.Height) / 2;
            // BodyStack размеры для использования в формуле BodyGrid
            if (_bodyStackHeight == 0 && BodyStack.Height > 0)
            {
                // The body stack height is captured once, at the first positive measurement, and
                // is later used as a floor for the grid height.
                _bodyStackHeight = BodyStack.Height;
            }
            // высота скраллящейся панели
            double scrollHeight = this.MainStack.Height - this.TopStack.Height - this.MainStack.Spacing * 4 - this.TopStack.Height;
            // The grid is never shorter than that captured body height, while the scroll view
            // takes the computed visible height, so content taller than the visible area scrolls.
            BodyGrid.HeightRequest = Math.Max(scrollHeight, _bodyStackHeight);
            BodyScroll.HeightRequest = scrollHeight;
        }

		/// <summary>
		/// Подтвердение выбора Центра управления
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOK(object sender, EventArgs e)
        {
			// сбором текстовых значений из полей формы
			string ip = SafeString.AvoidNull(IPAdress.Text).Trim();
            string dataBase = SafeString.AvoidNull(lbDataBase.Text).Trim();
            string mobOvner = SafeString.AvoidNull(StoreLoc.Text).Trim();
			// Fields are checked in order: address, database, location. The first empty one shows
			// a warning and returns, so nothing is written to _userData and the callback is not
			// called.
			if (string.IsNullOrEmpty(ip))
			{
				MessageBox.Show("Не задан сервер приложений", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (string.IsNullOrEmpty(dataBase))
			{
				MessageBox.Show("Не задана база данных", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (string.IsNullOrEmpty(mobOvner))
			{
				MessageBox.Show("Не задано место хранения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			_userData.Host = ip;
			_userData.Database = dataBase;
            // LocationId and LocName are only overwritten when a location was picked in this
            // dialog; otherwise the values already in _userData stay as they are.
            if (_currentLocation != null)
            {
                _userData.LocationId = _currentLocation.ID;
                _userData.LocName = _currentLocation.Name;
            }
            // The callback receives the edited settings before the three network test toggles are
            // saved to UserSettings.
            _onSelectHandler(null, _userData);
            // сохранение результатов тестирования сети
            UserSettings.SetTestNetValues(IsTestWIFI.IsToggled, IsTestSIM.IsToggled, IsPing.IsToggled);
        }

        /// <summary>
        /// Обработчик нажатия аппаратной физической кнопки Назад
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the platform's default back navigation. The null passed to the
            // callback signals cancellation, leaving the caller to close the dialog.
            _onSelectHandler(null, null);
            return true;
        }

        /// <summary>
        /// Установить варианты диалога выбора IP
        /// </summary>
        /// <param name="items">Варианты для выбора</param>
        private void SetIPAdresesVariants(string[] items)
        {
            IPAdress.SetVariants(items, "Выбор адреса сервера приложений");
        }


        /// <summary>
        /// Запись в форму значений настроек
        /// </summary>
        private void FillData()
        {
			string currentIp;
			// The saved address list fills the address variants, and the saved current address
			// becomes the initial text. The database, location name and network test toggles come
			// from _userData and UserSettings.
			string[] ipAdresess = UserSettings.GetIpAdresess(out currentIp);
            IPAdress.Text = SafeString.AvoidNull(currentIp);
            SetIPAdresesVariants(ipAdresess);
            lbDataBase.Text = _userData.Database;
			StoreLoc.Text = _userData.LocName;
			bool testWIFI;
			bool testSIM;
			bool ping;
			UserSettings.GetTestNetValues(out testWIFI, out testSIM, out ping);
			IsTestWIFI.IsToggled = testWIFI;
			IsTestSIM.IsToggled = testSIM;
			IsPing.IsToggled = ping;
        }

        /// <summary>
        /// Обновление списка успешно подключенных серверов приложений
        /// </summary>
        /// <param name="ip">Место подключения</param>
        private void SaveIPAdress(string ip)
        {
			// проверка изменений сервера
			string currentIp;
			string[] ipAdresess = UserSettings.GetIpAdresess(out currentIp);
			// Nothing is written when the address equals the saved current one. Otherwise the
			// address is appended to the list only if missing, and the list is stored with it as
			// the new current one. For example, list [a, b] with current a and new c becomes [a,
			// b, c] with current c.
			if (ip != currentIp)
			{
				// если был изменен сервер - обновляются параметры
				List<string> adesses = new List<string>(ipAdresess);
				if (!adesses.Contains(ip))
				{
					adesses.Add(ip);
					ipAdresess = adesses.ToArray();
					// обновление интерфейса
					SetIPAdresesVariants(ipAdresess);
				}
				// сохранение данных
				UserSettings.SetIpAdresses(ipAdresess, ip);
			}
        }

        private void OnDataBaseChange(object sender, EventArgs e)
        {
            string dBName = lbDataBase.Text;
            // Any database change drops the chosen location and clears its field. The location
            // picker is enabled only for a non-empty database name.
            SetCurrentLocation(null);
            StoreLoc.IsEnabled = !string.IsNullOrEmpty(dBName);
        }

        private void OnBack(object sender, EventArgs e)
        {
            // Sends the same cancellation signal as the hardware back button.
            _onSelectHandler(null, null);
        }

        private void OnStoreLoc(object sender, EventArgs e)
        {
            string dBName = lbDataBase.Text;
            if (string.IsNullOrEmpty(dBName))
            {
                MessageBox.Show("Не выбрана база данных!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            List<LoginLocationRecord> locations = null;
            // A database name missing from _locationMap, such as one restored from settings before
            // any successful test, opens nothing and shows no message.
            if (_locationMap.TryGetValue(dBName, out locations))
            {
                if (locations == null || locations.Count == 0)
                {
                    MessageBox.Show($"В базе данных \"{dBName}\" отсутствуют локальные места хранения", 
                        "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                SelectLocationsListDlg dlg = new SelectLocationsListDlg(locations,
                    (sndr1, location) => {
                        // The selection callback closes the location list and stores the chosen
                        // location through SetCurrentLocation, which keeps the field text in step
                        // with _currentLocation.
                        this.Navigation.PopModalAsync();
                        dlg = null;
                        SetCurrentLocation(location);
                });
                this.Navigation.PushModalAsync(dlg);
            }
        }


        private void SetCurrentLocation(Smt_Location location)
        {
            _currentLocation = location;
            // A null location clears both the stored location and the field text.
            StoreLoc.Text = _currentLocation == null ? string.Empty : _currentLocation.Name;
        }

    }
}
