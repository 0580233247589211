using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Dialogs;

#if __ANDROID__
using Android.Content;
using Android.Net.Wifi;
using Android.Content.PM;
using Android.App;
using Android.OS;
#endif

namespace DraneRex.Server
{
	/// <summary>
	/// Клиент взаимодействия с сервером приложений.
	/// </summary>
	internal class TerminalNetClient : IDisposable
	{
		private TcpClient _client;
		private NetworkStream _stream;
		private string _host;
		private ushort _port;
		private readonly PackageStreamAdapter _adapter;
		private string _deviceIDHex;
		private bool _disposed;

		public TerminalNetClient(string host, ushort port)
		{
			_host = host;
			_port = port;

			// Вычисляем идентификатор
			_deviceIDHex = License.GetMacAddr();

			// Сбрасываем захват сокета по таймауту
			_adapter = new PackageStreamAdapter(this);
		}

		/// <summary>
		/// Синхронизатор доступа
		/// </summary>
		private object LockObject
		{
			get { return _adapter; }
		}

		/// <summary>
		/// Закрытие сокета и освобождение ресурсов (не сбрасывает сокет, если связь уже нарушена).
		/// </summary>
		public void Close()
		{
			lock (LockObject)
			{
				try
				{
					if (IsOpen)
						_adapter.WritePakage(_stream, QueryPackage.SuccessEnd);
				}
				catch (Exception)
				{
				}
				CloseTcp();
			}
		}

		/// <summary>
		/// Сброс сокета и освобождение ресурсов.
		/// </summary>
		public void Abort()
		{
			lock (LockObject)
			{
				CloseTcp();
			}
		}

		/// <summary>
		/// Открыто ли соединение в данный момент.
		/// </summary>
		public bool IsOpen
		{
			get { return _client != null; }
		}

		/// <summary>
		/// Ннвозможно дальнейшее использование данного экземпляра.
		/// </summary>
		public bool IsDisposed
		{
			get {return _disposed; }
		}

