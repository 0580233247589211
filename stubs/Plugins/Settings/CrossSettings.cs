// Stand-in for Xam.Plugins.Settings (Plugin.Settings.CrossSettings), which is not served here. Where the plugin keeps
// values in the app's Android preferences, this keeps them in a JSON file per preferences name under the user's
// local data folder (Plugin.Settings/<name>.json); every read and write goes to the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    internal class FileSettings : ISettings
    {
        private readonly object _lock = new object();

        private static string FilePath(string fileName) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                         "Plugin.Settings", (string.IsNullOrEmpty(fileName) ? "Settings" : fileName) + ".json");

        private Dictionary<string, string> Load(string fileName)
        {
            string path = FilePath(fileName);
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }

        private string Get(string key, string fileName)
        {
            lock (_lock)
                return Load(fileName).TryGetValue(key, out string value) ? value : null;
        }

        /// <summary>
        /// Every value is stored as text here, so a key written with one type can be read back as
        /// another when its text parses (an int 5 reads as the string "5"). Android preferences
        /// keep each value in its own type.
        /// </summary>
        private bool Set(string key, string value, string fileName)
        {
            lock (_lock)
            {
                var values = Load(fileName);
                values[key] = value;
                string path = FilePath(fileName);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(values));
                return true;
            }
        }

        public string GetValueOrDefault(string key, string defaultValue, string fileName = null) =>
            Get(key, fileName) ?? defaultValue;

        public int GetValueOrDefault(string key, int defaultValue, string fileName = null) =>
            int.TryParse(Get(key, fileName), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;

        public long GetValueOrDefault(string key, long defaultValue, string fileName = null) =>
            long.TryParse(Get(key, fileName), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : defaultValue;

        public bool GetValueOrDefault(string key, bool defaultValue, string fileName = null) =>
            bool.TryParse(Get(key, fileName), out bool v) ? v : defaultValue;

        public DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null) =>
            DateTime.TryParse(Get(key, fileName), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime v) ? v : defaultValue;

        public bool AddOrUpdateValue(string key, string value, string fileName = null) => Set(key, value, fileName);

        public bool AddOrUpdateValue(string key, int value, string fileName = null) =>
            Set(key, value.ToString(CultureInfo.InvariantCulture), fileName);

        public bool AddOrUpdateValue(string key, long value, string fileName = null) =>
            Set(key, value.ToString(CultureInfo.InvariantCulture), fileName);

        public bool AddOrUpdateValue(string key, bool value, string fileName = null) => Set(key, value.ToString(), fileName);

        public bool AddOrUpdateValue(string key, DateTime value, string fileName = null) =>
            Set(key, value.ToString("o", CultureInfo.InvariantCulture), fileName);

        public void Remove(string key, string fileName = null)
        {
            lock (_lock)
            {
                var values = Load(fileName);
                if (values.Remove(key))
                    File.WriteAllText(FilePath(fileName), JsonSerializer.Serialize(values));
            }
        }
    }
}
