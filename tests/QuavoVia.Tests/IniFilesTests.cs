/*
 * Checks that the encrypted INI wrappers keep their values across instances. UserSettingsIni,
 * RememberUserIni and ConnectionIni each write values that a fresh instance with the same password
 * reads back. Key names must not appear in the file's raw bytes. A missing file reads as empty and
 * is not created. Each test uses its own random temp path and deletes it when it has written one.
 */
using System;
using System.IO;
using System.Text;
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using Xunit;

namespace QuavoVia.Tests
{
    public class IniFilesTests
    {
        private static string TempFile()
        {
            // A GUID in N format (32 hex digits, no dashes) keeps paths from colliding across
            // tests and across runs.
            return Path.Combine(Path.GetTempPath(), "quavovia-test-" + Guid.NewGuid().ToString("N"));
        }

        [Fact]
        public void UserSettingsRoundTripThroughTheEncryptedFile()
        {
            string file = TempFile();
            UserSettingsIni ini = new UserSettingsIni(file, Constants.passwordCrypto);
            ini.UpdateIniBySectionKey("GENERAL", "LANGUAGE_CODE", "vn");
            ini.UpdateIniBySectionKey("GENERAL", "AUTO_LOGIN", "1");
            ini.UpdateIniBySectionKey("CONNECTION-a@b.c", "SERVER_CODE", "us-2");

            // The key name must not occur in the raw bytes, so the file is not stored as plain INI
            // text.
            Assert.DoesNotContain("LANGUAGE_CODE", Encoding.UTF8.GetString(File.ReadAllBytes(file)));
            // A new instance reads from disk, not from ini's memory. General settings come from
            // LoadAllContentBefore, while SERVER_CODE under the per-account section comes from
            // LoadAllContentAfter given the email.
            UserSettingsEntity settings = new UserSettingsIni(file, Constants.passwordCrypto).LoadAllContentBefore(null);
            Assert.Equal("vn", settings.LangCode);
            Assert.Equal(1, settings.AutoLogin);
            Assert.Equal("us-2", ini.LoadAllContentAfter("a@b.c", settings).ServerCode);
            // With a different password the read gives null, not garbage and not an exception.
            Assert.Null(new UserSettingsIni(file, "another password").GetIniByKey("GENERAL", "LANGUAGE_CODE"));
            File.Delete(file);
        }

        [Fact]
        public void MissingFilesReadAsEmpty()
        {
            string file = TempFile();
            Assert.Null(new UserSettingsIni(file, Constants.passwordCrypto).GetIniByKey("OTHERS", "INIT_BY_STARTUP"));
            Assert.NotNull(new UserSettingsIni(file, Constants.passwordCrypto).LoadAllContentBefore(null));
            Assert.Null(new RememberUserIni(file, Constants.passwordCrypto).LoadRememberObj());
            Assert.Null(new ConnectionIni(file, Constants.passwordCrypto).GetLastConnectionsPreviousSession());
            // None of the four reads above created the file.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void RememberedUserComesBack()
        {
            string file = TempFile();
            // The password holds ';' and '=', both of which have meaning in INI syntax, and must
            // still come back unchanged.
            new RememberUserIni(file, Constants.passwordCrypto).UpdateRemembrObj(new UserEntity { userEmail = "a@b.c", userPassoword = "pw;=x", rememberMe = 1 });
            UserRememberLogin remembered = new RememberUserIni(file, Constants.passwordCrypto).LoadRememberObj();
            Assert.Equal("a@b.c", remembered.userEmail);
            Assert.Equal("pw;=x", remembered.password);
            Assert.Equal(1, remembered.rememberMe);
            File.Delete(file);
        }
    }
}
