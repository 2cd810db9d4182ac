namespace QuavoVia.UserControls
{
    partial class BoxGeneralSetting
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.lbl_sub_global = new System.Windows.Forms.Label();
            this.lbl_title_update = new System.Windows.Forms.Label();
            this.pn_update = new System.Windows.Forms.Panel();
            this.btn_update = new QuavoVia.Components.CustomButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_notice_update = new System.Windows.Forms.Label();
            this.lbl_version = new System.Windows.Forms.Label();
            this.lbl_title_basic = new System.Windows.Forms.Label();
            this.ckb_laugh = new QuavoVia.Components.CustomCheckBox();
            this.ckb_minimized = new QuavoVia.Components.CustomCheckBox();
            this.ckb_show_popup_conn = new QuavoVia.Components.CustomCheckBox();
            this.ckb_auto_login = new QuavoVia.Components.CustomCheckBox();
            this.lbl_title_language = new System.Windows.Forms.Label();
            this.cbo_language = new QuavoVia.Components.CustomComboBox();
            this.pn_update.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title_global
            // 
            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(12, 20);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(625, 28);
            this.lbl_title_global.TabIndex = 0;
            this.lbl_title_global.Text = "General";
            // 
            // lbl_sub_global
            // 
            this.lbl_sub_global.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_sub_global.ForeColor = System.Drawing.Color.White;
            this.lbl_sub_global.Location = new System.Drawing.Point(12, 48);
            this.lbl_sub_global.Name = "lbl_sub_global";
            this.lbl_sub_global.Size = new System.Drawing.Size(625, 20);
            this.lbl_sub_global.TabIndex = 0;
            this.lbl_sub_global.Text = "Setting your application";
            // 
            // lbl_title_update
            // 
            this.lbl_title_update.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_update.ForeColor = System.Drawing.Color.White;
            this.lbl_title_update.Location = new System.Drawing.Point(12, 85);
            this.lbl_title_update.Name = "lbl_title_update";
            this.lbl_title_update.Size = new System.Drawing.Size(625, 20);
            this.lbl_title_update.TabIndex = 0;
            this.lbl_title_update.Text = "Update";
            // 
            // pn_update
            // 
            this.pn_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pn_update.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(28)))), ((int)(((byte)(63)))));
            this.pn_update.Controls.Add(this.btn_update);
            this.pn_update.Controls.Add(this.pictureBox1);
            this.pn_update.Controls.Add(this.lbl_notice_update);
            this.pn_update.Controls.Add(this.lbl_version);
            this.pn_update.Location = new System.Drawing.Point(15, 113);
            this.pn_update.Name = "pn_update";
            this.pn_update.Size = new System.Drawing.Size(640, 55);
            this.pn_update.TabIndex = 1;
            // 
            // btn_update
            // 
            this.btn_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_update.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_update.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_update.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_update.BorderRadius = 5;
            this.btn_update.BorderSize = 0;
            this.btn_update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_update.FlatAppearance.BorderSize = 0;
            this.btn_update.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_update.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_update.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_update.Location = new System.Drawing.Point(543, 14);
            this.btn_update.Name = "btn_update";
            this.btn_update.Size = new System.Drawing.Size(79, 28);
            this.btn_update.TabIndex = 5;
            this.btn_update.Text = "Update now";
            this.btn_update.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_update.UseVisualStyleBackColor = false;
            this.btn_update.Click += new System.EventHandler(this.btn_update_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_update_white;
            this.pictureBox1.Location = new System.Drawing.Point(15, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_notice_update
            // 
            this.lbl_notice_update.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_notice_update.ForeColor = System.Drawing.Color.White;
            this.lbl_notice_update.Location = new System.Drawing.Point(51, 30);
            this.lbl_notice_update.Name = "lbl_notice_update";
            this.lbl_notice_update.Size = new System.Drawing.Size(440, 18);
            this.lbl_notice_update.TabIndex = 0;
            this.lbl_notice_update.Text = "Update is avaiable";
            // 
            // lbl_version
            // 
            this.lbl_version.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_version.ForeColor = System.Drawing.Color.White;
            this.lbl_version.Location = new System.Drawing.Point(51, 8);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new System.Drawing.Size(263, 20);
            this.lbl_version.TabIndex = 0;
            this.lbl_version.Text = "QuavoVia Version 1.1.1";
            // 
            // lbl_title_basic
            // 
            this.lbl_title_basic.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_basic.ForeColor = System.Drawing.Color.White;
            this.lbl_title_basic.Location = new System.Drawing.Point(12, 185);
            this.lbl_title_basic.Name = "lbl_title_basic";
            this.lbl_title_basic.Size = new System.Drawing.Size(625, 22);
            this.lbl_title_basic.TabIndex = 0;
            this.lbl_title_basic.Text = "Basic";
            // 
            // ckb_laugh
            // 
            this.ckb_laugh.BgBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(21)))), ((int)(((byte)(51)))));
            this.ckb_laugh.BgBoxColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.ckb_laugh.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(163)))), ((int)(((byte)(176)))));
            this.ckb_laugh.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_laugh.BorderRadius = 0;
            this.ckb_laugh.BorderSize = 2;
            this.ckb_laugh.CheckedColor = System.Drawing.Color.Green;
            this.ckb_laugh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_laugh.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.ckb_laugh.ForceColdor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_laugh.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_laugh.IsChecked = false;
            this.ckb_laugh.Location = new System.Drawing.Point(29, 224);
            this.ckb_laugh.MySize = new System.Drawing.Size(104, 19);
            this.ckb_laugh.Name = "ckb_laugh";
            this.ckb_laugh.Size = new System.Drawing.Size(608, 19);
            this.ckb_laugh.TabIndex = 21;
            this.ckb_laugh.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_laugh.TextLabel = "Laught at Window startup";
            this.ckb_laugh._StateChanged += new System.EventHandler(this.ckb_laugh__StateChanged);
            // 
            // ckb_minimized
            // 
            this.ckb_minimized.BgBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(21)))), ((int)(((byte)(51)))));
            this.ckb_minimized.BgBoxColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.ckb_minimized.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(163)))), ((int)(((byte)(176)))));
            this.ckb_minimized.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_minimized.BorderRadius = 0;
            this.ckb_minimized.BorderSize = 2;
            this.ckb_minimized.CheckedColor = System.Drawing.Color.Green;
            this.ckb_minimized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_minimized.ForceColdor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_minimized.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_minimized.IsChecked = false;
            this.ckb_minimized.Location = new System.Drawing.Point(29, 252);
            this.ckb_minimized.MySize = new System.Drawing.Size(104, 19);
            this.ckb_minimized.Name = "ckb_minimized";
            this.ckb_minimized.Size = new System.Drawing.Size(608, 19);
            this.ckb_minimized.TabIndex = 21;
            this.ckb_minimized.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_minimized.TextLabel = "Laugh the application minimized";
            this.ckb_minimized._StateChanged += new System.EventHandler(this.ckb_minimized__StateChanged);
            // 
            // ckb_show_popup_conn
            // 
            this.ckb_show_popup_conn.BgBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(21)))), ((int)(((byte)(51)))));
            this.ckb_show_popup_conn.BgBoxColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.ckb_show_popup_conn.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(163)))), ((int)(((byte)(176)))));
            this.ckb_show_popup_conn.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_show_popup_conn.BorderRadius = 0;
            this.ckb_show_popup_conn.BorderSize = 2;
            this.ckb_show_popup_conn.CheckedColor = System.Drawing.Color.Green;
            this.ckb_show_popup_conn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_show_popup_conn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_show_popup_conn.ForceColdor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_show_popup_conn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_show_popup_conn.IsChecked = false;
            this.ckb_show_popup_conn.Location = new System.Drawing.Point(29, 279);
            this.ckb_show_popup_conn.MySize = new System.Drawing.Size(104, 19);
            this.ckb_show_popup_conn.Name = "ckb_show_popup_conn";
            this.ckb_show_popup_conn.Size = new System.Drawing.Size(608, 19);
            this.ckb_show_popup_conn.TabIndex = 21;
            this.ckb_show_popup_conn.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_show_popup_conn.TextLabel = "Show VPN connection status";
            this.ckb_show_popup_conn._StateChanged += new System.EventHandler(this.ckb_show_popup_conn__StateChanged);
            // 
            // ckb_auto_login
            // 
            this.ckb_auto_login.BgBoxColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(21)))), ((int)(((byte)(51)))));
            this.ckb_auto_login.BgBoxColorChecked = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.ckb_auto_login.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(163)))), ((int)(((byte)(176)))));
            this.ckb_auto_login.BorderFocusColor = System.Drawing.Color.HotPink;
            this.ckb_auto_login.BorderRadius = 0;
            this.ckb_auto_login.BorderSize = 2;
            this.ckb_auto_login.CheckedColor = System.Drawing.Color.Green;
            this.ckb_auto_login.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_auto_login.ForceColdor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_auto_login.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(206)))));
            this.ckb_auto_login.IsChecked = false;
            this.ckb_auto_login.Location = new System.Drawing.Point(29, 304);
            this.ckb_auto_login.MySize = new System.Drawing.Size(104, 19);
            this.ckb_auto_login.Name = "ckb_auto_login";
            this.ckb_auto_login.Size = new System.Drawing.Size(608, 19);
            this.ckb_auto_login.TabIndex = 22;
            this.ckb_auto_login.TextFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ckb_auto_login.TextLabel = "Auto login on laughing";
            this.ckb_auto_login._StateChanged += new System.EventHandler(this.ckb_auto_login__StateChanged);
            // 
            // lbl_title_language
            // 
            this.lbl_title_language.Font = new System.Drawing.Font("Segoe UI", 12.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_language.ForeColor = System.Drawing.Color.White;
            this.lbl_title_language.Location = new System.Drawing.Point(12, 340);
            this.lbl_title_language.Name = "lbl_title_language";
            this.lbl_title_language.Size = new System.Drawing.Size(625, 21);
            this.lbl_title_language.TabIndex = 0;
            this.lbl_title_language.Text = "Language";
            // 
            // cbo_language
            // 
            this.cbo_language.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
            this.cbo_language.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_language.BorderRadius = 3;
            this.cbo_language.BorderSize = 0;
            this.cbo_language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_language.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_language.ForeColor = System.Drawing.Color.White;
            this.cbo_language.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.cbo_language.IsEnable = true;
            this.cbo_language.ListBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(42)))), ((int)(((byte)(72)))));
            this.cbo_language.ListTextColor = System.Drawing.Color.White;
            this.cbo_language.Location = new System.Drawing.Point(29, 379);
            this.cbo_language.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_language.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_language.Name = "cbo_language";
            this.cbo_language.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_language.Size = new System.Drawing.Size(101, 20);
            this.cbo_language.TabIndex = 24;
            this.cbo_language.Texts = "";
            this.cbo_language.OnSelectedIndexChanged += new System.EventHandler(this.cbo_language_OnSelectedIndexChanged);
            // 
            // BoxGeneralSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(14)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.cbo_language);
            this.Controls.Add(this.ckb_auto_login);
            this.Controls.Add(this.ckb_show_popup_conn);
            this.Controls.Add(this.ckb_minimized);
            this.Controls.Add(this.ckb_laugh);
            this.Controls.Add(this.pn_update);
            this.Controls.Add(this.lbl_sub_global);
            this.Controls.Add(this.lbl_title_language);
            this.Controls.Add(this.lbl_title_basic);
            this.Controls.Add(this.lbl_title_update);
            this.Controls.Add(this.lbl_title_global);
            this.Name = "BoxGeneralSetting";
            this.Size = new System.Drawing.Size(655, 473);
            this.pn_update.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pn_update;
        private System.Windows.Forms.PictureBox pictureBox1;
        private QuavoVia.Components.CustomButton btn_update;
        private QuavoVia.Components.CustomCheckBox ckb_minimized;
        private QuavoVia.Components.CustomCheckBox ckb_show_popup_conn;
        private QuavoVia.Components.CustomCheckBox ckb_auto_login;
        private QuavoVia.Components.CustomCheckBox ckb_laugh;
        private QuavoVia.Components.CustomComboBox cbo_language;
    }
}
