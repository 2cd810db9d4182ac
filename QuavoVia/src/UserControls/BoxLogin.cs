/*
 * Drives the login panel: it scales its controls, fills them from the remembered-login file, and
 * runs manual, guest and automatic logins against the verification endpoint held in Constants.
 * Button clicks and Enter in the password box first go through ProcessBeforeLogin, which waits for
 * any logout, clears messages and checks the Internet, and then through TaskProcessLogin;
 * CheckAutoLogin starts TaskProcessAutoLogin, which runs that same pre-check itself. Results go
 * into the shared static LogInInfor state, and the main form is then told to show the 2FA screen
 * or the dashboard. Texts come from keys passed through Utils.lg, and the keys behind the error
 * panel and field messages are kept so they can be re-rendered after the language combo changes.
 * CheckAutoLogin reads LogInInfor.userRememberLogin, which LoadComponents loads when from2fa is
 * false.
 */
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Validations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuavoVia.Components;

namespace QuavoVia.UserControls
{
    public partial class BoxLogin : UserControl
    {
        /// <summary>
        /// One static logger shared by every instance, registered under the "Box-login" name.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Box-login");

        // PARAMETERS
        private MainForm myMainForm;
        /// <summary>
        /// Set from outside through IsRequiredLogout; CheckShowRequiredLogout shows the popup once
        /// while this is true, then clears it together with msgReasionLogout.
        /// </summary>
        private bool isRequiredLogout = false;
        private string msgReasionLogout = string.Empty;
        /// <summary>
        /// Guard flag: while true, cbo_language_OnSelectedIndexChanged ignores selection changes,
        /// so filling the combo programmatically does not start a language switch.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// Keys, not texts, of the current error panel message and retry button title; LoadLangText
        /// re-renders from them, and btn_retry_Click branches on keyBtnError.
        /// </summary>
        private string keyError = string.Empty;
        private string keyBtnError = string.Empty;
        /// <summary>
        /// Maps a message label slot ("lbl_msg_email_key" or "lbl_msg_password_key") to the key of
        /// the validation message shown in it, so the message can be re-rendered in a new language.
        /// </summary>
        private Dictionary<string, string> langKeys = new Dictionary<string, string>();
        /// <summary>
        /// The order matters: InitializeComponent creates the controls, and myMainForm must be set
        /// before ResizeScaleCustomComponents because that method calls GetCurrentScale on it.
        /// </summary>
        public BoxLogin(MainForm _mainForm)
        {
            InitializeComponent();
            myMainForm = _mainForm;
            ResizeScaleCustomComponents();
            this.LoadLangText();
        }

