/*
 * A two-factor login panel. LoadComponents resets the panel, shows the stored email and fills the
 * language list; the user then types the code and submits it with the button or Enter.
 * LoginProcess posts the email, device MAC, password and code through APIConnectionBase.PostData
 * and, on success, marks the shared LogInInfor session as logged in and asks MainForm to show the
 * dashboard. Errors from the server or transport go to the pn_error strip. A one-second WinForms
 * timer counts countDown down for the validity label and keeps Resend disabled until it stops.
 * Language changes reload every text through Utils.lg and save the choice to two ini files on a
 * background thread.
 */
using GMap.NET.MapProviders;
using QuavoVia.Components;
using QuavoVia.EntityModels;
using QuavoVia.Extended;
using QuavoVia.FileModels;
using QuavoVia.Libraries;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using static QuavoVia.Core.BaseUtils;
namespace QuavoVia.UserControls
{
    public partial class BoxLogin2FA : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first so the controls exist, and myMainForm must be
        /// assigned before ResizeScaleCustomComponents because that method reads the scale from it.
        /// </summary>
        public BoxLogin2FA(MainForm _mainForm)
        {
            InitializeComponent();
            this.myMainForm = _mainForm;
            ResizeScaleCustomComponents();
        }
        #region Var
        /// <summary>
        /// The logger name tags every entry this panel writes through Utils.writeLog.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("BOX-Login-2FA");
        private MainForm myMainForm;
        /// <summary>
        /// The timer raises Tick on the UI thread, so _timer_Tick can write to labels directly.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Seconds left on the current code. LoadComponents sets it from
        /// Constants.countDownResend2FaCode, and _timer_Tick lowers it by one each tick.
        /// </summary>
        private int countDown = 0;

        /// <summary>
        /// LoadComponents and the language handler set this flag while they are busy, so a
        /// selection change raised during that time is ignored.
        /// </summary>
        public bool IsLoading { get => isLoading; set => isLoading = value; }
        public MainForm MyMainForm { get => myMainForm; set => myMainForm = value; }
        #endregion

        #region Components
        /// <summary>
        /// Runs only when the chosen code differs from the session's code and no load is in
        /// progress, which skips both re-selecting the current language and the selection
        /// FetchDatas makes while IsLoading is true.
        /// </summary>
        private void cbo_language_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                ComboBoxItem _selectedItem = (ComboBoxItem)cbo_language.SelectedItem;
                string newLangCode = _selectedItem.Value;

                // The main form stays disabled from here until the UI texts have been reloaded, so
                // the user cannot act on half-translated screens.
                if (newLangCode != LogInInfor.userLogin.langCode && IsLoading == false)
                {
                    IsLoading = true;
                    myMainForm.SetMainFormEnable(false);
                    LogInInfor.userLogin.langCode = newLangCode;
                    // Only the two ini writes run on the background thread. The UI reload below
                    // does not wait for them, because it uses the in-memory langCode set just
                    // before.
                    new Thread(() =>
                    {
                        UserSettingsIni _userSetting = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar.ToString() + Constants.userSettingsFile, Constants.passwordCrypto);
                        _userSetting.UpdateIniBySectionKey("GENERAL", "LANGUAGE_CODE", newLangCode);

                        UpdateVersionIni _newVersionInis = new UpdateVersionIni(Utils.currentRealPath, Constants.updateVersionFile, Constants.newVersionContentFileName, Constants.passwordCrypto);
                        _newVersionInis.UpdateIniBySectionKey("NEWVERSIONINFORS", "LANG_CODE", newLangCode);

                    })
                    { IsBackground = true }.Start();

