using Microsoft.Win32;

namespace QuavoVia.Core
{
    /// <summary>
    /// Start with the user's session through HKCU\...\Run. The entry starts the app with "-h"
    /// (Program reads it as started from startup).
    /// </summary>
    public static class StartupLaunch
    {
        private const string runKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>Name of the value under the Run key.</summary>
        public static string registryKey;
        /// <summary>Full path of the exe to start.</summary>
        public static string appPath;

        public static bool CheckExistsOnStartup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey))
            {
                return key != null && key.GetValue(registryKey) != null;
            }
        }

        public static void EnableStartup()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(runKey))
            {
                key.SetValue(registryKey, "\"" + appPath + "\" -h");
            }
        }

        public static void DisableStartup()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(runKey, true))
            {
                if (key != null)
                {
                    key.DeleteValue(registryKey, false);
                }
            }
        }
    }
}
