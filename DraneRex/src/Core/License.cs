using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace DraneRex.Core
{
    /// <summary>
    /// Лицензия устройства: идентификатор устройства (по MAC-адресу), файл лицензии, рабочие каталоги программы.
    /// </summary>
    public static partial class License
    {
        private const string LIC_FILE = "DraneRex.lic";

        /// <summary>
        /// Каталог данных программы
        /// </summary>
        private static string GetAppPath() =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DraneRex");

        private static string GetPath(string folder)
        {
            string path = Path.Combine(GetAppPath(), folder);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Рабочий каталог (обновления, изображения, этикетки, журнал ошибок)
        /// </summary>
        public static string GetTempPath() => GetPath("Temp");

        /// <summary>
        /// Каталог вложений
        /// </summary>
        public static string GetInsertionsPath() => GetPath("Insertions");

        /// <summary>
        /// MAC-адрес устройства (hex) - идентификатор терминала для сервера
        /// </summary>
        public static string GetMacAddr()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().GetAddressBytes())
                .FirstOrDefault(a => a.Length == 6 && a.Any(b => b != 0));
            // без доступа к адресу Android отдаёт 02:00:00:00:00:00
            return Convert.ToHexString(nic ?? new byte[] { 2, 0, 0, 0, 0, 0 });
        }

        /// <summary>
        /// Идентификатор устройства для ключа и лицензии
        /// </summary>
        public static string DeviceID => GetMacAddr();

        /// <summary>
        /// Сохранение лицензии, полученной с сервера
        /// </summary>
        public static void SaveLicenseIDFile(string licString)
        {
            Directory.CreateDirectory(GetAppPath());
            File.WriteAllText(Path.Combine(GetAppPath(), LIC_FILE), licString);
        }
    }
}
