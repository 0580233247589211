/*
 * Stores the user's settings in the store given by CrossSettings.Current, one key per value, and
 * reads every value with a default so that a missing key yields a fixed value instead of failing.
 * Most values come in Get/Set pairs that use the same key names. The nested classes group the keys
 * of single procedures under a prefix such as "PCTR." or "GHLP.". Lists, rights, enums and
 * decimals are encoded into strings or ints on write and decoded on read, so a Get and its Set
 * must agree on the encoding. Nothing is cached, so every call reads or writes the store directly.
 */
using System;
using System.Linq;
using DraneRex.Objects;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DraneRex.Core
{
    /// <summary>
    /// Настройки пользователя (Plugin.Settings): данные последней регистрации, параметры сети, устройства
    /// и режимов работы.
    /// </summary>
    public static class UserSettings
    {
        /// <summary>
        /// Used only while no "Port" key is stored.
        /// </summary>
        private const int DEFAULT_PORT = 63405;
        /// <summary>
        /// Default number of days for GetDeltaDays while no "DeltaDays" key for the procedure is
        /// stored.
        /// </summary>
        private const int DEFAULT_DELTA_DAYS = 7;
        /// <summary>
        /// The UTM port is kept as a string, unlike the registration port, which is kept as an int.
        /// </summary>
        private const string DEFAULT_UTM_PORT = "8080";

        /// <summary>
        /// An expression-bodied property, so each access reads CrossSettings.Current again rather
        /// than holding one instance.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// A missing key reads as an empty string, which the callers below treat as "not set".
        /// </summary>
        private static string GetString(string key) => AppSettings.GetValueOrDefault(key, string.Empty);

        /// <summary>
        /// Splits on line feeds and drops empty pieces, so a stored "a\n\nb" gives {"a", "b"} and
        /// an empty value gives an empty array. An item that is empty or contains a line feed
        /// therefore does not round-trip.
        /// </summary>
        private static string[] GetList(string key) =>
            GetString(key).Split('\n', StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// A null array is stored as an empty string, which GetList reads back as an empty array.
        /// </summary>
        private static void SetList(string key, string[] values) =>
            AppSettings.AddOrUpdateValue(key, string.Join("\n", values ?? new string[0]));

        #region Регистрация
        /// <summary>
        /// Данные последней регистрации пользователя и его права
        /// </summary>
        public static RegisterUserData GetLastData(out ProcessTypes workMode, out bool[] rights)
        {
            // The enum is stored as its int value; a missing key gives ProcessTypes.UNKNOWN.
            workMode = (ProcessTypes)AppSettings.GetValueOrDefault("WorkMode", (int)ProcessTypes.UNKNOWN);
            // Each character of the stored string becomes one flag, with '1' giving true and
            // anything else false. For example, "101" gives {true, false, true}. A missing key
            // gives an empty array.
            rights = GetString("Rights").Select(c => c == '1').ToArray();
            RegisterUserData data = new RegisterUserData();
            data.Host = GetString("Host");
            // The port is stored as an int and cast back to ushort; the cast keeps only the low 16
            // bits of the stored value.
            data.Port = (ushort)AppSettings.GetValueOrDefault("Port", DEFAULT_PORT);
            data.Database = GetString("Database");
            data.LocationId = AppSettings.GetValueOrDefault("LocationId", 0);
            data.LocName = GetString("LocName");
            data.Login = GetString("Login");
            data.Password = GetString("Password");
            data.SmVersion = GetString("SmVersion");
            // ServPack and Legislation default to 0 while they are not stored.
            data.ServPack = AppSettings.GetValueOrDefault("ServPack", 0);
            data.Legislation = AppSettings.GetValueOrDefault("Legislation", 0);
            data.IsRegMark = AppSettings.GetValueOrDefault("IsRegMark", false);
            data.IsRegMarkMoving = AppSettings.GetValueOrDefault("IsRegMarkMoving", false);
            data.MarkURL = GetString("MarkURL");
            data.BdGUID = GetString("BdGUID");
            return data;
        }

        /// <summary>
        /// Writes under the same keys that GetLastData reads, except "WorkMode", which GetLastData
        /// reads but this method does not write.
        /// </summary>
        public static void SetLastData(RegisterUserData data, bool[] rights)
        {
            // Encodes each right as '1' or '0', so {true, false} is stored as "10". Null rights
            // are stored as an empty string.
            AppSettings.AddOrUpdateValue("Rights", new string((rights ?? new bool[0]).Select(r => r ? '1' : '0').ToArray()));
            AppSettings.AddOrUpdateValue("Host", data.Host);
            // The ushort port is widened to an int, the type that GetLastData reads back.
            AppSettings.AddOrUpdateValue("Port", (int)data.Port);
            AppSettings.AddOrUpdateValue("Database", data.Database);
            AppSettings.AddOrUpdateValue("LocationId", data.LocationId);
            AppSettings.AddOrUpdateValue("LocName", data.LocName);
            AppSettings.AddOrUpdateValue("Login", data.Login);
            AppSettings.AddOrUpdateValue("Password", data.Password);
            AppSettings.AddOrUpdateValue("SmVersion", data.SmVersion);
            AppSettings.AddOrUpdateValue("ServPack", data.ServPack);
            AppSettings.AddOrUpdateValue("Legislation", data.Legislation);
            AppSettings.AddOrUpdateValue("IsRegMark", data.IsRegMark);
            AppSettings.AddOrUpdateValue("IsRegMarkMoving", data.IsRegMarkMoving);
            AppSettings.AddOrUpdateValue("MarkURL", data.MarkURL);
            AppSettings.AddOrUpdateValue("BdGUID", data.BdGUID);
        }

        /// <summary>
        /// Пользователи, регистрировавшиеся на устройстве
        /// </summary>
        public static string[] GetUsers() => GetList("Users");

        /// <summary>
        /// The names are joined by line feeds, so GetUsers drops any empty names.
        /// </summary>
        public static void SetUsers(string[] users) => SetList("Users", users);

        /// <summary>
        /// Адреса серверов приложений и текущий адрес
        /// </summary>
        public static string[] GetIpAdresess(out string currentIp)
        {
            // The current address is kept under its own key, and nothing here requires it to be
            // one of the listed addresses.
            currentIp = GetString("CurrentIp");
            return GetList("IpAdresses");
        }

        public static void SetIpAdresses(string[] ipAdresses, string currentIp)
        {
            // Stores the list and the current address under separate keys, as GetIpAdresess reads
            // them.
            SetList("IpAdresses", ipAdresses);
            AppSettings.AddOrUpdateValue("CurrentIp", currentIp);
        }

        /// <summary>
        /// Проверки сети перед соединением: Wi-Fi, мобильная сеть, ping
        /// </summary>
        public static void GetTestNetValues(out bool isTestWiFi, out bool isTestSim, out bool isPing)
        {
            // Every check reads as false until SetTestNetValues has stored it.
            isTestWiFi = AppSettings.GetValueOrDefault("IsTestWiFi", false);
            isTestSim = AppSettings.GetValueOrDefault("IsTestSim", false);
            isPing = AppSettings.GetValueOrDefault("IsPing", false);
        }

        public static void SetTestNetValues(bool isTestWiFi, bool isTestSim, bool isPing)
        {
            AppSettings.AddOrUpdateValue("IsTestWiFi", isTestWiFi);
            AppSettings.AddOrUpdateValue("IsTestSim", isTestSim);
            AppSettings.AddOrUpdateValue("IsPing", isPing);
        }
        #endregion

        #region Устройство
        /// <summary>
        /// The caller supplies the default, which is returned only while no "ScannerType" is
        /// stored.
        /// </summary>
        public static int GetScannerType(int defaultType) => AppSettings.GetValueOrDefault("ScannerType", defaultType);

        /// <summary>
        /// Работа с файлами обмена (1 - файловый режим)
        /// </summary>
        public static int GetFileWorkType() => AppSettings.GetValueOrDefault("FileWorkType", 0);

        /// <summary>
        /// Префикс терминала
        /// </summary>
        public static string GetPrefix()
        {
            // An empty or missing prefix is replaced by a newly generated and stored one, so the
            // first call fixes the prefix for later calls.
            string prefix = GetString("Prefix");
            return string.IsNullOrEmpty(prefix) ? RefreshPrefix() : prefix;
        }

        /// <summary>
        /// Новый префикс терминала
        /// </summary>
        public static string RefreshPrefix()
        {
            // Takes the first 8 of the 32 hex digits of a new Guid and upper-cases them, for
            // example "3F2A9C01". Calling this always replaces the stored prefix.
            string prefix = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant();
            AppSettings.AddOrUpdateValue("Prefix", prefix);
            return prefix;
        }

        /// <summary>
        /// Адрес и порт УТМ ЕГАИС
        /// </summary>
        public static void GetUTM(out string ipAdress, out string port)
        {
            ipAdress = GetString("UTMIp");
            // The port defaults to DEFAULT_UTM_PORT, while the address defaults to an empty
            // string.
            port = AppSettings.GetValueOrDefault("UTMPort", DEFAULT_UTM_PORT);
        }

        public static void SetUTM(string ipAdress, string port)
        {
            // Both values are stored as given, as strings.
            AppSettings.AddOrUpdateValue("UTMIp", ipAdress);
            AppSettings.AddOrUpdateValue("UTMPort", port);
        }
        #endregion

        #region Режимы работы
        /// <summary>
        /// Сортировка спецификации процесса
        /// </summary>
        public static string GetSpecSort(int procType) => GetString("SpecSort" + procType);

        /// <summary>
        /// The key is built from the process type, so procType 3 uses "SpecSort3", the same key
        /// that GetSpecSort reads.
        /// </summary>
        public static void SetSpecSort(string sort, int procType) => AppSettings.AddOrUpdateValue("SpecSort" + procType, sort);

        /// <summary>
        /// Режим поиска документа
        /// </summary>
        public static string GetFindDocMode() => GetString("FindDocMode");

        /// <summary>
        /// Stores the mode string that GetFindDocMode returns as is.
        /// </summary>
        public static void SetFindDocMode(string mode) => AppSettings.AddOrUpdateValue("FindDocMode", mode);

        /// <summary>
        /// За сколько дней загружать документы процесса
        /// </summary>
        public static int GetDeltaDays(string procName) => AppSettings.GetValueOrDefault("DeltaDays" + procName, DEFAULT_DELTA_DAYS);

        /// <summary>
        /// Последняя загрузка данных с сервера: основание, время, чья
        /// </summary>
        public static void GetLastDownLoad(out SmJobBase jobBase, out DateTime time, out string name)
        {
            // SmJobBase.Invalid together with DateTime.MinValue is the state of no recorded
            // download.
            jobBase = (SmJobBase)AppSettings.GetValueOrDefault("LastDownLoadBase", (int)SmJobBase.Invalid);
            // A missing time reads as DateTime.MinValue.
            time = AppSettings.GetValueOrDefault("LastDownLoadTime", DateTime.MinValue);
            name = GetString("LastDownLoadName");
        }

        public static void SetLastDownLoad(SmJobBase jobBase, DateTime time, string name)
        {
            // The enum is stored as its int value, matching the cast in GetLastDownLoad.
            AppSettings.AddOrUpdateValue("LastDownLoadBase", (int)jobBase);
            AppSettings.AddOrUpdateValue("LastDownLoadTime", time);
            AppSettings.AddOrUpdateValue("LastDownLoadName", name);
        }

        /// <summary>
        /// Writes exactly the values that GetLastDownLoad returns for missing keys, so after a
        /// reset the state reads the same as if no download had been recorded.
        /// </summary>
        public static void ResetLastDownLoad() => SetLastDownLoad(SmJobBase.Invalid, DateTime.MinValue, string.Empty);

        /// <summary>
        /// Загружаемый с сервера файл и его временный файл (для продолжения после обрыва)
        /// </summary>
        public static SmtFileLoadData GetFileData(out string tmpFilePath)
        {
            // An empty path and zero position mean no interrupted transfer is recorded.
            tmpFilePath = GetString("FileTmpPath");
            // The long keys are read with 0L defaults and the portion with an int default,
            // matching the types that SetFileData writes. Arguments go to the constructor in the
            // order name, length, checksum, position, portion.
            return new SmtFileLoadData(GetString("FileName"), AppSettings.GetValueOrDefault("FileLength", 0L),
                AppSettings.GetValueOrDefault("FileChecksum", 0L), AppSettings.GetValueOrDefault("FilePosition", 0L),
                AppSettings.GetValueOrDefault("FilePortion", 0));
        }

        public static void SetFileData(SmtFileLoadData fileData, string tmpFilePath)
        {
            // Stores the temporary path together with every field of fileData, so GetFileData can
            // rebuild the same transfer state.
            AppSettings.AddOrUpdateValue("FileTmpPath", tmpFilePath);
            AppSettings.AddOrUpdateValue("FileName", fileData.Name);
            AppSettings.AddOrUpdateValue("FileLength", fileData.Length);
            AppSettings.AddOrUpdateValue("FileChecksum", fileData.Checksum);
            AppSettings.AddOrUpdateValue("FilePosition", fileData.Position);
            AppSettings.AddOrUpdateValue("FilePortion", fileData.Portion);
        }
        #endregion

        /// <summary>
        /// Контроль цен: печать этикеток
        /// </summary>
        public static class PCTR
        {
            public static bool GetIsPrintOnLabelPrinter() => AppSettings.GetValueOrDefault("PCTR.IsPrintOnLabelPrinter", false);

            /// <summary>
            /// Принтер этикеток: адрес и способ печати
            /// </summary>
            public static string GetLabelPrinterData(out bool isLan, out bool isLocal, out bool isBluetooth, out bool isRotate, out CodingIndex coding)
            {
                // Each printing option reads as false until it is stored.
                isLan = AppSettings.GetValueOrDefault("PCTR.IsLan", false);
                isLocal = AppSettings.GetValueOrDefault("PCTR.IsLocal", false);
                isBluetooth = AppSettings.GetValueOrDefault("PCTR.IsBluetooth", false);
                isRotate = AppSettings.GetValueOrDefault("PCTR.IsRotate", false);
                // The coding is stored as its int value and defaults to CodingIndex.Utf8.
                coding = (CodingIndex)AppSettings.GetValueOrDefault("PCTR.Coding", (int)CodingIndex.Utf8);
                // The returned address is the same "PCTR.LabelPrinter" value that
                // GetDefaultLabelPrinter returns.
                return GetDefaultLabelPrinter();
            }

            public static void SetIsPrintOnLabelPrinter(bool value) => AppSettings.AddOrUpdateValue("PCTR.IsPrintOnLabelPrinter", value);

            public static void SetLabelPrinterData(string address, bool isLan, bool isLocal, bool isBluetooth, bool isRotate, CodingIndex coding)
            {
                // The address goes to the key that GetLabelPrinterData and GetDefaultLabelPrinter
                // read.
                AppSettings.AddOrUpdateValue("PCTR.LabelPrinter", address);
                AppSettings.AddOrUpdateValue("PCTR.IsLan", isLan);
                AppSettings.AddOrUpdateValue("PCTR.IsLocal", isLocal);
                AppSettings.AddOrUpdateValue("PCTR.IsBluetooth", isBluetooth);
                AppSettings.AddOrUpdateValue("PCTR.IsRotate", isRotate);
                // The coding is stored as an int, matching the cast in GetLabelPrinterData.
                AppSettings.AddOrUpdateValue("PCTR.Coding", (int)coding);
            }

            public static string GetDefaultLabelPrinter() => GetString("PCTR.LabelPrinter");

            public static string GetDefaultNetPrinter() => GetString("PCTR.NetPrinter");

            /// <summary>
            /// Файл шаблона этикетки
            /// </summary>
            public static string GetLabelName() => GetString("PCTR.LabelName");

            /// <summary>
            /// Stores the template name that GetLabelName returns.
            /// </summary>
            public static void SetLabelName(string name) => AppSettings.AddOrUpdateValue("PCTR.LabelName", name);
        }

        /// <summary>
        /// Справка о товаре
        /// </summary>
        public static class GHLP
        {
            /// <summary>
            /// Фильтр товаров по остатку: номер фильтра и границы
            /// </summary>
            public static int GetGoodsFilter(out decimal? valueFrom, out decimal? valueTo)
            {
                // An empty or unparsable bound reads as null, meaning no bound is set.
                valueFrom = GetDecimal("GHLP.FilterFrom");
                valueTo = GetDecimal("GHLP.FilterTo");
                // The filter number defaults to 0 while it is not stored.
                return AppSettings.GetValueOrDefault("GHLP.Filter", 0);
            }

            /// <summary>
            /// Parses with the invariant culture, matching SetGoodsFilter, so a stored "12.5" reads
            /// back as 12.5 whatever the device culture is.
            /// </summary>
            private static decimal? GetDecimal(string key) =>
                decimal.TryParse(GetString(key), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal value) ? value : (decimal?)null;

            public static bool GetIsGoodsFilterOn() => AppSettings.GetValueOrDefault("GHLP.IsGoodsFilterOn", false);

            public static void SetIsGoodsFilterOn(bool isOn) => AppSettings.AddOrUpdateValue("GHLP.IsGoodsFilterOn", isOn);

            public static void SetGoodsFilter(int filter, decimal? valueFrom, decimal? valueTo)
            {
                AppSettings.AddOrUpdateValue("GHLP.Filter", filter);
                // A null bound is stored as an empty string, which GetDecimal turns back into
                // null.
                AppSettings.AddOrUpdateValue("GHLP.FilterFrom", valueFrom?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty);
                AppSettings.AddOrUpdateValue("GHLP.FilterTo", valueTo?.ToString(System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty);
            }

            /// <summary>
            /// Загрузка данных: основание и признаки
            /// </summary>
            public static SmJobBase GetLoadSettings(out bool isLoadImage, out bool isOnlyNullRemain, out bool isByPG)
            {
                isLoadImage = AppSettings.GetValueOrDefault("GHLP.IsLoadImage", false);
                isOnlyNullRemain = AppSettings.GetValueOrDefault("GHLP.IsOnlyNullRemain", false);
                isByPG = AppSettings.GetValueOrDefault("GHLP.IsByPG", false);
                // The enum is stored as an int and defaults to SmJobBase.All.
                return (SmJobBase)AppSettings.GetValueOrDefault("GHLP.JobBase", (int)SmJobBase.All);
            }

            public static void SetLoadSettings(SmJobBase jobBase, bool isLoadImage, bool isOnlyNullRemain, bool isByPG)
            {
                // The enum is written as an int, matching the cast in GetLoadSettings.
                AppSettings.AddOrUpdateValue("GHLP.JobBase", (int)jobBase);
                AppSettings.AddOrUpdateValue("GHLP.IsLoadImage", isLoadImage);
                AppSettings.AddOrUpdateValue("GHLP.IsOnlyNullRemain", isOnlyNullRemain);
                AppSettings.AddOrUpdateValue("GHLP.IsByPG", isByPG);
            }
        }

        /// <summary>
        /// Контроль зала
        /// </summary>
        public static class RALLEMEX
        {
            public static void GetLogFilterData(out bool isByOrder, out bool isByPriceCtrl)
            {
                // Both filters read as true until they are stored.
                isByOrder = AppSettings.GetValueOrDefault("RALLEMEX.IsByOrder", true);
                isByPriceCtrl = AppSettings.GetValueOrDefault("RALLEMEX.IsByPriceCtrl", true);
            }

            public static void SetIsGoodsFilterOn(bool isOn) => AppSettings.AddOrUpdateValue("RALLEMEX.IsGoodsFilterOn", isOn);
        }

        /// <summary>
        /// Приёмка
        /// </summary>
        public static class ORCV_IWFR
        {
            public static string GetDocType() => GetString("ORCV_IWFR.DocType");

            public static int GetClosedORType() => AppSettings.GetValueOrDefault("ORCV_IWFR.ClosedORType", 0);

            public static void GetFindedDocType(out bool isOR, out bool isIW)
            {
                // Both document kinds are searched by default, as a missing key reads as true.
                isOR = AppSettings.GetValueOrDefault("ORCV_IWFR.FindOR", true);
                isIW = AppSettings.GetValueOrDefault("ORCV_IWFR.FindIW", true);
            }
        }

        /// <summary>
        /// Отгрузка
        /// </summary>
        public static class ORSH_IWTO
        {
            public static string GetDocType() => GetString("ORSH_IWTO.DocType");

            public static int GetClosedOCType() => AppSettings.GetValueOrDefault("ORSH_IWTO.ClosedOCType", 0);

            public static void GetFindedDocType(out bool isOC, out bool isIW, out bool isOR)
            {
                // All three document kinds read as true while they are not stored.
                isOC = AppSettings.GetValueOrDefault("ORSH_IWTO.FindOC", true);
                isIW = AppSettings.GetValueOrDefault("ORSH_IWTO.FindIW", true);
                isOR = AppSettings.GetValueOrDefault("ORSH_IWTO.FindOR", true);
            }
        }

        /// <summary>
        /// Контроль КИЗ
        /// </summary>
        public static class MARK
        {
            public static bool GetIsCreateBeforeUPD() => AppSettings.GetValueOrDefault("MARK.IsCreateBeforeUPD", false);

            public static void SetIsCreateBeforeUPD(bool isCreate) => AppSettings.AddOrUpdateValue("MARK.IsCreateBeforeUPD", isCreate);
        }

        /// <summary>
        /// Произвольный подсчёт: последняя операция
        /// </summary>
        public static class WIWO
        {
            public static void SetOperSettings(int operId, int userOpId, int locToId, int zoneId)
            {
                // Each identifier of the last operation goes under its own "WIWO." key.
                AppSettings.AddOrUpdateValue("WIWO.OperID", operId);
                AppSettings.AddOrUpdateValue("WIWO.UserOpID", userOpId);
                AppSettings.AddOrUpdateValue("WIWO.LocToID", locToId);
                AppSettings.AddOrUpdateValue("WIWO.ZoneID", zoneId);
            }
        }

        /// <summary>
        /// Предзаказ от клиента
        /// </summary>
        public static class PORD
        {
            public static void GetPORDSettings(out bool isOrderForwarding, out bool isRemain)
            {
                // Both options read as false while they are not stored.
                isOrderForwarding = AppSettings.GetValueOrDefault("PORD.IsOrderForwarding", false);
                isRemain = AppSettings.GetValueOrDefault("PORD.IsRemain", false);
            }
        }

        /// <summary>
        /// Обмен сообщениями
        /// </summary>
        public static class Messinger
        {
            /// <summary>
            /// The value reads as 0 while it is not stored.
            /// </summary>
            public static int GetMinNumMessageIn() => AppSettings.GetValueOrDefault("Messinger.MinNumMessageIn", 0);

            public static void SetMinNumMessageIn(int num) => AppSettings.AddOrUpdateValue("Messinger.MinNumMessageIn", num);
        }
    }
}