        /// <summary>
        /// Multiplies the designer's fixed coordinates by the main form's current scale and
        /// truncates them to int. For example, at scale 1.25 the 238 by 28 text boxes become 297 by
        /// 35 (297.5 truncated), and the email box moves from (21, 152) to (26, 190). Font sizes
        /// stay float, so 10 becomes 12.5 pixels. Only the controls listed here are rescaled; the
        /// other controls keep their designer positions.
        /// </summary>
        private void ResizeScaleCustomComponents()
        {
            txb_password.SizeRightImage = new Size((int)(12 * this.myMainForm.GetCurrentScale()), (int)(12 * this.myMainForm.GetCurrentScale()));
            txb_email.MyFont = new Font("Segoe UI", 10 * this.myMainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            txb_password.MyFont = new Font("Segoe UI", 10 * this.myMainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            ckb_remember.TextFont = new Font("Segoe UI", 10 * this.myMainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);
            cbo_language.MyFont = new Font("Segoe UI", 10 * this.myMainForm.GetCurrentScale(), FontStyle.Regular, GraphicsUnit.Pixel);

            this.ckb_remember.Location = new Point((int)(21 * this.myMainForm.GetCurrentScale()), (int)(256 * this.myMainForm.GetCurrentScale()));
            this.txb_password.Size = new Size((int)(238 * this.myMainForm.GetCurrentScale()), (int)(28 * this.myMainForm.GetCurrentScale()));
            this.txb_password.Location = new Point((int)(21 * this.myMainForm.GetCurrentScale()), (int)(201 * this.myMainForm.GetCurrentScale()));
            this.txb_email.Location = new Point((int)(21 * this.myMainForm.GetCurrentScale()), (int)(152 * this.myMainForm.GetCurrentScale()));
            this.txb_email.Size = new Size((int)(238 * this.myMainForm.GetCurrentScale()), (int)(28 * this.myMainForm.GetCurrentScale()));
            this.cbo_language.Location = new Point((int)(21 * this.myMainForm.GetCurrentScale()), (int)(49 * this.myMainForm.GetCurrentScale()));
            this.cbo_language.Size = new Size((int)(95 * this.myMainForm.GetCurrentScale()), (int)(20 * this.myMainForm.GetCurrentScale()));
            this.btn_login.Location = new Point((int)(21 * this.myMainForm.GetCurrentScale()), (int)(286 * this.myMainForm.GetCurrentScale()));
            this.btn_login.Size = new Size((int)(238 * this.myMainForm.GetCurrentScale()), (int)(30 * this.myMainForm.GetCurrentScale()));
            this.lbl_forgot.Location = new Point((int)(127 * this.myMainForm.GetCurrentScale()), (int)(256 * this.myMainForm.GetCurrentScale()));
            this.lbl_forgot.Size = new Size((int)(132 * this.myMainForm.GetCurrentScale()), (int)(23 * this.myMainForm.GetCurrentScale()));
        }

        /// <summary>
        /// Shows the error panel with the given image, text colour and message key. The key is
        /// stored so LoadLangText can re-render it later. The retry button title is replaced only
        /// when a non-empty key is passed; otherwise the previous keyBtnError and its text stay in
        /// place.
        /// </summary>
        public void SettingError(Image _errorImg, Color _forceText, string _keyError, bool _isShowBtn, string _keyBtnTitle = "")
        {
            this.pic_error.Image = _errorImg;
            this.lbl_system_error.ForeColor = _forceText;
            this.keyError = _keyError;
            this.lbl_system_error.Text = Utils.lg(this.keyError);
            this.btn_retry.Visible = _isShowBtn;
            if (_keyBtnTitle != "")
            {
                this.keyBtnError = _keyBtnTitle;
                this.btn_retry.Text = Utils.lg(this.keyBtnError);
            }
            this.pn_error.Visible = true;
        }

        /// <summary>
        /// Can be called from any thread: when InvokeRequired is true, the work is marshalled to
        /// the UI thread with the blocking Invoke. BringToFront runs before Show so the panel
        /// appears above its sibling controls.
        /// </summary>
        public void ShowHide(bool _visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (_visible)
                    {
                        this.BringToFront();
                        this.Show();
                    }
                    else
                    {
                        this.Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    this.BringToFront();
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        public bool IsLoading
        {
            get { return this.isLoading; }
            set { this.isLoading = value; }
        }

        public string MsgReasionLogout
        {
            get { return this.msgReasionLogout; }
            set { this.msgReasionLogout = value; }
        }


        public bool IsRequiredLogout
        {
            get { return this.isRequiredLogout; }
            set { this.isRequiredLogout = value; }
        }
        /// <summary>
        /// async void, so no caller can await it or see its exceptions; the whole body is wrapped
        /// in try/catch, and any failure shows error (014) and logs the message. Because it is
        /// started from UI event handlers, code after each await resumes on the UI thread, and the
        /// control updates after the POST run there.
        /// </summary>
        private async void TaskProcessLogin(bool _isUsedDefault)
        {
            try
            {
                // Hides any error left over from an earlier attempt and puts the in-progress title
                // on the login button before the validation or network work starts.
                this.pn_error.Visible = false;
                this.SetButtonText(this.btn_login, Utils.lg("pn_login_btn_loggingin"));
                // Stops before any network call if the verification endpoint is still empty;
                // ProcessBeforeLogin may already have tried to reload the parameters, and this
                // check is what catches it when that reload did not fill the link.
                if (Constants.verifyLoginByPassLink == null || Constants.verifyLoginByPassLink.Trim() == "")
                {
                    Utils.Popup(this.myMainForm, Utils.lg("msg_error_init_app"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }

                UserEntity userObj = new UserEntity();
                // Form body of the POST; the email, password and langCode entries are added
                // further down, once they have been resolved.
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data.Add("app_token", Constants.appTokens);
                _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                _data.Add("computerName", LogInInfor.computerName);

                userObj.version_client = Application.ProductVersion;
                // Manual login reads the text boxes, and guest login uses the default account from
                // Constants. A box whose text still equals its placeholder is treated as empty, so
                // validation reports that field as missing instead of sending the placeholder.
                if (!_isUsedDefault)
                {
                    if (this.txb_email.Texts.Trim() != Utils.lg("p_holder_email"))
                    {
                        userObj.userEmail = this.txb_email.Texts.Trim().ToLower();
                    }
                    else userObj.userEmail = "";
                    if (this.txb_password.Texts.Trim() != Utils.lg("p_holder_pass"))
                    {
                        userObj.userPassoword = this.txb_password.Texts.Trim();
                    }
                    else userObj.userPassoword = "";
                }
                else
                {
                    userObj.userEmail = Constants.accountDefault;
                    userObj.userPassoword = Constants.passworDefault;
                }

                _data.Add("userEmail", userObj.userEmail);
                _data.Add("userPassoword", userObj.userPassoword);

                // Direct cast of the selected combo item; this assumes LoadingLanguages has filled
                // the combo and an item is selected.
                ComboBoxItem selectedItem = (ComboBoxItem)this.cbo_language.SelectedItem;
                userObj.langCode = selectedItem.Value.ToString();
                _data.Add("langCode", userObj.langCode);

                // Validation runs before any network traffic. Each field message is either shown
                // with its text and language key or hidden, so a field that has become valid
                // clears its old message.
                UserValidation userValidation = Validation.ValidateFormLogin(userObj, false);
                if (!userValidation.isValid)
                {
                    if (userValidation.userEmailError != "")
                    {
                        this.SettingMsgEmail(true, userValidation.userEmailError, userValidation.userEmailKeyLang);
                    }
                    else
                    {
                        this.SettingMsgEmail(false);
                    }
                    if (userValidation.userPassowordError != "")
                    {
                        this.SettingMsgPassword(true, userValidation.userPassowordError, userValidation.userPasswordKeyLang);
                    }
                    else
                    {
                        this.SettingMsgPassword(false);
                    }
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }

                userObj.macAddressDevice = LogInInfor.macAddressDevice;
                userObj.computerName = LogInInfor.computerName;
                userObj.asGuest = _isUsedDefault ? 1 : 0;
                // userLogin is published here, before the POST, so the device fields and the guest
                // flag are already in shared state; it is assigned again after a successful
                // response.
                LogInInfor.userLogin = userObj;


                // An entry keyed "has_error" in the returned dictionary is treated as a transport
                // failure (011). A missing or blank "jsonResponseString" is treated as an empty
                // response (012).
                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.verifyLoginByPassLink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("has_error"))
                {
                    this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (011)", false);
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (012)", false);
                    logger.Error("Not response data check login");
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }
                string jsonResponseVerifyLogin = (string)resultPost["jsonResponseString"];
                JObject oLogin = JObject.Parse(jsonResponseVerifyLogin);

                // Both tokens are stored before error_server is checked, so they are kept even
                // when the server rejects the login; btn_retry_Click later uses tokenAutoLogin in
                // the renew link.
                if (oLogin.ContainsKey("token_autologin"))
                {
                    LogInInfor.tokenAutoLogin = oLogin["token_autologin"].ToString();
                }
                if (oLogin.ContainsKey("token_loggedin"))
                {
                    Constants.tokenLoggedIn = oLogin["token_loggedin"].ToString();
                }
                if (oLogin.ContainsKey("error_server"))
                {
                    // The server error is expected in the form "key.number". For example "abc.015"
                    // shows Utils.lg("abc") followed by " (015)". Any value that does not split
                    // into exactly two parts, such as one with no dot or with two dots, falls back
                    // to the default key and "013".
                    string[] _arrCodes = oLogin["error_server"].ToString().Split('.');
                    string _code = "0EX00x4";
                    string _error = "013";
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }
                    string errorText = oLogin["error_server"].ToString();

                    this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg(_code) + " (" + _error + ")", false);
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }
                userObj.status2fa = oLogin.ContainsKey("status2fa") ? oLogin["status2fa"].ToString() : "OFF";
                userObj.expired2faMinute = oLogin.ContainsKey("expired2faMinutes") ? (int)oLogin["expired2faMinutes"] : 0;
                userObj.ipAddress = oLogin.ContainsKey("ipAddress") ? oLogin["ipAddress"].ToString() : "0.0.0.0";
                // When the lookup returns null, longitude and latitude are left unset.
                LocationDetails thisLocation = Utils.GetLocationByIpAddress(userObj.ipAddress);
                if (thisLocation != null)
                {
                    userObj.longitude = thisLocation.lon;
                    userObj.latitude = thisLocation.lat;
                }

                LogInInfor.userLogin = userObj;
                // A null remembered record is replaced by an empty one with rememberMe 0, so the
                // field-by-field comparison below cannot hit a null reference.
                if (LogInInfor.userRememberLogin == null)
                {
                    LogInInfor.userRememberLogin = new UserRememberLogin();
                    LogInInfor.userRememberLogin.rememberMe = 0;
                }
                int currRememberMe = this.ckb_remember.IsChecked ? 1 : 0;
                // The remember file is rewritten only if the email, password, remember flag or
                // guest mode differs from the loaded record. For example, the same remembered user
                // logging in again with the box still checked causes no write, while unchecking
                // the box writes rememberMe 0.
                if (LogInInfor.userRememberLogin.userEmail != userObj.userEmail ||
                    LogInInfor.userRememberLogin.password != userObj.userPassoword ||
                    LogInInfor.userRememberLogin.rememberMe != currRememberMe || LogInInfor.userRememberLogin.asGuest != userObj.asGuest)
                {
                    userObj.rememberMe = currRememberMe;
                    RememberUserIni _rememberUserIni = new RememberUserIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userRememberLoginFile, Constants.passwordCrypto);
                    _rememberUserIni.UpdateRemembrObj(userObj);
                }

                // With 2FA on, the user is not marked as logged in here; the main form moves to
                // the 2FA screen. Otherwise the user is marked logged in, that email's settings
                // are loaded and merged into LogInInfor.userSetting, and the dashboard is shown
                // with LoginByAuto set to false.
                if (userObj.status2fa == "ON")
                {
                    Utils.writeLog(logger, 1, "Go to Login2fa screen ...");
                    Utils.User2FACodeAuthenticated = true;
                    this.myMainForm.SettingsLogin2FA();
                }
                else
                {
                    userObj.isLoggedIn = true;
                    LogInInfor.userLogin = userObj;

                    this.myMainForm.HasJustLoggedOut = false;
                    UserSettingsIni _userSettingIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                    LogInInfor.userSetting = _userSettingIni.LoadAllContentAfter(LogInInfor.userLogin.userEmail, LogInInfor.userSetting);
                    Utils.UserSuccessfullyAuthenticated = true;
                    this.myMainForm.LoginByAuto = false;
                    this.myMainForm.SettingsDashboard();
                }
            }
            catch (Exception ex)
            {
                this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (014)", false);
                Utils.writeLog(logger, 0, "(0ex110) => " + ex.Message);
                this.SetButtonText(this.btn_login, Utils.lg(""));
            }
        }
        /// <summary>
        /// Automatic login with the remembered email and password. It runs ProcessBeforeLogin
        /// itself because CheckAutoLogin calls it directly, not through a click handler. It always
        /// sends isSend2fa "0" and sets status2fa to "OFF", so it never goes to the 2FA screen, and
        /// it does not touch the remember file.
        /// </summary>
        private async void TaskProcessAutoLogin()
        {
            try
            {
                bool result = this.ProcessBeforeLogin();
                if (!result) return;
                // Clears the loading guard, so the language combo reacts to user changes again
                // while the request is running.
                this.IsLoading = false;
                this.SetButtonText(this.btn_login, Utils.lg("pn_login_btn_loggingin"));
                this.pn_error.Visible = false;

                UserEntity userObj = new UserEntity();
                userObj.version_client = Application.ProductVersion;
                userObj.userEmail = LogInInfor.userRememberLogin.userEmail.Trim();
                userObj.userPassoword = LogInInfor.userRememberLogin.password.Trim();
                // The language comes from the current LogInInfor.userLogin, not from the combo, so
                // this path does not depend on a selected item.
                userObj.langCode = LogInInfor.userLogin.langCode;
                userObj.macAddressDevice = LogInInfor.macAddressDevice;
                userObj.computerName = LogInInfor.computerName;
                userObj.isSend2fa = "0";
                Dictionary<string, string> _data = new Dictionary<string, string>();
                _data.Add("app_token", Constants.appTokens);
                _data.Add("userEmail", userObj.userEmail);
                _data.Add("userPassoword", userObj.userPassoword);
                _data.Add("version_client", Application.ProductVersion);
                _data.Add("macAddressDevice", LogInInfor.macAddressDevice);
                _data.Add("langCode", LogInInfor.userLogin.langCode);
                _data.Add("computerName", LogInInfor.computerName);
                _data.Add("isSend2fa", "0");

                Dictionary<string, string> resultPost = await APIConnectionBase.PostData(Constants.verifyLoginByPassLink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("has_error"))
                {
                    this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (011)", false);
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (012)", false);
                    // After ConfigureAwait(false) the method can resume off the UI thread, and
                    // SetButtonText's InvokeRequired branch is what lets the button text be set
                    // from there.
                    await Task.Delay(100).ConfigureAwait(false);
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }
                string jsonResponseVerifyLogin = (string)resultPost["jsonResponseString"];
                JObject oLogin = JObject.Parse(jsonResponseVerifyLogin);
                if (oLogin.ContainsKey("token_autologin"))
                {
                    LogInInfor.tokenAutoLogin = oLogin["token_autologin"].ToString();
                }
                if (oLogin.ContainsKey("token_loggedin"))
                {
                    Constants.tokenLoggedIn = oLogin["token_loggedin"].ToString();
                }
                // Same "key.number" parsing as the manual path, with the same fallback when the
                // value does not split into exactly two parts.
                if (oLogin.ContainsKey("error_server"))
                {
                    string[] _arrCodes = oLogin["error_server"].ToString().Split('.');
                    string _code = "0EX00x4";
                    string _error = "013";
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }
                    this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg(_code) + " (" + _error + ")", false);
                    this.SetButtonText(this.btn_login, Utils.lg(""));
                    return;
                }
                userObj.status2fa = "OFF";
                userObj.ipAddress = oLogin.ContainsKey("ipAddress") ? oLogin["ipAddress"].ToString() : "0.0.0.0";
                LocationDetails thisLocation = Utils.GetLocationByIpAddress(userObj.ipAddress);
                if (thisLocation != null)
                {
                    userObj.longitude = thisLocation.lon;
                    userObj.latitude = thisLocation.lat;
                }
                userObj.isLoggedIn = true;
                LogInInfor.userLogin = userObj;

                UserSettingsIni _userSettingIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                LogInInfor.userSetting = _userSettingIni.LoadAllContentAfter(LogInInfor.userLogin.userEmail, LogInInfor.userSetting);
                Utils.UserSuccessfullyAuthenticated = true;
                // LoginByAuto true tells the main form that this dashboard entry came from the
                // automatic path; the manual path sets it to false.
                this.myMainForm.LoginByAuto = true;
                this.myMainForm.SettingsDashboard();
            }
            catch (Exception ex)
            {
                this.SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (014)", false);
                Utils.writeLog(logger, 0, "(0ex111) => " + ex.Message);
                this.SetButtonText(this.btn_login, Utils.lg(""));
            }
        }

