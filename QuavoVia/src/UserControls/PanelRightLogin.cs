/*
 * A WinForms login panel that reads typed or remembered credentials, posts them to the
 * verify-login endpoint and passes control to the main form's 2FA or dashboard screen.
 * LoadComponents prepares the fields and remember-me state from an encrypted ini, and placeholder
 * text is swapped in and out on focus events. LoginProcess and LoginProcessAuto share the same
 * response handling: a token, then server error codes, then IP-based location, then hand-off to
 * FrmMain. Shared state lives in the static LogInInfor fields, which the language combo also
 * updates, along with two ini files and the language content.
 */
using QuavoVia.EntityModels;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using QuavoVia.Validations;
using Newtonsoft.Json.Linq;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace QuavoVia.UserControls
{
    /// <summary>
    /// Owns no login state of its own apart from isLoading; results are written to LogInInfor and
    /// Utils flags so the rest of the program can read them.
    /// </summary>
    public class PanelRightLogin : UserControl
    {
        /// <summary>
        /// Named logger, so this panel's entries can be told apart in the NLog output.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("PN-RIGHT-LG");
        /// <summary>
        /// Host form; it is called to reload its own texts, switch screens, set the auto-login flag
        /// and reach the general settings panel.
        /// </summary>
        private readonly FrmMain frmMain;

        private CheckBox ckb_rememberme;
        private Button btn_login;
        private Label lbl_title_login;
        private TextBox txb_email;
        private Label lbl_msg_languague;
        private TextBox txb_password;
        private Label lbl_msg_password;
        private ComboBox cb_languague;
        private Label lbl_msg_email;
        private Label lbl_msg_sys;
        private LinkLabel linklbl_newpassword;
        private LinkLabel linklbl_createaccount;
        private Label lbl_alert_status_internet;
        private Label lbl_global_msg;

        private Label lbl_plan_expired;
        private LinkLabel linkLabel_renew;

        /// <summary>
        /// Starts true so that SelectedIndexChanged, which fires while the combo is first bound, is
        /// ignored until LoadComponents finishes.
        /// </summary>
        private bool isLoading = true;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The host form must be passed in before InitializeComponent runs, because later handlers
        /// call into it.
        /// </summary>
        public PanelRightLogin(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            this.InitializeComponent();
        }

        /// <summary>
        /// Read by other panels to tell whether this panel is in the middle of a programmatic
        /// update.
        /// </summary>
        public bool GetIsLoading()
        {
            return this.isLoading;
        }

        /// <summary>
        /// Lets other panels suppress this panel's language handler while they change shared state.
        /// </summary>
        public void SetIsLoading(bool _isLoading)
        {
            this.isLoading = _isLoading;
        }

        /// <summary>
        /// The expired-plan label and the renew link are always shown or hidden together.
        /// </summary>
        private void ShowRenew(bool isShow)
        {
            this.linkLabel_renew.Visible = isShow;
            this.lbl_plan_expired.Visible = isShow;
        }


        /// <summary>
        /// Resets the panel to its initial state and can be called again; isLoading is held true
        /// for the whole run so combo changes made here do not start a language switch.
        /// </summary>
        public void LoadComponents()
        {
            try
            {
                this.isLoading = true;
                Utils.writeLog(logger, 1, "Initializing data-login");

                // Binds and selects the language first, so the Utils.lg lookups below return text
                // in the current language.
                LoadLangText(false);

                this.lbl_msg_email.Visible = false;
                this.lbl_msg_password.Visible = false;
                this.lbl_msg_languague.Visible = false;
                this.lbl_msg_sys.Visible = false;

                ShowRenew(false);

                // The placeholder is shown unmasked; the mask is applied only once real or
                // remembered password text is present.
                this.txb_password.PasswordChar = Constants.passwordCharClear;
                this.txb_email.Text = Utils.lg("p_holder_email");
                this.txb_password.Text = Utils.lg("p_holder_pass");
                // Created lazily and kept in LogInInfor, so LoginProcess can reuse the same
                // instance when it saves the remember-me state.
                if (LogInInfor.rememberLoginIni == null) {
                    LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                }
                // If nothing can be loaded, an empty UserRememberLogin is used, so the rememberMe
                // check below never meets null.
                LogInInfor.userRememberLogin = LogInInfor.rememberLoginIni.LoadRememberObj();
                if (LogInInfor.userRememberLogin == null)
                {
                    LogInInfor.userRememberLogin = new UserRememberLogin();
                }
                // Only the value 1 fills in the stored email and password; any other value leaves
                // the placeholders in place.
                if (LogInInfor.userRememberLogin.rememberMe == 1)
                {
                    this.ckb_rememberme.Checked = true;
                    this.txb_email.Text = LogInInfor.userRememberLogin.userEmail;
                    this.txb_password.Text = LogInInfor.userRememberLogin.password;
                    this.txb_password.PasswordChar = Constants.passwordChar;
                }
                else
                {
                    this.ckb_rememberme.Checked = false;
                }

                this.lbl_alert_status_internet.Visible = false;

                // Focus may not move when the control cannot receive focus yet, so the explicit
                // check below also clears the email placeholder in that case.
                this.txb_email.Focus();
                if (this.txb_email.Text == Utils.lg("p_holder_email"))
                {
                    this.txb_email.Text = "";
                }


                // When an update is required, the login button stays disabled until a later
                // LoadComponents call finds the flag cleared.
                if (LogInInfor.isRequiredUpdateVersion)
                {
                    lbl_global_msg.Text = Utils.lg("msg_required_update_login");
                    lbl_global_msg.Visible = true;
                    lbl_global_msg.ForeColor = Color.Red;
                    btn_login.Enabled = false;
                }
                else
                {
                    lbl_global_msg.Visible = false;
                    btn_login.Enabled = true;
                }

                this.isLoading = false;
                Utils.writeLog(logger, 1, "Initializing data-login....Done!");
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Rebinds the language list and the login texts, then asks FrmMain to reload its own
        /// texts, passing isReload through unchanged.
        /// </summary>
        private void LoadLangText(bool isReload = false)
        {
            this.cb_languague.DataSource = Constants.langEntities;
            this.cb_languague.DisplayMember = "langText";
            this.cb_languague.ValueMember = "langCode";
            // Compares codes without regard to case, and the loop has no break, so with duplicate
            // codes the last match stays selected.
            foreach (LangEntity item in this.cb_languague.Items)
            {
                if (item.langCode.ToLower() == LogInInfor.userLogin.langCode.ToLower())
                {
                    this.cb_languague.SelectedItem = item;
                }
            }

            this.ckb_rememberme.Text = Utils.lg("pn_login_remember_title");
            this.btn_login.Text = Utils.lg("");
            this.lbl_title_login.Text = Utils.lg("pn_login_title");
            this.linklbl_newpassword.Text = Utils.lg("pn_login_get_pass_title");
            this.linklbl_createaccount.Text = Utils.lg("pn_login_create_account_title");


            this.lbl_plan_expired.Text = Utils.lg("login_error_expired");
            this.linkLabel_renew.Text = Utils.lg("btn_title_renew");


            // The host is called last, after this panel's labels are set.
            this.frmMain.LoadLangText(isReload);
        }

        /// <summary>
        /// Enter in the email box only moves focus to the password box; it does not submit.
        /// </summary>
        private void Txb_email_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txb_password.Focus();
            }
        }

        /// <summary>
        /// Wired to GotFocus; clears the placeholder only when it is still present, so text the
        /// user typed is kept.
        /// </summary>
        private void FocusTxbEmail(object sender, EventArgs e)
        {
            if (this.txb_email.Text == Utils.lg("p_holder_email"))
            {
                this.txb_email.Text = "";
            }
            this.lbl_msg_sys.Visible = false;
        }

        /// <summary>
        /// Wired to LostFocus; whitespace-only input counts as empty and is replaced by the
        /// placeholder.
        /// </summary>
        private void LostForcusTxtEmail(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txb_email.Text))
            {
                this.txb_email.Text = Utils.lg("p_holder_email");
            }
        }

        /// <summary>
        /// Clearing the placeholder and switching on the mask happen together, so typed characters
        /// are hidden from the first key.
        /// </summary>
        private void FocusTxbPassword(object sender, EventArgs e)
        {
            if (this.txb_password.Text == Utils.lg("p_holder_pass"))
            {
                this.txb_password.Text = "";
                this.txb_password.PasswordChar = Constants.passwordChar;
            }
        }

        /// <summary>
        /// Restores the placeholder and removes the mask so the hint text is readable rather than
        /// shown as mask characters.
        /// </summary>
        private void LostForcusTxtPassword(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txb_password.Text))
            {
                this.txb_password.Text = Utils.lg("p_holder_pass");
                this.txb_password.PasswordChar = Constants.passwordCharClear;
            }
        }

        /// <summary>
        /// Hides old validation and server messages once the user returns to the field.
        /// </summary>
        private void Txb_email_Enter(object sender, EventArgs e)
        {
            this.lbl_msg_email.Visible = false;
            this.lbl_msg_sys.Visible = false;
        }

        private void Txb_password_Enter(object sender, EventArgs e)
        {
            this.lbl_msg_password.Visible = false;
            this.lbl_msg_sys.Visible = false;
        }

        /// <summary>
        /// Enter in the password box submits, with the same internet check as the login button.
        /// </summary>
        private void Txb_password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.lbl_alert_status_internet.Visible = false;
                if (!Core.BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
                {
                    this.lbl_alert_status_internet.Text = Utils.lg("msg_not_internet_content");
                    this.lbl_alert_status_internet.Visible = true;
                }
                else LoginProcess();
            }
        }

        /// <summary>
        /// Hover colour; the MouseLeave handlers restore DodgerBlue, the colour the designer gives
        /// these links.
        /// </summary>
        private void Linklbl_newpassword_MouseEnter(object sender, EventArgs e)
        {
            this.linklbl_newpassword.LinkColor = Constants.enterControlForceColorLink;
        }

        private void Linklbl_newpassword_MouseLeave(object sender, EventArgs e)
        {
            this.linklbl_newpassword.LinkColor = Color.DodgerBlue;
        }

        private void Linklbl_createaccount_MouseEnter(object sender, EventArgs e)
        {
            this.linklbl_createaccount.LinkColor = Constants.enterControlForceColorLink;
        }

        private void Linklbl_createaccount_MouseLeave(object sender, EventArgs e)
        {
            this.linklbl_createaccount.LinkColor = Color.DodgerBlue;
        }


        /// <summary>
        /// Opens the renew page with the token saved from the last login response and the current
        /// language code as query values.
        /// </summary>
        private void LinkLabel_renew_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            Core.BaseUtils.VisitLink(Constants.renewLink + "?tkal=" + LogInInfor.tokenAutoLogin + "&lg=" + LogInInfor.userLogin.langCode);
        }

        /// <summary>
        /// Only the language code is added to the reset-password link.
        /// </summary>
        private void Linklbl_newpassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Core.BaseUtils.VisitLink(Constants.resetPasswordLink + "?lg=" + LogInInfor.userLogin.langCode);
        }

        /// <summary>
        /// Only the language code is added to the create-account link.
        /// </summary>
        private void Linklbl_createaccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Core.BaseUtils.VisitLink(Constants.createAccountLink + "?lg=" + LogInInfor.userLogin.langCode);
        }

        /// <summary>
        /// Polls the host every 100 ms until it reports that logout processing is done, then checks
        /// the connection before starting the login.
        /// </summary>
        private void Btn_login_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (frmMain.GetIsProcessingLogout())
            {
                do
                {
                    Thread.Sleep(100);
                } while (frmMain.GetIsProcessingLogout());
            }

            this.lbl_alert_status_internet.Visible = false;
            if (!Core.BaseUtils.IsInternetAvailable(Constants.addressCheckInternet))
            {                
                this.lbl_alert_status_internet.Text = Utils.lg("msg_not_internet_content");
                this.lbl_alert_status_internet.Visible = true;
            }
            else LoginProcess();
        }

        /// <summary>
        /// Manual login: validate the form, post credentials, read the response, save remember-me
        /// if it changed, then open the 2FA screen or the dashboard.
        /// </summary>
        private void LoginProcess()
        {
            try
            {
                this.lbl_msg_sys.Visible = false;
                // Without a configured endpoint nothing is sent; a popup is shown and the method
                // returns.
                if (Constants.verifyLoginByPassLink == null || Constants.verifyLoginByPassLink.Trim() == "")
                {
                    Utils.Popup(frmMain, Utils.lg("msg_error_init_app"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                ShowRenew(false);
                UserEntity userEntity = new UserEntity();
                userEntity.version_client = Application.ProductVersion;
                // Placeholder text counts as an empty field, so validation reports it as missing
                // rather than sending the hint as an email.
                if (this.txb_email.Text.Trim() != Utils.lg("p_holder_email"))
                {
                    userEntity.userEmail = this.txb_email.Text.Trim().ToLower();
                }
                else
                {
                    userEntity.userEmail = "";
                }
                if (this.txb_password.Text.Trim() != Utils.lg("p_holder_pass"))
                {
                    userEntity.userPassoword = this.txb_password.Text.Trim();
                }
                else
                {
                    userEntity.userPassoword = "";
                }

                // SelectedValue is the langCode, because LoadLangText sets ValueMember to that
                // property.
                userEntity.langCode = this.cb_languague.SelectedValue.ToString();
                // Each field's label is shown only when its error string is non-empty, and hidden
                // otherwise, so old errors from a previous try are cleared.
                UserValidation vld = Validation.ValidateFormLogin(userEntity, true, false);
                if (!vld.isValid)
                {
                    if (vld.userEmailError != "")
                    {
                        this.lbl_msg_email.Text = vld.userEmailError;
                        this.lbl_msg_email.ForeColor = Color.Red;
                        this.lbl_msg_email.Visible = true;
                    }
                    else
                    {
                        this.lbl_msg_email.Visible = false;
                    }
                    if (vld.userPassowordError != "")
                    {
                        this.lbl_msg_password.Text = vld.userPassowordError;
                        this.lbl_msg_password.ForeColor = Color.Red;
                        this.lbl_msg_password.Visible = true;
                    }
                    else
                    {
                        this.lbl_msg_password.Visible = false;
                    }
                    if (vld.userLangError != "")
                    {
                        this.lbl_msg_languague.Text = vld.userLangError;
                        this.lbl_msg_languague.ForeColor = Color.Red;
                        this.lbl_msg_languague.Visible = true;
                    }
                    else
                    {
                        this.lbl_msg_languague.Visible = false;
                    }
                    return;
                }

                // Device details are added only after the form has passed validation.
                userEntity.macAddressDevice = LogInInfor.macAddressDevice;
                userEntity.computerName = LogInInfor.computerName;

                // Assigned before the request, so even when the login fails LogInInfor.userLogin
                // holds the entered email and chosen language.
                LogInInfor.userLogin = userEntity;
                // PostData results are read by key: "error_content" or no "jsonResponseString"
                // both give the generic server error.
                Dictionary<string, string> strdic = APIConnectionBase.PostData(userEntity, null, null, null, Constants.verifyLoginByPassLink);
                if (strdic.ContainsKey("error_content"))
                {
                    this.lbl_msg_sys.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_sys.ForeColor = Color.Red;
                    this.lbl_msg_sys.Visible = true;
                    return;
                }
                else if (!strdic.ContainsKey("jsonResponseString"))
                {
                    this.lbl_msg_sys.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_sys.ForeColor = Color.Red;
                    this.lbl_msg_sys.Visible = true;
                    return;
                }

                string loginResponseString = strdic["jsonResponseString"];
                JObject loginResponseData = JObject.Parse(loginResponseString);
                // The token is stored before error codes are checked, so the renew link still has
                // it when the response is the expired-plan code.
                if (loginResponseData.ContainsKey("token_autologin"))
                {
                    LogInInfor.tokenAutoLogin = loginResponseData["token_autologin"].ToString();
                }
                // Known codes map to language keys; "0lg007" shows the renew controls and no
                // message; any other code is shown as the generic server message followed by a
                // space and the raw code.
                if (loginResponseData.ContainsKey("error_server"))
                {
                    string errStr = loginResponseData["error_server"].ToString();
                    bool showError = true;
                    if (errStr == "0lg001")
                    {
                        errStr = Utils.lg("login_error_notvalid");
                    }
                    else if (errStr == "0lg002")
                    {
                        errStr = Utils.lg("login_error_notfound");
                    }
                    else if (errStr == "0lg003")
                    {
                        errStr = Utils.lg("login_error_notactived");
                    }
                    else if (errStr == "0lg004")
                    {
                        errStr = Utils.lg("login_error_locked");
                    }
                    else if (errStr == "0lg005")
                    {
                        errStr = Utils.lg("login_error_deleted");
                    }
                    else if (errStr == "0lg006")
                    {
                        errStr = Utils.lg("login_error_notpermit");
                    }
                    else if (errStr == "0lg007")
                    {
                        showError = false;

                        ShowRenew(true);
                    } else
                    {
                        errStr = Utils.lg("server_error_msg") + " " + errStr;
                    }

                    if(showError)
                    {
                        this.lbl_msg_sys.Text = errStr;
                        this.lbl_msg_sys.ForeColor = Color.Red;
                        this.lbl_msg_sys.Visible = true;
                    }
                    
                    return;
                }

                userEntity.status2fa = loginResponseData.ContainsKey("status2fa") ? loginResponseData["status2fa"].ToString() : "OFF";
                userEntity.ipAddress = loginResponseData.ContainsKey("ipAddress") ? loginResponseData["ipAddress"].ToString() : "0.0.0.0";
                // When the lookup returns null, longitude and latitude are left as they are.
                LocationDetails l = Utils.GetLocationByIpAddress(userEntity.ipAddress);
                if (l != null)
                {
                    userEntity.longitude = l.lon;
                    userEntity.latitude = l.lat;
                }

                // logged in
                LogInInfor.userLogin = userEntity;
                // Written only if something differs; e.g. stored rememberMe 1 with the same
                // credentials but the box now unchecked gives 1 != 0, so the ini is updated with
                // 0.
                if (LogInInfor.userRememberLogin == null)
                {
                    LogInInfor.userRememberLogin = new UserRememberLogin();
                    LogInInfor.userRememberLogin.rememberMe = 0;
                }
                int rememberMe = this.ckb_rememberme.Checked ? 1 : 0;
                if (LogInInfor.userRememberLogin.userEmail != userEntity.userEmail || LogInInfor.userRememberLogin.password != userEntity.userPassoword || LogInInfor.userRememberLogin.rememberMe != rememberMe)
                {
                    if (LogInInfor.rememberLoginIni == null)
                    {
                        LogInInfor.rememberLoginIni = new RememberUserIni(Utils.currentRealPath + "\\" + Constants.userRememberLoginFile, Constants.passwordCrypto);
                    }
                    LogInInfor.rememberLoginIni.UpdateRemembrObj(userEntity, rememberMe);
                }


                // With 2FA on, isLoggedIn stays unset and only the 2FA flag is raised; FrmMain
                // takes over from the 2FA screen.
                if(userEntity.status2fa == "ON")
                {
                    Utils.User2FACodeAuthenticated = true;

                    // setting login 2fa
                    this.frmMain.SettlingsLogin2FA();
                    return;
                }
                else
                {
                    // The user counts as logged in here; the auto-login flag is cleared before the
                    // language constants reload and the dashboard opens.
                    userEntity.isLoggedIn = true;
                    LogInInfor.userLogin = userEntity;
                    Utils.UserSuccessfullyAuthenticated = true;

                    // setting dashboard
                    this.frmMain.SetLoginByAuto(false);
                    Utils.LoadLangConstants();
                    this.frmMain.SettingsDashBoard();
                    return;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while login process manual: " + ex.Message);
            }
        }

        /// <summary>
        /// Automatic login from the remembered credentials; it needs LogInInfor.userRememberLogin
        /// with non-null email and password and LogInInfor.userLogin for the language code.
        /// </summary>
        public void LoginProcessAuto()
        {
            try
            {
                this.lbl_msg_sys.Visible = false;

                UserEntity userEntity = new UserEntity();
                userEntity.version_client = Application.ProductVersion;

                userEntity.userEmail = LogInInfor.userRememberLogin.userEmail.Trim();
                userEntity.userPassoword = LogInInfor.userRememberLogin.password.Trim();

                userEntity.langCode = LogInInfor.userLogin.langCode;
                userEntity.macAddressDevice = LogInInfor.macAddressDevice;
                userEntity.computerName = LogInInfor.computerName;
                Dictionary<string, string> strdic = APIConnectionBase.PostData(userEntity, null, null, null, Constants.verifyLoginByPassLink);
                // On any failure the host first goes back to the login screen, so the message is
                // shown on this panel while it is visible.
                if (strdic.ContainsKey("error_content"))
                {
                    frmMain.SettingsLogin(true);

                    this.lbl_msg_sys.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_sys.ForeColor = Color.Red;
                    this.lbl_msg_sys.Visible = true;
                    return;
                }
                else if (!strdic.ContainsKey("jsonResponseString"))
                {
                    frmMain.SettingsLogin(true);

                    this.lbl_msg_sys.Text = Utils.lg("server_error_msg");
                    this.lbl_msg_sys.ForeColor = Color.Red;
                    this.lbl_msg_sys.Visible = true;
                    return;
                }

                string loginResponseString = strdic["jsonResponseString"];
                JObject loginResponseData = JObject.Parse(loginResponseString);
                if (loginResponseData.ContainsKey("token_autologin"))
                {
                    LogInInfor.tokenAutoLogin = loginResponseData["token_autologin"].ToString();
                }
                // These checks are separate ifs with no fallback, so a code not listed here is
                // shown as the raw code string.
                if (loginResponseData.ContainsKey("error_server"))
                {
                    frmMain.SettingsLogin(true);

                    string errStr = loginResponseData["error_server"].ToString();
                    bool showError = true;
                    if (errStr == "0lg001")
                    {
                        errStr = Utils.lg("login_error_notvalid");
                    }
                    if (errStr == "0lg002")
                    {
                        errStr = Utils.lg("login_error_notfound");
                    }
                    if (errStr == "0lg003")
                    {
                        errStr = Utils.lg("login_error_notactived");
                    }
                    if (errStr == "0lg004")
                    {
                        errStr = Utils.lg("login_error_locked");
                    }
                    if (errStr == "0lg005")
                    {
                        errStr = Utils.lg("login_error_deleted");
                    }
                    if (errStr == "0lg006")
                    {
                        errStr = Utils.lg("login_error_notpermit");
                    }
                    if (errStr == "0lg007")
                    {
                        showError = false;
                        ShowRenew(true);
                    }

                    if(showError)
                    {
                        this.lbl_msg_sys.Text = errStr;
                        this.lbl_msg_sys.ForeColor = Color.Red;
                        this.lbl_msg_sys.Visible = true;
                    }

                    return;
                }

                // Set to "OFF" whatever the response says, so auto login always goes straight to
                // the dashboard.
                userEntity.status2fa = "OFF";
                userEntity.ipAddress = loginResponseData.ContainsKey("ipAddress") ? loginResponseData["ipAddress"].ToString() : "0.0.0.0";
                LocationDetails l = Utils.GetLocationByIpAddress(userEntity.ipAddress);
                if (l != null)
                {
                    userEntity.longitude = l.lon;
                    userEntity.latitude = l.lat;
                }

                // logged in
                userEntity.isLoggedIn = true;
                LogInInfor.userLogin = userEntity;
                Utils.UserSuccessfullyAuthenticated = true;

                // setting dashboard
                this.frmMain.SetLoginByAuto(true);
                Utils.LoadLangConstants();
                this.frmMain.SettingsDashBoard();
                return;
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, "Error while login auto: " + ex.Message);
            }
        }

        /// <summary>
        /// Switches the app language on a user choice; it runs only when the code differs and
        /// neither this panel nor the general settings panel is loading.
        /// </summary>
        private void Cb_languague_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.lbl_msg_sys.Visible = false;
            LangEntity selectedItem = (LangEntity)this.cb_languague.SelectedItem;
            string langCode = selectedItem.langCode;
            // Setting isLoading here also blocks the SelectedIndexChanged that fires again when
            // LoadLangText(true) rebinds the combo.
            if (langCode != LogInInfor.userLogin.langCode && !isLoading && !frmMain.panelSettGeneral.GetIsLoading())
            {
                this.isLoading = true;
                // The main form is disabled while both ini files, the language content and the
                // version check are updated, and enabled again at the end.
                this.frmMain.Enabled = false;

                // updata config lang
                LogInInfor.userSettingIni.UpdateBySectionKey("GENERAL", "LANGUAGE_CODE", langCode);
                LogInInfor.userLogin.langCode = langCode;


                // Created lazily, like the remember-me ini, and kept in LogInInfor for reuse.
                if(LogInInfor.updateVersionIni == null) {
                    LogInInfor.updateVersionIni = new UpdateVersionIni(Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                }

                // update file update lang
                LogInInfor.updateVersionIni.UpdateIniBySectionKey("NEWVERSIONINFORS", "LANG_CODE", langCode);

                // load lang
                LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode, Constants.langEntities);
                // Constants are reloaded after the content, so they use the new language.
                Utils.LoadLangConstants();


                // re load component under
                Utils.CheckNewVersion();
                // The version check runs again after the language switch, and its result updates
                // the host's warning label.
                this.frmMain.ShowLblWaring(LogInInfor.hasNewVersion);

                LoadLangText(true);

                // Keeps the general settings panel's language selection in step with the choice
                // made here.
                this.frmMain.panelSettGeneral.ReSelectedLangCode();

                this.frmMain.Enabled = true;
                this.isLoading = false;

            }
        }

        /// <summary>
        /// Standard designer dispose; components is left null here, so normally only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires every handler above; the GotFocus and LostFocus
        /// wiring is what drives the placeholder behaviour.
        /// </summary>
        private void InitializeComponent()
        {
            this.ckb_rememberme = new System.Windows.Forms.CheckBox();
            this.btn_login = new System.Windows.Forms.Button();
            this.lbl_title_login = new System.Windows.Forms.Label();
            this.txb_email = new System.Windows.Forms.TextBox();
            this.lbl_msg_languague = new System.Windows.Forms.Label();
            this.txb_password = new System.Windows.Forms.TextBox();
            this.lbl_msg_password = new System.Windows.Forms.Label();
            this.cb_languague = new System.Windows.Forms.ComboBox();
            this.lbl_msg_email = new System.Windows.Forms.Label();
            this.lbl_msg_sys = new System.Windows.Forms.Label();
            this.linklbl_newpassword = new System.Windows.Forms.LinkLabel();
            this.linklbl_createaccount = new System.Windows.Forms.LinkLabel();
            this.lbl_alert_status_internet = new System.Windows.Forms.Label();
            this.lbl_global_msg = new System.Windows.Forms.Label();
            this.lbl_plan_expired = new System.Windows.Forms.Label();
            this.linkLabel_renew = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // ckb_rememberme
            // 
            this.ckb_rememberme.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_rememberme.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.ckb_rememberme.Location = new System.Drawing.Point(27, 344);
            this.ckb_rememberme.Name = "ckb_rememberme";
            this.ckb_rememberme.Size = new System.Drawing.Size(143, 24);
            this.ckb_rememberme.TabIndex = 35;
            this.ckb_rememberme.Text = "Remember Me";
            this.ckb_rememberme.UseVisualStyleBackColor = true;
            // 
            // btn_login
            // 
            this.btn_login.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_login.Font = new System.Drawing.Font("Times New Roman", 12.75F, System.Drawing.FontStyle.Bold);
            this.btn_login.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_login.Location = new System.Drawing.Point(89, 410);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(158, 37);
            this.btn_login.TabIndex = 37;
            this.btn_login.Text = "LOGIN";
            this.btn_login.UseVisualStyleBackColor = false;
            this.btn_login.Click += new System.EventHandler(this.Btn_login_Click);
            // 
            // lbl_title_login
            // 
            this.lbl_title_login.Font = new System.Drawing.Font("Times New Roman", 15F, System.Drawing.FontStyle.Bold);
            this.lbl_title_login.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lbl_title_login.Location = new System.Drawing.Point(27, 95);
            this.lbl_title_login.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_title_login.Name = "lbl_title_login";
            this.lbl_title_login.Size = new System.Drawing.Size(277, 36);
            this.lbl_title_login.TabIndex = 39;
            this.lbl_title_login.Text = "Login QUAVOVIA.net";
            this.lbl_title_login.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txb_email
            // 
            this.txb_email.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.txb_email.Location = new System.Drawing.Point(27, 189);
            this.txb_email.Margin = new System.Windows.Forms.Padding(2);
            this.txb_email.Name = "txb_email";
            this.txb_email.Size = new System.Drawing.Size(278, 26);
            this.txb_email.TabIndex = 32;
            this.txb_email.Enter += new System.EventHandler(this.Txb_email_Enter);
            this.txb_email.GotFocus += new System.EventHandler(this.FocusTxbEmail);
            this.txb_email.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_email_KeyDown);
            this.txb_email.LostFocus += new System.EventHandler(this.LostForcusTxtEmail);
            // 
            // lbl_msg_languague
            // 
            this.lbl_msg_languague.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            this.lbl_msg_languague.Location = new System.Drawing.Point(27, 317);
            this.lbl_msg_languague.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_languague.Name = "lbl_msg_languague";
            this.lbl_msg_languague.Size = new System.Drawing.Size(277, 24);
            this.lbl_msg_languague.TabIndex = 43;
            this.lbl_msg_languague.Text = "Validating language";
            // 
            // txb_password
            // 
            this.txb_password.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.txb_password.Location = new System.Drawing.Point(27, 237);
            this.txb_password.Margin = new System.Windows.Forms.Padding(2);
            this.txb_password.Name = "txb_password";
            this.txb_password.PasswordChar = '*';
            this.txb_password.Size = new System.Drawing.Size(278, 26);
            this.txb_password.TabIndex = 33;
            this.txb_password.Enter += new System.EventHandler(this.Txb_password_Enter);
            this.txb_password.GotFocus += new System.EventHandler(this.FocusTxbPassword);
            this.txb_password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_password_KeyDown);
            this.txb_password.LostFocus += new System.EventHandler(this.LostForcusTxtPassword);
            // 
            // lbl_msg_password
            // 
            this.lbl_msg_password.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            this.lbl_msg_password.Location = new System.Drawing.Point(27, 265);
            this.lbl_msg_password.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_password.Name = "lbl_msg_password";
            this.lbl_msg_password.Size = new System.Drawing.Size(277, 18);
            this.lbl_msg_password.TabIndex = 42;
            this.lbl_msg_password.Text = "Validating password";
            // 
            // cb_languague
            // 
            this.cb_languague.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_languague.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.cb_languague.FormattingEnabled = true;
            this.cb_languague.Location = new System.Drawing.Point(27, 288);
            this.cb_languague.Margin = new System.Windows.Forms.Padding(2);
            this.cb_languague.Name = "cb_languague";
            this.cb_languague.Size = new System.Drawing.Size(278, 27);
            this.cb_languague.TabIndex = 34;
            this.cb_languague.SelectedIndexChanged += new System.EventHandler(this.Cb_languague_SelectedIndexChanged);
            // 
            // lbl_msg_email
            // 
            this.lbl_msg_email.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            this.lbl_msg_email.Location = new System.Drawing.Point(27, 217);
            this.lbl_msg_email.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_email.Name = "lbl_msg_email";
            this.lbl_msg_email.Size = new System.Drawing.Size(277, 18);
            this.lbl_msg_email.TabIndex = 41;
            this.lbl_msg_email.Text = "Validating email";
            // 
            // lbl_msg_sys
            // 
            this.lbl_msg_sys.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            this.lbl_msg_sys.Location = new System.Drawing.Point(27, 162);
            this.lbl_msg_sys.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_msg_sys.Name = "lbl_msg_sys";
            this.lbl_msg_sys.Size = new System.Drawing.Size(277, 24);
            this.lbl_msg_sys.TabIndex = 40;
            this.lbl_msg_sys.Text = "Message sys";
            this.lbl_msg_sys.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // linklbl_newpassword
            // 
            this.linklbl_newpassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklbl_newpassword.Font = new System.Drawing.Font("Times New Roman", 11.25F);
            this.linklbl_newpassword.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_newpassword.Location = new System.Drawing.Point(0, 485);
            this.linklbl_newpassword.Name = "linklbl_newpassword";
            this.linklbl_newpassword.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.linklbl_newpassword.Size = new System.Drawing.Size(153, 23);
            this.linklbl_newpassword.TabIndex = 38;
            this.linklbl_newpassword.TabStop = true;
            this.linklbl_newpassword.Text = "Get new password";
            this.linklbl_newpassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_newpassword_LinkClicked);
            this.linklbl_newpassword.MouseEnter += new System.EventHandler(this.Linklbl_newpassword_MouseEnter);
            this.linklbl_newpassword.MouseLeave += new System.EventHandler(this.Linklbl_newpassword_MouseLeave);
            // 
            // linklbl_createaccount
            // 
            this.linklbl_createaccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linklbl_createaccount.Font = new System.Drawing.Font("Times New Roman", 11.25F);
            this.linklbl_createaccount.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linklbl_createaccount.Location = new System.Drawing.Point(159, 485);
            this.linklbl_createaccount.Name = "linklbl_createaccount";
            this.linklbl_createaccount.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.linklbl_createaccount.Size = new System.Drawing.Size(178, 23);
            this.linklbl_createaccount.TabIndex = 39;
            this.linklbl_createaccount.TabStop = true;
            this.linklbl_createaccount.Text = "Create account";
            this.linklbl_createaccount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linklbl_createaccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linklbl_createaccount_LinkClicked);
            this.linklbl_createaccount.MouseEnter += new System.EventHandler(this.Linklbl_createaccount_MouseEnter);
            this.linklbl_createaccount.MouseLeave += new System.EventHandler(this.Linklbl_createaccount_MouseLeave);
            // 
            // lbl_alert_status_internet
            // 
            this.lbl_alert_status_internet.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic);
            this.lbl_alert_status_internet.ForeColor = System.Drawing.Color.Red;
            this.lbl_alert_status_internet.Location = new System.Drawing.Point(0, 138);
            this.lbl_alert_status_internet.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_alert_status_internet.Name = "lbl_alert_status_internet";
            this.lbl_alert_status_internet.Size = new System.Drawing.Size(337, 24);
            this.lbl_alert_status_internet.TabIndex = 45;
            this.lbl_alert_status_internet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_global_msg
            // 
            this.lbl_global_msg.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Italic);
            this.lbl_global_msg.Location = new System.Drawing.Point(6, 6);
            this.lbl_global_msg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_global_msg.Name = "lbl_global_msg";
            this.lbl_global_msg.Size = new System.Drawing.Size(320, 24);
            this.lbl_global_msg.TabIndex = 46;
            this.lbl_global_msg.Text = "Global message";
            this.lbl_global_msg.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_plan_expired
            // 
            this.lbl_plan_expired.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lbl_plan_expired.ForeColor = System.Drawing.Color.Maroon;
            this.lbl_plan_expired.Location = new System.Drawing.Point(25, 377);
            this.lbl_plan_expired.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.lbl_plan_expired.Name = "lbl_plan_expired";
            this.lbl_plan_expired.Size = new System.Drawing.Size(214, 30);
            this.lbl_plan_expired.TabIndex = 48;
            this.lbl_plan_expired.Text = "Your plan has been expired";
            this.lbl_plan_expired.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel_renew
            // 
            this.linkLabel_renew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel_renew.Font = new System.Drawing.Font("Times New Roman", 11.25F);
            this.linkLabel_renew.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabel_renew.Location = new System.Drawing.Point(235, 377);
            this.linkLabel_renew.Name = "linkLabel_renew";
            this.linkLabel_renew.Size = new System.Drawing.Size(69, 30);
            this.linkLabel_renew.TabIndex = 36;
            this.linkLabel_renew.TabStop = true;
            this.linkLabel_renew.Text = "Làm mới";
            this.linkLabel_renew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabel_renew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_renew_LinkClicked);
            // 
            // PanelRightLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel_renew);
            this.Controls.Add(this.lbl_plan_expired);
            this.Controls.Add(this.lbl_global_msg);
            this.Controls.Add(this.lbl_alert_status_internet);
            this.Controls.Add(this.linklbl_createaccount);
            this.Controls.Add(this.linklbl_newpassword);
            this.Controls.Add(this.ckb_rememberme);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.lbl_title_login);
            this.Controls.Add(this.txb_email);
            this.Controls.Add(this.lbl_msg_languague);
            this.Controls.Add(this.txb_password);
            this.Controls.Add(this.lbl_msg_password);
            this.Controls.Add(this.cb_languague);
            this.Controls.Add(this.lbl_msg_email);
            this.Controls.Add(this.lbl_msg_sys);
            this.Name = "PanelRightLogin";
            this.Size = new System.Drawing.Size(337, 555);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
