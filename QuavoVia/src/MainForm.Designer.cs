namespace QuavoVia
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel_top = new System.Windows.Forms.Panel();
            this.lbl_conn_error = new System.Windows.Forms.Label();
            this.lbl_notification = new System.Windows.Forms.Label();
            this.lbl_version_warning = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_minimized = new System.Windows.Forms.Label();
            this.lbl_maximized = new System.Windows.Forms.Label();
            this.lbl_close = new System.Windows.Forms.Label();
            this.panel_login = new System.Windows.Forms.Panel();
            this.panel_dashboard = new System.Windows.Forms.Panel();
            this.panel_setting = new System.Windows.Forms.Panel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.lbl_new_requests = new System.Windows.Forms.Label();
            this.panel_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel_dashboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_top
            // 
            this.panel_top.BackColor = System.Drawing.Color.Transparent;
            this.panel_top.Controls.Add(this.lbl_new_requests);
            this.panel_top.Controls.Add(this.lbl_conn_error);
            this.panel_top.Controls.Add(this.lbl_notification);
            this.panel_top.Controls.Add(this.lbl_version_warning);
            this.panel_top.Controls.Add(this.pictureBox1);
            this.panel_top.Controls.Add(this.lbl_minimized);
            this.panel_top.Controls.Add(this.lbl_maximized);
            this.panel_top.Controls.Add(this.lbl_close);
            this.panel_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_top.Location = new System.Drawing.Point(0, 0);
            this.panel_top.Name = "panel_top";
            this.panel_top.Size = new System.Drawing.Size(900, 30);
            this.panel_top.TabIndex = 0;
            this.panel_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseDown);
            this.panel_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseMove);
            this.panel_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_top_MouseUp);
            // 
            // lbl_conn_error
            // 
            this.lbl_conn_error.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_conn_error.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_conn_error.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_conn_error.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_conn_error.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_conn_error.Image = global::QuavoVia.Properties.Resources.waring;
            this.lbl_conn_error.Location = new System.Drawing.Point(739, 0);
            this.lbl_conn_error.Name = "lbl_conn_error";
            this.lbl_conn_error.Size = new System.Drawing.Size(25, 30);
            this.lbl_conn_error.TabIndex = 12;
            this.lbl_conn_error.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_conn_error.Click += new System.EventHandler(this.lbl_conn_error_Click);
            // 
            // lbl_notification
            // 
            this.lbl_notification.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_notification.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_notification.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_notification.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_notification.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_notification.Image = global::QuavoVia.Properties.Resources.notification_white;
            this.lbl_notification.Location = new System.Drawing.Point(764, 0);
            this.lbl_notification.Name = "lbl_notification";
            this.lbl_notification.Size = new System.Drawing.Size(25, 30);
            this.lbl_notification.TabIndex = 11;
            this.lbl_notification.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_notification.Click += new System.EventHandler(this.lbl_notification_Click);
            // 
            // lbl_version_warning
            // 
            this.lbl_version_warning.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_version_warning.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_version_warning.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_version_warning.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_version_warning.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_version_warning.Image = global::QuavoVia.Properties.Resources.notification_yellow;
            this.lbl_version_warning.Location = new System.Drawing.Point(789, 0);
            this.lbl_version_warning.Name = "lbl_version_warning";
            this.lbl_version_warning.Size = new System.Drawing.Size(25, 30);
            this.lbl_version_warning.TabIndex = 10;
            this.lbl_version_warning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_version_warning.Click += new System.EventHandler(this.lbl_version_warning_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QuavoVia.Properties.Resources.logo_quavovia1;
            this.pictureBox1.Location = new System.Drawing.Point(10, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(90, 20);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // lbl_minimized
            // 
            this.lbl_minimized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_minimized.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_minimized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_minimized.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_minimized.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_minimized.Image = global::QuavoVia.Properties.Resources.minimized;
            this.lbl_minimized.Location = new System.Drawing.Point(814, 0);
            this.lbl_minimized.Name = "lbl_minimized";
            this.lbl_minimized.Size = new System.Drawing.Size(25, 30);
            this.lbl_minimized.TabIndex = 8;
            this.lbl_minimized.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_minimized.Click += new System.EventHandler(this.lbl_minimized_Click);
            // 
            // lbl_maximized
            // 
            this.lbl_maximized.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_maximized.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_maximized.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_maximized.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_maximized.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_maximized.Image = global::QuavoVia.Properties.Resources.maximized;
            this.lbl_maximized.Location = new System.Drawing.Point(839, 0);
            this.lbl_maximized.Name = "lbl_maximized";
            this.lbl_maximized.Size = new System.Drawing.Size(32, 30);
            this.lbl_maximized.TabIndex = 7;
            this.lbl_maximized.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_maximized.Click += new System.EventHandler(this.lbl_maximized_Click);
            // 
            // lbl_close
            // 
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close;
            this.lbl_close.Location = new System.Drawing.Point(871, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 30);
            this.lbl_close.TabIndex = 6;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.lbl_close_Click);
            // 
            // panel_login
            // 
            this.panel_login.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_login.BackColor = System.Drawing.Color.Transparent;
            this.panel_login.Location = new System.Drawing.Point(38, 55);
            this.panel_login.Name = "panel_login";
            this.panel_login.Size = new System.Drawing.Size(825, 419);
            this.panel_login.TabIndex = 1;
            // 
            // panel_dashboard
            // 
            this.panel_dashboard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_dashboard.BackColor = System.Drawing.Color.Transparent;
            this.panel_dashboard.Controls.Add(this.panel_setting);
            this.panel_dashboard.Location = new System.Drawing.Point(0, 31);
            this.panel_dashboard.Name = "panel_dashboard";
            this.panel_dashboard.Size = new System.Drawing.Size(900, 475);
            this.panel_dashboard.TabIndex = 2;
            // 
            // panel_setting
            // 
            this.panel_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_setting.Location = new System.Drawing.Point(45, 0);
            this.panel_setting.Name = "panel_setting";
            this.panel_setting.Size = new System.Drawing.Size(855, 475);
            this.panel_setting.TabIndex = 4;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "QUAVOVIA";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseClick);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // lbl_new_requests
            // 
            this.lbl_new_requests.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_new_requests.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_new_requests.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_new_requests.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_new_requests.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_new_requests.Image = global::QuavoVia.Properties.Resources.new_request;
            this.lbl_new_requests.Location = new System.Drawing.Point(714, 0);
            this.lbl_new_requests.Name = "lbl_new_requests";
            this.lbl_new_requests.Size = new System.Drawing.Size(25, 30);
            this.lbl_new_requests.TabIndex = 13;
            this.lbl_new_requests.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_new_requests.Click += new System.EventHandler(this.lbl_new_requests_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::QuavoVia.Properties.Resources.bg_global;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(900, 506);
            this.Controls.Add(this.panel_dashboard);
            this.Controls.Add(this.panel_top);
            this.Controls.Add(this.panel_login);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuavoVia";
            this.panel_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel_dashboard.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_top;
        private System.Windows.Forms.Panel panel_login;
        private System.Windows.Forms.Panel panel_dashboard;
        private System.Windows.Forms.Panel panel_setting;
        private System.Windows.Forms.Label lbl_minimized;
        private System.Windows.Forms.Label lbl_maximized;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_version_warning;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Label lbl_conn_error;
        private System.Windows.Forms.Label lbl_notification;
        private System.Windows.Forms.Label lbl_new_requests;
    }
}
