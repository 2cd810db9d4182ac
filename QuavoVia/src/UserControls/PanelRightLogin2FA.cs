/*
 * Drives the second login step, where the user confirms an email and password with a one-time code
 * sent by email, and can ask for that code to be resent. Email and password are prefilled from the
 * shared LogInInfor.userLogin state, so LoadComponents expects that state to be set before the
 * panel is shown. Each text box shows localized placeholder text while it is empty. Focus handlers
 * clear that text, and lost-focus handlers put it back. Resend and login build a UserEntity, post
 * it with APIConnectionBase.PostData and read the reply dictionary. After a successful login,
 * shared login state is updated and frmMain.SettingsDashBoard is called.
 */
using Newtonsoft.Json.Linq;
using QuavoVia.Libraries;
using QuavoVia.EntityModels;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using QuavoVia.Validations;
using System.Collections.Generic;

namespace QuavoVia.UserControls
{
    public class PanelRightLogin2FA : UserControl
    {
        private static readonly Logger logger = LogManager.GetLogger("PN-RIGHT-LGFA");

        /// <summary>
        /// Host form: used as the owner of the setup-error popup and called to switch to the
        /// dashboard after login succeeds.
        /// </summary>
        private readonly FrmMain frmMain;

        private Label lbl_sent_2facode;
        private Button btn_login;
        private TextBox txb_email;
        private TextBox txb_password;
        private Button btn_resend_2facode;
        private Label lbl_msg_sys;
        private TextBox txb_2facode;
        private Label lbl_msg_email;
        private Label lbl_title_login;
        private Label lbl_msg_password;
        private Label lbl_msg_2facode;
        /// <summary>
        /// Stays null in the code shown, so Dispose only releases it if something else assigns it.
        /// </summary>
        private IContainer components = null;

        public PanelRightLogin2FA(FrmMain _frmMain)
        {
            // InitializeComponent must run before LoadLangText, because the labels and buttons are
            // null until it creates them.
            frmMain = _frmMain;
            InitializeComponent();
            LoadLangText();
        }

        /// <summary>
        /// Called from the constructor and again from LoadComponents, so label and button texts
        /// follow the language that is current each time the panel is loaded.
        /// </summary>
        public void LoadLangText()
        {
            lbl_sent_2facode.Text = Utils.lg("pn_login_2fa_alert");
            btn_login.Text = Utils.lg("");
            btn_resend_2facode.Text = Utils.lg("pn_login_resend_title");
            lbl_title_login.Text = Utils.lg("pn_login_title");
        }

        /// <summary>
        /// Resets the panel for a new attempt by hiding all four message labels and filling the
        /// fields from LogInInfor.userLogin. It puts the placeholder into the code box and
        /// reapplies the language texts.
        /// </summary>
        public void LoadComponents()
        {
            txb_2facode.Focus();
            lbl_msg_email.Visible = false;
            lbl_msg_password.Visible = false;
            lbl_msg_2facode.Visible = false;
            lbl_msg_sys.Visible = false;
            txb_email.Text = LogInInfor.userLogin.userEmail;
            txb_password.Text = LogInInfor.userLogin.userPassoword;
            txb_2facode.Text = Utils.lg("p_holder_2facode");
            LoadLangText();
        }

        /// <summary>
        /// The GotFocus handlers clear a box only when it holds exactly the localized placeholder,
        /// so text the user typed is kept.
        /// </summary>
        public void FocusTxbFACode(Object sender, EventArgs e)
        {

            if (txb_2facode.Text == Utils.lg("p_holder_2facode"))
                txb_2facode.Text = "";
            lbl_msg_sys.Visible = false;
        }

        public void FocusTxbEmail(Object sender, EventArgs e)
        {

            if (txb_email.Text == Utils.lg("p_holder_email"))
                txb_email.Text = "";
            lbl_msg_sys.Visible = false;

        }

