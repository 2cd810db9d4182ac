using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using NLog;

namespace QuavoVia.Core
{
    /// <summary>
    /// General helpers shared by the app; Libraries.Utils derives from this class.
    /// </summary>
    public class BaseUtils
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Base-Utils");
        private static readonly Random random = new Random();

        /// <summary>
        /// Log levels given to writeLog as the int mode of Libraries.Utils.writeLog.
        /// </summary>
        public enum LogLevel
        {
            ERROR = 0
        }

        /// <summary>
        /// Same modes as LogLevel, taken by the writeLog overload without a cast.
        /// </summary>
        public enum LogEvLevel
        {
            ERROR = 0
        }

        [DllImport("libc")]
        private static extern uint getuid();

        /// <summary>
        /// Sends every log line to one file. A relative path is taken from the folder of the app,
        /// and '\' is read as the folder separator.
        /// </summary>
        public static void LogSettings(string logFile)
        {
            string appFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            NLog.Config.LoggingConfiguration config = new NLog.Config.LoggingConfiguration();
            NLog.Targets.FileTarget fileTarget = new NLog.Targets.FileTarget("logfile")
            {
                FileName = Path.Combine(appFolder, logFile.Replace('\\', Path.DirectorySeparatorChar))
            };
            config.AddRuleForAllLevels(fileTarget);
            NLog.LogManager.Configuration = config;
        }

        /// <summary>
        /// Flushes and closes the log file.
        /// </summary>
        public static void LogRelease()
        {
            NLog.LogManager.Shutdown();
        }

        /// <summary>
        /// Like Libraries.Utils.writeLog: nothing is logged unless debugMode is on.
        /// </summary>
        public static void writeLog(Logger _logger, NLog.LogLevel _level, string _message)
        {
            if (_logger == null) return;
            if (LogInInfor.debugMode)
            {
                _logger.Log(_level, _message);
            }
        }

        public static void writeLog(Logger _logger, LogEvLevel _level, string _message)
        {
            QuavoVia.Libraries.Utils.writeLog(_logger, (int)_level, _message);
        }

        public static bool CheckExistsFile(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// On Windows: member of the Administrators role. Elsewhere: running as root.
        /// </summary>
        public static bool IsRoleAdministrator()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return getuid() == 0;
        }

        /// <summary>
        /// Starts another program (e.g. the updater); a failure is only logged.
        /// </summary>
        public static void CallOtherApp(string exe)
        {
            try
            {
                Process.Start(exe);
            }
            catch (Exception ex)
            {
                logger.Error("Can not start " + exe + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Opens the URL in the system browser; a failure is only logged.
        /// </summary>
        public static void VisitLink(string url)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start("xdg-open", url);
                }
                else
                {
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                }
            }
            catch (Exception ex)
            {
                logger.Error("Can not open " + url + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the file with the content; false when it can not be written.
        /// </summary>
        public static bool WriteStringIntoFile(string content, string path)
        {
            try
            {
                File.WriteAllText(path, content);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("Can not write " + path + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Whole text of the file, or an empty string when it can not be read.
        /// </summary>
        public static string ReadAllContentFile(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Host range of a /24 network, e.g. "10.8.3.0/24" gives "10.8.3.1-10.8.3.254".
        /// </summary>
        public static string GetLocalRangeByNetworkIp(string networkIp)
        {
            string threeBlocks = GetThreeBlocks(networkIp);
            return threeBlocks + ".1-" + threeBlocks + ".254";
        }

        /// <summary>
        /// Gateway (first host) of a /24 network, e.g. "10.8.3.0/24" gives "10.8.3.1".
        /// </summary>
        public static string GetGetwayIpByNetworkIP(string networkIp)
        {
            return GetThreeBlocks(networkIp) + ".1";
        }

        private static string GetThreeBlocks(string networkIp)
        {
            string[] blocks = networkIp.Split('/')[0].Split('.');
            return blocks[0] + "." + blocks[1] + "." + blocks[2];
        }

        /// <summary>
        /// True when the host answers a ping.
        /// </summary>
        public static bool IsInternetAvailable(string host)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(host, 3000).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string RandomString(int length, string chars)
        {
            StringBuilder result = new StringBuilder(length);
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    result.Append(chars[random.Next(chars.Length)]);
                }
            }
            return result.ToString();
        }
    }
}
