/*
 * Starts the Windows Forms VPN client. It sets OS-dependent constants, reads backend links from
 * the general ini and user settings keyed by Constants.passwordCrypto, and loads the language. It
 * then takes a machine-wide named mutex, so a second launch signals the first and exits. Inside
 * the mutex it collects the device identity, relaunches elevated when needed, stops if an update
 * is running, adds firewall rules, loads parameters and runs MainForm's message loop. The static
 * LogInInfor and Constants fields set here are read by later calls, so the order matters:
 * NewIdentityData in APIConnectionBase needs macAddressDevice and userLogin to be set first.
 */
using QuavoVia.Core;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;

namespace QuavoVia
{
    static class Program
    {
        /// <summary>
        /// Every log line from startup is written under the "Main" logger name.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Main");

        /// <summary>
        /// Điểm chính cho ứng dụng.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs first so that wgWindowDespUsed and exceptProtos are set before anything that
            // picks adapters or protocols can read them.
            SettingOS();
            QuavoVia.Core.BaseUtils.LogSettings(Constants.logFileName);

            // Configuration path is not exists
            string currMainFolder = Libraries.Utils.currentRealPath;
            char dirSeparatorChar = Path.DirectorySeparatorChar;
            // The general settings file is the application folder plus GENSettingsFile plus
            // ".ini"; without it the program shows a warning with code 0CF001 and stops before
            // logging starts or any mutex is taken.
            string confPath = $"{currMainFolder}{dirSeparatorChar}{Constants.GENSettingsFile}.ini";
            if (!BaseUtils.CheckExistsFile(confPath))
            {
                MessageBox.Show($"{Libraries.Utils.lg("msg_app_lackof_config")}(0CF001)", "QuavoVia -Full VPN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            GENSettingsIni generalSettingIni = new GENSettingsIni();
            Dictionary<string, string> valuesGetBy = generalSettingIni.LoadAllContent(confPath);
            // A null result skips every override, so each link keeps whatever value Constants
            // already holds.
            if (valuesGetBy != null)
            {
                #region Have configuration and load it
                // Each key is optional and replaces only its own link; a file holding just
                // LinkHelp changes helpLink alone.
                if (valuesGetBy.ContainsKey("LinkParams"))
                {
                    Constants.getParamsLink = valuesGetBy["LinkParams"];
                }

                if (valuesGetBy.ContainsKey("LinkChangePassword"))
                {
                    Constants.changePasswordLink = valuesGetBy["LinkChangePassword"];
                }

                if (valuesGetBy.ContainsKey("LinkHelp"))
                {
                    Constants.helpLink = valuesGetBy["LinkHelp"];
                }

                if (valuesGetBy.ContainsKey("LinkRenew"))
                {
                    Constants.renewLink = valuesGetBy["LinkRenew"];
                }

                if (valuesGetBy.ContainsKey("LinkReset"))
                {
                    Constants.resetPasswordLink = valuesGetBy["LinkReset"];
                }

                if (valuesGetBy.ContainsKey("LinkSignup"))
                {
                    Constants.createAccountLink = valuesGetBy["LinkSignup"];
                }
                #endregion
            }
            // End.

            // Init user settings
            char dirSeparatorChar2 = Path.DirectorySeparatorChar;
            UserSettingsIni userSetIni = new UserSettingsIni($"{currMainFolder}{dirSeparatorChar2}{Constants.userSettingsFile}", Constants.passwordCrypto);

            // startedFrom is 0 for a normal start, 1 for "-h" and 2 for "-u". args[0] is the
            // executable, so Length == 2 means exactly one argument, matched case-insensitively.
            LogInInfor.startedFrom = 0;
            string[] args = System.Environment.GetCommandLineArgs();
            if (args.Length == 2 && args[1].ToLower().Equals("-h"))
            {
                LogInInfor.startedFrom = 1;
            }
            else if (args.Length == 2 && args[1].ToLower().Equals("-u"))
            {
                LogInInfor.startedFrom = 2;
            }

            // With no flag, the mode saved before an elevation relaunch is restored from
            // INIT_BY_STARTUP. TryParse writes 0 on bad text, so a broken value falls back to a
            // normal start.
            if (LogInInfor.startedFrom == 0)
            {
                string storedStartedFrom = userSetIni.GetIniByKey("OTHERS", "INIT_BY_STARTUP");
                if (storedStartedFrom != string.Empty && storedStartedFrom != null)
                {
                    Int32.TryParse(storedStartedFrom, out LogInInfor.startedFrom);
                }
            }

            LogInInfor.userSetting = userSetIni.LoadAllContentBefore(LogInInfor.userSetting);
            char dirSeparatorChar3 = Path.DirectorySeparatorChar;
            LogInInfor.langObj = new Lang($"{currMainFolder}{dirSeparatorChar3.ToString()}Langs{dirSeparatorChar3.ToString()}");
            UserEntity user = new UserEntity();
            // The user's stored language wins; with no settings or no LangCode the default code is
            // used.
            if (LogInInfor.userSetting != null && LogInInfor.userSetting.LangCode != null)
            {
                user.langCode = LogInInfor.userSetting.LangCode;
            }
            else
            {
                user.langCode = Constants.defaultLangCode;
            }

            user.version_client = Application.ProductVersion;
            LogInInfor.userLogin = user;
            try
            {
                // A language that fails to load is only logged, so startup continues with whatever
                // text Lang already holds.
                LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);
            }
            catch (Exception e)
            {
                logger.Error("Error while loading lang: " + e.Message);
            }
            Libraries.Utils.LoadLangConstants();
            // End.

            // Single instance app
            // Get unique id of guid
            Assembly assembly = typeof(Program).Assembly;
            // The assembly's GUID attribute makes the mutex name stable across launches; the
            // "Global\" prefix shares it across all sessions of the machine.
            GuidAttribute attribute = (GuidAttribute)assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0];
            string id = attribute.Value;
            string eventName = @"Global\" + id;
            System.Security.AccessControl.MutexSecurity mSec = new System.Security.AccessControl.MutexSecurity();
            // The access rule gives the Everyone SID full control, so an elevated and a
            // non-elevated copy can both open the same mutex.
            mSec.AddAccessRule(new System.Security.AccessControl.MutexAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null), System.Security.AccessControl.MutexRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
            // The mutex is requested as initially owned. It is held for the whole run, since the
            // using block closes only after the message loop returns.
            using (new System.Threading.Mutex(true, eventName, out bool createdNew, mSec))
            {
                // App is already run instance
                if (!createdNew)
                {
                    // A later launch only signals through Event and returns, leaving the first
                    // instance in charge.
                    Event evnt = new Event();
                    evnt.SignalEvent();
                    return;
                }
                logger.Info("Started at {0}", DateTime.Now);

                NetAdaptersUtils tempAdpUtils = new NetAdaptersUtils();
                // The MAC address is sent on every backend call as macAddressDevice; without one
                // the program exits at once.
                LogInInfor.macAddressDevice = tempAdpUtils.GetMacAddress();
                if (LogInInfor.macAddressDevice == null)
                {
                    Application.Exit();
                    return;
                }
                LogInInfor.computerName = System.Environment.MachineName;
                // END

                // App is not Administrator
                if (!BaseUtils.IsRoleAdministrator() && !(LogInInfor.startedFrom == 2))
                {
                    logger.Warn("You should run the application under administrator!");
                    // The mode is saved first because the relaunch passes no arguments; the
                    // elevated copy reads it back through INIT_BY_STARTUP.
                    userSetIni.UpdateIniBySectionKey("OTHERS", "INIT_BY_STARTUP", LogInInfor.startedFrom.ToString());
                    ProcessStartInfo proc = new ProcessStartInfo(Assembly.GetExecutingAssembly().CodeBase);
                    proc.UseShellExecute = true;
                    proc.Verb = "runas";
                    try
                    {
                        Process.Start(proc);
                    }
                    catch (Exception)
                    {
                        // A failed start, such as a refused elevation prompt, is reported; the
                        // current copy exits either way.
                        MessageBox.Show(Libraries.Utils.lg("msg_app_required_admin"), "QuavoVia -Full VPN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    Application.Exit();
                }
                else
                {
                    // A false result here stops the program with a warning.
                    bool resultCopyVCRuntime = Libraries.Utils.CopyVCRuntimeIfNotExists();
                    if (!resultCopyVCRuntime)
                    {
                        MessageBox.Show(Libraries.Utils.lg("msg_app_required_admin"), "QuavoVia -Full VPN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Application.Exit();
                    }
                    else
                    {
                        LogInInfor.connVPN = new ConnectionVPN();

                        // Check in updating
                        UpdateVersionIni updateVersionIni = new UpdateVersionIni(Libraries.Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                        bool isUpdatingRun = false;
                        // UPDATE_ID holds a process id. If a process with that id still exists,
                        // the update is treated as running and this launch stops. Text that does
                        // not parse becomes id 0 before the check.
                        string updateRunningID = updateVersionIni.GetIniByKey("PROCESSES", "UPDATE_ID");
                        if (updateRunningID != null && updateRunningID != string.Empty)
                        {
                            int checkUpdateRun;
                            Int32.TryParse(updateRunningID, out checkUpdateRun);
                            isUpdatingRun = LogInInfor.connVPN.CheckExistsProcessById(checkUpdateRun);
                        }
                        if (isUpdatingRun == true)
                        {
                            MessageBox.Show(Libraries.Utils.lg("msg_app_is_updating"), "QuavoVia-Full VPN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Application.Exit();
                        }
                        else
                        {
                            Application.EnableVisualStyles();
                            Application.SetCompatibleTextRenderingDefault(false);
                            /*
                            * Check and add firewall for some functions:
                            * Ping
                            * Until program exitted.
                            */
                            FirewallManagement firewallMgr = new FirewallManagement(Constants.GuidFWPolicy2, Constants.GuidRWRule);
                            // Adds the ping rule only when no rule of that name exists yet.
                            firewallMgr.AddRuleByNameIfNotExists(Constants.ruleFirewallAllowPing, "icmpv4:8,any");
                            // Registers the WireGuard executable in the application folder with
                            // the firewall.
                            firewallMgr.RuleAllowAppVia(Constants.ruleFirewallAllowAppWg, Libraries.Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.wgExeFileName);

                            // Starts with no running rooms; the connection code fills this map
                            // keyed by string.
                            LogInInfor.listExecutingRooms = new System.Collections.Generic.Dictionary<string, ProcessInforsEntity>();
                            // Both StartupLaunch fields must be set before SetStartup, which works
                            // from them.
                            StartupLaunch.registryKey = System.Windows.Forms.Application.ProductName;
                            StartupLaunch.appPath = System.Windows.Forms.Application.ExecutablePath;
                            Libraries.Utils.SetStartup();
                            // Parameters are fetched before any form exists; on failure the
                            // program shows a warning and exits without creating MainForm.
                            bool resultLoadAllParams = Libraries.Utils.GetAllParameters();
                            if (!resultLoadAllParams)
                            {
                                MessageBox.Show(Libraries.Utils.lg(""), "QuavoVia-Full VPN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Application.Exit();
                            }
                            else
                            {
                                // A missing protocol falls back to protoDefaultUsed, the same
                                // value GetContentByServer uses when a protocol is excluded.
                                if (LogInInfor.userSetting.VpnProtocol == null)
                                {
                                    LogInInfor.userSetting.VpnProtocol = Constants.protoDefaultUsed;
                                }
                                LogInInfor.quavoViaProcessId = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
                                // Minimized start needs LaunchMinimized to be exactly 1; null
                                // settings count as not minimized.
                                LogInInfor.minimizedWhenStart = (LogInInfor.userSetting != null && LogInInfor.userSetting.LaunchMinimized == 1) ? true : false;

                                Event evnt = new Event();
                                MainForm mainForm = new MainForm();
                                // Reading Handle forces the window to be created now, so the form
                                // has a handle even if it is never shown.
                                IntPtr temp = mainForm.Handle;

                                // Check app still running
                                mainForm.eventSignalled = new EventSignalledHandler(mainForm.evnt_EventSignalled);
                                // The signal handler is assigned before the form is passed to
                                // Event, so the form already has its handler once it is
                                // registered.
                                evnt.SetObject(mainForm);

                                mainForm.CheckNewVersion(Constants.wgImageName);
                                mainForm.SettingsLogin(true, false, "");
                                // Only a "-h" start with minimized launch runs a loop with no main
                                // form, so nothing shows while the created form keeps working. Any
                                // other start shows MainForm and ends the loop when it closes.
                                if (LogInInfor.startedFrom == 1 && LogInInfor.minimizedWhenStart)
                                {
                                    Application.Run();
                                }
                                else
                                {
                                    Application.Run(mainForm);
                                }

                                // This runs once the message loop has returned; logging is
                                // released after the last log line.
                                logger.Info("Finished at {0}", DateTime.Now);
                                BaseUtils.LogRelease();
                                Application.Exit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets LogInInfor.osVersion and Constants.wgWindowDespUsed from Environment.OSVersion.
        /// Win32Windows is split by minor version and Win32NT by major then minor. Another
        /// platform, or an unlisted version within a platform, leaves both values unchanged.
        /// </summary>
        static void SettingOS()
        {
            OperatingSystem operatingSystem = Environment.OSVersion;
            Version version = operatingSystem.Version;
            if (operatingSystem.Platform == System.PlatformID.Win32Windows)
            {
                switch (version.Minor)
                {
                    case 0:
                        LogInInfor.osVersion = "95";
                        Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        break;
                    case 10:
                        if (version.Revision.ToString() == "2222A")
                        {
                            LogInInfor.osVersion = "98SE";
                            Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        }
                        else
                        {
                            LogInInfor.osVersion = "98";
                            Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        }
                        break;
                    case 90:
                        LogInInfor.osVersion = "Me";
                        Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        break;
                }
            }
            else if (operatingSystem.Platform == System.PlatformID.Win32NT)
            {
                switch (version.Major)
                {
                    case 3:
                        LogInInfor.osVersion = "NT 3.51";
                        Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        break;
                    case 4:
                        LogInInfor.osVersion = "NT 4.0";
                        Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        break;
                    case 5:
                        if (version.Minor == 0)
                        {
                            LogInInfor.osVersion = "2000";
                            Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        }
                        else
                        {
                            LogInInfor.osVersion = "XP";
                            Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        }
                        break;
                    case 6:
                        if (version.Minor == 0)
                        {
                            LogInInfor.osVersion = "Vista";
                            Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        }
                        else if (version.Minor == 1)
                        {
                            // Windows 7 (6.1) also sets exceptProtos to "ovpn-tcp".
                            // GetContentByServer then sends protoDefaultUsed in place of that
                            // protocol.
                            LogInInfor.osVersion = "7";
                            Constants.exceptProtos = "ovpn-tcp";
                            Constants.wgWindowDespUsed = Constants.wgWindowDespDefault;
                        }
                        else if (version.Minor == 2)
                        {
                            // Version 6.2 is labelled "10" and, like the default branch, uses
                            // wgWindowDescription instead of wgWindowDespDefault.
                            LogInInfor.osVersion = "10";
                            Constants.wgWindowDespUsed = Constants.wgWindowDescription;
                        }
                        break;

                    // Any NT major version not listed, such as 10, is labelled "10".
                    default:
                        LogInInfor.osVersion = "10";
                        Constants.wgWindowDespUsed = Constants.wgWindowDescription;
                        break;
                }
            }
        }
    }
}