        /// <summary>
        /// Thread-safe setter for a button's text. It uses this.Invoke, the panel's own UI thread,
        /// which is the thread that owns its child buttons. Invoke blocks until the text has been
        /// set.
        /// </summary>
        private void SetButtonText(CustomButton _button, string _text)
        {
            if (_button.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _button.Text = _text;
                }));
            }
            else
            {
                _button.Text = _text;
            }
        }

        /// <summary>
        /// Resets the panel for display: it clears messages, hides the password, refills the
        /// language list and texts, and, unless the panel is being reopened after the 2FA screen
        /// (from2fa), reloads the remember file. Fields are prefilled only for a remembered
        /// non-guest login; a remembered guest login leaves them untouched and the box unchecked.
        /// </summary>
        public void LoadComponents(bool from2fa)
        {
            try
            {
                // Held true for the whole load so the combo refill inside LoadingLanguages cannot
                // start a language switch; if an exception jumps to the catch block, the flag is
                // not reset.
                this.IsLoading = true;
                Utils.writeLog(logger, 1, "Initializing data-login");
                this.pn_error.Visible = false;
                this.SettingMsgPassword(false);
                this.SettingMsgEmail(false);

                this.txb_password.IsPasswordChar = true;
                this.txb_password.RightImage = Properties.Resources.eye_hide;

                this.LoadingLanguages();
                this.LoadLangText();
                if (!from2fa)
                {
                    RememberUserIni _rememberUserIni = new RememberUserIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userRememberLoginFile, Constants.passwordCrypto);
                    LogInInfor.userRememberLogin = _rememberUserIni.LoadRememberObj();
                    if (LogInInfor.userRememberLogin == null)
                    {
                        // Ensures LogInInfor.userRememberLogin is never null after this point;
                        // TaskProcessLogin and CheckAutoLogin read its fields.
                        LogInInfor.userRememberLogin = new UserRememberLogin();
                    }
                    if (LogInInfor.userRememberLogin.rememberMe == 1 && LogInInfor.userRememberLogin.asGuest == 0)
                    {
                        this.ckb_remember.IsChecked = true;
                        this.txb_email.Texts = LogInInfor.userRememberLogin.userEmail;
                        this.txb_password.Texts = LogInInfor.userRememberLogin.password;
                    }
                    else
                    {
                        this.ckb_remember.IsChecked = false;
                    }
                }
                this.txb_email.Focus();

                // When an update is required, login is blocked: the warning is shown, the login
                // button is disabled and the main form starts the update. The update is not
                // started again when the panel is reopened from 2FA.
                if (LogInInfor.isRequiredUpdateVersion && !from2fa)
                {
                    this.SettingError(Properties.Resources.warning_system, Color.FromArgb(238, 155, 0), "msg_required_update_login", false);
                    this.btn_login.Enabled = false;
                    this.myMainForm.CallUpdateApp();
                }
                this.IsLoading = false;
                Utils.writeLog(logger, 1, "Initializing data-login....Done!");
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex112) => " + ex.Message);
            }
        }
        /// <summary>
        /// Re-renders every static text for the current language and is called again after each
        /// language change. The error panel is refreshed from the stored keys only while it is
        /// visible. Field validation messages are handled separately by the ChangeLangMsg methods.
        /// </summary>
        public void LoadLangText()
        {
            this.ckb_remember.TextLabel = Utils.lg("pn_login_remember_title");
            this.btn_login.Text = Utils.lg("");
            this.SetLabelText(this.lbl_title_login, Utils.lg("pn_login_title"));
            this.SetLabelText(this.lbl_title_welcome, Utils.lg("pn_login_welcome"));
            this.SetLabelText(this.lbl_title_sigup, Utils.lg("pn_login_title_guide_register"));
            this.SetLabelText(this.lbl_signup, Utils.lg("pn_login_create_account_title"));
            this.SetLabelText(this.lbl_forgot, Utils.lg("pn_login_get_pass_title"));
            this.SetLabelText(this.lbl_option_default, Utils.lg("title_or_option"));
            this.SetButtonText(this.btn_login_default, Utils.lg("login_as_default"));
            // The second argument is the key itself, passed alongside its rendered text to
            // SetPlaceHolder, so the text box can re-render its placeholder through
            // ReloadLanguage.
            this.txb_email.SetPlaceHolder(Utils.lg("p_holder_email"), "p_holder_email");
            this.txb_password.SetPlaceHolder(Utils.lg("p_holder_pass"), "p_holder_pass");
            if (this.pn_error.Visible)
            {
                this.lbl_system_error.Text = Utils.lg(this.keyError);
                this.btn_retry.Text = Utils.lg(this.keyBtnError);
            }
        }
        /// <summary>
        /// Fills the combo from Constants.langEntities and selects the entry matching the
        /// lower-cased current language code. IsLoading stays true during the fill so the
        /// selection-changed handler ignores the programmatic selection.
        /// </summary>
        public void LoadingLanguages()
        {
            try
            {
                this.IsLoading = true;
                this.cbo_language.FetchData(Constants.langEntities, LogInInfor.userLogin.langCode.ToLower());
                this.IsLoading = false;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex200) => " + ex.Message);
            }
        }
        /// <summary>
        /// Label counterpart of SetButtonText: it marshals the assignment to the UI thread when the
        /// caller is on another thread.
        /// </summary>
        private void SetLabelText(Label _lbl, string _text)
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Text = _text;
                }));
            }
            else
            {
                _lbl.Text = _text;
            }
        }
        /// <summary>
        /// Shows or hides the email message. When shown, the passed text is displayed and its
        /// language key is remembered; hiding leaves the old key in langKeys, but
        /// ChangeLangMsgEmail ignores it while the label is hidden.
        /// </summary>
        private void SettingMsgEmail(bool _isVisible, string _text = "", string _keyLang = "")
        {
            if (this.lbl_msg_email.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.lbl_msg_email.Visible = _isVisible;
                    if (_isVisible)
                    {
                        this.lbl_msg_email.Text = _text;
                        this.langKeys["lbl_msg_email_key"] = _keyLang;
                    }
                }));
            }
            else
            {
                this.lbl_msg_email.Visible = _isVisible;
                if (_isVisible)
                {
                    this.lbl_msg_email.Text = _text;
                    this.langKeys["lbl_msg_email_key"] = _keyLang;
                }
            }
        }
        /// <summary>
        /// Only a visible message with a stored key is re-rendered, and the text is rebuilt from
        /// the key rather than from the text first passed to SettingMsgEmail.
        /// </summary>
        private void ChangeLangMsgEmail()
        {
            if (this.lbl_msg_email.Visible)
            {
                if (this.langKeys.ContainsKey("lbl_msg_email_key"))
                {
                    if (this.lbl_msg_email.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            this.lbl_msg_email.Text = Utils.lg(this.langKeys["lbl_msg_email_key"]);
                        }));
                    }
                    else
                    {
                        this.lbl_msg_email.Text = Utils.lg(this.langKeys["lbl_msg_email_key"]);
                    }
                }
            }
        }
        /// <summary>
        /// Password counterpart of SettingMsgEmail, using the "lbl_msg_password_key" slot of
        /// langKeys.
        /// </summary>
        private void SettingMsgPassword(bool _isVisible, string _text = "", string _keyLang = "")
        {
            if (this.lbl_msg_password.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.lbl_msg_password.Visible = _isVisible;
                    if (_isVisible)
                    {
                        this.lbl_msg_password.Text = _text;
                        this.langKeys["lbl_msg_password_key"] = _keyLang;
                    }
                }));
            }
            else
            {
                this.lbl_msg_password.Visible = _isVisible;
                if (_isVisible)
                {
                    this.lbl_msg_password.Text = _text;
                    this.langKeys["lbl_msg_password_key"] = _keyLang;
                }
            }
        }
        /// <summary>
        /// Password counterpart of ChangeLangMsgEmail.
        /// </summary>
        private void ChangeLangMsgPassword()
        {
            if (this.lbl_msg_password.Visible)
            {
                if (this.langKeys.ContainsKey("lbl_msg_password_key"))
                {
                    if (this.lbl_msg_password.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(() =>
                        {
                            this.lbl_msg_password.Text = Utils.lg(this.langKeys["lbl_msg_password_key"]);
                        }));
                    }
                    else
                    {
                        this.lbl_msg_password.Text = Utils.lg(this.langKeys["lbl_msg_password_key"]);
                    }
                }
            }
        }
        /// <summary>
        /// Shared pre-check for every login path; it returns false only when there is no Internet
        /// connection, after showing the no-Internet panel with a retry button. If a logout is
        /// still running, it blocks the calling thread, polling every 100 ms, until
        /// IsProcessingLogout turns false.
        /// </summary>
        private bool ProcessBeforeLogin()
        {
            Cursor.Current = Cursors.WaitCursor;
            // release process logout
            if (this.myMainForm.IsProcessingLogout)
            {

                // wait logout terminat completely
                while (this.myMainForm.IsProcessingLogout)
                {
                    Thread.Sleep(100);
                }
            }

            this.SettingMsgEmail(false);
            this.SettingMsgPassword(false);
            this.pn_error.Visible = false;

            if (!this.myMainForm.IsInternetAvailable())
            {
                this.SettingError(Properties.Resources.error_internet, Color.FromArgb(255, 100, 124), "msg_not_internet_content", true, "btn_title_retry");
                return false;
            }

            // An empty endpoint shows the reinitialising message and reloads the parameters, but
            // this still returns true; TaskProcessLogin then checks the link again and stops with
            // a popup if it is still empty.
            if (Constants.verifyLoginByPassLink == null || Constants.verifyLoginByPassLink.Trim() == "")
            {
                this.SettingError(Properties.Resources.internet_success, Color.FromArgb(0, 196, 140), "msg_initialize_params_again", false);
                bool result = Utils.GetAllParameters();
            }
            return true;
        }
        /// <summary>
        /// Auto login needs all three conditions: a remembered login with rememberMe 1, the
        /// AutoLogin setting at 1, and no pending required update. It assumes
        /// LogInInfor.userRememberLogin and LogInInfor.userSetting are both set.
        /// </summary>
        public void CheckAutoLogin()
        {
            if (LogInInfor.userRememberLogin.rememberMe == 1 && LogInInfor.userSetting.AutoLogin == 1 && !LogInInfor.isRequiredUpdateVersion)
            {
                this.TaskProcessAutoLogin();
            }
        }
        /// <summary>
        /// Shows the forced-logout popup once, with the stored reason, and then clears the flag and
        /// the message so it is not shown again. The main form's ReleaseTimers runs whether or not
        /// a popup was shown.
        /// </summary>
        public void CheckShowRequiredLogout()
        {
            try
            {
                if (this.isRequiredLogout)
                {
                    this.myMainForm.boxConfirmUser.MaybeCloseAuto = false;
                    this.myMainForm.boxConfirmUser.ShowPopup(Utils.lg("msg_confirm_user"), this.msgReasionLogout, 1);
                    this.IsRequiredLogout = false;
                    this.MsgReasionLogout = String.Empty;
                }
                this.myMainForm.ReleaseTimers();
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex201) => " + ex.Message);
            }
        }

        #region CONTROL EVENTS

        /// <summary>
        /// Toggles password masking and switches the eye icon to match; LoadComponents always
        /// resets this to masked with the eye_hide icon.
        /// </summary>
        private void txb_password__ClickRightImage(object sender, EventArgs e)
        {
            if (this.txb_password.IsPasswordChar)
            {
                this.txb_password.IsPasswordChar = false;
                this.txb_password.RightImage = Properties.Resources.eye_show1;
            }
            else
            {
                this.txb_password.IsPasswordChar = true;
                this.txb_password.RightImage = Properties.Resources.eye_hide;
            }
        }

        /// <summary>
        /// Enter in the email box only moves focus to the password box; it does not submit the
        /// form.
        /// </summary>
        private void txb_email_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txb_password.Focus();
            }
        }

        /// <summary>
        /// Enter in the password box submits the form through the same path as the login button.
        /// </summary>
        private void txb_password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                bool result = ProcessBeforeLogin();
                if (result)
                {
                    TaskProcessLogin(false);
                }
            }
        }

        /// <summary>
        /// Switches the language only when the selected code differs from the current one and no
        /// load is in progress. The main form stays disabled while every text is reloaded on the UI
        /// thread. The new code is written to the settings and update ini files on a background
        /// thread that runs alongside that reload, and no step waits for those writes to finish.
        /// </summary>
        private void cbo_language_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ComboBoxItem selectedItem = (ComboBoxItem)this.cbo_language.SelectedItem;
                // Direct cast of the item value to string; any exception here or below is logged
                // as (0ex202), and nothing else reports it.
                string newLangCode = (string)selectedItem.Value;
                if (!newLangCode.Equals(LogInInfor.userLogin.langCode) && !this.IsLoading)
                {
                    this.IsLoading = true;
                    this.myMainForm.SetMainFormEnable(false);
                    // The code is stored in LogInInfor.userLogin before the language content is
                    // loaded, because the LoadContentLang call below and the register and reset
                    // links read it from there.
                    LogInInfor.userLogin.langCode = newLangCode;
                    Thread _thread = new Thread(() =>
                    {
                        UserSettingsIni _userSettingIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar + Constants.userSettingsFile, Constants.passwordCrypto);
                        _userSettingIni.UpdateIniBySectionKey("GENERAL", "LANGUAGE_CODE", newLangCode);
                        UpdateVersionIni _update = new UpdateVersionIni(Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                        _update.UpdateIniBySectionKey("NEWVERSIONINFORS", "LANG_CODE", newLangCode);
                    });
                    _thread.IsBackground = true;
                    _thread.Start();

                    LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);
                    Utils.LoadLangConstants();
                    this.LoadLangText();
                    this.myMainForm.LoadLangText(true); // Just call load header after change language success 
                    this.myMainForm.boxGeneralSetting.LoadLanguages(); // load general setting box
                    this.ChangeLangMsgEmail();
                    this.ChangeLangMsgPassword();
                    this.txb_email.ReloadLanguage();
                    this.txb_password.ReloadLanguage();
                    this.myMainForm.SetMainFormEnable(true);
                    this.IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "(0ex202) => " + ex.Message);
            }
        }

        #endregion
        /// <summary>
        /// Manual login: the pre-check runs first, and TaskProcessLogin starts only when it returns
        /// true.
        /// </summary>
        private void btn_login_Click(object sender, EventArgs e)
        {
            bool result = ProcessBeforeLogin();
            if (result)
            {
                TaskProcessLogin(false);
            }
        }
        private void lbl_signup_Click(object sender, EventArgs e)
        {
            // Opens the registration page with the current language appended as the "lg" query
            // value.
            Core.BaseUtils.VisitLink(Constants.createAccountLink + "?lg=" + LogInInfor.userLogin.langCode);
        }
        /// <summary>
        /// Opens the password reset page with the current language appended as the "lg" query
        /// value.
        /// </summary>
        private void lbl_forgot_Click(object sender, EventArgs e)
        {
            Core.BaseUtils.VisitLink(Constants.resetPasswordLink + "?lg=" + LogInInfor.userLogin.langCode);
        }
        /// <summary>
        /// Acts on the key of the last retry title given to SettingError. "btn_title_renew" opens
        /// the renew page with the auto-login token and the language. "btn_title_retry" checks the
        /// Internet again and, on success, replaces the panel with the success message. If the
        /// check fails, the no-Internet panel stays as it is.
        /// </summary>
        private void btn_retry_Click(object sender, EventArgs e)
        {
            if (this.keyBtnError == "btn_title_renew")
            {
                // Renew
                Cursor.Current = Cursors.WaitCursor;
                Core.BaseUtils.VisitLink(Constants.renewLink + "?tkal=" + LogInInfor.tokenAutoLogin + "&lg=" + LogInInfor.userLogin.langCode);
            }
            else if (this.keyBtnError == "btn_title_retry")
            {
                Cursor.Current = Cursors.WaitCursor;
                this.myMainForm.SetMainFormEnable(false);
                if (this.myMainForm.IsInternetAvailable())
                {
                    this.SettingError(Properties.Resources.internet_success, Color.FromArgb(0, 196, 140), "msg_returned_internet_content", false);
                }
                this.myMainForm.SetMainFormEnable(true);
            }
        }
        /// <summary>
        /// Guest login: same pre-check, then TaskProcessLogin with the default account from
        /// Constants.
        /// </summary>
        private void btn_login_default_Click(object sender, EventArgs e)
        {
            bool result = ProcessBeforeLogin();
            if (result)
            {
                TaskProcessLogin(true);
            }
        }
    }
}
