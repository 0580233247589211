// Stand-in for Xam.Plugins.Settings (Plugin.Settings.Abstractions.ISettings), which is not served here:
// the members UserSettings calls.
using System;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Unlike the plugin's ISettings, this one has no Guid, decimal, double or float overloads, and
    /// no Contains or Clear.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        int GetValueOrDefault(string key, int defaultValue, string fileName = null);
        long GetValueOrDefault(string key, long defaultValue, string fileName = null);
        bool GetValueOrDefault(string key, bool defaultValue, string fileName = null);
        DateTime GetValueOrDefault(string key, DateTime defaultValue, string fileName = null);

        bool AddOrUpdateValue(string key, string value, string fileName = null);
        bool AddOrUpdateValue(string key, int value, string fileName = null);
        bool AddOrUpdateValue(string key, long value, string fileName = null);
        bool AddOrUpdateValue(string key, bool value, string fileName = null);
        bool AddOrUpdateValue(string key, DateTime value, string fileName = null);

        void Remove(string key, string fileName = null);
    }
}
