/*
 * Keeps one shared connection to the application server, behind a single lock, and runs
 * business-object commands over it. ReadHostInfo uses a short-lived client to read the available
 * databases and locations before login. OpenHost stores the server address and signs in through
 * Reconnect, and saves the credentials only after that succeeds. ExecuteBO and ExecuteLongBO then
 * reuse the stored client. On failure they reconnect with the saved credentials or retry up to
 * five more times, and report the final error through OutBOError. CloseHost clears the host, which
 * makes every later command throw until OpenHost is called again.
 */
using System;
using System.Collections.Generic;
using DraneRex.Core;
using DraneRex.Objects;
using System.Linq;
using Java.Net;
using System.Net.NetworkInformation;
using Xamarin.Essentials;

namespace DraneRex.Server
{
    /// <summary>
    ///     Общий связист с сервером приложений.
    /// </summary>
    public static class TerminalNetConnector
    {
        #region Variables

        /// <summary>
        /// Every public entry point takes this lock. The methods call each other while holding it,
        /// for example ExecuteBO calling itself or CheckStateServer. This works because a C# lock
        /// can be taken again by the thread that already holds it.
        /// </summary>
        private static object _lockObject = new object();
        /// <summary>
        /// The one client shared by all commands. ReadHostInfo and Reconnect replace it, so a
        /// caller must hold the lock while it uses it.
        /// </summary>
        private static TerminalNetClient _netClient;

        /// <summary>
        /// An empty or null host means the connection is closed. ExecuteBO, ExecuteLongBO and
        /// Reconnect all test it first.
        /// </summary>
        private static string _host;
        private static ushort _port;
        /// <summary>
        /// These are the last credentials that led to a successful sign-in. Reconnect reuses them
        /// when a command needs a new connection.
        /// </summary>
        private static string _database;
        private static int _locId;
        private static string _login;
        private static string _password;
        private static string _version;

        #endregion

        #region Functions

        /// <summary>
        /// Возвращает список локаций, доступных на сервере,
        /// пользователю с локацией, равной -1.
        /// Впоследствии пользователь должен выбрать локацию, открыть соединение с ней и
        /// перелогиниться с выбранной локацией.
        /// </summary>
        /// <param name="host">Адрес сервера.</param>
        /// <param name="port">Порт сервера.</param>
        /// <param name="dataBase">Имя бвзы данных.</param>
        /// <param name="locId">Код места хранения.</param>
        /// <param name="locName">Название места хранения.</param>
        /// <returns>Доступные локации пользователя.</returns>
        public static List<LoginLocationRecord> ReadHostInfo(string host, ushort port,
            string dataBase, int locId, string locName, bool isTestWiFi, bool isTestSim, bool isPing)
        {
            string smVersion;
            int servPack;
            int legislation;
            bool isRegMark;
            bool isRegMarkMoving;
            string markURL;
            // Delegates to the full overload with outExeption set to true, so connection and
            // database errors reach the caller. The server details returned through the out
            // parameters are dropped.
            return ReadHostInfo(host, port, dataBase, locId, locName, isTestWiFi, isTestSim, isPing, 
                out smVersion, out servPack, out legislation, out isRegMark, out isRegMarkMoving, out markURL, true);
        }



