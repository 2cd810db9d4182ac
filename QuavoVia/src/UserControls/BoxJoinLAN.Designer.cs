namespace QuavoVia.UserControls
{
    partial class BoxJoinLAN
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxJoinLAN));
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.pn_between = new System.Windows.Forms.Panel();
            this.lbl_msg_password = new System.Windows.Forms.Label();
            this.txb_password = new QuavoVia.Components.CustomTextBox();
            this.pn_infos = new System.Windows.Forms.Panel();
            this.lbl_protocol = new System.Windows.Forms.Label();
            this.lbl_title_protocol = new System.Windows.Forms.Label();
            this.lbl_static = new System.Windows.Forms.Label();
            this.lbl_title_static = new System.Windows.Forms.Label();
            this.lbl_hidden = new System.Windows.Forms.Label();
            this.lbl_title_hidden = new System.Windows.Forms.Label();
            this.lbl_location = new System.Windows.Forms.Label();
            this.lbl_title_location = new System.Windows.Forms.Label();
            this.lbl_name = new System.Windows.Forms.Label();
            this.lbl_title_name = new System.Windows.Forms.Label();
            this.lbl_title_basic = new System.Windows.Forms.Label();
            this.lbl_msg_id = new System.Windows.Forms.Label();
            this.lbl_title = new System.Windows.Forms.Label();
            this.txb_ID_lan = new QuavoVia.Components.CustomTextBox();
            this.btn_cancel = new QuavoVia.Components.CustomButton();
            this.btn_join = new QuavoVia.Components.CustomButton();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pn_between.SuspendLayout();
            this.pn_infos.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.lbl_title_logo);
            this.panel_top.Controls.Add(this.pictureBox1);
            this.panel_top.Controls.Add(this.lbl_close);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(300, 25);
            this.panel_top.TabIndex = 1;
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseDown);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            this.panel_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseUp);
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(40, 0);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 25);
            this.lbl_title_logo.TabIndex = 10;
            this.lbl_title_logo.Text = "QuavoVia";
            this.lbl_title_logo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 25);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_close
            // 
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close;
            this.lbl_close.Location = new System.Drawing.Point(271, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 25);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // pn_between
            // 
            this.pn_between.BackColor = System.Drawing.Color.FromArgb(20, 38, 82);
            this.pn_between.Controls.Add(this.lbl_msg_password);
            this.pn_between.Controls.Add(this.txb_password);
            this.pn_between.Controls.Add(this.pn_infos);
            this.pn_between.Controls.Add(this.lbl_msg_id);
            this.pn_between.Controls.Add(this.lbl_title);
            this.pn_between.Controls.Add(this.txb_ID_lan);
            this.pn_between.Location = new System.Drawing.Point(0, 25);
            this.pn_between.Name = "pn_between";
            this.pn_between.Size = new System.Drawing.Size(300, 255);
            this.pn_between.TabIndex = 3;
            // 
            // lbl_msg_password
            // 
            this.lbl_msg_password.AutoEllipsis = true;
            this.lbl_msg_password.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_password.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_password.Location = new System.Drawing.Point(12, 237);
            this.lbl_msg_password.Name = "lbl_msg_password";
            this.lbl_msg_password.Size = new System.Drawing.Size(266, 12);
            this.lbl_msg_password.TabIndex = 40;
            this.lbl_msg_password.Text = "Message password";
            // 
            // txb_password
            // 
            this.txb_password.AppendRightImage = null;
            this.txb_password.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.BackColor = System.Drawing.Color.FromArgb(16, 31, 66);
            this.txb_password.BorderColor = System.Drawing.Color.FromArgb(150, 163, 177);
            this.txb_password.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_password.BorderRadius = 5;
            this.txb_password.BorderSize = 1;
            this.txb_password.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_password.ForeColor = System.Drawing.Color.White;
            this.txb_password.IsPasswordChar = false;
            this.txb_password.IsReadOnly = false;
            this.txb_password.LeftImage = null;
            this.txb_password.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.Location = new System.Drawing.Point(12, 208);
            this.txb_password.Margin = new System.Windows.Forms.Padding(4);
            this.txb_password.Multiline = false;
            this.txb_password.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_password.Name = "txb_password";
            this.txb_password.Padding = new System.Windows.Forms.Padding(7);
            this.txb_password.RightImage = null;
            this.txb_password.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_password.Size = new System.Drawing.Size(268, 28);
            this.txb_password.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_password.TabIndex = 39;
            this.txb_password.Texts = "Enter your password";
            this.txb_password.UnderlinedStyle = true;
            this.txb_password.UseAppendRightImage = false;
            this.txb_password.UseLeftImage = false;
            this.txb_password.UseRightImage = false;
            this.txb_password.WithLefImage = 0;
            // 
            // pn_infos
            // 
            this.pn_infos.Controls.Add(this.lbl_protocol);
            this.pn_infos.Controls.Add(this.lbl_title_protocol);
            this.pn_infos.Controls.Add(this.lbl_static);
            this.pn_infos.Controls.Add(this.lbl_title_static);
            this.pn_infos.Controls.Add(this.lbl_hidden);
            this.pn_infos.Controls.Add(this.lbl_title_hidden);
            this.pn_infos.Controls.Add(this.lbl_location);
            this.pn_infos.Controls.Add(this.lbl_title_location);
            this.pn_infos.Controls.Add(this.lbl_name);
            this.pn_infos.Controls.Add(this.lbl_title_name);
            this.pn_infos.Controls.Add(this.lbl_title_basic);
            this.pn_infos.Location = new System.Drawing.Point(0, 75);
            this.pn_infos.Name = "pn_infos";
            this.pn_infos.Size = new System.Drawing.Size(300, 128);
            this.pn_infos.TabIndex = 26;
            // 
            // lbl_protocol
            // 
            this.lbl_protocol.AutoEllipsis = true;
            this.lbl_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_protocol.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_protocol.Location = new System.Drawing.Point(103, 100);
            this.lbl_protocol.Name = "lbl_protocol";
            this.lbl_protocol.Size = new System.Drawing.Size(181, 20);
            this.lbl_protocol.TabIndex = 38;
            this.lbl_protocol.Text = "Wireguard UDP";
            // 
            // lbl_title_protocol
            // 
            this.lbl_title_protocol.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_protocol.ForeColor = System.Drawing.Color.White;
            this.lbl_title_protocol.Location = new System.Drawing.Point(12, 100);
            this.lbl_title_protocol.Name = "lbl_title_protocol";
            this.lbl_title_protocol.Size = new System.Drawing.Size(93, 20);
            this.lbl_title_protocol.TabIndex = 39;
            this.lbl_title_protocol.Text = "Protocol";
            // 
            // lbl_static
            // 
            this.lbl_static.AutoEllipsis = true;
            this.lbl_static.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_static.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_static.Location = new System.Drawing.Point(103, 82);
            this.lbl_static.Name = "lbl_static";
            this.lbl_static.Size = new System.Drawing.Size(181, 20);
            this.lbl_static.TabIndex = 40;
            this.lbl_static.Text = "Your VPN IP is static";
            // 
            // lbl_title_static
            // 
            this.lbl_title_static.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_static.ForeColor = System.Drawing.Color.White;
            this.lbl_title_static.Location = new System.Drawing.Point(12, 82);
            this.lbl_title_static.Name = "lbl_title_static";
            this.lbl_title_static.Size = new System.Drawing.Size(93, 20);
            this.lbl_title_static.TabIndex = 41;
            this.lbl_title_static.Text = "Static IP";
            // 
            // lbl_hidden
            // 
            this.lbl_hidden.AutoEllipsis = true;
            this.lbl_hidden.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_hidden.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_hidden.Location = new System.Drawing.Point(103, 62);
            this.lbl_hidden.Name = "lbl_hidden";
            this.lbl_hidden.Size = new System.Drawing.Size(181, 12);
            this.lbl_hidden.TabIndex = 42;
            this.lbl_hidden.Text = "Your real IP is hidden";
            // 
            // lbl_title_hidden
            // 
            this.lbl_title_hidden.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_hidden.ForeColor = System.Drawing.Color.White;
            this.lbl_title_hidden.Location = new System.Drawing.Point(12, 62);
            this.lbl_title_hidden.Name = "lbl_title_hidden";
            this.lbl_title_hidden.Size = new System.Drawing.Size(92, 14);
            this.lbl_title_hidden.TabIndex = 43;
            this.lbl_title_hidden.Text = "Hidden IP";
            // 
            // lbl_location
            // 
            this.lbl_location.AutoEllipsis = true;
            this.lbl_location.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_location.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_location.Location = new System.Drawing.Point(103, 42);
            this.lbl_location.Name = "lbl_location";
            this.lbl_location.Size = new System.Drawing.Size(181, 20);
            this.lbl_location.TabIndex = 44;
            this.lbl_location.Text = "VPN Sample Location";
            // 
            // lbl_title_location
            // 
            this.lbl_title_location.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_location.ForeColor = System.Drawing.Color.White;
            this.lbl_title_location.Location = new System.Drawing.Point(12, 42);
            this.lbl_title_location.Name = "lbl_title_location";
            this.lbl_title_location.Size = new System.Drawing.Size(93, 20);
            this.lbl_title_location.TabIndex = 45;
            this.lbl_title_location.Text = "Location";
            // 
            // lbl_name
            // 
            this.lbl_name.AutoEllipsis = true;
            this.lbl_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_name.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.lbl_name.Location = new System.Drawing.Point(103, 22);
            this.lbl_name.Name = "lbl_name";
            this.lbl_name.Size = new System.Drawing.Size(183, 20);
            this.lbl_name.TabIndex = 46;
            this.lbl_name.Text = "Sample room 001";
            // 
            // lbl_title_name
            // 
            this.lbl_title_name.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_name.ForeColor = System.Drawing.Color.White;
            this.lbl_title_name.Location = new System.Drawing.Point(12, 22);
            this.lbl_title_name.Name = "lbl_title_name";
            this.lbl_title_name.Size = new System.Drawing.Size(93, 20);
            this.lbl_title_name.TabIndex = 47;
            this.lbl_title_name.Text = "Name";
            // 
            // lbl_title_basic
            // 
            this.lbl_title_basic.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_basic.ForeColor = System.Drawing.Color.White;
            this.lbl_title_basic.Location = new System.Drawing.Point(12, 4);
            this.lbl_title_basic.Name = "lbl_title_basic";
            this.lbl_title_basic.Size = new System.Drawing.Size(268, 13);
            this.lbl_title_basic.TabIndex = 48;
            this.lbl_title_basic.Text = "Basic information";
            this.lbl_title_basic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_msg_id
            // 
            this.lbl_msg_id.Font = new System.Drawing.Font("Segoe UI", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_msg_id.ForeColor = System.Drawing.Color.FromArgb(255, 100, 124);
            this.lbl_msg_id.Location = new System.Drawing.Point(12, 60);
            this.lbl_msg_id.Name = "lbl_msg_id";
            this.lbl_msg_id.Size = new System.Drawing.Size(266, 12);
            this.lbl_msg_id.TabIndex = 24;
            this.lbl_msg_id.Text = "Message id";
            // 
            // lbl_title
            // 
            this.lbl_title.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title.ForeColor = System.Drawing.Color.White;
            this.lbl_title.Location = new System.Drawing.Point(12, 8);
            this.lbl_title.Name = "lbl_title";
            this.lbl_title.Size = new System.Drawing.Size(266, 25);
            this.lbl_title.TabIndex = 2;
            this.lbl_title.Text = "Join LAN";
            this.lbl_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txb_ID_lan
            // 
            this.txb_ID_lan.AppendRightImage = null;
            this.txb_ID_lan.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_ID_lan.BackColor = System.Drawing.Color.FromArgb(16, 31, 66);
            this.txb_ID_lan.BorderColor = System.Drawing.Color.FromArgb(150, 163, 177);
            this.txb_ID_lan.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_ID_lan.BorderRadius = 5;
            this.txb_ID_lan.BorderSize = 1;
            this.txb_ID_lan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_ID_lan.ForeColor = System.Drawing.Color.White;
            this.txb_ID_lan.IsPasswordChar = false;
            this.txb_ID_lan.IsReadOnly = false;
            this.txb_ID_lan.LeftImage = null;
            this.txb_ID_lan.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_ID_lan.Location = new System.Drawing.Point(12, 32);
            this.txb_ID_lan.Margin = new System.Windows.Forms.Padding(4);
            this.txb_ID_lan.Multiline = false;
            this.txb_ID_lan.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_ID_lan.Name = "txb_ID_lan";
            this.txb_ID_lan.Padding = new System.Windows.Forms.Padding(7);
            this.txb_ID_lan.RightImage = null;
            this.txb_ID_lan.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_ID_lan.Size = new System.Drawing.Size(268, 28);
            this.txb_ID_lan.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_ID_lan.TabIndex = 1;
            this.txb_ID_lan.Texts = "Enter your ID LAN";
            this.txb_ID_lan.UnderlinedStyle = true;
            this.txb_ID_lan.UseAppendRightImage = false;
            this.txb_ID_lan.UseLeftImage = false;
            this.txb_ID_lan.UseRightImage = false;
            this.txb_ID_lan.WithLefImage = 0;
            this.txb_ID_lan._KeyDown += new System.Windows.Forms.KeyEventHandler(this.txb_ID_lan__KeyDown);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackColor = System.Drawing.Color.FromArgb(32, 47, 92);
            this.btn_cancel.BackgroundColor = System.Drawing.Color.FromArgb(32, 47, 92);
            this.btn_cancel.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_cancel.BorderRadius = 5;
            this.btn_cancel.BorderSize = 0;
            this.btn_cancel.FlatAppearance.BorderSize = 0;
            this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cancel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_cancel.ForeColor = System.Drawing.Color.White;
            this.btn_cancel.Location = new System.Drawing.Point(152, 292);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(132, 32);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.TextColor = System.Drawing.Color.White;
            this.btn_cancel.UseVisualStyleBackColor = false;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_join
            // 
            this.btn_join.BackColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_join.BackgroundColor = System.Drawing.Color.FromArgb(238, 155, 0);
            this.btn_join.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_join.BorderRadius = 5;
            this.btn_join.BorderSize = 0;
            this.btn_join.FlatAppearance.BorderSize = 0;
            this.btn_join.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_join.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_join.ForeColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_join.Location = new System.Drawing.Point(16, 292);
            this.btn_join.Name = "btn_join";
            this.btn_join.Size = new System.Drawing.Size(132, 32);
            this.btn_join.TabIndex = 4;
            this.btn_join.Text = "Join LAN";
            this.btn_join.TextColor = System.Drawing.Color.FromArgb(39, 39, 42);
            this.btn_join.UseVisualStyleBackColor = false;
            this.btn_join.Click += new System.EventHandler(this.btn_join_Click);
            // 
            // BoxJoinLAN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(17, 33, 71);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_join);
            this.Controls.Add(this.pn_between);
            this.Controls.Add(this.panel_top);
            this.Name = "BoxJoinLAN";
            this.Size = new System.Drawing.Size(300, 336);
            this.Load += new System.EventHandler(this.BoxJoinLAN_Load);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pn_between.ResumeLayout(false);
            this.pn_infos.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Panel pn_between;
        private QuavoVia.Components.CustomButton btn_join;
        private QuavoVia.Components.CustomButton btn_cancel;
        private QuavoVia.Components.CustomTextBox txb_ID_lan;
        private System.Windows.Forms.Label lbl_title;
        private System.Windows.Forms.Label lbl_title_logo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_msg_id;
        private System.Windows.Forms.Panel pn_infos;
        private System.Windows.Forms.Label lbl_protocol;
        private System.Windows.Forms.Label lbl_title_protocol;
        private System.Windows.Forms.Label lbl_static;
        private System.Windows.Forms.Label lbl_title_static;
        private System.Windows.Forms.Label lbl_hidden;
        private System.Windows.Forms.Label lbl_title_hidden;
        private System.Windows.Forms.Label lbl_location;
        private System.Windows.Forms.Label lbl_title_location;
        private System.Windows.Forms.Label lbl_name;
        private System.Windows.Forms.Label lbl_title_name;
        private System.Windows.Forms.Label lbl_title_basic;
        private System.Windows.Forms.Label lbl_msg_password;
        private QuavoVia.Components.CustomTextBox txb_password;
    }
}
