namespace QuavoVia.UserControls
{
    partial class PanelSettGeneral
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
            this.lbl_version = new System.Windows.Forms.Label();
            this.lbl_uptodate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbo_sett_language = new System.Windows.Forms.ComboBox();
            this.pn_auto_server = new System.Windows.Forms.Panel();
            this.lbl_language = new System.Windows.Forms.Label();
            this.lbl_update_now = new System.Windows.Forms.Label();
            this.ckb_launch = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckb_minimized = new System.Windows.Forms.CheckBox();
            this.ckb_notification = new System.Windows.Forms.CheckBox();
            this.pn_sett_startup = new System.Windows.Forms.Panel();
            this.lbl_startup = new System.Windows.Forms.Label();
            this.pn_minimized = new System.Windows.Forms.Panel();
            this.lbl_minized = new System.Windows.Forms.Label();
            this.pn_sett_show_notifications = new System.Windows.Forms.Panel();
            this.lbl_show_notifications = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_aut_login = new System.Windows.Forms.Label();
            this.ckb_auto_login = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pn_auto_server.SuspendLayout();
            this.pn_sett_startup.SuspendLayout();
            this.pn_minimized.SuspendLayout();
            this.pn_sett_show_notifications.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_version
            // 
            this.lbl_version.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_version.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_version.Location = new System.Drawing.Point(64, 27);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new System.Drawing.Size(536, 23);
            this.lbl_version.TabIndex = 0;
            this.lbl_version.Text = "QUAVOVIA.net V1.0";
            // 
            // lbl_uptodate
            // 
            this.lbl_uptodate.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_uptodate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lbl_uptodate.Location = new System.Drawing.Point(64, 50);
            this.lbl_uptodate.Name = "lbl_uptodate";
            this.lbl_uptodate.Size = new System.Drawing.Size(114, 23);
            this.lbl_uptodate.TabIndex = 1;
            this.lbl_uptodate.Text = "You're up to date!";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(64, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(536, 2);
            this.label1.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(63, 201);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(536, 2);
            this.label3.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(63, 266);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(536, 2);
            this.label4.TabIndex = 7;
            // 
            // cbo_sett_language
            // 
            this.cbo_sett_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_sett_language.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_sett_language.FormattingEnabled = true;
            this.cbo_sett_language.Location = new System.Drawing.Point(147, 4);
            this.cbo_sett_language.Name = "cbo_sett_language";
            this.cbo_sett_language.Size = new System.Drawing.Size(192, 27);
            this.cbo_sett_language.TabIndex = 9;
            this.cbo_sett_language.SelectedIndexChanged += new System.EventHandler(this.Cbo_sett_language_SelectedIndexChanged);
            // 
            // pn_auto_server
            // 
            this.pn_auto_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_auto_server.Controls.Add(this.lbl_language);
            this.pn_auto_server.Controls.Add(this.cbo_sett_language);
            this.pn_auto_server.Location = new System.Drawing.Point(64, 346);
            this.pn_auto_server.MinimumSize = new System.Drawing.Size(535, 0);
            this.pn_auto_server.Name = "pn_auto_server";
            this.pn_auto_server.Size = new System.Drawing.Size(535, 36);
            this.pn_auto_server.TabIndex = 42;
            // 
            // lbl_language
            // 
            this.lbl_language.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_language.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_language.Location = new System.Drawing.Point(0, 0);
            this.lbl_language.Name = "lbl_language";
            this.lbl_language.Padding = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.lbl_language.Size = new System.Drawing.Size(145, 36);
            this.lbl_language.TabIndex = 10;
            this.lbl_language.Text = "Select your language";
            this.lbl_language.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_update_now
            // 
            this.lbl_update_now.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_update_now.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_update_now.ForeColor = System.Drawing.Color.Teal;
            this.lbl_update_now.Location = new System.Drawing.Point(184, 47);
            this.lbl_update_now.Name = "lbl_update_now";
            this.lbl_update_now.Size = new System.Drawing.Size(92, 23);
            this.lbl_update_now.TabIndex = 33;
            this.lbl_update_now.Text = "Update now";
            this.lbl_update_now.Click += new System.EventHandler(this.Lbl_update_now_Click);
            this.lbl_update_now.MouseEnter += new System.EventHandler(this.Lbl_update_now_MouseEnter);
            this.lbl_update_now.MouseLeave += new System.EventHandler(this.Lbl_update_now_MouseLeave);
            // 
            // ckb_launch
            // 
            this.ckb_launch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_launch.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckb_launch.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_launch.Location = new System.Drawing.Point(0, 0);
            this.ckb_launch.Name = "ckb_launch";
            this.ckb_launch.Size = new System.Drawing.Size(24, 36);
            this.ckb_launch.TabIndex = 34;
            this.ckb_launch.UseVisualStyleBackColor = true;
            this.ckb_launch.CheckedChanged += new System.EventHandler(this.Ckb_launch_CheckStateChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(62, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(536, 2);
            this.label2.TabIndex = 35;
            // 
            // ckb_minimized
            // 
            this.ckb_minimized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_minimized.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckb_minimized.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_minimized.Location = new System.Drawing.Point(0, 0);
            this.ckb_minimized.Name = "ckb_minimized";
            this.ckb_minimized.Size = new System.Drawing.Size(24, 36);
            this.ckb_minimized.TabIndex = 36;
            this.ckb_minimized.UseVisualStyleBackColor = true;
            this.ckb_minimized.CheckedChanged += new System.EventHandler(this.Ckb_minimized_CheckStateChanged);
            // 
            // ckb_notification
            // 
            this.ckb_notification.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_notification.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckb_notification.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_notification.Location = new System.Drawing.Point(0, 0);
            this.ckb_notification.Name = "ckb_notification";
            this.ckb_notification.Size = new System.Drawing.Size(24, 36);
            this.ckb_notification.TabIndex = 37;
            this.ckb_notification.UseVisualStyleBackColor = true;
            this.ckb_notification.CheckedChanged += new System.EventHandler(this.Ckb_notification_CheckStateChanged);
            // 
            // pn_sett_startup
            // 
            this.pn_sett_startup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_sett_startup.Controls.Add(this.lbl_startup);
            this.pn_sett_startup.Controls.Add(this.ckb_launch);
            this.pn_sett_startup.Location = new System.Drawing.Point(64, 107);
            this.pn_sett_startup.MinimumSize = new System.Drawing.Size(535, 0);
            this.pn_sett_startup.Name = "pn_sett_startup";
            this.pn_sett_startup.Size = new System.Drawing.Size(535, 36);
            this.pn_sett_startup.TabIndex = 38;
            // 
            // lbl_startup
            // 
            this.lbl_startup.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_startup.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_startup.Location = new System.Drawing.Point(24, 0);
            this.lbl_startup.Name = "lbl_startup";
            this.lbl_startup.Size = new System.Drawing.Size(498, 36);
            this.lbl_startup.TabIndex = 10;
            this.lbl_startup.Text = "Launch at Windows startup";
            this.lbl_startup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_startup.Click += new System.EventHandler(this.Lbl_startup_Click);
            // 
            // pn_minimized
            // 
            this.pn_minimized.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_minimized.Controls.Add(this.lbl_minized);
            this.pn_minimized.Controls.Add(this.ckb_minimized);
            this.pn_minimized.Location = new System.Drawing.Point(64, 160);
            this.pn_minimized.MinimumSize = new System.Drawing.Size(535, 0);
            this.pn_minimized.Name = "pn_minimized";
            this.pn_minimized.Size = new System.Drawing.Size(535, 36);
            this.pn_minimized.TabIndex = 39;
            // 
            // lbl_minized
            // 
            this.lbl_minized.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_minized.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_minized.Location = new System.Drawing.Point(24, 0);
            this.lbl_minized.Name = "lbl_minized";
            this.lbl_minized.Size = new System.Drawing.Size(498, 36);
            this.lbl_minized.TabIndex = 10;
            this.lbl_minized.Text = "Launch the app minimized";
            this.lbl_minized.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_minized.Click += new System.EventHandler(this.Lbl_minized_Click);
            // 
            // pn_sett_show_notifications
            // 
            this.pn_sett_show_notifications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_sett_show_notifications.Controls.Add(this.lbl_show_notifications);
            this.pn_sett_show_notifications.Controls.Add(this.ckb_notification);
            this.pn_sett_show_notifications.Location = new System.Drawing.Point(64, 222);
            this.pn_sett_show_notifications.Name = "pn_sett_show_notifications";
            this.pn_sett_show_notifications.Size = new System.Drawing.Size(535, 36);
            this.pn_sett_show_notifications.TabIndex = 40;
            // 
            // lbl_show_notifications
            // 
            this.lbl_show_notifications.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_show_notifications.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_show_notifications.Location = new System.Drawing.Point(24, 0);
            this.lbl_show_notifications.Name = "lbl_show_notifications";
            this.lbl_show_notifications.Size = new System.Drawing.Size(498, 36);
            this.lbl_show_notifications.TabIndex = 10;
            this.lbl_show_notifications.Text = "Show VPN connection status notifications";
            this.lbl_show_notifications.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_show_notifications.Click += new System.EventHandler(this.Lbl_show_notifications_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lbl_aut_login);
            this.panel1.Controls.Add(this.ckb_auto_login);
            this.panel1.Location = new System.Drawing.Point(64, 281);
            this.panel1.MinimumSize = new System.Drawing.Size(535, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(535, 36);
            this.panel1.TabIndex = 41;
            // 
            // lbl_aut_login
            // 
            this.lbl_aut_login.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_aut_login.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_aut_login.Location = new System.Drawing.Point(24, 0);
            this.lbl_aut_login.Name = "lbl_aut_login";
            this.lbl_aut_login.Size = new System.Drawing.Size(498, 36);
            this.lbl_aut_login.TabIndex = 10;
            this.lbl_aut_login.Text = "Auto login at Application startup";
            this.lbl_aut_login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_aut_login.Click += new System.EventHandler(this.Lbl_aut_login_Click);
            // 
            // ckb_auto_login
            // 
            this.ckb_auto_login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_auto_login.Dock = System.Windows.Forms.DockStyle.Left;
            this.ckb_auto_login.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_auto_login.Location = new System.Drawing.Point(0, 0);
            this.ckb_auto_login.Name = "ckb_auto_login";
            this.ckb_auto_login.Size = new System.Drawing.Size(24, 36);
            this.ckb_auto_login.TabIndex = 37;
            this.ckb_auto_login.UseVisualStyleBackColor = true;
            this.ckb_auto_login.CheckedChanged += new System.EventHandler(this.Ckb_auto_login_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(64, 325);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(536, 2);
            this.label6.TabIndex = 42;
            // 
            // PanelSettGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pn_sett_show_notifications);
            this.Controls.Add(this.pn_minimized);
            this.Controls.Add(this.pn_sett_startup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_update_now);
            this.Controls.Add(this.pn_auto_server);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_uptodate);
            this.Controls.Add(this.lbl_version);
            this.Name = "PanelSettGeneral";
            this.Size = new System.Drawing.Size(661, 555);
            this.pn_auto_server.ResumeLayout(false);
            this.pn_sett_startup.ResumeLayout(false);
            this.pn_minimized.ResumeLayout(false);
            this.pn_sett_show_notifications.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_version;
        private System.Windows.Forms.Label lbl_uptodate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbo_sett_language;
        private System.Windows.Forms.Panel pn_auto_server;
        private System.Windows.Forms.Label lbl_update_now;
        private System.Windows.Forms.Label lbl_language;
        private System.Windows.Forms.CheckBox ckb_launch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckb_minimized;
        private System.Windows.Forms.CheckBox ckb_notification;
        private System.Windows.Forms.Panel pn_sett_startup;
        private System.Windows.Forms.Label lbl_startup;
        private System.Windows.Forms.Panel pn_minimized;
        private System.Windows.Forms.Label lbl_minized;
        private System.Windows.Forms.Panel pn_sett_show_notifications;
        private System.Windows.Forms.Label lbl_show_notifications;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_aut_login;
        private System.Windows.Forms.CheckBox ckb_auto_login;
        private System.Windows.Forms.Label label6;
    }
}
