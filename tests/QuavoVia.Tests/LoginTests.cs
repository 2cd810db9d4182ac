/*
 * Drives the real MainForm through its login screens. It sets text boxes and clicks controls found
 * by name, then polls with TestApp.WaitFor until background work settles. LogInInfor holds the
 * logged-in user, language, connection and server list as static state shared by every test, so
 * these tests run in the MainForm collection and not in parallel. OpenLogin resets
 * LogInInfor.connVPN before each form is built. Tests that change the remember file, the settings
 * file or the loaded language restore them in finally blocks. Protected handlers such as OnClick
 * and OnCellClick are raised by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using QuavoVia.ApiStandIn;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    /// <summary>
    /// The login jobs (password, 2FA, remember and auto-login, language, logout, links) and what the dashboard
    /// shows after login, through BoxLogin/BoxLogin2FA as MainForm joins them, against the API stand-in.
    /// </summary>
    [Collection("MainForm")]
    public class LoginTests
    {
        /// <summary>
        /// The settings and remember files live next to the program, so these tests change the very
        /// files that a later StartLikeProgram reads.
        /// </summary>
        private static readonly string Dir = Utils.currentRealPath + Path.DirectorySeparatorChar;

        /// <summary>
        /// Resets connVPN before the form is built so no connection object carries over from an
        /// earlier test.
        /// </summary>
        private static MainForm OpenLogin()
        {
            TestApp.StartStandIn();
            LogInInfor.connVPN = new ConnectionVPN();
            MainForm mainForm = TestApp.StartLikeProgram();
            return mainForm;
        }

        /// <summary>
        /// Controls.Find searches all descendants, and indexing [0] throws when no control has the
        /// name. CustomTextBox takes its text through Texts.
        /// </summary>
        private static void Type(Control owner, string name, string text)
        {
            ((CustomTextBox)owner.Controls.Find(name, true)[0]).Texts = text;
        }

        private static Control Find(Control owner, string name)
        {
            return owner.Controls.Find(name, true)[0];
        }

        private static void LogIn(MainForm mainForm, string email, string password)
        {
            Type(mainForm.boxLogin, "txb_email", email);
            Type(mainForm.boxLogin, "txb_password", password);
            TestApp.Click(mainForm.boxLogin, "btn_login");
        }

        private static bool OnDashboard(MainForm mainForm, string email)
        {
            // Each of these four conditions can turn true at a different moment after login, so
            // WaitFor polls all of them together.
            return LogInInfor.userLogin.userEmail == email && mainForm.boxConnection.Visible && !mainForm.IsGettingDataAfterLoggedIn && LogInInfor.listServersForConnect != null;
        }

        /// <summary>Picks a language in a CustomComboBox as the user does in its drop-down list.</summary>
        private static void PickLanguage(Control owner, string code)
        {
            // The real ComboBox sits one level down among the CustomComboBox's children. Setting
            // SelectedIndex to the code's position in Constants.langEntities raises the same
            // change a user pick would, and DoEvents lets the form handle it.
            ComboBox list = Find(owner, "cbo_language").Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ComboBox>()).First();
            list.SelectedIndex = Constants.langEntities.FindIndex(item => item.Value == code);
            Application.DoEvents();
        }

        private static void ClickOn(Control control)
        {
            // OnClick is protected and a Label has no PerformClick, so reflection raises Click
            // directly.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        private static string LastCode()
        {
            // The code is the text after "code=" on the last line of the outbox file, which is the
            // most recently written message.
            return File.ReadAllLines(TestApp.Store.OutboxPath).Last().Split(new[] { "code=" }, StringSplitOptions.None)[1];
        }

        [Fact]
        public void PasswordLoginShowsTheDashboardWithTheStandInsData()
        {
            MainForm mainForm = OpenLogin();
            LogIn(mainForm, "Alice@Example.com ", "alice-pass");
            // The wait also covers the regions grid, which must fill with every region from the
            // data before the checks below run.
            Assert.True(TestApp.WaitFor(() => OnDashboard(mainForm, "alice@example.com") && mainForm.boxLeftDashboard.grview_regions.Rows.Count == TestApp.Store.Data.Regions.Count));
            Assert.False(mainForm.boxLogin.Visible);
            Assert.Equal(TestApp.Store.Data.Servers.Count, LogInInfor.listServersForConnect.Count);
            GMapControl map = (GMapControl)Find(mainForm.boxRightDashboard, "mapControl");
            // The last map overlay holds one marker per region.
            Assert.Equal(TestApp.Store.Data.Regions.Count, map.Overlays.Last().Markers.Count);
            Assert.True(TestApp.WaitFor(() => ((BoxIP)Find(mainForm.boxLeftDashboard, "boxIP1")).TextRealIP.EndsWith(": 127.0.0.1")));

            // The details icon of a region opens its servers and pings them.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mainForm.boxLeftDashboard.grview_regions, new object[] { new DataGridViewCellEventArgs(3, 0) });
            DataGridView servers = (DataGridView)Find(mainForm.boxServerInRegion, "grv_servers");
            Assert.True(mainForm.boxServerInRegion.Visible);
            // Servers can be listed before their pings finish, so the wait lasts until every ping
            // cell in column 2 ends with "ms".
            Assert.True(TestApp.WaitFor(() => servers.Rows.Count > 0 && servers.Rows.Cast<DataGridViewRow>().All(row => row.Cells[2].Value.ToString().EndsWith("ms"))));
            mainForm.Dispose();
        }

        [Fact]
        public void TwoFactorLoginTakesTheMailedCodeAfterAWrongOneAndAResend()
        {
            MainForm mainForm = OpenLogin();
            LogIn(mainForm, "bob@example.com", "bob-pass");
            // This account asks for a second factor, so the 2FA box takes the place of the login
            // box.
            Assert.True(TestApp.WaitFor(() => mainForm.boxLogin2FA.Visible));
            Assert.False(mainForm.boxLogin.Visible);

            // Back to the login screen and in again: the second visit counts down one second a second, as the first.
            TestApp.Click(mainForm.boxLogin2FA, "lbl_change");
            Assert.True(TestApp.WaitFor(() => mainForm.boxLogin.Visible));
            LogIn(mainForm, "bob@example.com", "bob-pass");
            Assert.True(TestApp.WaitFor(() => mainForm.boxLogin2FA.Visible));
            // A condition that never holds just pumps events for 3000 ms. After that the countdown
            // should be about three below Constants.countDownResend2FaCode, and the range of -4 to
            // -1 allows for timing. A faster countdown would fall below this range.
            TestApp.WaitFor(() => false, 3000);
            Assert.InRange((int)typeof(QuavoVia.UserControls.BoxLogin2FA).GetField("countDown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mainForm.boxLogin2FA), Constants.countDownResend2FaCode - 4, Constants.countDownResend2FaCode - 1);
            // The first mailed code is kept only to choose a code that surely differs from it.
            string first = LastCode();

            // Types whichever of 000000 and 111111 differs from the mailed code, so this attempt
            // is always wrong.
            Type(mainForm.boxLogin2FA, "txb_2facode", first == "000000" ? "111111" : "000000");
            TestApp.Click(mainForm.boxLogin2FA, "btn_login");
            Label error = (Label)Find(mainForm.boxLogin2FA, "lbl_system_error");
            Assert.True(TestApp.WaitFor(() => Find(mainForm.boxLogin2FA, "pn_error").Visible));
            // The error shows the language text followed by the server's code in parentheses, 105
            // here.
            Assert.Equal(Utils.lg("0ACC00x5") + " (105)", error.Text);

            TestApp.Click(mainForm.boxLogin2FA, "btn_resend_2facode");
            // A resend shows the alert text and writes a new code, which LastCode then reads as
            // the last outbox line.
            Assert.True(TestApp.WaitFor(() => error.Text == Utils.lg("pn_login_2fa_alert")));
            Type(mainForm.boxLogin2FA, "txb_2facode", LastCode());
            TestApp.Click(mainForm.boxLogin2FA, "btn_login");
            Assert.True(TestApp.WaitFor(() => OnDashboard(mainForm, "bob@example.com")));
            mainForm.Dispose();
        }

        [Fact]
        public void LoginFormShowsItsMessagesForEmptyMalformedAndWrongInput()
        {
            MainForm mainForm = OpenLogin();
            Control emailMsg = Find(mainForm.boxLogin, "lbl_msg_email"), passwordMsg = Find(mainForm.boxLogin, "lbl_msg_password");
            // The password box, entered and left empty, shows its hint again unmasked.
            TextBox password = (TextBox)Find(Find(mainForm.boxLogin, "txb_password"), "txb_control");
            // Focus enters the password box and leaves it while it is still empty. The box then
            // shows its placeholder again with masking off.
            password.Focus();
            Find(Find(mainForm.boxLogin, "txb_email"), "txb_control").Focus();
            Application.DoEvents();
            Assert.Equal(Utils.lg("p_holder_pass"), password.Text);
            Assert.False(password.UseSystemPasswordChar);
            // With both fields empty, each field shows its own required message.
            TestApp.Click(mainForm.boxLogin, "btn_login");
            Assert.Equal(Utils.lg("pn_login_msg_email_required"), emailMsg.Text);
            Assert.Equal(Utils.lg("pn_login_msg_pass_required"), passwordMsg.Text);
            Assert.True(emailMsg.Visible && passwordMsg.Visible);

            // A malformed address is reported only once both fields are filled.
            LogIn(mainForm, "alice-at-example.com", "alice-pass");
            Assert.Equal(Utils.lg("pn_login_msg_email_invalid"), emailMsg.Text);
            Assert.True(emailMsg.Visible && !passwordMsg.Visible);

            // A well-formed address with a wrong password reaches the server. Its error 101
            // appears in the system error panel and the field message is hidden.
            LogIn(mainForm, "alice@example.com", "wrong-pass");
            Assert.True(TestApp.WaitFor(() => Find(mainForm.boxLogin, "pn_error").Visible));
            Assert.Equal(Utils.lg("0ACC00x1") + " (101)", Find(mainForm.boxLogin, "lbl_system_error").Text);
            Assert.True(mainForm.boxLogin.Visible && !emailMsg.Visible);
            mainForm.Dispose();
        }

        [Fact]
        public void RememberedLoginWithAutoLoginLogsInAtTheNextStart()
        {
            MainForm mainForm = OpenLogin();
            // Remember is ticked before logging in so that the credentials are saved for the next
            // start.
            TestApp.Click(mainForm.boxLogin, "ckb_remember");
            LogIn(mainForm, "carol@example.com", "carol-pass");
            Assert.True(TestApp.WaitFor(() => OnDashboard(mainForm, "carol@example.com")));
            TestApp.Click(mainForm.boxMainMenu, "itemMenuSetting");
            // Clicking toggles the checkbox, so it is clicked only when unchecked. The new value
            // must then reach the settings file as 1.
            if (!((CustomCheckBox)Find(mainForm.boxGeneralSetting, "ckb_auto_login")).IsChecked) TestApp.Click(mainForm.boxGeneralSetting, "ckb_auto_login");
            Assert.True(TestApp.WaitFor(() => new UserSettingsIni(Dir + Constants.userSettingsFile, Constants.passwordCrypto).GetIniByKey("GENERAL", "AUTO_LOGIN") == "1"));
            mainForm.Dispose();

            try
            {
                // The second start reads the saved credentials and AUTO_LOGIN=1 and must log carol
                // in with no input at all.
                mainForm = TestApp.StartLikeProgram(true);
                Assert.True(TestApp.WaitFor(() => OnDashboard(mainForm, "carol@example.com")));
                mainForm.Dispose();
            }
            finally
            {
                // Clears the remembered credentials and auto-login so that later tests start on
                // the login screen with empty fields.
                new RememberUserIni(Dir + Constants.userRememberLoginFile, Constants.passwordCrypto).UpdateRemembrObj(new UserEntity { userEmail = "", userPassoword = "", rememberMe = 0 });
                new UserSettingsIni(Dir + Constants.userSettingsFile, Constants.passwordCrypto).UpdateIniBySectionKey("GENERAL", "AUTO_LOGIN", "0");
            }
        }

        [Fact]
        public void RememberedPasswordIsMaskedWhenTheLoginScreenIsSetBeforeTheWindowShows()
        {
            TestApp.StartStandIn();
            RememberUserIni rememberIni = new RememberUserIni(Dir + Constants.userRememberLoginFile, Constants.passwordCrypto);
            // The remember file is written before any form exists, so the login screen is filled
            // while the form is built, before its window shows.
            rememberIni.UpdateRemembrObj(new UserEntity { userEmail = "alice@example.com", userPassoword = "alice-pass", rememberMe = 1 });
            try
            {
                MainForm mainForm = TestApp.StartLikeProgram();
                Application.DoEvents();
                TextBox box = (TextBox)Find(Find(mainForm.boxLogin, "txb_password"), "txb_control");
                Assert.Equal("alice-pass", box.Text);
                // What the box draws for each character (Mono keeps it in the box's document).
                object document = typeof(TextBoxBase).GetField("document", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // The box's Text already equals the password, so the check looks at the drawn mask
                // instead: the document's PasswordChar must be set.
                Assert.NotEqual("", document.GetType().GetProperty("PasswordChar", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(document, null));
                mainForm.Dispose();
            }
            finally
            {
                // Empties the remember file again, even when an assertion above failed.
                rememberIni.UpdateRemembrObj(new UserEntity { userEmail = "", userPassoword = "", rememberMe = 0 });
            }
        }

        [Fact]
        public void LanguageChangesOnTheLoginScreenAndInGeneralSettings()
        {
            UserSettingsIni settingsIni = new UserSettingsIni(Dir + Constants.userSettingsFile, Constants.passwordCrypto);
            // Keeps the current language, or the default when none is saved, so the finally block
            // can put the shared file and the loaded language back.
            string savedCode = settingsIni.GetIniByKey("GENERAL", "LANGUAGE_CODE") ?? Constants.defaultLangCode;
            MainForm mainForm = OpenLogin();
            Control title = Find(mainForm.boxLogin, "lbl_title_login");
            try
            {
                PickLanguage(mainForm.boxLogin, "vn");
                Assert.Equal("vn", LogInInfor.userLogin.langCode);
                Assert.Equal(Utils.lg("pn_login_title"), title.Text);
                // Compares against the English file as well, so the check fails if the title never
                // changed from English.
                Assert.NotEqual(LangText("en", "pn_login_title"), title.Text);

                LogIn(mainForm, "alice@example.com", "alice-pass");
                Assert.True(TestApp.WaitFor(() => OnDashboard(mainForm, "alice@example.com")));
                TestApp.Click(mainForm.boxMainMenu, "itemMenuSetting");
                PickLanguage(mainForm.boxGeneralSetting, "en");
                Assert.Equal("en", LogInInfor.userLogin.langCode);
                // The settings page title must show the text read straight from the English
                // language file.
                Assert.Equal(LangText("en", "pn_left_sett_gen"), Find(mainForm.boxGeneralSetting, "lbl_title_global").Text);
                Assert.True(TestApp.WaitFor(() => settingsIni.GetIniByKey("GENERAL", "LANGUAGE_CODE") == "en"));
            }
            finally
            {
                settingsIni.UpdateIniBySectionKey("GENERAL", "LANGUAGE_CODE", savedCode);
                // Reloads the shared LogInInfor.langObj so later tests see the saved language
                // again, not the last one picked here.
                LogInInfor.langObj.LoadContentLang(savedCode);
                mainForm.Dispose();
            }
        }

        private static string LangText(string code, string key)
        {
            // A separate Lang instance loads a single language file from the Langs folder and
            // leaves LogInInfor.langObj untouched.
            Lang lang = new Lang(Dir + "Langs" + Path.DirectorySeparatorChar);
            lang.LoadContentLang(code);
            return lang.text[key];
        }

        [Fact]
        public void SettingsShowTheirPagesAndLogoutReturnsToTheLoginScreen()
        {
            MainForm mainForm = OpenLogin();
            LogIn(mainForm, "alice@example.com", "alice-pass");
            Assert.True(TestApp.WaitFor(() => OnDashboard(mainForm, "alice@example.com")));
            TestApp.Click(mainForm.boxMainMenu, "itemMenuSetting");
            Assert.True(mainForm.boxGeneralSetting.Visible);
            // The click lands on the Label inside each settings menu item. The connection page
            // switches at once, while the account page fills its email later, hence the wait.
            ClickOn(Find(mainForm.boxMenuSetting, "menu_connection").Controls.OfType<Label>().First());
            Assert.True(mainForm.boxConnectionSetting.Visible && !mainForm.boxGeneralSetting.Visible);
            ClickOn(Find(mainForm.boxMenuSetting, "menu_account").Controls.OfType<Label>().First());
            Assert.True(TestApp.WaitFor(() => mainForm.boxAccountSetting.Visible && Find(mainForm.boxAccountSetting, "lbl_email").Text == "alice@example.com"));

            // Logout returns to the login screen at once and clears the authenticated flag with no
            // wait needed.
            TestApp.Click(mainForm.boxMenuSetting, "btn_logout");
            Assert.True(mainForm.boxLogin.Visible);
            Assert.False(mainForm.boxConnection.Visible || mainForm.boxAccountSetting.Visible);
            Assert.False(Utils.UserSuccessfullyAuthenticated);
            mainForm.Dispose();
        }

        [Fact]
        public void SignUpAndForgotLinksGoToTheSystemBrowser()
        {
            MainForm mainForm = OpenLogin();
            // Collects the two URLs that the signup and forgot links open in the system browser.
            string[] visited = TestApp.VisitedInBrowser(2, () =>
            {
                TestApp.Click(mainForm.boxLogin, "lbl_signup");
                TestApp.Click(mainForm.boxLogin, "lbl_forgot");
            });
            mainForm.Dispose();
            string lg = LogInInfor.userLogin.langCode;
            // Both links must carry the current language as lg. They are compared sorted, so the
            // order in which they opened does not matter.
            Assert.Equal(new[] { Constants.createAccountLink + "?lg=" + lg, Constants.resetPasswordLink + "?lg=" + lg }.OrderBy(url => url), visited.OrderBy(url => url));
        }
    }
}
