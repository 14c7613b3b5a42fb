// Stand-in for Xam.Plugins.Settings (CrossSettings, ISettings): string values kept in Settings.json in the personal folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        class FileSettings : ISettings
        {
            static readonly object gate = new object();

            // Read at each call, so a changed HOME is honoured. On Linux .NET maps Personal to $HOME/Documents
            // (or XDG_DOCUMENTS_DIR) when it exists, else to "" (the current folder), as for the app's database.
            static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Settings.json");

            static Dictionary<string, string> Load() =>
                File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();

            public string GetValueOrDefault(string key, string defaultValue)
            {
                lock (gate)
                    return Load().TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                lock (gate)
                {
                    var values = Load();
                    values[key] = value ?? string.Empty;
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
                    return true;
                }
            }
        }
    }
}
