namespace QuavoVia.UserControls
{
    partial class BoxLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxLogin));
            this.lbl_title_welcome = new System.Windows.Forms.Label();
            this.lbl_title_login = new System.Windows.Forms.Label();
            this.lbl_forgot = new System.Windows.Forms.Label();
            this.lbl_title_sigup = new System.Windows.Forms.Label();
            this.lbl_signup = new System.Windows.Forms.Label();
            this.lbl_msg_email = new System.Windows.Forms.Label();
            this.lbl_msg_password = new System.Windows.Forms.Label();
            this.pn_error = new System.Windows.Forms.Panel();
            this.btn_retry = new QuavoVia.Components.CustomButton();
            this.lbl_system_error = new System.Windows.Forms.Label();
            this.pic_error = new System.Windows.Forms.PictureBox();
            this.ckb_remember = new QuavoVia.Components.CustomCheckBox();
            this.txb_password = new QuavoVia.Components.CustomTextBox();
            this.txb_email = new QuavoVia.Components.CustomTextBox();
            this.cbo_language = new QuavoVia.Components.CustomComboBox();
            this.btn_login = new QuavoVia.Components.CustomButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_option_default = new System.Windows.Forms.Label();
            this.btn_login_default = new QuavoVia.Components.CustomButton();
            this.pn_error.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title_welcome
            // 
            this.lbl_title_welcome.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_welcome.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_welcome.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_title_welcome.Location = new System.Drawing.Point(21, 82);
            this.lbl_title_welcome.Name = "lbl_title_welcome";
            this.lbl_title_welcome.Size = new System.Drawing.Size(238, 23);
            this.lbl_title_welcome.TabIndex = 2;
            this.lbl_title_welcome.Text = "Welcome";
            // 
            // lbl_title_login
            // 
            this.lbl_title_login.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_login.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_login.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_title_login.Location = new System.Drawing.Point(21, 116);
            this.lbl_title_login.Name = "lbl_title_login";
            this.lbl_title_login.Size = new System.Drawing.Size(238, 31);
            this.lbl_title_login.TabIndex = 2;
            this.lbl_title_login.Text = "Login";
            // 
            // lbl_forgot
            // 
            this.lbl_forgot.BackColor = System.Drawing.Color.Transparent;
            this.lbl_forgot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_forgot.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_forgot.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_forgot.Location = new System.Drawing.Point(127, 256);
            this.lbl_forgot.Name = "lbl_forgot";
            this.lbl_forgot.Size = new System.Drawing.Size(132, 23);
            this.lbl_forgot.TabIndex = 12;
            this.lbl_forgot.Text = "Forgot password";
            this.lbl_forgot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_forgot.Click += new System.EventHandler(this.lbl_forgot_Click);
            // 
            // lbl_title_sigup
            // 
            this.lbl_title_sigup.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_sigup.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_sigup.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_title_sigup.Location = new System.Drawing.Point(35, 322);
            this.lbl_title_sigup.Name = "lbl_title_sigup";
            this.lbl_title_sigup.Size = new System.Drawing.Size(130, 23);
            this.lbl_title_sigup.TabIndex = 15;
            this.lbl_title_sigup.Text = "Do not have an account?";
            this.lbl_title_sigup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_signup
            // 
            this.lbl_signup.BackColor = System.Drawing.Color.Transparent;
            this.lbl_signup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_signup.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_signup.ForeColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.lbl_signup.Location = new System.Drawing.Point(162, 322);
            this.lbl_signup.Name = "lbl_signup";
            this.lbl_signup.Size = new System.Drawing.Size(79, 23);
            this.lbl_signup.TabIndex = 16;
            this.lbl_signup.Text = "Register";
            this.lbl_signup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_signup.Click += new System.EventHandler(this.lbl_signup_Click);
            // 
            // lbl_msg_email
            // 
            this.lbl_msg_email.AutoEllipsis = true;
            this.lbl_msg_email.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_email.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_email.Location = new System.Drawing.Point(21, 182);
            this.lbl_msg_email.Name = "lbl_msg_email";
            this.lbl_msg_email.Size = new System.Drawing.Size(239, 12);
            this.lbl_msg_email.TabIndex = 21;
            this.lbl_msg_email.Text = "Message email";
            // 
            // lbl_msg_password
            // 
            this.lbl_msg_password.AutoEllipsis = true;
            this.lbl_msg_password.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_password.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_password.Location = new System.Drawing.Point(21, 231);
            this.lbl_msg_password.Name = "lbl_msg_password";
            this.lbl_msg_password.Size = new System.Drawing.Size(239, 12);
            this.lbl_msg_password.TabIndex = 22;
            this.lbl_msg_password.Text = "Message password";
            // 
            // pn_error
            // 
            this.pn_error.Controls.Add(this.btn_retry);
            this.pn_error.Controls.Add(this.lbl_system_error);
            this.pn_error.Controls.Add(this.pic_error);
            this.pn_error.Location = new System.Drawing.Point(23, 20);
            this.pn_error.Name = "pn_error";
            this.pn_error.Size = new System.Drawing.Size(236, 20);
            this.pn_error.TabIndex = 24;
            // 
            // btn_retry
            // 
            this.btn_retry.BackColor = System.Drawing.Color.FromArgb(29, 49, 82);
            this.btn_retry.BackgroundColor = System.Drawing.Color.FromArgb(29, 49, 82);
            this.btn_retry.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_retry.BorderRadius = 5;
            this.btn_retry.BorderSize = 0;
            this.btn_retry.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn_retry.FlatAppearance.BorderSize = 0;
            this.btn_retry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_retry.Font = new System.Drawing.Font("Segoe UI", 6.6F);
            this.btn_retry.ForeColor = System.Drawing.Color.White;
            this.btn_retry.Location = new System.Drawing.Point(195, 0);
            this.btn_retry.Name = "btn_retry";
            this.btn_retry.Size = new System.Drawing.Size(41, 20);
            this.btn_retry.TabIndex = 31;
            this.btn_retry.Text = "Thử lại";
            this.btn_retry.TextColor = System.Drawing.Color.White;
            this.btn_retry.UseVisualStyleBackColor = false;
            this.btn_retry.Click += new System.EventHandler(this.btn_retry_Click);
            // 
            // lbl_system_error
            // 
            this.lbl_system_error.AutoEllipsis = true;
            this.lbl_system_error.BackColor = System.Drawing.Color.Transparent;
            this.lbl_system_error.Font = new System.Drawing.Font("Segoe UI", 6.6F);
            this.lbl_system_error.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_system_error.Location = new System.Drawing.Point(21, 0);
            this.lbl_system_error.Name = "lbl_system_error";
            this.lbl_system_error.Size = new System.Drawing.Size(168, 20);
            this.lbl_system_error.TabIndex = 30;
            this.lbl_system_error.Text = "You do not connect to the Internet";
            this.lbl_system_error.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pic_error
            // 
            this.pic_error.Image = global::QuavoVia.Properties.Resources.error_system;
            this.pic_error.Location = new System.Drawing.Point(0, 3);
            this.pic_error.Name = "pic_error";
            this.pic_error.Size = new System.Drawing.Size(13, 13);
            this.pic_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_error.TabIndex = 0;
            this.pic_error.TabStop = false;
            // 
            // ckb_remember
            // 
            this.ckb_remember.BgBoxColor = System.Drawing.Color.FromArgb(14, 21, 51);
            this.ckb_remember.BgBoxColorChecked = System.Drawing.Color.FromArgb(238, 155, 0);
            this.ckb_remember.BorderColor = System.Drawing.Color.FromArgb(160, 163, 176);
            this.ckb_remember.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_remember.BorderRadius = 0;
            this.ckb_remember.BorderSize = 2;
            this.ckb_remember.CheckedColor = System.Drawing.Color.Green;
            this.ckb_remember.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_remember.ForceColdor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.ckb_remember.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.ckb_remember.IsChecked = false;
            this.ckb_remember.Location = new System.Drawing.Point(21, 256);
            this.ckb_remember.MySize = new System.Drawing.Size(104, 19);
            this.ckb_remember.Name = "ckb_remember";
            this.ckb_remember.Size = new System.Drawing.Size(104, 19);
            this.ckb_remember.TabIndex = 20;
            this.ckb_remember.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_remember.TextLabel = "Remember me";
            // 
            // txb_password
            // 
            this.txb_password.AppendRightImage = null;
            this.txb_password.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.txb_password.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_password.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_password.BorderRadius = 8;
            this.txb_password.BorderSize = 1;
            this.txb_password.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_password.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_password.IsPasswordChar = true;
            this.txb_password.IsReadOnly = false;
            this.txb_password.LeftImage = null;
            this.txb_password.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.Location = new System.Drawing.Point(21, 201);
            this.txb_password.Margin = new System.Windows.Forms.Padding(4);
            this.txb_password.Multiline = false;
            this.txb_password.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_password.Name = "txb_password";
            this.txb_password.Padding = new System.Windows.Forms.Padding(7);
            this.txb_password.RightImage = ((System.Drawing.Image)(resources.GetObject("txb_password.RightImage")));
            this.txb_password.RightImageCursor = System.Windows.Forms.Cursors.Hand;
            this.txb_password.Size = new System.Drawing.Size(238, 28);
            this.txb_password.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_password.SpaceRightImage = null;
            this.txb_password.TabIndex = 18;
            this.txb_password.Texts = "Password";
            this.txb_password.UnderlinedStyle = true;
            this.txb_password.UseAppendRightImage = false;
            this.txb_password.UseLeftImage = false;
            this.txb_password.UseRightImage = true;
            this.txb_password.UseSpaceRightImage = false;
            this.txb_password.WithLefImage = 0;
            this.txb_password._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_password_KeyDown);
            this.txb_password._ClickRightImage += new System.EventHandler(this.txb_password__ClickRightImage);
            // 
            // txb_email
            // 
            this.txb_email.AppendRightImage = null;
            this.txb_email.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_email.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.txb_email.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_email.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_email.BorderRadius = 8;
            this.txb_email.BorderSize = 1;
            this.txb_email.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_email.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_email.IsPasswordChar = false;
            this.txb_email.IsReadOnly = false;
            this.txb_email.LeftImage = null;
            this.txb_email.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_email.Location = new System.Drawing.Point(21, 152);
            this.txb_email.Margin = new System.Windows.Forms.Padding(4);
            this.txb_email.Multiline = false;
            this.txb_email.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_email.Name = "txb_email";
            this.txb_email.Padding = new System.Windows.Forms.Padding(7);
            this.txb_email.RightImage = null;
            this.txb_email.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_email.Size = new System.Drawing.Size(238, 28);
            this.txb_email.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_email.SpaceRightImage = null;
            this.txb_email.TabIndex = 17;
            this.txb_email.Texts = "Your email";
            this.txb_email.UnderlinedStyle = true;
            this.txb_email.UseAppendRightImage = false;
            this.txb_email.UseLeftImage = false;
            this.txb_email.UseRightImage = false;
            this.txb_email.UseSpaceRightImage = false;
            this.txb_email.WithLefImage = 0;
            this.txb_email._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_email_KeyDown);
            // 
            // cbo_language
            // 
            this.cbo_language.BackColor = System.Drawing.Color.FromArgb(29, 42, 72);
            this.cbo_language.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_language.BorderRadius = 3;
            this.cbo_language.BorderSize = 0;
            this.cbo_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_language.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_language.ForeColor = System.Drawing.SystemColors.Window;
            this.cbo_language.IconColor = System.Drawing.Color.FromArgb(205, 208, 215);
            this.cbo_language.IsEnable = true;
            this.cbo_language.ListBackColor = System.Drawing.Color.FromArgb(29, 42, 72);
            this.cbo_language.ListTextColor = System.Drawing.Color.White;
            this.cbo_language.Location = new System.Drawing.Point(21, 49);
            this.cbo_language.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_language.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_language.Name = "cbo_language";
            this.cbo_language.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_language.Size = new System.Drawing.Size(95, 20);
            this.cbo_language.TabIndex = 14;
            this.cbo_language.Texts = "";
            this.cbo_language.OnSelectedIndexChanged += new System.EventHandler(this.cbo_language_OnSelectedIndexChanged);
            // 
            // btn_login
            // 
            this.btn_login.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_login.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_login.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_login.BorderRadius = 8;
            this.btn_login.BorderSize = 0;
            this.btn_login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_login.FlatAppearance.BorderSize = 0;
            this.btn_login.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_login.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btn_login.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_login.Location = new System.Drawing.Point(21, 286);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(238, 30);
            this.btn_login.TabIndex = 10;
            this.btn_login.Text = "Log in";
            this.btn_login.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_login.UseVisualStyleBackColor = false;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.label1.Image = global::QuavoVia.Properties.Resources.line_default;
            this.label1.Location = new System.Drawing.Point(19, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 23);
            this.label1.TabIndex = 25;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.label2.Image = global::QuavoVia.Properties.Resources.line_default;
            this.label2.Location = new System.Drawing.Point(163, 347);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 23);
            this.label2.TabIndex = 26;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_option_default
            // 
            this.lbl_option_default.BackColor = System.Drawing.Color.Transparent;
            this.lbl_option_default.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_option_default.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_option_default.Location = new System.Drawing.Point(122, 347);
            this.lbl_option_default.Name = "lbl_option_default";
            this.lbl_option_default.Size = new System.Drawing.Size(35, 23);
            this.lbl_option_default.TabIndex = 27;
            this.lbl_option_default.Text = "Hoặc";
            this.lbl_option_default.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_login_default
            // 
            this.btn_login_default.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.btn_login_default.BackgroundColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.btn_login_default.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_login_default.BorderRadius = 8;
            this.btn_login_default.BorderSize = 0;
            this.btn_login_default.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_login_default.FlatAppearance.BorderSize = 0;
            this.btn_login_default.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_login_default.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.btn_login_default.ForeColor = System.Drawing.Color.White;
            this.btn_login_default.Location = new System.Drawing.Point(21, 373);
            this.btn_login_default.Name = "btn_login_default";
            this.btn_login_default.Size = new System.Drawing.Size(238, 28);
            this.btn_login_default.TabIndex = 28;
            this.btn_login_default.Text = "Log in as guest";
            this.btn_login_default.TextColor = System.Drawing.Color.White;
            this.btn_login_default.UseVisualStyleBackColor = false;
            this.btn_login_default.Click += new System.EventHandler(this.btn_login_default_Click);
            // 
            // BoxLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(16, 30, 63);
            this.Controls.Add(this.btn_login_default);
            this.Controls.Add(this.lbl_option_default);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pn_error);
            this.Controls.Add(this.lbl_msg_password);
            this.Controls.Add(this.lbl_msg_email);
            this.Controls.Add(this.ckb_remember);
            this.Controls.Add(this.txb_password);
            this.Controls.Add(this.txb_email);
            this.Controls.Add(this.lbl_signup);
            this.Controls.Add(this.lbl_title_sigup);
            this.Controls.Add(this.cbo_language);
            this.Controls.Add(this.lbl_forgot);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.lbl_title_login);
            this.Controls.Add(this.lbl_title_welcome);
            this.Name = "BoxLogin";
            this.Size = new System.Drawing.Size(280, 419);
            this.pn_error.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbl_title_welcome;
        private System.Windows.Forms.Label lbl_title_login;
        private QuavoVia.Components.CustomButton btn_login;
        private System.Windows.Forms.Label lbl_forgot;
        private QuavoVia.Components.CustomComboBox cbo_language;
        private System.Windows.Forms.Label lbl_title_sigup;
        private System.Windows.Forms.Label lbl_signup;
        private QuavoVia.Components.CustomTextBox txb_email;
        private QuavoVia.Components.CustomTextBox txb_password;
        private QuavoVia.Components.CustomCheckBox ckb_remember;
        private System.Windows.Forms.Label lbl_msg_email;
        private System.Windows.Forms.Label lbl_msg_password;
        private System.Windows.Forms.Panel pn_error;
        private System.Windows.Forms.PictureBox pic_error;
        private System.Windows.Forms.Label lbl_system_error;
        private QuavoVia.Components.CustomButton btn_retry;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_option_default;
        private QuavoVia.Components.CustomButton btn_login_default;
    }
}
