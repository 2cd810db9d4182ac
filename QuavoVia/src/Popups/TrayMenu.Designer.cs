namespace QuavoVia.Popups
{
    partial class TrayMenu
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrayMenu));
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_title_logo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_close = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.itemLAN_3 = new QuavoVia.Components.ItemListShort();
            this.itemLAN_1 = new QuavoVia.Components.ItemListShort();
            this.itemRegion_3 = new QuavoVia.Components.ItemListShort();
            this.itemRegion_2 = new QuavoVia.Components.ItemListShort();
            this.itemRegion_1 = new QuavoVia.Components.ItemListShort();
            this.lbl_title_recent = new System.Windows.Forms.Label();
            this.itemLAN_2 = new QuavoVia.Components.ItemListShort();
            this.btn_connect = new QuavoVia.Components.CustomButton();
            this.lbl_recent_lan = new System.Windows.Forms.Label();
            this.pic_exit = new System.Windows.Forms.PictureBox();
            this.btn_open = new QuavoVia.Components.CustomButton();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_exit)).BeginInit();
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
            this.panel_top.Size = new System.Drawing.Size(200, 25);
            this.panel_top.TabIndex = 2;
            // 
            // lbl_title_logo
            // 
            this.lbl_title_logo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title_logo.Font = new System.Drawing.Font("Segoe UI", 5.6F);
            this.lbl_title_logo.ForeColor = System.Drawing.Color.White;
            this.lbl_title_logo.Location = new System.Drawing.Point(40, 0);
            this.lbl_title_logo.Name = "lbl_title_logo";
            this.lbl_title_logo.Size = new System.Drawing.Size(55, 25);
            this.lbl_title_logo.TabIndex = 8;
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
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_close
            // 
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = ((System.Drawing.Image)(resources.GetObject("lbl_close.Image")));
            this.lbl_close.Location = new System.Drawing.Point(171, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 25);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(44)))), ((int)(((byte)(79)))));
            this.panel1.Controls.Add(this.itemLAN_3);
            this.panel1.Controls.Add(this.itemLAN_1);
            this.panel1.Controls.Add(this.itemRegion_3);
            this.panel1.Controls.Add(this.itemRegion_2);
            this.panel1.Controls.Add(this.itemRegion_1);
            this.panel1.Controls.Add(this.lbl_title_recent);
            this.panel1.Controls.Add(this.itemLAN_2);
            this.panel1.Controls.Add(this.btn_connect);
            this.panel1.Controls.Add(this.lbl_recent_lan);
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 225);
            this.panel1.TabIndex = 3;
            // 
            // itemLAN_3
            // 
            this.itemLAN_3.BackColor = System.Drawing.Color.Transparent;
            this.itemLAN_3.IsConnected = false;
            this.itemLAN_3.Location = new System.Drawing.Point(12, 102);
            this.itemLAN_3.MyCode = null;
            this.itemLAN_3.MyConnectedImage = null;
            this.itemLAN_3.MyImage = null;
            this.itemLAN_3.MyText = "Test LAN 003";
            this.itemLAN_3.Name = "itemLAN_3";
            this.itemLAN_3.Size = new System.Drawing.Size(176, 22);
            this.itemLAN_3.TabIndex = 12;
            this.itemLAN_3._ClickMeEvent += new System.EventHandler(this.itemLAN_3__ClickMeEvent);
            // 
            // itemLAN_1
            // 
            this.itemLAN_1.BackColor = System.Drawing.Color.Transparent;
            this.itemLAN_1.IsConnected = false;
            this.itemLAN_1.Location = new System.Drawing.Point(12, 55);
            this.itemLAN_1.MyCode = null;
            this.itemLAN_1.MyConnectedImage = null;
            this.itemLAN_1.MyImage = null;
            this.itemLAN_1.MyText = "Test LAN 001";
            this.itemLAN_1.Name = "itemLAN_1";
            this.itemLAN_1.Size = new System.Drawing.Size(176, 22);
            this.itemLAN_1.TabIndex = 11;
            this.itemLAN_1._ClickMeEvent += new System.EventHandler(this.itemLAN_1__ClickMeEvent);
            // 
            // itemRegion_3
            // 
            this.itemRegion_3.BackColor = System.Drawing.Color.Transparent;
            this.itemRegion_3.IsConnected = false;
            this.itemRegion_3.Location = new System.Drawing.Point(12, 194);
            this.itemRegion_3.MyCode = null;
            this.itemRegion_3.MyConnectedImage = null;
            this.itemRegion_3.MyImage = null;
            this.itemRegion_3.MyText = "Region 003";
            this.itemRegion_3.Name = "itemRegion_3";
            this.itemRegion_3.Size = new System.Drawing.Size(176, 22);
            this.itemRegion_3.TabIndex = 8;
            this.itemRegion_3._ClickMeEvent += new System.EventHandler(this.itemRegion_3__ClickMeEvent);
            // 
            // itemRegion_2
            // 
            this.itemRegion_2.BackColor = System.Drawing.Color.Transparent;
            this.itemRegion_2.IsConnected = false;
            this.itemRegion_2.Location = new System.Drawing.Point(12, 171);
            this.itemRegion_2.MyCode = null;
            this.itemRegion_2.MyConnectedImage = null;
            this.itemRegion_2.MyImage = null;
            this.itemRegion_2.MyText = "Region 002";
            this.itemRegion_2.Name = "itemRegion_2";
            this.itemRegion_2.Size = new System.Drawing.Size(176, 22);
            this.itemRegion_2.TabIndex = 9;
            this.itemRegion_2._ClickMeEvent += new System.EventHandler(this.itemRegion_2__ClickMeEvent);
            // 
            // itemRegion_1
            // 
            this.itemRegion_1.BackColor = System.Drawing.Color.Transparent;
            this.itemRegion_1.IsConnected = false;
            this.itemRegion_1.Location = new System.Drawing.Point(12, 147);
            this.itemRegion_1.MyCode = null;
            this.itemRegion_1.MyConnectedImage = null;
            this.itemRegion_1.MyImage = null;
            this.itemRegion_1.MyText = "Region 001";
            this.itemRegion_1.Name = "itemRegion_1";
            this.itemRegion_1.Size = new System.Drawing.Size(176, 22);
            this.itemRegion_1.TabIndex = 10;
            this.itemRegion_1._ClickMeEvent += new System.EventHandler(this.itemRegion_1__ClickMeEvent);
            // 
            // lbl_title_recent
            // 
            this.lbl_title_recent.Font = new System.Drawing.Font("Segoe UI", 6.6F, System.Drawing.FontStyle.Bold);
            this.lbl_title_recent.ForeColor = System.Drawing.Color.White;
            this.lbl_title_recent.Location = new System.Drawing.Point(9, 127);
            this.lbl_title_recent.Name = "lbl_title_recent";
            this.lbl_title_recent.Size = new System.Drawing.Size(178, 17);
            this.lbl_title_recent.TabIndex = 7;
            this.lbl_title_recent.Text = "Recent region";
            // 
            // itemLAN_2
            // 
            this.itemLAN_2.BackColor = System.Drawing.Color.Transparent;
            this.itemLAN_2.IsConnected = false;
            this.itemLAN_2.Location = new System.Drawing.Point(12, 78);
            this.itemLAN_2.MyCode = null;
            this.itemLAN_2.MyConnectedImage = null;
            this.itemLAN_2.MyImage = null;
            this.itemLAN_2.MyText = "Test LAN 002";
            this.itemLAN_2.Name = "itemLAN_2";
            this.itemLAN_2.Size = new System.Drawing.Size(176, 22);
            this.itemLAN_2.TabIndex = 6;
            this.itemLAN_2._ClickMeEvent += new System.EventHandler(this.itemLAN_2__ClickMeEvent);
            // 
            // btn_connect
            // 
            this.btn_connect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(153)))), ((int)(((byte)(201)))));
            this.btn_connect.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(153)))), ((int)(((byte)(201)))));
            this.btn_connect.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_connect.BorderRadius = 5;
            this.btn_connect.BorderSize = 0;
            this.btn_connect.FlatAppearance.BorderSize = 0;
            this.btn_connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_connect.Font = new System.Drawing.Font("Segoe UI", 6.6F, System.Drawing.FontStyle.Bold);
            this.btn_connect.ForeColor = System.Drawing.Color.White;
            this.btn_connect.Location = new System.Drawing.Point(55, 7);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new System.Drawing.Size(82, 25);
            this.btn_connect.TabIndex = 5;
            this.btn_connect.Text = "Disconnect";
            this.btn_connect.TextColor = System.Drawing.Color.White;
            this.btn_connect.UseVisualStyleBackColor = false;
            this.btn_connect.Click += new System.EventHandler(this.btn_connect_Click);
            // 
            // lbl_recent_lan
            // 
            this.lbl_recent_lan.Font = new System.Drawing.Font("Segoe UI", 6.6F, System.Drawing.FontStyle.Bold);
            this.lbl_recent_lan.ForeColor = System.Drawing.Color.White;
            this.lbl_recent_lan.Location = new System.Drawing.Point(9, 40);
            this.lbl_recent_lan.Name = "lbl_recent_lan";
            this.lbl_recent_lan.Size = new System.Drawing.Size(178, 12);
            this.lbl_recent_lan.TabIndex = 1;
            this.lbl_recent_lan.Text = "Recent LANs";
            // 
            // pic_exit
            // 
            this.pic_exit.Image = global::QuavoVia.Properties.Resources.exit;
            this.pic_exit.Location = new System.Drawing.Point(168, 257);
            this.pic_exit.Name = "pic_exit";
            this.pic_exit.Size = new System.Drawing.Size(20, 20);
            this.pic_exit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic_exit.TabIndex = 5;
            this.pic_exit.TabStop = false;
            this.pic_exit.Click += new System.EventHandler(this.pic_exit_Click);
            // 
            // btn_open
            // 
            this.btn_open.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_open.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(155)))), ((int)(((byte)(0)))));
            this.btn_open.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_open.BorderRadius = 5;
            this.btn_open.BorderSize = 0;
            this.btn_open.FlatAppearance.BorderSize = 0;
            this.btn_open.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_open.Font = new System.Drawing.Font("Segoe UI", 6.6F);
            this.btn_open.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_open.Location = new System.Drawing.Point(12, 254);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(144, 25);
            this.btn_open.TabIndex = 4;
            this.btn_open.Text = "Open App";
            this.btn_open.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(42)))));
            this.btn_open.UseVisualStyleBackColor = false;
            this.btn_open.Click += new System.EventHandler(this.btn_open_Click);
            // 
            // TrayMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(29)))), ((int)(((byte)(66)))));
            this.ClientSize = new System.Drawing.Size(200, 285);
            this.Controls.Add(this.pic_exit);
            this.Controls.Add(this.btn_open);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel_top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TrayMenu";
            this.Text = "QuavoVia";
            this.Activated += new System.EventHandler(this.TrayMenu_Activated);
            this.Deactivate += new System.EventHandler(this.TrayMenu_Deactivate);
            this.Load += new System.EventHandler(this.TrayMenu_Load);
            this.VisibleChanged += new System.EventHandler(this.TrayMenu_VisibleChanged);
            this.Enter += new System.EventHandler(this.TrayMenu_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TrayMenu_KeyDown);
            this.Leave += new System.EventHandler(this.TrayMenu_Leave);
            this.MouseEnter += new System.EventHandler(this.TrayMenu_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.TrayMenu_MouseLeave);
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_exit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_title_logo;
        private System.Windows.Forms.Panel panel1;
        private QuavoVia.Components.CustomButton btn_open;
        private System.Windows.Forms.PictureBox pic_exit;
        private QuavoVia.Components.CustomButton btn_connect;
        private System.Windows.Forms.Label lbl_recent_lan;
        private QuavoVia.Components.ItemListShort itemRegion_3;
        private QuavoVia.Components.ItemListShort itemRegion_2;
        private QuavoVia.Components.ItemListShort itemRegion_1;
        private System.Windows.Forms.Label lbl_title_recent;
        private QuavoVia.Components.ItemListShort itemLAN_2;
        private QuavoVia.Components.ItemListShort itemLAN_1;
        private QuavoVia.Components.ItemListShort itemLAN_3;
    }
}