                    // The order matters: the language content is loaded first, then the derived
                    // constants, then this panel, the main form and the settings box read the new
                    // strings.
                    LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);
                    Utils.LoadLangConstants();
                    LoadLangText();
                    myMainForm.LoadLangText(true);
                    myMainForm.boxGeneralSetting.LoadLanguages();

                    txb_2facode.ReloadLanguage();
                    myMainForm.SetMainFormEnable(true);
                    IsLoading = false;
                }
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, $"(0ex198) => {ex.Message}");
            }
        }
        #endregion
        #region UI Dynamic
        // Called when rezooming box components
        private void ResizeScaleCustomComponents()
        {

            // Each design-time coordinate and size is multiplied by the main form's scale and
            // truncated to int. For example, at scale 1.5 the text box lands at (31, 364) with
            // size 261×40.
            txb_2facode.MyFont = new Font("Segoe UI", (10F * myMainForm.GetCurrentScale()), FontStyle.Regular, GraphicsUnit.Pixel);
            cbo_language.MyFont = new Font("Segoe UI", (10F * myMainForm.GetCurrentScale()), FontStyle.Regular, GraphicsUnit.Pixel);

            txb_2facode.Location = new Point((int)((float)21 * myMainForm.GetCurrentScale()), (int)((float)243 * myMainForm.GetCurrentScale()));
            txb_2facode.Size = new Size((int)((float)174 * myMainForm.GetCurrentScale()), (int)((float)27 * myMainForm.GetCurrentScale()));

            cbo_language.Location = new Point((int)((float)21 * myMainForm.GetCurrentScale()), (int)((float)54 * myMainForm.GetCurrentScale()));
            cbo_language.Size = new Size((int)((float)95 * myMainForm.GetCurrentScale()), (int)((float)20 * myMainForm.GetCurrentScale()));

            btn_login.Location = new Point((int)((float)21 * myMainForm.GetCurrentScale()), (int)((float)308 * myMainForm.GetCurrentScale()));
            btn_login.Size = new Size((int)((float)238 * myMainForm.GetCurrentScale()), (int)((float)30 * myMainForm.GetCurrentScale()));

            btn_resend_2facode.Location = new Point((int)((float)202 * myMainForm.GetCurrentScale()), (int)((float)243 * myMainForm.GetCurrentScale()));
            btn_resend_2facode.Size = new Size((int)((float)57 * myMainForm.GetCurrentScale()), (int)((float)30 * myMainForm.GetCurrentScale()));
        }

        /// <summary>
        /// keyError and keyBtnError keep the language keys behind the visible error text, so
        /// LoadLangText can translate the strip again after a language switch.
        /// </summary>
        private string keyError = string.Empty;
        private string keyBtnError = string.Empty;
        private bool isLoading = false;
        /// <summary>
        /// Off the UI thread the call is marshalled with Invoke and the control is also brought to
        /// the front. On the UI thread it is only shown or hidden.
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
                        this.BringToFront();
                        this.Hide();
                    }
                }));
            }
            else
            {
                if (_visible)
                {
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }

        }

        /// <summary>
        /// The count is lowered before it is shown, so from 1 the label reads 00:00. The following
        /// tick finds 0 and calls StopTimer, which re-enables Resend.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            if (countDown > 0)
            {
                countDown--;
                lbl_valid_title.Text = Utils.lg("pn_login2fa_title_valid") + " " + ConvertCountDownToClock(countDown).ToString();
            }
            else
            {
                StopTimer();
            }
        }

        /// <summary>
        /// The handler is removed before it is added, so calling StartTimer again does not attach
        /// _timer_Tick twice and speed up the countdown.
        /// </summary>
        public void StartTimer()
        {
            btn_resend_2facode.Enabled = false;
            _timer.Interval = 1000; //each second
            _timer.Tick -= new EventHandler(_timer_Tick);
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        /// <summary>
        /// Besides stopping the countdown, this disposes the timer instance held in _timer.
        /// </summary>
        public void StopTimer()
        {
            btn_resend_2facode.Enabled = true;
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        /// <summary>
        /// The key passed in is stored and translated through Utils.lg. An empty _keyBtnTitle
        /// leaves the previous retry key and button text unchanged, and the strip is made visible
        /// last.
        /// </summary>
        private void SettingError(Image _errorImg, Color _forceText, string _keyError, bool _isShowBtn, string _keyBtnTitle = "")
        {
            pic_error.Image = _errorImg;
            lbl_system_error.ForeColor = _forceText;
            this.keyError = _keyError;
            lbl_system_error.Text = Utils.lg(keyError);

            btn_retry.Visible = _isShowBtn;

            if (_keyBtnTitle != "")
            {
                keyBtnError = _keyBtnTitle;
                btn_retry.Text = Utils.lg(keyBtnError);
            }

            // Show error
            pn_error.Visible = true;
        }


        /// <summary>
        /// Sets IsLoading around FetchDatas so the combo box's selection event does not count as a
        /// user language change. countDown is reset here, but the timer is not started.
        /// </summary>
        public void LoadComponents()
        {
            try
            {
                IsLoading = true;
                countDown = Constants.countDownResend2FaCode;
                txb_2facode.Focus();
                lbl_msg_2fa.Visible = false;

                pn_error.Visible = false;

                lbl_email.Text = LogInInfor.userLogin.userEmail;
                
                // Lang
                LoadLangText();

                FetchDatas();

                IsLoading = false;

            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, $"(0ex113) => {ex.Message}");
            }
        }

        private void FetchDatas()
        {
            try
            {
                // The session's language code is lower-cased before it is passed as the item to
                // select.
                cbo_language.FetchData(Constants.langEntities, LogInInfor.userLogin.langCode.ToLower());
            }
            catch (Exception ex)
            {
                Utils.writeLog(logger, 0, $"(0ex199 => {ex.Message}");
            }
        }

        /// <summary>
        /// Marshals the write to the UI thread through this control's Invoke when the label is
        /// touched from another thread.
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
        /// The validity line is rebuilt from the current countDown, so switching language
        /// mid-countdown keeps the remaining time. The error strip is translated again only while
        /// it is visible, using the stored keys.
        /// </summary>
        public void LoadLangText()
        {
            SetLabelText(lbl_sent_email, Utils.lg("pn_login_2fa_alert"));
            btn_login.Text = Utils.lg("btn_login_title");
            btn_resend_2facode.Text = Utils.lg("pn_login_resend_title");
            SetLabelText(lbl_title_login, Utils.lg("pn_logn2fa_title"));
            SetLabelText(lbl_change, Utils.lg("pn_login2fa_change"));
            SetLabelText(lbl_title_code, Utils.lg("pn_login2fa_title_code"));
            SetLabelText(lbl_register, Utils.lg("pn_login_create_account_title"));
            SetLabelText(lbl_title_register, Utils.lg("pn_login_title_guide_register"));

            string validTitle = Utils.lg("pn_login2fa_title_valid") + " " + ConvertCountDownToClock(countDown).ToString();
            SetLabelText(lbl_valid_title, validTitle);
            txb_2facode.SetPlaceHolder(Utils.lg("p_holder_2facode"), "p_holder_2facode");

            if (pn_error.Visible)
            {
                lbl_system_error.Text = Utils.lg(keyError);
                btn_retry.Text = Utils.lg(keyBtnError);
            }
        }

        /// <summary>
        /// Splits whole seconds into zero-padded minutes and seconds. For example, 299 gives 4 and
        /// 59, so "04:59", and 754 gives "12:34". Minutes are not capped at two digits.
        /// </summary>
        private StringBuilder ConvertCountDownToClock(int _countDown)
        {
            var _seconds = _countDown % 60;
            var _minutes = _countDown / 60;

            StringBuilder _clock = new StringBuilder();
            if(_minutes >= 10)
            {
                _clock.Append(_minutes.ToString());
            }
            else
            {
                _clock.Append("0"+_minutes.ToString());
            }


            _clock.Append(":");

            if (_seconds >= 10)
            {
                _clock.Append(_seconds.ToString());
            }
            else
            {
                _clock.Append("0"+_seconds.ToString());
            }

            return _clock;
        }

        /// <summary>
        /// An empty _text only changes visibility and keeps the label's current text.
        /// </summary>
        private void SettingMsgLbl(Label _lbl, bool _visible, string _text= "")
        {
            if (_lbl.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    _lbl.Visible = _visible;
                    if (_text != "")
                    {
                        _lbl.Text = _text;
                    }
                }));
            }
            else
            {
                _lbl.Visible = _visible;
                if (_text != "")
                    _lbl.Text = _text;
            }
        }

        /**
         *  Login Process
         */
        private async void LoginProcess()
        {
            try
            {
                lbl_msg_2fa.Visible = false;
                pn_error.Visible = false;

                // Without a verification URL no request is made, and a popup is shown instead.
                if (Constants.verifyLoginBy2FALink == null || Constants.verifyLoginBy2FALink.Trim() == "")
                {
                    Utils.Popup(myMainForm, Utils.lg("msg_error_init_app"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Get user email
                UserEntity userObj = new UserEntity();

                // Only _data is posted. userObj is used only to carry the code into LogInInfor
                // after success.
                var _data = new Dictionary<string, string>();

                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["userPassoword"] = LogInInfor.userLogin.userPassoword;

                userObj.userEmail = LogInInfor.userLogin.userEmail;
                userObj.macAddressDevice = LogInInfor.macAddressDevice;
                userObj.userPassoword = LogInInfor.userLogin.userPassoword;

                string code2fa = "";
                // If the text box still holds the translated placeholder, it counts as empty, and
                // the required-code message is shown without a request.
                if (txb_2facode.Texts.Trim() != Utils.lg("p_holder_2facode"))
                {
                    code2fa = txb_2facode.Texts.Trim();
                }

                if (code2fa == "")
                {
                    SettingMsgLbl(lbl_msg_2fa, true, Utils.lg("pn_login_msg_2fa_required"));
                    return;
                }
                userObj.code2fa = code2fa;
                _data["code2fa"] = code2fa;
                _data["app_token"] = Constants.tokenLoggedIn;
                // PostData returns a dictionary. A "has_error" key or a missing or blank
                // "jsonResponseString" is reported with the local numbers 109 and 110.
                var resultPost = await APIConnectionBase.PostData(Constants.verifyLoginBy2FALink, _data, Constants.timeoutPostRequest);

                if (resultPost.ContainsKey("has_error"))
                {
                    SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (109)", false, "");
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (110)", false, "");
                    return;
                }

                string jsonResponseVerify2FACode = resultPost["jsonResponseString"];

                JObject o2FALogin = JObject.Parse(jsonResponseVerify2FACode);

                if (o2FALogin.ContainsKey("error_server"))
                {
                    // error_server is split on '.'. Exactly two parts become the translated code
                    // and a number in parentheses, so "X.42" shows lg("X") + " (42)". Any other
                    // shape falls back to the defaults set below.
                    var _arrCodes = ((object)o2FALogin["error_server"]).ToString().Split('.');
                    string _code = "0EX00x4";
                    string _error = "111";
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }

                    SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg(_code) + " (" + _error + ")", false, "");
                    return;
                }
                // User logged successfully!
                LogInInfor.userLogin.isLoggedIn = true;
                LogInInfor.userLogin.code2fa = userObj.code2fa;
                myMainForm.HasJustLoggedOut = false;

                UserSettingsIni _userSettingIni = new UserSettingsIni(Utils.currentRealPath + Path.DirectorySeparatorChar.ToString() + Constants.userSettingsFile, Constants.passwordCrypto);
                // The user's settings are reloaded from the ini for the logged-in email before the
                // language is reloaded and the dashboard is opened.
                LogInInfor.userSetting = _userSettingIni.LoadAllContentAfter(LogInInfor.userLogin.userEmail, LogInInfor.userSetting);

                Utils.UserSuccessfullyAuthenticated = true;
                LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode);

                myMainForm.SettingsDashboard();
            }
            catch (Exception ex)
            {
                SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), "0EX00x4", false, "");
                Utils.writeLog(logger, 0, $"(0ex114) => {ex.Message}");
            }
        }

        #endregion
        #region Event

        /// <summary>
        /// Enter and Return are the same key value in WinForms, so either test matches the Enter
        /// key.
        /// </summary>
        private void txb_2facode__KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                Cursor.Current = Cursors.WaitCursor;
                LoginProcess();
            }
        }

        private void btn_login_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            LoginProcess();
        }

        /// <summary>
        /// Follows the same response checks as LoginProcess but reports with the numbers 305–308. A
        /// "resend_success" key shows the success image in green with the "sent to" alert text.
        /// </summary>
        private async void btn_resend_2facode_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                pn_error.Visible = false;
                lbl_msg_2fa.Visible = false;

                var _data = new Dictionary<string, string>();
                _data["userEmail"] = LogInInfor.userLogin.userEmail;
                _data["macAddressDevice"] = LogInInfor.macAddressDevice;
                _data["app_token"] = Constants.tokenLoggedIn;

                var resultPost = await APIConnectionBase.PostData(Constants.getResend2FALink, _data, Constants.timeoutPostRequest);
                if (resultPost.ContainsKey("has_error"))
                {
                    SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (305)", false, "");
                    return;
                }

                if (!resultPost.ContainsKey("jsonResponseString") || resultPost["jsonResponseString"].Trim() == "")
                {
                    SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (306)", false, "");
                    return;
                }

                string jsonResponseGetResend2FACode = resultPost["jsonResponseString"];

                JObject o2FALogin = JObject.Parse(jsonResponseGetResend2FACode);

                if (o2FALogin.ContainsKey("error_server"))
                {
                    var _arrCodes = ((object)o2FALogin["error_server"]).ToString().Split('.');
                    string _code = "0EX00x4";
                    string _error = "307";
                    if (_arrCodes.Length == 2)
                    {
                        _code = _arrCodes[0];
                        _error = _arrCodes[1];
                    }

                    SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg(_code) + " (" + _error + ")", false, "");
                    return;
                }

                if (o2FALogin.ContainsKey("resend_success"))
                {
                    SettingError(Properties.Resources.execute_success, Color.FromArgb(0, 196, 140), "pn_login_2fa_alert", false, "");
                    return;
                }
            }
            catch (Exception ex)
            {
                SettingError(Properties.Resources.error_system, Color.FromArgb(255, 100, 124), Utils.lg("") + " (308)", false, "");
                Utils.writeLog(logger, 0, $"(0ex115) => {ex.Message}");
            }
        }
        /// <summary>
        /// Returns to the email and password login screen through MainForm.SettingsLogin.
        /// </summary>
        private void lbl_change_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            myMainForm.SettingsLogin(true, false, "");
        }

        private void lbl_register_Click(object sender, EventArgs e)
        {
            // Appends the current language code as the lg query parameter of the registration
            // link.
            VisitLink(Constants.createAccountLink + "?lg=" + LogInInfor.userLogin.langCode);
        }

        /// <summary>
        /// Acts only when the last retry title key stored by SettingError is "btn_title_retry".
        /// Otherwise the click does nothing.
        /// </summary>
        private void btn_retry_Click(object sender, EventArgs e)
        {
            if (keyBtnError == "btn_title_retry")
            {
                if (myMainForm.IsInternetAvailable() == false)
                {
                    SettingError(Properties.Resources.internet_success, Color.FromArgb(0, 196, 140), "msg_returned_internet_content", false, "");
                    return;
                }
            }
        }

        #endregion
    }
}
