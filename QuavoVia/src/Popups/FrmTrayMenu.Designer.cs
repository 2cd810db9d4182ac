namespace QuavoVia.Popups
{
    partial class FrmTrayMenu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTrayMenu));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lbl_title_tray = new System.Windows.Forms.Label();
            this.lbl_connection_infors = new System.Windows.Forms.Label();
            this.lbl_title_recents = new System.Windows.Forms.Label();
            this.lbl_title_joined_rooms = new System.Windows.Forms.Label();
            this.lbl_close = new System.Windows.Forms.Label();
            this.grv_recent_rooms_joined = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.pn_status_connection = new System.Windows.Forms.Panel();
            this.lbl_status_conn_tray = new System.Windows.Forms.Label();
            this.lbl_exit = new System.Windows.Forms.Label();
            this.lbl_open_app = new System.Windows.Forms.Label();
            this.grv_recent_regions = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grv_recent_rooms_joined)).BeginInit();
            this.pn_status_connection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grv_recent_regions)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_title_tray
            // 
            this.lbl_title_tray.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_title_tray.Font = new System.Drawing.Font("Times New Roman", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_tray.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_title_tray.Location = new System.Drawing.Point(0, 0);
            this.lbl_title_tray.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_title_tray.Name = "lbl_title_tray";
            this.lbl_title_tray.Size = new System.Drawing.Size(235, 110);
            this.lbl_title_tray.TabIndex = 0;
            this.lbl_title_tray.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_connection_infors
            // 
            this.lbl_connection_infors.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_connection_infors.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_connection_infors.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.lbl_connection_infors.Location = new System.Drawing.Point(2, 91);
            this.lbl_connection_infors.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl_connection_infors.Name = "lbl_connection_infors";
            this.lbl_connection_infors.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbl_connection_infors.Size = new System.Drawing.Size(231, 17);
            this.lbl_connection_infors.TabIndex = 2;
            this.lbl_connection_infors.Text = "Hà Nội #227";
            this.lbl_connection_infors.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_title_recents
            // 
            this.lbl_title_recents.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_title_recents.Font = new System.Drawing.Font("Times New Roman", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_recents.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbl_title_recents.Location = new System.Drawing.Point(2, 215);
            this.lbl_title_recents.Name = "lbl_title_recents";
            this.lbl_title_recents.Size = new System.Drawing.Size(227, 20);
            this.lbl_title_recents.TabIndex = 8;
            this.lbl_title_recents.Text = "Recent regions";
            this.lbl_title_recents.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_title_joined_rooms
            // 
            this.lbl_title_joined_rooms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_title_joined_rooms.Font = new System.Drawing.Font("Times New Roman", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_title_joined_rooms.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbl_title_joined_rooms.Location = new System.Drawing.Point(2, 110);
            this.lbl_title_joined_rooms.Name = "lbl_title_joined_rooms";
            this.lbl_title_joined_rooms.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbl_title_joined_rooms.Size = new System.Drawing.Size(227, 20);
            this.lbl_title_joined_rooms.TabIndex = 9;
            this.lbl_title_joined_rooms.Text = "Joined rooms";
            this.lbl_title_joined_rooms.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_close
            // 
            this.lbl_close.BackColor = System.Drawing.Color.SteelBlue;
            this.lbl_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_close.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.Control;
            this.lbl_close.Image = ((System.Drawing.Image)(resources.GetObject("lbl_close.Image")));
            this.lbl_close.Location = new System.Drawing.Point(206, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(29, 33);
            this.lbl_close.TabIndex = 19;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            // 
            // grv_recent_rooms_joined
            // 
            this.grv_recent_rooms_joined.AllowUserToAddRows = false;
            this.grv_recent_rooms_joined.AllowUserToDeleteRows = false;
            this.grv_recent_rooms_joined.AllowUserToResizeColumns = false;
            this.grv_recent_rooms_joined.AllowUserToResizeRows = false;
            this.grv_recent_rooms_joined.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grv_recent_rooms_joined.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grv_recent_rooms_joined.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_recent_rooms_joined.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grv_recent_rooms_joined.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_recent_rooms_joined.DefaultCellStyle = dataGridViewCellStyle1;
            this.grv_recent_rooms_joined.GridColor = System.Drawing.Color.AliceBlue;
            this.grv_recent_rooms_joined.Location = new System.Drawing.Point(22, 133);
            this.grv_recent_rooms_joined.MultiSelect = false;
            this.grv_recent_rooms_joined.Name = "grv_recent_rooms_joined";
            this.grv_recent_rooms_joined.ReadOnly = true;
            this.grv_recent_rooms_joined.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grv_recent_rooms_joined.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grv_recent_rooms_joined.Size = new System.Drawing.Size(207, 79);
            this.grv_recent_rooms_joined.TabIndex = 21;
            this.grv_recent_rooms_joined.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_recent_rooms_joined_CellClick);
            this.grv_recent_rooms_joined.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Grv_recent_rooms_joined_CellFormatting);
            this.grv_recent_rooms_joined.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grv_recent_rooms_joined_CellPainting);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SteelBlue;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(1, 1);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.label3.Size = new System.Drawing.Size(128, 29);
            this.label3.TabIndex = 22;
            this.label3.Text = "QUAVOVIA.net";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pn_status_connection
            // 
            this.pn_status_connection.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.pn_status_connection.Controls.Add(this.lbl_status_conn_tray);
            this.pn_status_connection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pn_status_connection.Location = new System.Drawing.Point(50, 45);
            this.pn_status_connection.Name = "pn_status_connection";
            this.pn_status_connection.Size = new System.Drawing.Size(133, 35);
            this.pn_status_connection.TabIndex = 23;
            // 
            // lbl_status_conn_tray
            // 
            this.lbl_status_conn_tray.BackColor = System.Drawing.Color.Transparent;
            this.lbl_status_conn_tray.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_status_conn_tray.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_status_conn_tray.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbl_status_conn_tray.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_status_conn_tray.ForeColor = System.Drawing.Color.White;
            this.lbl_status_conn_tray.Location = new System.Drawing.Point(0, 0);
            this.lbl_status_conn_tray.Name = "lbl_status_conn_tray";
            this.lbl_status_conn_tray.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lbl_status_conn_tray.Size = new System.Drawing.Size(133, 35);
            this.lbl_status_conn_tray.TabIndex = 23;
            this.lbl_status_conn_tray.Text = "NGẮT KẾT NỐI";
            this.lbl_status_conn_tray.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_status_conn_tray.Click += new System.EventHandler(this.Lbl_status_conn_tray_Click);
            // 
            // lbl_exit
            // 
            this.lbl_exit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_exit.Image = global::QuavoVia.Properties.Resources.exit_32_;
            this.lbl_exit.Location = new System.Drawing.Point(126, 320);
            this.lbl_exit.Name = "lbl_exit";
            this.lbl_exit.Size = new System.Drawing.Size(49, 37);
            this.lbl_exit.TabIndex = 24;
            this.lbl_exit.Click += new System.EventHandler(this.Lbl_exit_Click);
            // 
            // lbl_open_app
            // 
            this.lbl_open_app.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_open_app.Image = global::QuavoVia.Properties.Resources.open_app_32_;
            this.lbl_open_app.Location = new System.Drawing.Point(61, 320);
            this.lbl_open_app.Name = "lbl_open_app";
            this.lbl_open_app.Size = new System.Drawing.Size(49, 37);
            this.lbl_open_app.TabIndex = 25;
            this.lbl_open_app.Click += new System.EventHandler(this.Lbl_open_app_Click);
            // 
            // grv_recent_regions
            // 
            this.grv_recent_regions.AllowUserToAddRows = false;
            this.grv_recent_regions.AllowUserToDeleteRows = false;
            this.grv_recent_regions.AllowUserToResizeColumns = false;
            this.grv_recent_regions.AllowUserToResizeRows = false;
            this.grv_recent_regions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grv_recent_regions.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.grv_recent_regions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_recent_regions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grv_recent_regions.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_recent_regions.DefaultCellStyle = dataGridViewCellStyle2;
            this.grv_recent_regions.GridColor = System.Drawing.Color.AliceBlue;
            this.grv_recent_regions.Location = new System.Drawing.Point(22, 238);
            this.grv_recent_regions.MultiSelect = false;
            this.grv_recent_regions.Name = "grv_recent_regions";
            this.grv_recent_regions.ReadOnly = true;
            this.grv_recent_regions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grv_recent_regions.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grv_recent_regions.Size = new System.Drawing.Size(207, 79);
            this.grv_recent_regions.TabIndex = 26;
            this.grv_recent_regions.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_recent_regions_CellClick);
            this.grv_recent_regions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.Grv_recent_regions_CellFormatting);
            this.grv_recent_regions.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grv_recent_regions_CellPainting);
            // 
            // FrmTrayMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(235, 370);
            this.Controls.Add(this.grv_recent_regions);
            this.Controls.Add(this.lbl_open_app);
            this.Controls.Add(this.lbl_exit);
            this.Controls.Add(this.pn_status_connection);
            this.Controls.Add(this.lbl_connection_infors);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.grv_recent_rooms_joined);
            this.Controls.Add(this.lbl_close);
            this.Controls.Add(this.lbl_title_joined_rooms);
            this.Controls.Add(this.lbl_title_recents);
            this.Controls.Add(this.lbl_title_tray);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmTrayMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QUAVOVIA.net";
            this.Activated += new System.EventHandler(this.FrmTrayMenu_Activated);
            this.Deactivate += new System.EventHandler(this.FrmTrayMenu_Deactivate);
            this.Load += new System.EventHandler(this.FrmTrayMenu_Load);
            this.VisibleChanged += new System.EventHandler(this.FrmTrayMenu_VisibleChanged);
            this.Enter += new System.EventHandler(this.FrmTrayMenu_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTrayMenu_KeyDown);
            this.Leave += new System.EventHandler(this.FrmTrayMenu_Leave);
            this.MouseEnter += new System.EventHandler(this.FrmTrayMenu_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.FrmTrayMenu_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.grv_recent_rooms_joined)).EndInit();
            this.pn_status_connection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grv_recent_regions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_title_tray;
        private System.Windows.Forms.Label lbl_title_recents;
        private System.Windows.Forms.Label lbl_connection_infors;
        private System.Windows.Forms.Label lbl_title_joined_rooms;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.DataGridView grv_recent_rooms_joined;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pn_status_connection;
        private System.Windows.Forms.Label lbl_status_conn_tray;
        private System.Windows.Forms.Label lbl_exit;
        private System.Windows.Forms.Label lbl_open_app;
        private System.Windows.Forms.DataGridView grv_recent_regions;
    }
}