        public static List<LoginLocationRecord> ReadHostInfo(string host, ushort port,
            string dataBase, int locId, string locName, bool isTestWiFi, bool isTestSim, bool isPing,
            out string smVersion, out int servPack, out int legislation, 
            out bool isRegMark, out bool isRegMarkMoving, out string markURL, bool outExeption)
        {
            // Holding the lock here keeps command calls from using _netClient while it is swapped
            // for the temporary client below.
            lock (_lockObject)
            {
                //Вместо многоразового open/execute/close
                if (_netClient != null)
                {
                    // Any open command connection is closed first. After this method the stored
                    // client is disposed, so the next command has to reconnect.
                    _netClient.Close();
                    _netClient.Dispose();
                    _netClient = null;
                }                

                List<LoginLocationRecord> list = null;
                // These defaults are what the caller gets when no list was read. For example,
                // servPack and legislation stay -1 and isRegMark stays true.
                smVersion = string.Empty;
                servPack = -1;
                legislation = -1;
                isRegMark    = true;
                isRegMarkMoving = false;
                markURL = string.Empty;

                // The temporary client uses the host and port passed in, not the stored _host and
                // _port. So the server can be queried before OpenHost is called.
                _netClient = new TerminalNetClient(host, port);
                try
                {
                    // The first argument is true here, while Reconnect passes false. The three
                    // test flags come straight from the caller instead of from UserSettings.
                    _netClient.Connect(true, isTestWiFi, isTestSim, isPing);


                    // Refreshes the server state on the new client. The lock is already held, so
                    // CheckStateServer can take it again without blocking.
                    CheckStateServer();

                    try
                    {
                        // A known database, a location name and any locId other than -2 skip the
                        // server listing. In that case the single chosen location is checked on
                        // the server and returned. For example, ("db", 5, "Store") gives a
                        // one-item list, while locId -2 always asks for the full list.
                        if (!string.IsNullOrEmpty(dataBase) && !string.IsNullOrEmpty(locName) && locId != -2)
                        {
                            _netClient.RequestBaseLoc(dataBase, locId);
                            list = new List<LoginLocationRecord>();
                            list.Add(new LoginLocationRecord(dataBase, locId, locName));
                        }
                        else
                        {
                            // With an empty dataBase name the server is asked for locations
                            // without naming a database. The catch below then reports that there
                            // are no active databases.
                            list = _netClient.ReadLoginLocations(dataBase);
                        }
                    }
                    catch (Exception error)
                    {
                        // ApplicationException passes through unchanged. Any other failure is
                        // replaced by an ApplicationException whose message depends on whether a
                        // database name was given.
                        if (error is ApplicationException) throw;

                        if (string.IsNullOrEmpty(dataBase))
                            throw new ApplicationException(
                                string.Format("На сервере приложений отсутствуют активные базы данных."));
                        else
                            throw new ApplicationException(
                                string.Format("Ошибка обращения к базе данных «{0}» сервера приложений.",
                                    dataBase));
                    }
                }
                catch (Exception)
                {
                    // When outExeption is false, every error is swallowed. The method then returns
                    // null and the out parameters keep their defaults.
                    if (outExeption) throw;
                }
                finally
                {
                    // Server details are read only when a list was obtained. This uses the same
                    // temporary client before it is disposed on the next line.
                    if (list != null)
                        _netClient.GetSystemTime(dataBase, out smVersion, out servPack, out legislation, out isRegMark, out isRegMarkMoving, out markURL);

                    DisposableObject.SafeDispose(ref _netClient);
                }

                return list;
            }
        }

        /// <summary>
        /// Открыть соединение с сервером приложений.
        /// </summary>
        /// <param name="host">Адрес сервера.</param>
        /// <param name="port">Порт сервера.</param>
        /// <param name="dataBase">Имя бвзы данных.</param>
        /// <param name="locId">Код места хранения.</param>
        /// <param name="login">Имя пользователя.</param>
        /// <param name="password">Пароль пользователя.</param>
        /// <param name="version">Версия мобильного приложения.</param>
        public static void OpenHost(string host, ushort port, string database, int locId, string login, string password, string version)
        {
            lock (_lockObject)
            {
                // Checked before anything is stored. An empty argument leaves the previous
                // connection settings untouched.
                if (string.IsNullOrEmpty(database)) throw new ArgumentNullException("database");
                if (string.IsNullOrEmpty(login)) throw new ArgumentNullException("login");
                if (string.IsNullOrEmpty(password)) throw new ArgumentNullException("password");

                // Host and port must be stored before Reconnect, because Reconnect reads them from
                // the fields rather than from its parameters.
                _host = host;
                _port = port;

                Reconnect(database, locId, login, password, version);

                // Credentials are saved only after Reconnect succeeds. A failed sign-in keeps the
                // old ones, but host and port already point to the new server.
                _database = database;
                _locId = locId;
                _login = login;
                _password = password;
                _version = version;
            }
        }

        /// <summary>
        /// Закрыть соединение с сервером приложений.
        /// </summary>
        public static void CloseHost()
        {
            lock (_lockObject)
            {
                // Clearing the host is enough to block further commands. The client object itself
                // is not closed here.
                _host = null;
            }
        }

        /// <summary>
        /// Выполнить команду в бизнес-объекте.
        /// </summary>
        /// <param name="businessObjectName">Имя бизнес-объекта.</param>
        /// <param name="methodName">Имя команды.</param>
        /// <param name="outputParameters">Значения возвращаемых параметров.</param>
        /// <param name="arguments">Значения входных параметров.</param>
        /// <returns>
        /// Значения входных параметров (там могли измениться).
        /// В случае процедуры или отсутствия входных параметров,
        /// равен null или массиву объектов нулевой длины.
        /// </returns>
        public static object[] ExecuteBO(string businessObjectName, string methodName, Type[] outputParameters, params object[] arguments)
        {
            // Defaults to playing the error sound and starts the retry count at 0.
            return ExecuteBO(businessObjectName, methodName, true, outputParameters, arguments);
        }

