/*
 * Carries the result of checking login input: error texts for email, password and 2FA, language
 * keys for the email and password messages, and isValid. A fresh instance starts valid with every
 * string empty.
 */
namespace QuavoVia.Validations
{
    public class UserValidation
    {
        public string userEmailError { get; set; }
        public string userEmailKeyLang { get; set; }
        public string userPassowordError { get; set; }
        public string userPasswordKeyLang { get; set; }
        public string user2FAError { get; set; }
        public bool isValid { get; set; }

        public UserValidation()
        {
            this.userEmailError = "";
            this.userEmailKeyLang = "";
            this.userPassowordError = "";
            this.userPasswordKeyLang = "";
            this.user2FAError = "";
            this.isValid = true;
        }
    }
}