        /// <summary>
        /// Blank or whitespace-only input is replaced by the placeholder again, so LoginProcess and
        /// the resend handler must treat that placeholder as empty input.
        /// </summary>
        public void LostForcusTxtEmail(Object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txb_email.Text))
                txb_email.Text = Utils.lg("p_holder_email");
        }

        /// <summary>
        /// The placeholder is shown in clear text, so the mask character is switched on only when
        /// the placeholder is removed and the user starts typing.
        /// </summary>
        public void FocusTxbPassword(Object sender, EventArgs e)
        {
            if (txb_password.Text == Utils.lg("p_holder_pass"))
            {
                txb_password.Text = "";
                txb_password.PasswordChar = Constants.passwordChar;
            }
        }

        public void LostForcusTxtPassword(Object sender, EventArgs e)
        {

            // Restores the clear character along with the placeholder, so the placeholder is
            // readable and not masked.
            if (String.IsNullOrWhiteSpace(txb_password.Text))
            {
                txb_password.Text = Utils.lg("p_holder_pass");
                txb_password.PasswordChar = Constants.passwordCharClear;
            }
        }

        public void LostForcusTxtFACode(Object sender, EventArgs e)
        {

            if (String.IsNullOrWhiteSpace(txb_2facode.Text))
                txb_2facode.Text = Utils.lg("p_holder_2facode");
        }
        /// <summary>
        /// Enter handlers hide only their own field's message plus the system message, so errors on
        /// other fields stay visible.
        /// </summary>
        private void Txb_email_Enter(object sender, EventArgs e)
        {
            lbl_msg_email.Visible = false;
            lbl_msg_sys.Visible = false;
        }

        private void txb_password_Enter(object sender, EventArgs e)
        {
            lbl_msg_password.Visible = false;
            lbl_msg_sys.Visible = false;
        }

        private void txb_2facode_Enter(object sender, EventArgs e)
        {
            lbl_msg_2facode.Visible = false;
            lbl_msg_sys.Visible = false;
        }

        private void Btn_resend_2facode_Click(object sender, EventArgs e)
        {
            try
            {

                Cursor.Current = Cursors.WaitCursor;
                lbl_msg_sys.Visible = false;
                UserEntity user = new UserEntity();
                // If the box still shows the placeholder, userEmail is left null, and the check
                // below reports it as required.
                if (txb_email.Text.Trim() != Utils.lg("p_holder_email"))
                {
                    user.userEmail = txb_email.Text.Trim();
                }
                if (user.userEmail == null || user.userEmail == "")
                {
                    lbl_msg_email.Text = Utils.lg("Login_Email_Error_Required");
                    lbl_msg_email.Visible = true;
                    return;
                }

                // Only the email is checked here, because the resend request carries nothing but
                // the email address.
                if (!Validations.Validation.IsValidEmail(user.userEmail))
                {
                    lbl_msg_email.Text = Utils.lg("Login_Email_Error_Format");
                    lbl_msg_email.Visible = true;
                    return;
                }
                // PostData returns a dictionary: an "error_content" key marks a failed call, and
                // "jsonResponseString" holds the reply body.
                Dictionary<string, string> result = APIConnectionBase.PostData(user, null, null, null, Constants.getResend2FALink, false, "");
                if (result.ContainsKey("error_content"))
                {
                    lbl_msg_sys.Text = Utils.lg("server_error_msg");
                    lbl_msg_sys.ForeColor = Color.Red;
                    lbl_msg_sys.Visible = true;
                    return;
                }
                else
                {
                    if (!result.ContainsKey("jsonResponseString"))
                    {
                        lbl_msg_sys.Text = Utils.lg("server_error_msg");
                        lbl_msg_sys.ForeColor = Color.Red;
                        lbl_msg_sys.Visible = true;
                        return;
                    }
                    string jsonResponse = result["jsonResponseString"];

                    JObject responseObject = JObject.Parse(jsonResponse);
                    // The sent notice is shown only when the reply has "resend_success". Any other
                    // reply ends the handler without a message.
                    if (responseObject.ContainsKey("resend_success"))
                    {
                        lbl_sent_2facode.Visible = true;
                        return;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void Btn_login_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before the login request, which runs synchronously on the UI
            // thread.
            Cursor.Current = Cursors.WaitCursor;
            LoginProcess();
        }

        private void Txb_2facode_KeyDown(object sender, KeyEventArgs e)
        {
	        // Pressing Return in the code box submits the login directly. Unlike the button, this
	        // path does not set the wait cursor.
	        if (e.KeyCode == Keys.Return)
	        {
                LoginProcess();
	        }
        }
        private void LoginProcess()
        {
            try
            {
                lbl_msg_sys.Visible = false;
                lbl_sent_2facode.Visible = false;
                // Without a configured verify address no request can be made, so the user gets a
                // popup instead of a field message.
                if (Constants.verifyLoginBy2FALink == null || Constants.verifyLoginBy2FALink.Trim() == "")
                {
                    Utils.Popup(frmMain, Utils.lg("msg_error_init_app"), Utils.lg("msg_confirm_user"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                UserEntity userLoginEntity = new UserEntity();
                // The client version travels with every login request.
                userLoginEntity.version_client = Application.ProductVersion;
                // Placeholder text is mapped to "" so the validator sees an empty field rather
                // than the hint. Values are trimmed, so leading and trailing spaces in the
                // password are not sent.
                if (txb_email.Text.Trim() != Utils.lg("p_holder_email"))
                {
                    userLoginEntity.userEmail = txb_email.Text.Trim();
                }
                else
                {
                    userLoginEntity.userEmail = "";
                }

                if (txb_password.Text.Trim() != Utils.lg("p_holder_pass"))
                {
                    userLoginEntity.userPassoword = txb_password.Text.Trim();
                }
                else
                {
                    userLoginEntity.userPassoword = "";
                }

                if (txb_2facode.Text.Trim() != Utils.lg("p_holder_2facode"))
                {
                    userLoginEntity.code2fa = txb_2facode.Text.Trim();
                }
                else
                {
                    userLoginEntity.code2fa = "";
                }

                // Each error string is "" when its field is fine. All three labels are set or
                // hidden independently, so every failing field shows its message at once.
                UserValidation validationResult = Validation.ValidateFormLogin(userLoginEntity, false, true);
                if (!validationResult.isValid)
                {
                    if (validationResult.userEmailError != "")
                    {
                        lbl_msg_email.Text = validationResult.userEmailError;
                        lbl_msg_email.ForeColor = Color.Red;
                        lbl_msg_email.Visible = true;
                    }
                    else
                    {
                        lbl_msg_email.Visible = false;
                    }
                    if (validationResult.userPassowordError != "")
                    {
                        lbl_msg_password.Text = validationResult.userPassowordError;
                        lbl_msg_password.ForeColor = Color.Red;
                        lbl_msg_password.Visible = true;
                    }
                    else
                    {
                        lbl_msg_password.Visible = false;
                    }
                    if (validationResult.user2FAError != "")
                    {
                        lbl_msg_2facode.Text = validationResult.user2FAError;
                        lbl_msg_2facode.ForeColor = Color.Red;
                        lbl_msg_2facode.Visible = true;
                    }
                    else
                    {
                        lbl_msg_2facode.Visible = false;
                    }
                    return;
                }
                // Location and device details are copied from LogInInfor only after validation
                // passes, just before the request is sent.
                userLoginEntity.longitude = LogInInfor.userLogin.longitude;
                userLoginEntity.latitude = LogInInfor.userLogin.latitude;
                userLoginEntity.macAddressDevice = LogInInfor.macAddressDevice;
                userLoginEntity.computerName = LogInInfor.computerName;
                Dictionary<string, string> result = APIConnectionBase.PostData(userLoginEntity, null, null, null, Constants.verifyLoginBy2FALink, false, "");
                if (result.ContainsKey("error_content"))
                {
                    lbl_msg_sys.Text = Utils.lg("server_error_msg");
                    lbl_msg_sys.ForeColor = Color.Red;
                    lbl_msg_sys.Visible = true;
                    return;
                }
                else
                {
                    if (!result.ContainsKey("jsonResponseString"))
                    {
                        lbl_msg_sys.Text = Utils.lg("server_error_msg");
                        lbl_msg_sys.ForeColor = Color.Red;
                        lbl_msg_sys.Visible = true;
                        return;
                    }
                    string jsonResponse = result["jsonResponseString"];

                    JObject responseObject = JObject.Parse(jsonResponse);
                    // Example: an error_server value of "(1LFA02)" selects the msg_2facode_wrong
                    // text, and "(1LFA03)" selects msg_2facode_expired. Any other value keeps the
                    // generic server_error_msg.
                    if (responseObject.ContainsKey("error_server"))
                    {
                        String err = responseObject["error_server"].ToString();
                        
                        String msgNotice = Utils.lg("server_error_msg");
                        if (err == "(1LFA02)")
                        {
                            msgNotice = Utils.lg("msg_2facode_wrong");
                        }
                        else if (err == "(1LFA03)")
                        {
                            msgNotice = Utils.lg("msg_2facode_expired");
                        }
                        lbl_msg_sys.Text = msgNotice;
                        lbl_msg_sys.ForeColor = Color.Red;
                        lbl_msg_sys.Visible = true;
                        return;
                    }
                    // Success path: marks the shared user as logged in and keeps the accepted
                    // code. It then reloads the language content for the user's langCode and the
                    // language constants, and calls SettingsDashBoard last, after that reload.
                    LogInInfor.userLogin.isLoggedIn = true;
                    LogInInfor.userLogin.code2fa = userLoginEntity.code2fa;
                    Utils.UserSuccessfullyAuthenticated = true;
                    LogInInfor.langObj.LoadContentLang(LogInInfor.userLogin.langCode, Constants.langEntities);
                    Utils.LoadLangConstants();
                    frmMain.SettingsDashBoard();
                    return;
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs email, password, code, resend, then login. lbl_sent_2facode is not hidden
        /// here, so it starts visible. LoginProcess hides it, and a successful resend shows it
        /// again. Each text box wires both Enter, which hides messages, and GotFocus, which clears
        /// the placeholder.
        /// </summary>
        private void InitializeComponent()
        {
            lbl_sent_2facode = new Label();
            btn_login = new Button();
            txb_email = new TextBox();
            txb_password = new TextBox();
            btn_resend_2facode = new Button();
            lbl_msg_sys = new Label();
            txb_2facode = new TextBox();
            lbl_msg_email = new Label();
            lbl_title_login = new Label();
            lbl_msg_password = new Label();
            lbl_msg_2facode = new Label();
            SuspendLayout();
            // 
            // lbl_sent_2facode
            // 
            lbl_sent_2facode.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lbl_sent_2facode.Location = new Point(0, 134);
            lbl_sent_2facode.Margin = new Padding(2, 0, 2, 0);
            lbl_sent_2facode.Name = "lbl_sent_2facode";
            lbl_sent_2facode.Size = new Size(337, 24);
            lbl_sent_2facode.TabIndex = 7;
            lbl_sent_2facode.Text = "2FA password has been sent to your email";
            lbl_sent_2facode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btn_login
            // 
            btn_login.BackColor = Color.SteelBlue;
            btn_login.Cursor = Cursors.Hand;
            btn_login.FlatStyle = FlatStyle.Flat;
            btn_login.Font = new Font("Times New Roman", 12.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_login.ForeColor = SystemColors.ControlLightLight;
            btn_login.Location = new Point(89, 410);
            btn_login.Name = "btn_login";
            btn_login.Size = new Size(158, 37);
            btn_login.TabIndex = 5;
            btn_login.Text = "LOGIN";
            btn_login.UseVisualStyleBackColor = false;
            btn_login.Click += new EventHandler(Btn_login_Click);
            // 
            // txb_email
            // 
            txb_email.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txb_email.Location = new Point(27, 189);
            txb_email.Margin = new Padding(2);
            txb_email.Name = "txb_email";
            txb_email.Size = new Size(278, 26);
            txb_email.TabIndex = 1;
            txb_email.Enter += new EventHandler(Txb_email_Enter);
            txb_email.GotFocus += new EventHandler(FocusTxbEmail);
            txb_email.LostFocus += new EventHandler(LostForcusTxtEmail);
            // 
            // txb_password
            // 
            txb_password.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txb_password.Location = new Point(27, 237);
            txb_password.Margin = new Padding(2);
            txb_password.Name = "txb_password";
            txb_password.PasswordChar = '*';
            txb_password.Size = new Size(278, 26);
            txb_password.TabIndex = 2;
            txb_password.Enter += new EventHandler(txb_password_Enter);
            txb_password.GotFocus += new EventHandler(FocusTxbPassword);
            txb_password.LostFocus += new EventHandler(LostForcusTxtPassword);
            // 
            // btn_resend_2facode
            // 
            btn_resend_2facode.BackColor = SystemColors.GradientActiveCaption;
            btn_resend_2facode.Cursor = Cursors.Hand;
            btn_resend_2facode.Font = new Font("Times New Roman", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btn_resend_2facode.Location = new Point(230, 287);
            btn_resend_2facode.Margin = new Padding(2);
            btn_resend_2facode.Name = "btn_resend_2facode";
            btn_resend_2facode.Size = new Size(77, 29);
            btn_resend_2facode.TabIndex = 4;
            btn_resend_2facode.Text = "Resend";
            btn_resend_2facode.UseVisualStyleBackColor = false;
            btn_resend_2facode.Click += new EventHandler(Btn_resend_2facode_Click);
            // 
            // lbl_msg_sys
            // 
            lbl_msg_sys.Font = new Font("Times New Roman", 9.75F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lbl_msg_sys.Location = new Point(27, 167);
            lbl_msg_sys.Margin = new Padding(2, 0, 2, 0);
            lbl_msg_sys.Name = "lbl_msg_sys";
            lbl_msg_sys.Size = new Size(277, 19);
            lbl_msg_sys.TabIndex = 8;
            lbl_msg_sys.Text = "Message sys";
            lbl_msg_sys.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txb_2facode
            // 
            txb_2facode.Font = new Font("Times New Roman", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txb_2facode.Location = new Point(27, 288);
            txb_2facode.Margin = new Padding(2);
            txb_2facode.Name = "txb_2facode";
            txb_2facode.Size = new Size(200, 26);
            txb_2facode.TabIndex = 3;
            txb_2facode.Enter += new EventHandler(txb_2facode_Enter);
            txb_2facode.GotFocus += new EventHandler(FocusTxbFACode);
            txb_2facode.KeyDown += new KeyEventHandler(Txb_2facode_KeyDown);
            txb_2facode.LostFocus += new EventHandler(LostForcusTxtFACode);
            // 
            // lbl_msg_email
            // 
            lbl_msg_email.Font = new Font("Times New Roman", 9.75F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lbl_msg_email.Location = new Point(27, 217);
            lbl_msg_email.Margin = new Padding(2, 0, 2, 0);
            lbl_msg_email.Name = "lbl_msg_email";
            lbl_msg_email.Size = new Size(277, 18);
            lbl_msg_email.TabIndex = 9;
            lbl_msg_email.Text = "Validating email";
            // 
            // lbl_title_login
            // 
            lbl_title_login.Font = new Font("Times New Roman", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl_title_login.ForeColor = SystemColors.Highlight;
            lbl_title_login.Location = new Point(27, 95);
            lbl_title_login.Margin = new Padding(2, 0, 2, 0);
            lbl_title_login.Name = "lbl_title_login";
            lbl_title_login.Size = new Size(277, 36);
            lbl_title_login.TabIndex = 6;
            lbl_title_login.Text = "Login QUAVOVIA.net";
            lbl_title_login.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbl_msg_password
            // 
            lbl_msg_password.Font = new Font("Times New Roman", 9.75F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lbl_msg_password.Location = new Point(27, 265);
            lbl_msg_password.Margin = new Padding(2, 0, 2, 0);
            lbl_msg_password.Name = "lbl_msg_password";
            lbl_msg_password.Size = new Size(277, 18);
            lbl_msg_password.TabIndex = 10;
            lbl_msg_password.Text = "Validating password";
            // 
            // lbl_msg_2facode
            // 
            lbl_msg_2facode.Font = new Font("Times New Roman", 9.75F, FontStyle.Italic, GraphicsUnit.Point, 0);
            lbl_msg_2facode.Location = new Point(27, 317);
            lbl_msg_2facode.Margin = new Padding(2, 0, 2, 0);
            lbl_msg_2facode.Name = "lbl_msg_2facode";
            lbl_msg_2facode.Size = new Size(277, 20);
            lbl_msg_2facode.TabIndex = 11;
            lbl_msg_2facode.Text = "Validating 2facode";
            // 
            // PanelRightLogin2FA
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbl_sent_2facode);
            Controls.Add(btn_login);
            Controls.Add(txb_email);
            Controls.Add(txb_password);
            Controls.Add(btn_resend_2facode);
            Controls.Add(lbl_msg_sys);
            Controls.Add(txb_2facode);
            Controls.Add(lbl_msg_email);
            Controls.Add(lbl_title_login);
            Controls.Add(lbl_msg_password);
            Controls.Add(lbl_msg_2facode);
            Name = "PanelRightLogin2FA";
            Size = new Size(337, 555);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
