using Android.OS;

namespace DraneRex.Droid
{
    /// <summary>
    /// Устройство: производитель и модель (по ним выбирается сканер терминала)
    /// </summary>
    public class DeviceID
    {
        public string Manufacturer { get; } = Build.MANUFACTURER;

        public string DeviceName { get; } = Build.MODEL;

        /// <summary>
        /// HT380K со сканирующим модулем 6603 (модуль указан в номере сборки прошивки)
        /// </summary>
        public static bool Is6603()
        {
            return (Build.DISPLAY ?? string.Empty).Contains("6603");
        }
    }
}
