namespace QuavoVia.UserControls
{
    partial class BoxLogin2FA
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
            this.lbl_title_login = new System.Windows.Forms.Label();
            this.lbl_sent_email = new System.Windows.Forms.Label();
            this.lbl_title_register = new System.Windows.Forms.Label();
            this.lbl_register = new System.Windows.Forms.Label();
            this.txb_2facode = new QuavoVia.Components.CustomTextBox();
            this.cbo_language = new QuavoVia.Components.CustomComboBox();
            this.btn_login = new QuavoVia.Components.CustomButton();
            this.lbl_email = new System.Windows.Forms.Label();
            this.lbl_change = new System.Windows.Forms.Label();
            this.lbl_title_code = new System.Windows.Forms.Label();
            this.lbl_valid_title = new System.Windows.Forms.Label();
            this.btn_resend_2facode = new QuavoVia.Components.CustomButton();
            this.lbl_msg_2fa = new System.Windows.Forms.Label();
            this.pn_error = new System.Windows.Forms.Panel();
            this.btn_retry = new QuavoVia.Components.CustomButton();
            this.lbl_system_error = new System.Windows.Forms.Label();
            this.pic_error = new System.Windows.Forms.PictureBox();
            this.pn_error.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title_login
            // 
            this.lbl_title_login.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_login.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_login.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbl_title_login.Location = new System.Drawing.Point(21, 104);
            this.lbl_title_login.Name = "lbl_title_login";
            this.lbl_title_login.Size = new System.Drawing.Size(238, 23);
            this.lbl_title_login.TabIndex = 2;
            this.lbl_title_login.Text = "Two Factor Authentication";
            // 
            // lbl_sent_email
            // 
            this.lbl_sent_email.AutoEllipsis = true;
            this.lbl_sent_email.BackColor = System.Drawing.Color.Transparent;
            this.lbl_sent_email.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_sent_email.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_sent_email.Location = new System.Drawing.Point(21, 127);
            this.lbl_sent_email.Name = "lbl_sent_email";
            this.lbl_sent_email.Size = new System.Drawing.Size(238, 14);
            this.lbl_sent_email.TabIndex = 2;
            this.lbl_sent_email.Text = "A 2FA code has been sent to";
            // 
            // lbl_title_register
            // 
            this.lbl_title_register.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_register.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_register.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_title_register.Location = new System.Drawing.Point(21, 353);
            this.lbl_title_register.Name = "lbl_title_register";
            this.lbl_title_register.Size = new System.Drawing.Size(130, 23);
            this.lbl_title_register.TabIndex = 15;
            this.lbl_title_register.Text = "Don't have an account?";
            this.lbl_title_register.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_register
            // 
            this.lbl_register.BackColor = System.Drawing.Color.Transparent;
            this.lbl_register.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_register.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_register.ForeColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.lbl_register.Location = new System.Drawing.Point(148, 353);
            this.lbl_register.Name = "lbl_register";
            this.lbl_register.Size = new System.Drawing.Size(111, 23);
            this.lbl_register.TabIndex = 16;
            this.lbl_register.Text = "Register";
            this.lbl_register.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_register.Click += new System.EventHandler(this.lbl_register_Click);
            // 
            // txb_2facode
            // 
            this.txb_2facode.AppendRightImage = null;
            this.txb_2facode.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_2facode.BackColor = System.Drawing.Color.FromArgb(29, 41, 72);
            this.txb_2facode.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_2facode.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_2facode.BorderRadius = 8;
            this.txb_2facode.BorderSize = 1;
            this.txb_2facode.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_2facode.ForeColor = System.Drawing.Color.DimGray;
            this.txb_2facode.IsPasswordChar = false;
            this.txb_2facode.IsReadOnly = false;
            this.txb_2facode.LeftImage = null;
            this.txb_2facode.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_2facode.Location = new System.Drawing.Point(21, 243);
            this.txb_2facode.Margin = new System.Windows.Forms.Padding(4);
            this.txb_2facode.Multiline = false;
            this.txb_2facode.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_2facode.Name = "txb_2facode";
            this.txb_2facode.Padding = new System.Windows.Forms.Padding(7);
            this.txb_2facode.RightImage = null;
            this.txb_2facode.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_2facode.Size = new System.Drawing.Size(174, 28);
            this.txb_2facode.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_2facode.TabIndex = 17;
            this.txb_2facode.Texts = "Please enter your 2FA code here!";
            this.txb_2facode.UnderlinedStyle = true;
            this.txb_2facode.UseAppendRightImage = false;
            this.txb_2facode.UseLeftImage = false;
            this.txb_2facode.UseRightImage = false;
            this.txb_2facode.WithLefImage = 0;
            this.txb_2facode._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_2facode__KeyDown);
            // 
            // cbo_language
            // 
            this.cbo_language.BackColor = System.Drawing.Color.FromArgb(29, 42, 72);
            this.cbo_language.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_language.BorderRadius = 3;
            this.cbo_language.BorderSize = 0;
            this.cbo_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_language.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_language.ForeColor = System.Drawing.Color.White;
            this.cbo_language.IconColor = System.Drawing.Color.FromArgb(205, 208, 215);
            this.cbo_language.IsEnable = true;
            this.cbo_language.ListBackColor = System.Drawing.Color.FromArgb(29, 42, 72);
            this.cbo_language.ListTextColor = System.Drawing.Color.White;
            this.cbo_language.Location = new System.Drawing.Point(21, 54);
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
            this.btn_login.Location = new System.Drawing.Point(21, 308);
            this.btn_login.Name = "btn_login";
            this.btn_login.Size = new System.Drawing.Size(238, 30);
            this.btn_login.TabIndex = 10;
            this.btn_login.Text = "Log in";
            this.btn_login.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_login.UseVisualStyleBackColor = false;
            this.btn_login.Click += new System.EventHandler(this.btn_login_Click);
            // 
            // lbl_email
            // 
            this.lbl_email.AutoEllipsis = true;
            this.lbl_email.BackColor = System.Drawing.Color.Transparent;
            this.lbl_email.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_email.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_email.Location = new System.Drawing.Point(21, 143);
            this.lbl_email.Name = "lbl_email";
            this.lbl_email.Size = new System.Drawing.Size(171, 14);
            this.lbl_email.TabIndex = 2;
            this.lbl_email.Text = "someone@mail.example";
            // 
            // lbl_change
            // 
            this.lbl_change.BackColor = System.Drawing.Color.Transparent;
            this.lbl_change.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_change.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_change.ForeColor = System.Drawing.Color.FromArgb(76, 173, 255);
            this.lbl_change.Location = new System.Drawing.Point(183, 143);
            this.lbl_change.Name = "lbl_change";
            this.lbl_change.Size = new System.Drawing.Size(73, 14);
            this.lbl_change.TabIndex = 2;
            this.lbl_change.Text = "Thay đổi";
            this.lbl_change.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbl_change.Click += new System.EventHandler(this.lbl_change_Click);
            // 
            // lbl_title_code
            // 
            this.lbl_title_code.BackColor = System.Drawing.Color.Transparent;
            this.lbl_title_code.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_code.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_title_code.Location = new System.Drawing.Point(21, 208);
            this.lbl_title_code.Name = "lbl_title_code";
            this.lbl_title_code.Size = new System.Drawing.Size(171, 14);
            this.lbl_title_code.TabIndex = 2;
            this.lbl_title_code.Text = "Enter secret code";
            // 
            // lbl_valid_title
            // 
            this.lbl_valid_title.AutoEllipsis = true;
            this.lbl_valid_title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_valid_title.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_valid_title.ForeColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.lbl_valid_title.Location = new System.Drawing.Point(21, 222);
            this.lbl_valid_title.Name = "lbl_valid_title";
            this.lbl_valid_title.Size = new System.Drawing.Size(238, 12);
            this.lbl_valid_title.TabIndex = 2;
            this.lbl_valid_title.Text = "This code will be valid for 04:59";
            // 
            // btn_resend_2facode
            // 
            this.btn_resend_2facode.BackColor = System.Drawing.Color.FromArgb(15, 38, 73);
            this.btn_resend_2facode.BackgroundColor = System.Drawing.Color.FromArgb(15, 38, 73);
            this.btn_resend_2facode.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_resend_2facode.BorderRadius = 8;
            this.btn_resend_2facode.BorderSize = 0;
            this.btn_resend_2facode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_resend_2facode.FlatAppearance.BorderSize = 0;
            this.btn_resend_2facode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_resend_2facode.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_resend_2facode.ForeColor = System.Drawing.Color.White;
            this.btn_resend_2facode.Location = new System.Drawing.Point(202, 243);
            this.btn_resend_2facode.Name = "btn_resend_2facode";
            this.btn_resend_2facode.Size = new System.Drawing.Size(57, 30);
            this.btn_resend_2facode.TabIndex = 18;
            this.btn_resend_2facode.Text = "Resend";
            this.btn_resend_2facode.TextColor = System.Drawing.Color.White;
            this.btn_resend_2facode.UseVisualStyleBackColor = false;
            this.btn_resend_2facode.Click += new System.EventHandler(this.btn_resend_2facode_Click);
            // 
            // lbl_msg_2fa
            // 
            this.lbl_msg_2fa.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_2fa.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_2fa.Location = new System.Drawing.Point(21, 272);
            this.lbl_msg_2fa.Name = "lbl_msg_2fa";
            this.lbl_msg_2fa.Size = new System.Drawing.Size(239, 12);
            this.lbl_msg_2fa.TabIndex = 22;
            this.lbl_msg_2fa.Text = "Message 2facode";
            // 
            // pn_error
            // 
            this.pn_error.Controls.Add(this.btn_retry);
            this.pn_error.Controls.Add(this.lbl_system_error);
            this.pn_error.Controls.Add(this.pic_error);
            this.pn_error.Location = new System.Drawing.Point(23, 20);
            this.pn_error.Name = "pn_error";
            this.pn_error.Size = new System.Drawing.Size(236, 20);
            this.pn_error.TabIndex = 25;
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
            this.lbl_system_error.Location = new System.Drawing.Point(23, 0);
            this.lbl_system_error.Name = "lbl_system_error";
            this.lbl_system_error.Size = new System.Drawing.Size(166, 20);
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
            // BoxLogin2FA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(16, 30, 63);
            this.Controls.Add(this.pn_error);
            this.Controls.Add(this.lbl_msg_2fa);
            this.Controls.Add(this.btn_resend_2facode);
            this.Controls.Add(this.txb_2facode);
            this.Controls.Add(this.lbl_register);
            this.Controls.Add(this.lbl_title_register);
            this.Controls.Add(this.cbo_language);
            this.Controls.Add(this.btn_login);
            this.Controls.Add(this.lbl_change);
            this.Controls.Add(this.lbl_valid_title);
            this.Controls.Add(this.lbl_title_code);
            this.Controls.Add(this.lbl_email);
            this.Controls.Add(this.lbl_sent_email);
            this.Controls.Add(this.lbl_title_login);
            this.Name = "BoxLogin2FA";
            this.Size = new System.Drawing.Size(280, 419);
            this.pn_error.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_title_login;
        private System.Windows.Forms.Label lbl_sent_email;
        private QuavoVia.Components.CustomButton btn_login;
        private QuavoVia.Components.CustomComboBox cbo_language;
        private System.Windows.Forms.Label lbl_title_register;
        private System.Windows.Forms.Label lbl_register;
        private QuavoVia.Components.CustomTextBox txb_2facode;
        private System.Windows.Forms.Label lbl_email;
        private System.Windows.Forms.Label lbl_change;
        private System.Windows.Forms.Label lbl_title_code;
        private System.Windows.Forms.Label lbl_valid_title;
        private QuavoVia.Components.CustomButton btn_resend_2facode;
        private System.Windows.Forms.Label lbl_msg_2fa;
        private System.Windows.Forms.Panel pn_error;
        private QuavoVia.Components.CustomButton btn_retry;
        private System.Windows.Forms.Label lbl_system_error;
        private System.Windows.Forms.PictureBox pic_error;
    }
}
