using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using QuavoVia.ApiStandIn;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>
    /// Tests that build MainForm share the program's static state (LogInInfor, Constants), so they run one at a time.
    /// </summary>
    [CollectionDefinition("MainForm", DisableParallelization = true)]
    public class MainFormCollection
    {
    }

    /// <summary>
    /// The program as Program.Main joins it, against the API stand-in hosted in this process.
    /// </summary>
    internal static class TestApp
    {
        internal static ApiStore Store;
        private static ApiServer server;

        /// <summary>
        /// Starts the stand-in once and loads its parameters the way Program does (Utils.GetAllParameters).
        /// </summary>
        internal static void StartStandIn()
        {
            if (server != null) return;
            Store = ApiStore.Load(null);
            Store.OutboxPath = Path.GetTempFileName();
            Store.CommitDelay = TimeSpan.FromSeconds(1);
            server = new ApiServer(Store, ApiServer.FreePort());
            server.Start();
            Constants.getParamsLink = server.BaseUrl + "/apiclients/get-params";
            Assert.True(Utils.GetAllParameters());
        }

        /// <summary>
        /// The part of Program.Main that sets up LogInInfor before the main window, then the window itself in Program.Main's
        /// order: its handle, the login screen, then the window shows.
        /// </summary>
        internal static MainForm StartLikeProgram(bool checkAutoLogin = false)
        {
            string dir = Utils.currentRealPath + Path.DirectorySeparatorChar;
            UserSettingsIni settingsIni = new UserSettingsIni(dir + Constants.userSettingsFile, Constants.passwordCrypto);
            settingsIni.UpdateIniBySectionKey("GENERAL", "SHOW_ALERT", "0"); // the intro's "don't show again", ticked before
            LogInInfor.userSetting = settingsIni.LoadAllContentBefore(null);
            LogInInfor.langObj = new Lang(dir + "Langs" + Path.DirectorySeparatorChar);
            LogInInfor.userLogin = new UserEntity { langCode = LogInInfor.userSetting.LangCode ?? Constants.defaultLangCode, version_client = Application.ProductVersion };
            LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);
            Utils.LoadLangConstants();
            LogInInfor.macAddressDevice = new NetAdaptersUtils().GetMacAddress() ?? "02:00:00:00:00:01";
            LogInInfor.computerName = Environment.MachineName;
            LogInInfor.userSetting.VpnProtocol = LogInInfor.userSetting.VpnProtocol ?? Constants.protoDefaultUsed;
            MainForm mainForm = new MainForm();
            IntPtr handle = mainForm.Handle;
            mainForm.SettingsLogin(checkAutoLogin);
            mainForm.Show();
            return mainForm;
        }

        /// <summary>
        /// Raises the control's Click as a mouse click would; a click reaches only a window that the UI thread made and
        /// that lies where the control is on screen.
        /// </summary>
        internal static void Click(Control owner, string name)
        {
            Control control = owner.Controls.Find(name, true)[0];
            Assert.True(control.IsHandleCreated && !control.InvokeRequired, name + "'s window was not made by the UI thread");
            Assert.True(control.Parent.RectangleToScreen(control.Bounds).Contains(control.PointToScreen(System.Drawing.Point.Empty)), name + "'s window is not in its place");
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        internal static void SetText(Control owner, string name, string text)
        {
            owner.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>
        /// Runs the clicks, waits until the browser stand-in (stubs/native/xdg-open, on test.sh's PATH) has been given that
        /// many addresses and returns them.
        /// </summary>
        internal static string[] VisitedInBrowser(int count, Action clicks)
        {
            string log = Path.Combine(Utils.currentRealPath, "browser.log");
            File.Delete(log);
            clicks();
            Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == count));
            return File.ReadAllLines(log);
        }

        /// <summary>
        /// Pumps the UI until the condition holds; false when it does not within the time.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition()) return true;
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }
    }
}
