using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using QuavoVia.ApiStandIn;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Popups;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>
    /// Notifications, the connection-error report, settings, the intro, the tray menu, exit and the update jobs,
    /// through the screens as MainForm joins them, against the API stand-in and the updater stand-in (stubs/Updater).
    /// </summary>
    [Collection("MainForm")]
    public class AppJobsTests : IDisposable
    {
        /// <summary>
        /// Dir ends with a separator, so file names from Constants are appended to it directly.
        /// </summary>
        private static readonly string Dir = Utils.currentRealPath + Path.DirectorySeparatorChar;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test restores the bytes it found.
        /// When no settings file existed, this is null and Dispose leaves whatever the test wrote.
        /// </summary>
        private readonly byte[] settingsBefore = File.Exists(Dir + Constants.userSettingsFile) ? File.ReadAllBytes(Dir + Constants.userSettingsFile) : null;

        /// <summary>The settings these tests change (protocol, preferred server, connect on launch, ...) are put back for the other tests.</summary>
        public void Dispose()
        {
            if (settingsBefore != null) File.WriteAllBytes(Dir + Constants.userSettingsFile, settingsBefore);
        }

        private static MainForm LogIn(string email = "alice@example.com", string password = "alice-pass")
        {
            TestApp.StartStandIn();
            LogInInfor.connVPN = new ConnectionVPN();
            MainForm mainForm = TestApp.StartLikeProgram();
            ((CustomTextBox)mainForm.boxLogin.Controls.Find("txb_email", true)[0]).Texts = email;
            ((CustomTextBox)mainForm.boxLogin.Controls.Find("txb_password", true)[0]).Texts = password;
            TestApp.Click(mainForm.boxLogin, "btn_login");
            // The wait covers the whole login: the email is stored, the connection screen is
            // visible, the fetch after login is over and the server list is loaded. The tests
            // below read the servers, the plan and the notifications that this login brings.
            Assert.True(TestApp.WaitFor(() => LogInInfor.userLogin.userEmail == email && mainForm.boxConnection.Visible && !mainForm.IsGettingDataAfterLoggedIn && LogInInfor.listServersForConnect != null));
            return mainForm;
        }

        private static Control Find(Control owner, string name)
        {
            // Searches all descendants and takes the first match. A name that is absent throws
            // IndexOutOfRangeException instead of returning null.
            return owner.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises Click on a control found by type or without a name (menu items, list items). Inside a dialog's own
        /// loop (pump false) it must not pump again, or the dialog's loop never sees its end.
        /// </summary>
        private static void ClickOn(Control control, bool pump = true)
        {
            // OnClick is protected, so it is called by reflection. This raises the control's Click
            // handlers without any mouse input.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            // DoEvents runs the messages the handlers posted before the caller checks the result.
            if (pump) Application.DoEvents();
        }

        private static string Setting(string section, string key)
        {
            // A new reader on each call, so the value comes from the file on disk and not from
            // LogInInfor.userSetting in memory. The tests poll it with WaitFor.
            return new UserSettingsIni(Dir + Constants.userSettingsFile, Constants.passwordCrypto).GetIniByKey(section, key);
        }

        private static void OpenSettings(MainForm mainForm, string menu)
        {
            TestApp.Click(mainForm.boxMainMenu, "itemMenuSetting");
            // Each settings menu entry holds a Label, and clicking the first Label inside the
            // named entry opens that page.
            ClickOn(Find(mainForm.boxMenuSetting, menu).Controls.OfType<Label>().First());
        }

        private static string UpdaterLog()
        {
            string log = Dir + "SelreVia.log";
            // A missing log reads as empty, so on a clean folder the run count starts at zero.
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        /// <summary>Offers a newer version (required or not) and runs the check as Program does at start.</summary>
        private static void OfferVersion(MainForm mainForm, string required)
        {
            // Application.ProductVersion of the program (this process's is the test host's)
            LogInInfor.userLogin.version_client = typeof(MainForm).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            // A latest version above the program's own makes CheckNewVersion report an update.
            // Required "1" marks it as required and "0" as optional.
            TestApp.Store.Data.LatestVersion["version"] = "9.9.0.0";
            TestApp.Store.Data.LatestVersion["required_version"] = required;
            mainForm.CheckNewVersion(Constants.wgImageName);
            // The expected isRequiredUpdateVersion follows the argument: "0" expects false and "1"
            // expects true.
            Assert.True(TestApp.WaitFor(() => LogInInfor.hasNewVersion && LogInInfor.isRequiredUpdateVersion == (required == "1")));
        }

        private static void NoNewVersion()
        {
            // Puts back a low latest version, not required, and clears both flags, so later logins
            // meet no update.
            TestApp.Store.Data.LatestVersion["version"] = "1.0.0.0";
            TestApp.Store.Data.LatestVersion["required_version"] = "0";
            LogInInfor.hasNewVersion = LogInInfor.isRequiredUpdateVersion = false;
        }

        [Fact]
        public void IntroShowsAtStartUntilDontShowAgainIsTicked()
        {
            // Starting and disposing a window first sets the program up as usual. The intro is
            // then forced on through SHOW_ALERT in the file and in the reloaded in-memory
            // settings.
            TestApp.StartLikeProgram().Dispose();
            UserSettingsIni settingsIni = new UserSettingsIni(Dir + Constants.userSettingsFile, Constants.passwordCrypto);
            settingsIni.UpdateIniBySectionKey("GENERAL", "SHOW_ALERT", "1");
            LogInInfor.userSetting = settingsIni.LoadAllContentBefore(null);
            bool shown = false;
            // The MainForm constructor below blocks in the intro's modal loop, so the answer comes
            // from this timer, polling every 200 ms. Its clicks pass pump false because the
            // dialog's loop is already pumping.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                FrmAlertBefore intro = Application.OpenForms.OfType<FrmAlertBefore>().FirstOrDefault(f => f.Visible);
                if (intro == null) return;
                timer.Stop();
                shown = true;
                ClickOn(Find(intro, "ckb_showagain"), false);
                ClickOn(Find(intro, "btn_agree"), false);
            };
            timer.Start();
            MainForm mainForm = new MainForm(); // shows the intro as a dialog until "agree"
            Assert.True(shown);
            // Ticking "don't show again" before agreeing writes SHOW_ALERT 0 to the file. Reloaded
            // settings then carry ShowAlertPopup 0.
            Assert.Equal("0", settingsIni.GetIniByKey("GENERAL", "SHOW_ALERT"));
            Assert.Equal(0, settingsIni.LoadAllContentBefore(null).ShowAlertPopup);
            mainForm.Dispose();
        }

        [Fact]
        public void NotificationsOpenFromTheBellAndAreReadOnClick()
        {
            MainForm mainForm = LogIn();
            Assert.True(TestApp.WaitFor(() => LogInInfor.listNotifications != null && LogInInfor.listNotifications.Any(n => n.code == "N-WELCOME")));
            TestApp.Click(mainForm, "lbl_notification");
            Assert.True(mainForm.boxNotification.Visible);
            // Only visible items count; hidden items in the panel are skipped.
            ItemNotification item = mainForm.boxNotification.Controls.OfType<ItemNotification>().First(i => i.Visible);
            Assert.Equal("N-WELCOME", item.MyCode);
            ClickOn(item);
            Assert.True(Find(mainForm.boxNotification, "pn_read").Visible);
            Assert.True(LogInInfor.listNotifications.First(n => n.code == "N-WELCOME").isRead);
            // The read flag is saved per user, in the notification file whose name ends with the
            // user's email.
            NotificationsIni saved = new NotificationsIni(Dir + Constants.notificationFile + "_alice@example.com", Constants.passwordCrypto);
            Assert.Equal("1", saved.GetIniByKey("N-WELCOME", "IS_READ"));
            mainForm.Dispose();
        }

        [Fact]
        public void ConnectionErrorReportIsSentFromTheTitleBarIconThenCleared()
        {
            MainForm mainForm = LogIn();
            // Connect goes on only once the check for a session to restore is over: this window's, which runs just after
            // login, and an earlier test's window's, which may still be on its way out.
            TestApp.WaitFor(() => false, 1500);
            Assert.True(TestApp.WaitFor(() => !LogInInfor.statusRestoring));
            List<ServerData> servers = TestApp.Store.Data.Servers.ToList();
            TestApp.Store.Data.Servers.Clear(); // the server is gone: the connect fails and keeps a report
            // The servers are put back in finally, so a failed assertion does not leave the shared
            // store empty for the other tests.
            try
            {
                TestApp.Click(mainForm.boxConnection, "pic_button_connection");
                // Three signs of the failed connect are checked: the error icon in the title bar,
                // the saved report file and the failure message.
                Assert.True(TestApp.WaitFor(() => Find(mainForm, "lbl_conn_error").Visible && File.Exists(Dir + Constants.connErrorFile) && mainForm.boxConfirmUser.Visible));
            }
            finally
            {
                TestApp.Store.Data.Servers.AddRange(servers);
            }
            // The count is taken after the failure, so the check below shows that exactly one
            // report was sent.
            int reports = TestApp.Store.Reports.Count;
            TestApp.Click(mainForm, "lbl_conn_error"); // closes the "connect failed" message first
            Assert.True(mainForm.boxSendError.Visible && !mainForm.boxConfirmUser.Visible);
            TestApp.Click(mainForm.boxSendError, "btn_send");
            Assert.True(TestApp.WaitFor(() => Find(mainForm.boxSendError, "lbl_message").Text == Utils.lg("msg_error_send_done")));
            Assert.Equal(reports + 1, TestApp.Store.Reports.Count);
            // After a successful send, the stored report file is deleted and the title bar icon is
            // hidden.
            Assert.False(File.Exists(Dir + Constants.connErrorFile));
            Assert.False(Find(mainForm, "lbl_conn_error").Visible);

            TestApp.Click(mainForm.boxSendError, "btn_send"); // nothing stored any more
            Assert.True(TestApp.WaitFor(() => Find(mainForm.boxSendError, "lbl_message").Text == Utils.lg("msg_error_nodata")));
            Assert.Equal(reports + 1, TestApp.Store.Reports.Count);
            mainForm.Dispose();
        }

        [Fact]
        public void GeneralSettingsAreSavedAndLaunchAtStartupIsRegistered()
        {
            MainForm mainForm = LogIn();
            Core.StartupLaunch.registryKey = "QuavoVia.Tests"; // as Program does, under a name of its own
            Core.StartupLaunch.appPath = Dir + "QuavoVia.exe";
            OpenSettings(mainForm, "menu_general");
            Assert.True(mainForm.boxGeneralSetting.Visible);
            // Only unticked boxes are clicked, since each click toggles. Every box ends ticked,
            // whatever state earlier runs saved.
            foreach (string box in new[] { "ckb_laugh", "ckb_minimized", "ckb_show_popup_conn", "ckb_auto_login" })
                if (!((CustomCheckBox)Find(mainForm.boxGeneralSetting, box)).IsChecked) ClickOn(Find(mainForm.boxGeneralSetting, box));
            Assert.True(TestApp.WaitFor(() => new[] { "LAUNCH_STARTUP", "LAUNCH_MINIMIZED", "SHOW_NOTIFICATION", "AUTO_LOGIN" }.All(k => Setting("GENERAL", k) == "1")));
            // Registration is checked at once after the clicks, while the INI values above are
            // polled.
            Assert.True(Core.StartupLaunch.CheckExistsOnStartup());
            ClickOn(Find(mainForm.boxGeneralSetting, "ckb_laugh"));
            Assert.False(Core.StartupLaunch.CheckExistsOnStartup());
            Assert.True(TestApp.WaitFor(() => Setting("GENERAL", "LAUNCH_STARTUP") == "0"));

            mainForm.GotoListRoom();
            CustomCheckBox autoRefresh = (CustomCheckBox)Find(mainForm.boxRoomSetting, "ckb_autorefresh");
            ClickOn(autoRefresh);
            // The expected value is taken from the box's state after the click, because its
            // starting state depends on earlier runs.
            string expected = autoRefresh.IsChecked ? "1" : "0";
            Assert.True(TestApp.WaitFor(() => Setting("GENERAL", "AUTO_REFRESH_LISTLANS") == expected));
            mainForm.Dispose();
        }

        [Fact]
        public void ConnectionSettingsSaveProtocolPreferredServerAndConnectOnLaunch()
        {
            MainForm mainForm = LogIn();
            OpenSettings(mainForm, "menu_connection");
            Assert.True(mainForm.boxConnectionSetting.Visible);
            string section = "CONNECTION-alice@example.com";
            CustomComboBox protocols = (CustomComboBox)Find(mainForm.boxConnectionSetting, "cbo_protocol");
            ComboBox list = (ComboBox)typeof(CustomComboBox).GetField("cmbList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(protocols);
            // Moves to the next protocol and wraps after the last one. For example, with 3 items,
            // index 2 becomes 0.
            list.SelectedIndex = (list.SelectedIndex + 1) % list.Items.Count;
            Assert.True(TestApp.WaitFor(() => Setting(section, "VPN_PROTOCOL") == protocols.SelectedItem.Value && LogInInfor.userSetting.VpnProtocol == protocols.SelectedItem.Value));

            // The handler behind the server box's right image is called directly, with a null
            // sender, to open the server picker.
            mainForm.boxConnectionSetting.GetType().GetMethod("txb_server__ClickRightImage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm.boxConnectionSetting, new object[] { null, EventArgs.Empty });
            Assert.True(TestApp.WaitFor(() => mainForm.boxSelectServer.Visible && ((DataGridView)Find(mainForm.boxSelectServer, "grv_servers")).Rows.Count > 0));
            DataGridView grid = (DataGridView)Find(mainForm.boxSelectServer, "grv_servers");
            // Column 0 holds the name and column 1 the code. "shown" is the text the server box
            // must show after the restart, for example "name (code)".
            string code = grid.Rows[0].Cells[1].Value.ToString(), shown = grid.Rows[0].Cells[0].Value + " (" + code + ")";
            // Clicking cell (0, 0) picks the first server in the grid.
            mainForm.boxSelectServer.GetType().GetMethod("grv_servers_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mainForm.boxSelectServer, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
            Assert.Equal(code, LogInInfor.userSetting.ServerCode);
            Assert.True(TestApp.WaitFor(() => Setting(section, "SERVER_CODE") == code));

            CustomCheckBox onLaunch = (CustomCheckBox)Find(mainForm.boxConnectionSetting, "ckb_laugh");
            // The connect-on-launch box is expected unticked at the start. The finally block below
            // writes 0 again for the next test.
            Assert.False(onLaunch.IsChecked);
            ClickOn(onLaunch);
            Assert.True(TestApp.WaitFor(() => Setting(section, "CONNECTION_ON_LAUNCH") == "1"));
            mainForm.Dispose();
            try
            {
                // The next start, with no session to restore and no servers until the data after login, shows the
                // preferred server with its clear icon and connects by itself to it.
                Utils.ReleaseLogInInfors();
                mainForm = LogIn();
                CustomTextBox server = (CustomTextBox)Find(mainForm.boxConnectionSetting, "txb_server");
                Assert.True(TestApp.WaitFor(() => server.Texts == shown && server.UseAppendRightImage));
                // (each step waits until the server has been told, or a late post leaves this device online in the next test)
                Assert.True(TestApp.WaitFor(() => mainForm.boxConnection.connectionInfosUsing.isConnected && TestApp.Store.LiveClients.Any(c => c.Online), 30000));
                Assert.Equal(code, mainForm.boxConnection.connectionInfosUsing.serverObj.serverCode);
                mainForm.boxConnection.ProcessDisconnect(true);
                Assert.True(TestApp.WaitFor(() => !mainForm.boxConnection.connectionInfosUsing.isConnected && !mainForm.boxConnection.IsBusy && !TestApp.Store.LiveClients.Any(c => c.Online)));
            }
            finally
            {
                // Written straight to the file, so connect-on-launch is off for later tests even
                // when an assertion above failed.
                new UserSettingsIni(Dir + Constants.userSettingsFile, Constants.passwordCrypto).UpdateIniBySectionKey(section, "CONNECTION_ON_LAUNCH", "0");
                mainForm.ReleaseTimers(); // as logging out does: no reconnect of this window runs into the next test
                mainForm.Dispose();
            }
        }

        [Fact]
        public void AccountPageShowsPlanDatesAndOpensTheWebsiteLinks()
        {
            MainForm mainForm = LogIn();
            OpenSettings(mainForm, "menu_account");
            Assert.True(mainForm.boxAccountSetting.Visible);
            Assert.Equal("alice@example.com", Find(mainForm.boxAccountSetting, "lbl_email").Text);
            Assert.False(string.IsNullOrEmpty(LogInInfor.planUser.planName));
            // Only the plan name is awaited; the date labels are compared as soon as it shows.
            Assert.True(TestApp.WaitFor(() => Find(mainForm.boxAccountSetting, "lbl_plan_name").Text == LogInInfor.planUser.planName));
            Assert.EndsWith(": " + LogInInfor.planEndDate, Find(mainForm.boxAccountSetting, "lbl_valid").Text);
            Assert.EndsWith(": " + LogInInfor.userLogin.userCreatedAt, Find(mainForm.boxAccountSetting, "lbl_account_info").Text);

            // VisitedInBrowser collects the URLs opened by the three clicks; the first argument is
            // how many it expects.
            string[] visited = TestApp.VisitedInBrowser(3, () =>
            {
                TestApp.Click(mainForm.boxAccountSetting, "btn_renew");
                TestApp.Click(mainForm.boxAccountSetting, "btn_changepassword");
                TestApp.Click(mainForm.boxMenuSetting, "lbl_support");
            });
            // The renew and change-password links carry the auto-login token as the first query
            // parameter, with more parameters after it. The help link is compared as it is.
            Assert.Contains(visited, url => url.StartsWith(Constants.renewLink + "?tkal=" + LogInInfor.tokenAutoLogin + "&"));
            Assert.Contains(visited, url => url.StartsWith(Constants.changePasswordLink + "?tkal=" + LogInInfor.tokenAutoLogin + "&"));
            Assert.Contains(Constants.helpLink, visited);
            mainForm.Dispose();
        }

        [Fact]
        public void TrayMenuOpensOnRightClickAndItsExitAsksFirst()
        {
            MainForm mainForm = LogIn();
            TrayMenu tray = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Like the intro, the tray menu is modal, so it is found by polling. Its exit icon
                // is clicked inside the menu's loop with pump false.
                tray = Application.OpenForms.OfType<TrayMenu>().FirstOrDefault(f => f.Visible);
                if (tray == null) return;
                timer.Stop();
                Assert.False(Find(tray, "btn_connect").Enabled); // Disconnect: nothing to drop
                ClickOn(Find(tray, "pic_exit"), false);
            };
            timer.Start();
            MethodInfo click = typeof(MainForm).GetMethod("notifyIcon_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Invoke returns only once the menu's loop has ended, so the checks below see the
            // state after the exit click.
            click.Invoke(mainForm, new object[] { null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) }); // the menu is a dialog
            Assert.NotNull(tray);
            Assert.False(tray.Visible);
            Assert.True(mainForm.Enabled); // the menu's end gives the main window back
            Assert.True(mainForm.boxConfirmExit.Visible); // exit asks before it ends the program
            TestApp.Click(mainForm.boxConfirmExit, "btn_cancel");
            Assert.False(mainForm.boxConfirmExit.Visible);
            mainForm.Dispose();
        }

        [Fact]
        public void NewVersionShowsTheUpdateIconAndUpdateNowStartsTheUpdater()
        {
            MainForm mainForm = LogIn();
            try
            {
                OfferVersion(mainForm, "0");
                Assert.True(TestApp.WaitFor(() => Find(mainForm, "lbl_version_warning").Visible));
                // Earlier runs are counted first, because the log is appended and never cleared.
                int runs = UpdaterLog().Split('\n').Count(l => l.Contains("would update"));
                TestApp.Click(mainForm, "lbl_version_warning");
                // The updater runs on its own, outside this call, so the test waits for its new
                // header line.
                Assert.True(TestApp.WaitFor(() => UpdaterLog().Split('\n').Count(l => l.Contains("would update")) == runs + 1));
                // The updater logs each section/key=value of the UpdateVersions file the client
                // wrote. This line proves the logged-in user's email was passed on.
                Assert.Contains("NEWVERSIONINFORS/USER_EMAIL=alice@example.com", UpdaterLog());

                OpenSettings(mainForm, "menu_general");
                // With a version on offer, the general settings page also shows an update button.
                // Clicking it starts a second run.
                Assert.True(Find(mainForm.boxGeneralSetting, "btn_update").Visible);
                TestApp.Click(mainForm.boxGeneralSetting, "btn_update");
                Assert.True(TestApp.WaitFor(() => UpdaterLog().Split('\n').Count(l => l.Contains("would update")) == runs + 2));
            }
            finally
            {
                // In finally, so the offered version never reaches later tests, even after a
                // failed assertion.
                NoNewVersion();
            }
            mainForm.Dispose();
        }

        [Fact]
        public void RequiredUpdateStopsConnectAndLogin()
        {
            MainForm mainForm = LogIn();
            try
            {
                OfferVersion(mainForm, "1");
                // With a required update on offer, the connect button shows the update
                // confirmation instead of connecting.
                TestApp.Click(mainForm.boxConnection, "pic_button_connection");
                Assert.True(TestApp.WaitFor(() => mainForm.boxConfirmUpdate.Visible));
                Assert.False(mainForm.boxConnection.connectionInfosUsing.isConnected);
                TestApp.Click(mainForm.boxConfirmUpdate, "btn_cancel");

                // The login screen is rebuilt while the required flag is still set, and its login
                // button must stay disabled.
                mainForm.SettingsLogin(false); // the login screen, as after a logout
                Assert.False(Find(mainForm.boxLogin, "btn_login").Enabled);
            }
            finally
            {
                NoNewVersion();
            }
            mainForm.Dispose();
        }
    }
}
