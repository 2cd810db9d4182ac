using System.Collections.Generic;
using QuavoVia.EntityModels;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The user settings file: GENERAL (shared by every user), CONNECTION-&lt;email&gt; (per user)
    /// and OTHERS/INIT_BY_STARTUP.
    /// </summary>
    public class UserSettingsIni : IniFileBase
    {
        public UserSettingsIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Fills the GENERAL values before login. Never returns null; LangCode stays null when
        /// absent and a missing flag reads as 0, except SHOW_ALERT: the intro shows until the user
        /// ticks "don't show again".
        /// </summary>
        public UserSettingsEntity LoadAllContentBefore(UserSettingsEntity current)
        {
            UserSettingsEntity settings = current ?? new UserSettingsEntity();
            Dictionary<string, string> general = ReadSection("GENERAL") ?? new Dictionary<string, string>();
            settings.LangCode = general.ContainsKey("LANGUAGE_CODE") ? general["LANGUAGE_CODE"] : null;
            settings.LaunchStartup = ReadInt(general, "LAUNCH_STARTUP");
            settings.LaunchMinimized = ReadInt(general, "LAUNCH_MINIMIZED");
            settings.ShowAlertPopup = ReadInt(general, "SHOW_ALERT", 1);
            settings.ShowVpnNotification = ReadInt(general, "SHOW_NOTIFICATION");
            settings.AutoLogin = ReadInt(general, "AUTO_LOGIN");
            settings.AutoRefreshListLans = ReadInt(general, "AUTO_REFRESH_LISTLANS");
            return settings;
        }

        /// <summary>
        /// Adds the CONNECTION-&lt;email&gt; values after login. ServerCode "" means automatic; a
        /// missing VPN_PROTOCOL keeps the current protocol.
        /// </summary>
        public UserSettingsEntity LoadAllContentAfter(string userEmail, UserSettingsEntity current)
        {
            UserSettingsEntity settings = current ?? new UserSettingsEntity();
            Dictionary<string, string> connection = ReadSection("CONNECTION-" + userEmail) ?? new Dictionary<string, string>();
            settings.ServerCode = connection.ContainsKey("SERVER_CODE") ? connection["SERVER_CODE"] : string.Empty;
            if (connection.ContainsKey("VPN_PROTOCOL") && connection["VPN_PROTOCOL"] != string.Empty)
            {
                settings.VpnProtocol = connection["VPN_PROTOCOL"];
            }
            settings.ConnectionOnLaunch = ReadInt(connection, "CONNECTION_ON_LAUNCH");
            return settings;
        }

        private static int ReadInt(Dictionary<string, string> keys, string key, int value = 0)
        {
            if (keys.ContainsKey(key))
            {
                int.TryParse(keys[key], out value);
            }
            return value;
        }
    }
}
