using System.IO;
using System.Windows.Forms;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Xunit;

namespace QuavoVia.Tests
{
    [Collection("MainForm")]
    public class MainFormTests
    {
        /// <summary>
        /// The part of Program.Main that sets up LogInInfor before the main window, then the window itself.
        /// </summary>
        internal static MainForm StartLikeProgram()
        {
            string dir = Utils.currentRealPath + Path.DirectorySeparatorChar;
            UserSettingsIni settingsIni = new UserSettingsIni(dir + Constants.userSettingsFile, Constants.passwordCrypto);
            settingsIni.UpdateIniBySectionKey("GENERAL", "SHOW_ALERT", "0"); // the intro's "don't show again", ticked before
            LogInInfor.userSetting = settingsIni.LoadAllContentBefore(null);
            LogInInfor.langObj = new Lang(dir + "Langs" + Path.DirectorySeparatorChar);
            LogInInfor.userLogin = new UserEntity { langCode = Constants.defaultLangCode, version_client = Application.ProductVersion };
            LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);
            Utils.LoadLangConstants();
            LogInInfor.userSetting.VpnProtocol = LogInInfor.userSetting.VpnProtocol ?? Constants.protoDefaultUsed;
            MainForm mainForm = new MainForm();
            mainForm.Show();
            return mainForm;
        }

        [Fact]
        public void MainFormStartsOnTheLoginScreen()
        {
            MainForm mainForm = StartLikeProgram();
            mainForm.SettingsLogin(true, false, "");
            Application.DoEvents();
            Assert.True(mainForm.boxLogin.Visible);
            Assert.False(mainForm.boxLogin2FA.Visible);
            Assert.False(mainForm.boxConnection.Visible);
            mainForm.Dispose();
        }
    }
}