		/// <summary>
		/// Производит закрытие и освобождение ресурсов без захвата синхронизатора.
		/// </summary>
		private void CloseTcp()
		{
			_disposed = true;
			if (IsOpen)
			{
				try
				{
					_client.Client.Close();
				}
				catch
				{
				}
				if (_stream != null)
				{
					DisposableObject.SafeDispose(ref _stream);
					_stream = null;
				}
				if (_client != null)
				{
					DisposableObject.SafeDispose(ref _client);
					_client = null;
				}
			}
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Соединяется с сервером.
		/// </summary>
		/// <param name="withTest">Замерять ли связь перед подключением.</param>
		public void Connect(bool withTest, bool isWifi, bool isSim, bool isPing)
		{
			lock (LockObject)
			{
				if (IsOpen)
					throw new InvalidOperationException("Повторный вызов Connect на открытом сокете");

				if (_disposed)
					throw new ObjectDisposedException("TerminalNetClient");

				try
				{
					if (isWifi)
						TerminalNetConnector.CheckNetWIFI();

					if (isSim)
						TerminalNetConnector.CheckNetSIM();

					if (isPing)
						PingIP(_host);

					if (withTest)
					{
						using (TcpClient testClient = new TcpClient())
						{
							testClient.NoDelay = true;
							testClient.LingerState = new LingerOption(false, 0);
							testClient.ReceiveTimeout = 10000;
							testClient.SendTimeout = 10000;
							System.IAsyncResult ar = testClient.BeginConnect(System.Net.IPAddress.Parse(_host), _port, null, null);
							ar.AsyncWaitHandle.WaitOne(3000, true);

							if (testClient.Connected)
								testClient.EndConnect(ar);
							else
							{
								testClient.Close();
								throw new RefinedException(String.Format(CultureInfo.InvariantCulture,
									"Ошибка открытия сокета. TCP порты сервера приложений на " +
									"компьютере «{0}» недоступны.\n " +
									"Убедитесь, что служба сервера приложений работает и порты не блокируются брандмауэром сервера.",
									_host));
							}
						}
					}

					_stream = null;
					_client = new TcpClient();
					_client.NoDelay = true;
					_client.LingerState = new LingerOption(false, 0);

					// Проверка содержимого address (Строка не содержит IPv4 или IPv6 или конвертируемый формат)
					System.Net.IPAddress.Parse(_host);

					_client.ReceiveTimeout = 10000;
					_client.SendTimeout = 10000;
					_client.Connect(System.Net.IPAddress.Parse(_host), _port);

					if (!_client.Client.Connected)
						throw new BaseException("Ошибка соединения с сервером");

					_stream = _client.GetStream();
				}
				catch (Exception e)
				{
					throw RefineException(e);
				}
			}
		}

		/// <summary>
		/// Запрос базы и места хранения для работы. Аналогично ReadLoginLocations 
		/// в плане того что необходимо вызывать для определения возможности подключения
		/// доступных баз данных. Используется при пустых аргументах database и locID.
		/// </summary>
		/// <param name="dataBase">Идентификатор базы</param>
		/// <param name="locId">Идентификатор места хранения</param>
		public bool RequestBaseLoc(string dataBase, int locId)
		{
			bool exceptionBase = false;

			lock (LockObject)
			{
				try
				{
					// Запрос базы и места хранения для работы

					// Начало операции
					QueryPackage package = new QueryPackage(TeminalCommand.RequestBaseLocationBegin, _deviceIDHex + '\t' + dataBase + '\t' + locId.ToString());
					_adapter.WritePakage(_stream, package);
					ResponsePackage response = _adapter.ReadPackage(_stream);

					int i = 0;
					while (response.Data == "-1")
					{
						// Проверка на бесконечность
						if (i > 17)
							throw new System.ApplicationException("Ошибка запроса команды RequestBaseLocationBegin (Запрос базы и места хранения для работы). Длительность ожидания результата более минуты!");

						if (i > 5)
							System.Threading.Thread.Sleep(5000);
						else
							System.Threading.Thread.Sleep(1000);

						package = new QueryPackage(TeminalCommand.RequestBaseLocationEnd, _deviceIDHex + '\t' + dataBase + '\t' + locId.ToString());
						_adapter.WritePakage(_stream, package);

						response = _adapter.ReadPackage(_stream);
						i++;
					}

					if (response.Data == "-2")
						throw new System.ApplicationException(String.Format("Ошибка соединения с БД. База данных \"{0}\" отсутствует или не активна на сервере приложений!", dataBase));

					if (response.Data == "-3")
						throw new System.ApplicationException(String.Format("В базе данных {0} отсутствует место хранения соединения с ид. {1}.", dataBase, locId));

					// response.Data - приходит на ReadLoginLocations
				}
				catch (Exception e)
				{
					if (e.Message.Contains(String.Format("Команда [{0}] не поддерживается данной версией Супермага", 18)) ||
						e.Message.Contains("Команда [RequestBaseLocationBegin] не поддерживается данной версией Супермага"))
						exceptionBase = true;
					else
						throw;
				}

				if (exceptionBase)
					ReadLoginLocations(dataBase);

				return true;
			}
		}


		/// <summary>
		/// Запрос локальных баз данных и мест хранения.
		/// </summary>
		/// <param name="dataBase">Идентификатор базы</param>
		public List<LoginLocationRecord> ReadLoginLocations(string dataBase)
		{
			lock (LockObject)
			{
				List<LoginLocationRecord> result = new List<LoginLocationRecord>();

				bool exceptionBase = false;
				try
				{
					// Начало операции
					QueryPackage package = new QueryPackage(TeminalCommand.GetLocationsAndBasesBegin, _deviceIDHex + '\t' + dataBase);
					_adapter.WritePakage(_stream, package);
					ResponsePackage response = _adapter.ReadPackage(_stream);

					int i = 0;
					while (response.Data == "-1")
					{
						// Проверка на бесконечность
						if (i > 17)
							throw new System.ApplicationException("Ошибка запроса команды GetLocationsAndBases (Запрос локальных баз данных и мест хранения). Длительность ожидания результата более минуты!");

						if (i > 5)
							System.Threading.Thread.Sleep(5000);
						else
							System.Threading.Thread.Sleep(1000);

						// Запрос состояния команды
						package = new QueryPackage(TeminalCommand.GetLocationsAndBasesEnd, _deviceIDHex + '\t' + dataBase);
						_adapter.WritePakage(_stream, package);

						response = _adapter.ReadPackage(_stream);
						i++;
					}

					// Обработка ответа
					if (response.Data == "-2")
					{
						if (!String.IsNullOrEmpty(dataBase))
							throw new System.ApplicationException(String.Format("Ошибка соединения с БД. База данных \"{0}\" отсутствует или не активна на сервере приложений!", dataBase));
						else
							throw new System.ApplicationException("Базы данных отсутствуют или неактивны на сервере приложений!");
					}

					// response.Data - приходит на RequestBaseLoc

					while (true)
					{
						_adapter.WritePakage(_stream, QueryPackage.QueryNext);

						response = _adapter.ReadPackage(_stream);
						if (String.IsNullOrEmpty(response.Data))
							break;

						result.Add(PackageProcessor.ParseLoginLocation(response.Data));
					}
				}
				catch (Exception e)
				{
					if (e.Message.Contains(String.Format("Команда [{0}] не поддерживается данной версией Супермага", 16)) ||
						e.Message.Contains("Команда [GetLocationsAndBasesBegin] не поддерживается данной версией Супермага"))
						exceptionBase = true;
					else
						throw;
				}

				if (exceptionBase)
					return ReadLoginLocationsOld(dataBase);

				return result;
			}
		}

		/// <summary>
		/// Устаревший метод заполнения 
		/// </summary>
		private List<LoginLocationRecord> ReadLoginLocationsOld(string dataBase)
		{
			List<LoginLocationRecord> result = new List<LoginLocationRecord>();

			// Начало операции
			QueryPackage package = new QueryPackage(TeminalCommand.GetLocationsAndBases, _deviceIDHex + '\t' + dataBase);
			_adapter.WritePakage(_stream, package);
			ResponsePackage response = _adapter.ReadPackage(_stream);

			while (true)
			{
				_adapter.WritePakage(_stream, QueryPackage.QueryNext);

				response = _adapter.ReadPackage(_stream);
				if (String.IsNullOrEmpty(response.Data))
					break;

				result.Add(PackageProcessor.ParseLoginLocation(response.Data));
			}

			return result;
		}

		public void GetSystemTime(string dataBase, out String smVersion, out int servPack, out int legislation, out bool isRegMark, out bool isRegMarkMoving, out string markURL)
		{
			lock (LockObject)
			{
				QueryPackage package = new QueryPackage(TeminalCommand.GetSystemTime, _deviceIDHex + '\t' + dataBase);
				_adapter.WritePakage(_stream, package);

				int utcHours;
				var result = PackageProcessor.ParseUTFTime(_adapter.ReadPackage(_stream).Data, out utcHours, out smVersion, out servPack, out legislation, out isRegMark, out isRegMarkMoving, out markURL);
				ServiceFunc.SetSystemTime(result, utcHours);
			}
		}

		/// <summary>
		/// Регистрация пользователя на сервере приложений.
		/// </summary>
		/// <param name="database">Имя базы данных, предоставляющей место хранения.</param>
		/// <param name="locId">Идентификатор места хранения.</param>
		/// <param name="login">Шифруемый AES по открытому ключу логин.</param>
		/// <param name="password">Шифруемый AES по открытому ключу пароль.</param>
		public void RegisterUser(string database, int locId, string login, string password, string version)
		{
			lock (LockObject)
			{
				if (String.IsNullOrEmpty(database))
					throw new ArgumentNullException("database");
				if (String.IsNullOrEmpty(login))
					throw new ArgumentNullException("login");
				if (String.IsNullOrEmpty(password))
					throw new ArgumentNullException("password");
				if (String.IsNullOrEmpty(password))
					throw new ArgumentNullException("version");

				String publicKey = GetPublicKey();
				try
				{
					using (CryptoCoder coder = new CryptoCoder())
					{
						String clientPassw = coder.EncryptString(password);
						String clientLogin = coder.EncryptString(login);
						String keyCrypto = coder.EncryptKeyRSA(publicKey);

						_adapter.WritePakage(_stream, PackageProcessor.CreatePackage(TeminalCommand.Register, _deviceIDHex, locId, database, clientLogin, clientPassw, keyCrypto, version));
					}
				}
				catch (Exception)
				{
					throw;
				}

				_adapter.ReadPackage(_stream);
			}
		}

		public object[] ExecuteBO(string businessObjectName, string methodName, Type[] outputParameters, params object[] arguments)
		{
			lock (LockObject)
			{
				_adapter.WritePakage(_stream, PackageProcessor.CreatePackageBO(businessObjectName, methodName, arguments));
				return ParameterSerializer.DeserializeRecord(_adapter.ReadPackage(_stream).Data, outputParameters);
			}
		}

		public object[] ExecuteLongBO(string businessObjectName, string methodName, Type[] outputParameters, params object[] arguments)
		{
			lock (LockObject)
			{
				// Отправка команды и получение первого результата выполнения
				_adapter.WritePakage(_stream, PackageProcessor.CreatePackageBOBegin(businessObjectName, methodName, arguments));
				ResponsePackage package = _adapter.ReadPackage(_stream);

				// Инициализируем типы
				Type[] inPars = new Type[outputParameters.Length + 1];
				Array.Copy(outputParameters, 0, inPars, 1, outputParameters.Length);
				inPars[0] = typeof(string);

				// Распаковываем с doneId - идентификатором команды
				object[] result = ParameterSerializer.DeserializeRecord(package.Data, inPars);
				string doneId = Convert.ToString(result[0]);

				// Если не вернулся код выполнения, возвращаем полученные данные
				if (String.IsNullOrEmpty(doneId))
				{
					object[] res = new object[result.Length - 1];
					Array.Copy(result, 1, res, 0, res.Length);
					return res;
				}
				else
				{
					// Распаковываем с дальнейшим проверочным результатом
					inPars[0] = typeof(bool);

					// Делаем запросы до получения результата
					do
					{
						_adapter.WritePakage(_stream, PackageProcessor.CreatePackageBOEnd(businessObjectName, methodName, doneId));
						result = ParameterSerializer.DeserializeRecord(_adapter.ReadPackage(_stream).Data, inPars);
					}
					while (!Convert.ToBoolean(result[0]));

					// Убираем проверочный результат и возвращаем полученный
					object[] res = new object[result.Length - 1];
					Array.Copy(result, 1, res, 0, res.Length);
					return res;
				}
			}
		}

		/// <summary>
		/// Запрос вниз-вверх на публичный ключ сервера.
		/// </summary>
		/// <returns>Шифрованный публичный ключ сервера.</returns>
		private String GetPublicKey()
		{
			_adapter.WritePakage(_stream, new QueryPackage(TeminalCommand.GetPublicKey, String.Empty));
			return _adapter.ReadPackage(_stream).Data;
		}

		/// <summary>
		/// Поддерживает соединение с сервером.
		/// </summary>
		private void Prolong()
		{
			// Отправляет запрос-пустышку сервера.
			if (IsDisposed)
				return;

			TaskWorker<object>.Run(TaskWorkerBase.NullContainer, null, new EventHandler<TaskWorkEventArgs<object>>(delegate(object sender, TaskWorkEventArgs<object> e)
			{
				lock (LockObject)
				{
					try
					{
						if (!IsDisposed)
							_adapter.WritePakage(_stream, null);
					}
					catch (Exception)
					{
					}
				}
			}), null);
		}

		/// <summary>
		/// Улучшает не понятную ошибку   
		/// </summary>
		private Exception RefineException(Exception sourceException)
		{
			if (sourceException == null)
				throw new ArgumentNullException("sourceException");

			if (sourceException is IOException && sourceException.InnerException is SocketException)
				return new RefinedException(String.Format(CultureInfo.InvariantCulture,
					"Ошибка открытия сокета. TCP порт {0} на компьютере «{1}» недоступен.\n" +
					"Убедитесь, что служба сервера приложений работает и данный порт не блокируется брандмауэром сервера.",
					_port, _host), sourceException);

			return sourceException;
		}

		/// <summary>
		/// Имя текущей сети WiFi.
		/// </summary>
		public static string GetCurrentSSID()
		{
			string ssid = "";
			Android.Net.Wifi.WifiManager wifiManager = (Android.Net.Wifi.WifiManager)Android.App.Application.Context.GetSystemService("wifi");
			int networkId = wifiManager.ConnectionInfo.NetworkId;
			foreach (Android.Net.Wifi.WifiConfiguration configuration in wifiManager.ConfiguredNetworks)
			{
				if (configuration.NetworkId == networkId)
				{
					ssid = configuration.Ssid;
					break;
				}
			}
			return ssid;
		}

		/// <summary>
		/// Проверка доступности адреса сервера приложений.
		/// </summary>
		public static void PingIP(string ipAddress)
		{
			Java.Lang.Process process = Java.Lang.Runtime.GetRuntime().Exec(new string[] { "ping", "-c", "1", ipAddress });
			int exitCode = process.WaitFor();
			process.Destroy();
			if (exitCode != 0)
				throw new System.ApplicationException(String.Format("Ошибка «пинга» по адресу сервера приложений. Компьютер «{0}» выключен или недоступен из данного места сети.", ipAddress));
		}

		/// <summary>
		/// Проверка состояния сервера приложений.
		/// </summary>
		public void CheckState()
		{
			lock (LockObject)
			{
				try
				{
					QueryPackage package = new QueryPackage(TeminalCommand.CheckState, _deviceIDHex);
					_adapter.WritePakage(_stream, package);
					_adapter.ReadPackage(_stream);
				}
				catch (Exception e)
				{
					if (!e.Message.Contains(String.Format("Команда [{0}] не поддерживается данной версией Супермага", 15)) &&
						!e.Message.Contains("Команда [CheckState] не поддерживается данной версией Супермага"))
						throw new System.ApplicationException("Ошибка проверки состояния сервера приложений. Сервер приложений недоступен.");
				}
			}
		}

		/// <summary>
		/// Адаптер пакетного доступа.
		/// </summary>
		private class PackageStreamAdapter
		{
			/// <summary>
			/// Версия протокола - 4 байда ASCII в начале сообщения.
			/// </summary>
			private static readonly string _Version = "ST01";

			/// <summary>
			/// Символ начала сообщения.
			/// </summary>
			private const byte _STX = 0x02;

			/// <summary>
			/// Символ конца сообщения.
			/// </summary>
			private const byte _ETX = 0x03;

			/// <summary>
			/// Поток защиты по таймауту.
			/// </summary>
			private Thread _timeoutGuard;
			private const int _ClientTimeout = 0x02BC;

			/// <summary>
			/// Реферер
			/// </summary>
			private TerminalNetClient _parent;

			/// <summary>
			/// Доступ к ресурсу обслуживается.
			/// </summary>
			private volatile bool _busy;

			/// <summary>
			/// В процессе ожидания завершения работы с ресурсом.
			/// </summary>
			private volatile bool _checkBusy;

			/// <summary>
			/// Время последней активности ресурса.
			/// </summary>
			private DateTime _lastActivity;

			/// <summary>
			/// Число запросов жизни.
			/// </summary>
			private int _prolongCount;

			/// <summary>
			/// Максимальное число запросов жизни.
			/// </summary>
			private static readonly int _MaxProlongCount = 10;

			/// <summary>
			/// Запрос жизни.
			/// </summary>
			private static QueryPackage _prolongPackage = null;

			/// <param name="parent">Родительский объект.</param>
			public PackageStreamAdapter(TerminalNetClient parent)
			{
				_lastActivity = DateTime.UtcNow;

				_parent = parent;
				_timeoutGuard = new Thread(TimeoutGuardDoWork);
				_timeoutGuard.Start();
			}

			/// <summary>
			/// Читает пакет.
			/// </summary>
			/// <remarks>Блокирует вызывающий поток до получения полного пакета.</remarks>
			/// <param name="stream">Поток.</param>
			/// <returns>Полученный пакет от сервера.</returns>
			public ResponsePackage ReadPackage(NetworkStream stream)
			{
				if (stream == null)
					throw new ArgumentNullException("stream");

				_lastActivity = DateTime.MaxValue;
				_prolongCount = 0;
				try
				{
					while (true)
						// Читаем до начала сообщения.
						if (ReadByte(stream) != _STX)
							continue;
						else
							break;

					byte[] version = new byte[4];
					version[0] = ReadByte(stream);
					version[1] = ReadByte(stream);
					version[2] = ReadByte(stream);
					version[3] = ReadByte(stream);

					if (Encoding.ASCII.GetString(version, 0, 4) != _Version)
						throw new BaseException("Работа с Сервером приложений Супермага данной версии не поддерживается");
					byte errorCode = ReadByte(stream);

					byte[] buf = new byte[1024];
					byte[] dataBytes = null;
					int size;
					int stopIndex;
					while (true)
					{
						size = stream.Read(buf, 0, buf.Length);
						if (size > 0)
						{
							stopIndex = Array.IndexOf(buf, _ETX, 0, size);
							if (stopIndex >= 0)
								break;
							dataBytes = AppendData(dataBytes, buf, size);
						}
						else
							throw new IOException("Соединение с сервером приложений закрыто");
					}
					string data = ConvertData(dataBytes, buf, stopIndex);
					if (errorCode != ResponsePackage.NoError)
						throw new ResponseException(errorCode, data);
					return new ResponsePackage(errorCode, data);
				}
				finally
				{
					_lastActivity = DateTime.UtcNow;
					ClearBusy();
				}
			}

			/// <summary>
			/// Пишет в поток пакет.
			/// </summary>
			/// <remarks>Блокирует вызывающий поток до записи полного пакета. При пустой ссылке
			/// на структуру пакета отправляет запрос жизни.</remarks>
			/// <param name="stream">Поток.</param>
			/// <param name="package">Структура пакета.</param>
			public void WritePakage(NetworkStream stream, QueryPackage package)
			{
				if (package == null)
				{
					if (_prolongPackage == null)
						_prolongPackage = new QueryPackage(TeminalCommand.Prolong, string.Empty);
					package = _prolongPackage;
					_prolongCount++;
				}
				else
					_prolongCount = 0;

				_lastActivity = DateTime.MaxValue;
				try
				{
					byte[] version = Encoding.ASCII.GetBytes(_Version);
					// BEFORE COMMAND
					SetBusy();
					stream.WriteByte(_STX);
					stream.Write(version, 0, version.Length);
					stream.WriteByte((byte)package.Command);
					ClearBusy();

					byte[] dataBytes = Encoding.UTF8.GetBytes(package.Data);
					WriteBlock(stream, dataBytes);

					// AFTER COMMAND
					SetBusy();
					stream.WriteByte(_ETX);
					stream.Flush();
				}
				finally
				{
					_lastActivity = DateTime.UtcNow;
					ClearBusy();
				}
			}

			/// <summary>
			/// Конвертирование в string
			/// </summary>
			private static string ConvertData(byte[] dataBytes, byte[] buf, int stopIndex)
			{
				string data;
				if (stopIndex > 0)
				{
					if (dataBytes == null)
						data = Encoding.UTF8.GetString(buf, 0, stopIndex);
					else
					{
						dataBytes = AppendData(dataBytes, buf, stopIndex);
						data = Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length);
					}
				}
				else if (dataBytes == null)
					data = string.Empty;
				else
					data = Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length);
				return data;
			}

