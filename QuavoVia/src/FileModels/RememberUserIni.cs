/*
 * Keeps one saved login in the USER section of an IniFileBase file: UpdateRemembrObj writes the
 * email, password and two integer flags from a UserEntity, and LoadRememberObj reads them back
 * into a UserRememberLogin, allowing for missing or malformed keys.
 */
using System.Collections.Generic;
using QuavoVia.EntityModels;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The one remembered login, in section USER.
    /// </summary>
    public class RememberUserIni : IniFileBase
    {
        private const string SECTION = "USER";

        public RememberUserIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Returns the remembered login, or null when none is saved.
        /// </summary>
        public UserRememberLogin LoadRememberObj()
        {
            Dictionary<string, string> user = ReadSection(SECTION);
            if (user == null)
            {
                return null;
            }
            UserRememberLogin remember = new UserRememberLogin();
            remember.userEmail = user.ContainsKey("USER_EMAIL") ? user["USER_EMAIL"] : null;
            remember.password = user.ContainsKey("PASSWORD") ? user["PASSWORD"] : null;
            int value;
            // A missing or non-numeric flag reads as 0, so REMEMBER_ME=1 gives 1 but
            // REMEMBER_ME=yes gives 0; value can be reused for AS_GUEST because && reads it only
            // after a successful parse.
            remember.rememberMe = user.ContainsKey("REMEMBER_ME") && int.TryParse(user["REMEMBER_ME"], out value) ? value : 0;
            remember.asGuest = user.ContainsKey("AS_GUEST") && int.TryParse(user["AS_GUEST"], out value) ? value : 0;
            return remember;
        }

        /// <summary>
        /// Saves the user's email, password, remember-me and guest flags.
        /// </summary>
        public void UpdateRemembrObj(UserEntity user)
        {
            // WriteAll gets a map holding only the USER section, and the flags are written with
            // ToString so that LoadRememberObj can parse them back with int.TryParse.
            WriteAll(new Dictionary<string, Dictionary<string, string>>
            {
                [SECTION] = new Dictionary<string, string>
                {
                    ["USER_EMAIL"] = user.userEmail,
                    ["PASSWORD"] = user.userPassoword,
                    ["REMEMBER_ME"] = user.rememberMe.ToString(),
                    ["AS_GUEST"] = user.asGuest.ToString()
                }
            });
        }
    }
}