        /// <summary>
        /// countCall counts how many retries are already in progress. Callers should enter through
        /// an overload that starts at 0, because the handling in the catch block below changes when
        /// countCall is above 0.
        /// </summary>
        public static object[] ExecuteBO(string businessObjectName, string methodName, bool isSound, int countCall, Type[] outputParameters, params object[] arguments)
        {
            lock (_lockObject)
            {
                if (string.IsNullOrEmpty(_host))
                {
                    throw new InvalidOperationException("Соединение с Сервером приложений Супермага не открыто");
                }

                // A missing or closed client is rebuilt with the stored credentials and the
                // command is sent once. Errors from this path go straight to the caller, with no
                // retry or sound.
                if (_netClient == null || !_netClient.IsOpen)
                {
                    Reconnect(_database, _locId, _login, _password, _version);
                    return _netClient.ExecuteBO(businessObjectName, methodName, outputParameters, arguments);
                }
                try
                {
                    return _netClient.ExecuteBO(businessObjectName, methodName, outputParameters, arguments);
                }
                catch (Exception firstError)
                {
                    ErrorHandler.LogException(new BaseException(firstError, "Ошибка связи"));
                    try
                    {
                        var error = firstError as ResponseException;
                        // Error code 1 from the server goes straight to a single reconnect and
                        // repeat, without using the retry counter.
                        if (error != null && error.ErrorCode == 1)
                        {
                            return RepeatBOwthReconnect(businessObjectName, methodName, isSound, firstError, outputParameters, arguments);
                        }
                        else
                        {
                            // Other errors repeat the call with countCall increased by one. The
                            // first call is at 0 and retries run from 1 to 5, so there are up to
                            // six attempts before OutBOError throws.
                            if (countCall < 5)
                            {
                                ErrorHandler.LogException(new BaseException(string.Format("Повтор вызова бизнесс-объекта {0}.{1}.", businessObjectName, methodName)));
                                return ExecuteBO(businessObjectName, methodName, isSound, countCall + 1, outputParameters, arguments);
                            }
                            else
                            {
                                // OutBOError always throws. It does so inside this try, so the
                                // catch below handles its exception too.
                                OutBOError(firstError, isSound);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // At any retry level the exception goes up to the caller one level above.
                        // Only the outermost call, at countCall 0, gets to the fallback below. For
                        // example, a failure at level 5 passes back through levels 4 to 1 and is
                        // handled once at level 0.
                        if (countCall > 0) throw;
                        // A message about a missing user table or view, or one containing
                        // SUPERMAG, makes the outermost call return null instead of throwing. The
                        // first check ignores letter case; the second does not.
                        if (ex.Message.ToLower().Contains("таблица или представление пользователя не существует") || ex.Message.Contains("SUPERMAG"))
                        {
                            return null;
                        }
                        else
                        {
                            // Any other outermost failure gets one more try on a fresh connection.
                            // That includes a failure that already came from the error-code-1
                            // reconnect.
                            return RepeatBOwthReconnect(businessObjectName, methodName, isSound, firstError, outputParameters, arguments);
                        }
                    }
                }
                // This line is not reached, because each branch above returns or throws.
                return null;
            }
        }

        /// <summary>
        /// Chooses whether to play the sound and starts the retry count at 0.
        /// </summary>
        public static object[] ExecuteBO(string businessObjectName, string methodName, bool isSound, Type[] outputParameters, params object[] arguments)
        {
            return ExecuteBO(businessObjectName, methodName, isSound, 0, outputParameters, arguments);
        }

        /// <summary>
        /// Makes one attempt on a fresh connection. The error reported is the first error, when
        /// there is one, so the user sees the original cause and not the reconnect failure.
        /// </summary>
        private static object[] RepeatBOwthReconnect(string businessObjectName, string methodName, bool isSound, Exception firstError, Type[] outputParameters, params object[] arguments)
        {
            lock (_lockObject)
            {
                try
                {
                    Reconnect(_database, _locId, _login, _password, _version);
                    return _netClient.ExecuteBO(businessObjectName, methodName, outputParameters, arguments);
                }
                catch (Exception secondError)
                {
                    OutBOError(firstError == null ? secondError : firstError, isSound);
                }

                return null;
            }
        }

        /// <summary>
        /// Выполнить долговременную команду в бизнес-объекте.
        /// </summary>
        /// <param name="businessObjectName">Имя бизнес-объекта.</param>
        /// <param name="methodName">Имя команды.</param>
        /// <param name="outputParameters">Значения возвращаемых параметров.</param>
        /// <param name="arguments">Значения входных параметров.</param>
        /// <returns>
        /// Значения входных параметров (там могли измениться).
        /// В случае процедуры или отсутствия входных параметров,
        /// равен null или массиву объектов нулевой длины.
        /// </returns>
        public static object[] ExecuteLongBO(string businessObjectName, string methodName, Type[] outputParameters, params object[] arguments)
        {
            // Same as ExecuteBO but sends the command through the client's long-running call.
            return ExecuteLongBO(businessObjectName, methodName, true, outputParameters, arguments);
        }

        /// <summary>
        /// Follows the same retry rules as ExecuteBO. The only difference is that the
        /// null-returning check below matches only the missing table or view message, not SUPERMAG.
        /// </summary>
        public static object[] ExecuteLongBO(string businessObjectName, string methodName, bool isSound, int countCall, Type[] outputParameters, params object[] arguments)
        {
            lock (_lockObject)
            {
                if (string.IsNullOrEmpty(_host))
                {
                    throw new InvalidOperationException("Соединение с Сервером приложений Супермага не открыто");
                }

                if (_netClient == null || !_netClient.IsOpen)
                {
                    Reconnect(_database, _locId, _login, _password, _version);
                    // As in ExecuteBO, a missing or closed client is rebuilt and the command is
                    // sent once, with no retry handling.
                    return _netClient.ExecuteLongBO(businessObjectName, methodName, outputParameters, arguments);
                }
                try
                {
                    return _netClient.ExecuteLongBO(businessObjectName, methodName, outputParameters, arguments);
                }
                catch (Exception firstError)
                {
                    ErrorHandler.LogException(new BaseException(firstError, "Ошибка связи"));
                    try
                    {
                        var error = firstError as ResponseException;
                        if (error != null && error.ErrorCode == 1)
                        {
                            return RepeatBOwthReconnectLong(businessObjectName, methodName, isSound, firstError, outputParameters, arguments);
                        }
                        else
                        {
                            // Up to five repeats here too, before OutBOError throws at countCall
                            // 5.
                            if (countCall < 5)
                            {
                                ErrorHandler.LogException(new BaseException(string.Format("Повтор вызова бизнесс-объекта {0}.{1}.", businessObjectName, methodName)));
                                return ExecuteLongBO(businessObjectName, methodName, isSound, countCall + 1, outputParameters, arguments);
                            }
                            else
                            {
                                OutBOError(firstError, isSound);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Only the outermost call, at countCall 0, continues to the fallback
                        // below.
                        if (countCall > 0) throw;
                        if (ex.Message.ToLower().Contains("таблица или представление пользователя не существует"))
                        {
                            return null;
                        }
                        else
                        {
                            return RepeatBOwthReconnectLong(businessObjectName, methodName, isSound, firstError, outputParameters, arguments);
                        }
                    }
                }
                return null;
            }
        }

        public static object[] ExecuteLongBO(string businessObjectName, string methodName, bool isSound, Type[] outputParameters, params object[] arguments)
        {
            return ExecuteLongBO(businessObjectName, methodName, isSound, 0, outputParameters, arguments);
        }

        /// <summary>
        /// Does the same as RepeatBOwthReconnect, but for the long-running command.
        /// </summary>
        private static object[] RepeatBOwthReconnectLong(string businessObjectName, string methodName, bool isSound, Exception firstError, Type[] outputParameters, params object[] arguments)
        {
            lock (_lockObject)
            {
                try
                {
                    Reconnect(_database, _locId, _login, _password, _version);
                    return _netClient.ExecuteLongBO(businessObjectName, methodName, outputParameters, arguments);
                }
                catch (Exception secondError)
                {
                    OutBOError(firstError == null ? secondError : firstError, isSound);
                }

                return null;
            }
        }

        /// <summary>
        /// Always throws a BaseException whose message is the prefix plus the error's own message.
        /// The sound plays first only when isSound is true.
        /// </summary>
        private static void OutBOError(Exception error, bool isSound)
        {
            if (isSound) ServiceFunc.PlayError();
            throw new BaseException("Ошибка взаимодействия с сервером:\n" + error.Message);
        }

        /// <summary>
        /// Создать соединение с сервером приложений.
        /// Если соединение с сервером уже создано, то закрыть его.
        /// </summary>
        /// <param name="database">Имя бвзы данных.</param>
        /// <param name="locId">Код места хранения.</param>
        /// <param name="login">Имя пользователя.</param>
        /// <param name="password">Пароль пользователя.</param>
        /// <param name="version">Версия мобильного приложения.</param>
        private static void Reconnect(string database, int locId, string login, string password, string version)
        {
            // The old client is disposed before the host check. So a call made after CloseHost
            // also tears down the current client before it throws.
            DisposableObject.SafeDispose(ref _netClient);

            if (string.IsNullOrEmpty(_host))
            {
                throw new InvalidOperationException("Соединение с Сервером приложений Супермага не открыто");
            }

            // Callers must hold _lockObject, because this method replaces the shared client
            // without locking.
            _netClient = new TerminalNetClient(_host, _port);
            try
            {
                bool isTestWiFi, isTestSim, isPing;
                // The network test flags are read from user settings on each reconnect, unlike
                // ReadHostInfo, which gets them from its caller.
                UserSettings.GetTestNetValues(out isTestWiFi, out isTestSim, out isPing);
                _netClient.Connect(false, isTestWiFi, isTestSim, isPing);

                // Sign-in happens on every reconnect, so a rebuilt connection is logged in again
                // with the stored database, location and user.
                _netClient.RegisterUser(database, locId, login, password, version);
            }
            catch (Exception)
            {
                // On a failed connect or sign-in the half-built client is disposed before the
                // error is rethrown.
                DisposableObject.SafeDispose(ref _netClient);
                throw;
            }
        }

        /// <summary>
        /// Проверка доступа к сети WIFI.
        /// </summary>
        static bool IsWIFIAvailable()
        {

            var connectivityManager = (Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);

            // On Android versions below M the method returns true without checking anything. Only
            // M and later check that the active network uses Wi-Fi.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
            {
                var activeNetwork = connectivityManager.ActiveNetwork;
                if (activeNetwork == null) return false;
                var capabilities = connectivityManager.GetNetworkCapabilities(activeNetwork);
                if (capabilities == null) return false;
                // A network that is active but not Wi-Fi, such as cellular only, counts as
                // unavailable.
                if (!capabilities.HasTransport(Android.Net.TransportType.Wifi)) return false;
            }
            return true;
        }

        /// <summary>
        /// Проверка доступа к SIM-карте.
        /// </summary>
        static bool IsSIMAvailable()
        {

            var connectivityManager = (Android.Net.ConnectivityManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService);

            // As with Wi-Fi, versions below M always report the SIM network as available.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
            {
                var activeNetwork = connectivityManager.ActiveNetwork;
                if (activeNetwork == null) return false;
                var capabilities = connectivityManager.GetNetworkCapabilities(activeNetwork);
                if (capabilities == null) return false;
                if (!capabilities.HasTransport(Android.Net.TransportType.Cellular)) return false;
            }
            return true;
        }

        /// <summary>
        /// Существует ли сеть WIFI.
        /// </summary>
        public static void CheckNetWIFI()
        {
            // Any failure, including the RefinedException thrown inside, is replaced by a plain
            // Exception with the same text. Callers therefore only see Exception.
            try
            {
                if (!IsWIFIAvailable()) throw new RefinedException("Отсутствует WIFI.");
            }
            catch (Exception)
            {
                throw new Exception("Отсутствует WIFI.");
            }
        }

        /// <summary>
        /// Существует ли сеть SIM-карта.
        /// </summary>
        public static void CheckNetSIM()
        {
            // As in CheckNetWIFI, every error here comes out as a plain Exception with a fixed
            // text.
            try
            {
                if (!IsSIMAvailable()) throw new RefinedException("Отсутствует связь через Сим-карту.");
            }
            catch (Exception)
            {
                throw new Exception("Отсутствует связь через Сим-карту.");
            }
        }

        /// <summary>
        /// Проверка состояния сервера (обновление информации о сервере)
        /// </summary>
        public static void CheckStateServer()
        {
            lock (_lockObject)
            {
                // Requires a current _netClient. ReadHostInfo calls this right after connecting
                // its temporary client.
                _netClient.CheckState();
            }
        }

        #endregion Functions
    }
}