			/// <summary>
			/// Добавляет в дату часть
			/// </summary>
			private static byte[] AppendData(byte[] dataBytes, byte[] buf, int size)
			{
				byte[] tmp;

				if (dataBytes == null)
				{
					tmp = new byte[size];
					Array.Copy(buf, 0, tmp, 0, size);
				}
				else
				{
					tmp = new byte[dataBytes.Length + size];
					dataBytes.CopyTo(tmp, 0);
					Array.Copy(buf, 0, tmp, dataBytes.Length, size);
				}

				return tmp;
			}

			#region Низкоуровневые функции
			/// <summary>
			/// Чтение байта с потока с установкой признака занятости.
			/// </summary>
			private byte ReadByte(NetworkStream stream)
			{
				SetBusy();
				int b;
				while (true)
				{
					b = stream.ReadByte();
					if (b >= 0)
						break;
					throw new IOException("Соединение с сервером приложений закрыто");
				}
				ClearBusy();
				return (byte)b;
			}

			/// <summary>
			/// Полная запись буфера в поток с установкой признака занятости.
			/// </summary>
			private void WriteBlock(NetworkStream stream, byte[] data)
			{
				int position = 0;
				const int _BlockSize = 102;
				while (position < data.Length)
				{
					int length = Math.Min(_BlockSize, data.Length - position);
					SetBusy();
					stream.Write(data, position, length);
					ClearBusy();
					position += length;
				}
			}
			#endregion

			#region Проверка неподвижности потока
			/// устанавливает признак выполнения транзакции с потоком
			private void SetBusy()
			{
				_busy = true;
			}

			private void ClearBusy()
			{
				_busy = false;
				_checkBusy = false;
			}

			private bool CheckBusy()
			{
				if (_checkBusy)
					return true;
				if (_busy)
				{
					_checkBusy = true;
				}
				return false;
			}
			#endregion

			/// <summary>
			/// Функция проверки сохранности потока.
			/// </summary>
			private void TimeoutGuardDoWork()
			{
				try
				{
					while (!_parent.IsDisposed)
					{
						if (CheckBusy())
						{
							_parent.Abort();
							ErrorHandler.LogException(new BaseException("Сервер приложений Супермага не отвечает"));
							break;
						}

						for (int i = 0; i < 100; i++)
						{
							Thread.Sleep(_ClientTimeout);
							DateTime now = DateTime.UtcNow;
							if (!_parent.IsOpen)
								break;
							if (now - _LifeTime > _lastActivity && _prolongCount >= _MaxProlongCount - 1)
							{
								_parent.Close();
								break;
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}

			private static readonly TimeSpan _LifeTime = new TimeSpan(0, 0, 30);
		}
	}
}
