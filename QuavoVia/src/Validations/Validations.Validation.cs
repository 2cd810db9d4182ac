/*
 * Checks user-entered login and room data, returning result objects with an isValid flag and
 * localized error text from Utils.lg; some login errors also carry their language key. Login
 * validation first checks required fields and returns early if any are missing, and only then
 * applies the IsValidEmail pattern. Room validation stops after a missing name before checking the
 * server code.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using QuavoVia.Libraries;
using QuavoVia.EntityModels;
using QuavoVia.Validations;

namespace QuavoVia.Validations
{
    public static class Validation
    {
		private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("Validation");
		/// <summary>
		/// Validate login form
		/// </summary>
		public static UserValidation ValidateFormLogin(UserEntity userObj,bool with2FACode)
        {
            UserValidation validation = new UserValidation();
            // Starts as valid. Each failing check sets it false and fills its own error, so
            // several missing fields are reported together.
            validation.isValid = true;

            try
            {
                if (userObj.userEmail == null || userObj.userEmail == "")
                {
                    validation.userEmailError = Utils.lg("pn_login_msg_email_required");
                    validation.userEmailKeyLang = "pn_login_msg_email_required";
                    validation.isValid = false;
                }

                if (userObj.userPassoword == null || userObj.userPassoword == "")
                {
                    validation.userPassowordError = Utils.lg("pn_login_msg_pass_required");
                    validation.userPasswordKeyLang = "pn_login_msg_pass_required";
                    validation.isValid = false;
                }

                // The 2FA code is required only when the caller asks for it. This error sets no
                // language key.
                if (with2FACode)
                {
                    if (userObj.code2fa == null || userObj.code2fa == "")
                    {
                        validation.user2FAError = Utils.lg("pn_login_msg_2fa_required");
                        validation.isValid = false;
                    }
                }

                // The format check runs only once all required fields are present, so an empty
                // email never reaches the regex.
                if (validation.isValid == false)
                {
                    return validation;
                }

                #region check email valid
                if (IsValidEmail(userObj.userEmail) == false)
                {
                    validation.isValid = false;
                    validation.userEmailError = Utils.lg("pn_login_msg_email_invalid");
                    validation.userEmailKeyLang = "pn_login_msg_email_invalid";
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception, such as a null userObj, is reported as invalid with no error
                // text.
                validation.isValid = false;
            }

            return validation;
        }

		/// <summary>
		/// Validate room infor
		/// </summary>
		public static RoomValidation ValidateRoomForm(RoomEntity roomObj)
		{
			RoomValidation validation = new RoomValidation();
			validation.isValid = true;
			try
			{
				if (roomObj.roomName == null || roomObj.roomName == "")
				{
					validation.roomNameError = Utils.lg("room_msg_required_name");
					validation.isValid = false;
				}

				// A missing name returns at once, so the server error appears only for a named
				// room.
				if (validation.isValid == false)
				{
					return validation;
				}

				if (roomObj.serverCode == null || roomObj.serverCode == "")
				{
					validation.roomServerError = Utils.lg("room_msg_server_required");
					validation.isValid = false;
				}
			}
			catch (Exception ex)
			{

				// The exception is logged, but isValid keeps its current value, which is true if
				// no check had failed yet.
				logger.Error("Validating room [Error]: " + ex.Message);
			}

			return validation;
		}

        public static bool IsValidEmail(String email)
        {
            var pattern = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";
            if (Regex.IsMatch(email, pattern, RegexOptions.IgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool IsValidPassword(String password)
        {
            // Requires 8 to 15 characters with at least one digit, lowercase letter, uppercase
            // letter and other character. "Passw0rd!" passes, while "password1" fails for lacking
            // an uppercase letter and a symbol.
            var pattern = @"^(?=.*\d)(?=.*[a-z])(?=.*[A-Z])(?=.*[^\da-zA-Z])(.{8,15})$";
            if (Regex.IsMatch(password, pattern))
            {
                return true;
            }
            return false;
        }
    }
}
