using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Pelberel.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        #region Setting Constants

        private const string SettingsKey = "settings_key";
        /// <summary>
        /// The token is stored under a single-space key; changing this value orphans any token that
        /// was already saved.
        /// </summary>
        private const string tokenKey = " ";

        #endregion


        /// <summary>
        /// Reading returns an empty string until a value has been set.
        /// </summary>
        public static string Token
        {
            get
            {
                // CrossSettings.Current stores the value in the platform's persisted app
                // preferences, so it survives restarts.
                return AppSettings.GetValueOrDefault(tokenKey, tokenDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(tokenKey, value);
            }
        }

        private static readonly string SettingsDefault = string.Empty;
        private static readonly string tokenDefault = string.Empty;
    }
}
