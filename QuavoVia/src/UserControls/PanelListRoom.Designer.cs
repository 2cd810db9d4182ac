namespace QuavoVia.UserControls
{
    partial class PanelListRoom
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btn_goto_create_lan;
        private System.Windows.Forms.DataGridView grv_rooms;
        private System.Windows.Forms.Panel pn_auto_server;
        private System.Windows.Forms.Panel pn_top;
        private System.Windows.Forms.TextBox txb_search_room;
        private System.Windows.Forms.Label lbl_refresh;
        private System.Windows.Forms.Button btn_join_lan;
        private System.Windows.Forms.ComboBox cbo_statuses;
        private System.Windows.Forms.CheckBox ckb_autorefresh;
        private System.Windows.Forms.Label lbl_autorefresh;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grv_rooms = new System.Windows.Forms.DataGridView();
            this.btn_goto_create_lan = new System.Windows.Forms.Button();
            this.pn_auto_server = new System.Windows.Forms.Panel();
            this.lbl_autorefresh = new System.Windows.Forms.Label();
            this.ckb_autorefresh = new System.Windows.Forms.CheckBox();
            this.btn_join_lan = new System.Windows.Forms.Button();
            this.pn_top = new System.Windows.Forms.Panel();
            this.cbo_statuses = new System.Windows.Forms.ComboBox();
            this.lbl_refresh = new System.Windows.Forms.Label();
            this.txb_search_room = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.grv_rooms)).BeginInit();
            this.pn_auto_server.SuspendLayout();
            this.pn_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // grv_rooms
            // 
            this.grv_rooms.AllowUserToAddRows = false;
            this.grv_rooms.AllowUserToDeleteRows = false;
            this.grv_rooms.AllowUserToOrderColumns = true;
            this.grv_rooms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grv_rooms.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            this.grv_rooms.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.grv_rooms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_rooms.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grv_rooms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grv_rooms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grv_rooms.ColumnHeadersHeight = 33;
            this.grv_rooms.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_rooms.DefaultCellStyle = dataGridViewCellStyle2;
            this.grv_rooms.GridColor = System.Drawing.SystemColors.Control;
            this.grv_rooms.Location = new System.Drawing.Point(15, 47);
            this.grv_rooms.Name = "grv_rooms";
            this.grv_rooms.ReadOnly = true;
            this.grv_rooms.RowHeadersWidth = 51;
            this.grv_rooms.Size = new System.Drawing.Size(633, 446);
            this.grv_rooms.TabIndex = 17;
            this.grv_rooms.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_rooms_CellClick);
            this.grv_rooms.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_rooms_CellMouseEnter);
            this.grv_rooms.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_rooms_CellMouseLeave);
            this.grv_rooms.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grv_rooms_CellPainting);
            this.grv_rooms.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grv_rooms_DataError);
            // 
            // btn_goto_create_lan
            // 
            this.btn_goto_create_lan.BackColor = System.Drawing.Color.SteelBlue;
            this.btn_goto_create_lan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_goto_create_lan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_goto_create_lan.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_goto_create_lan.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_goto_create_lan.Location = new System.Drawing.Point(0, 0);
            this.btn_goto_create_lan.Margin = new System.Windows.Forms.Padding(2);
            this.btn_goto_create_lan.Name = "btn_goto_create_lan";
            this.btn_goto_create_lan.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_goto_create_lan.Size = new System.Drawing.Size(110, 33);
            this.btn_goto_create_lan.TabIndex = 15;
            this.btn_goto_create_lan.Text = "Create LAN";
            this.btn_goto_create_lan.UseVisualStyleBackColor = false;
            this.btn_goto_create_lan.Click += new System.EventHandler(this.Btn_goto_create_lan_Click);
            // 
            // pn_auto_server
            // 
            this.pn_auto_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_auto_server.Controls.Add(this.lbl_autorefresh);
            this.pn_auto_server.Controls.Add(this.ckb_autorefresh);
            this.pn_auto_server.Controls.Add(this.btn_join_lan);
            this.pn_auto_server.Controls.Add(this.btn_goto_create_lan);
            this.pn_auto_server.Location = new System.Drawing.Point(15, 499);
            this.pn_auto_server.Name = "pn_auto_server";
            this.pn_auto_server.Size = new System.Drawing.Size(633, 33);
            this.pn_auto_server.TabIndex = 33;
            // 
            // lbl_autorefresh
            // 
            this.lbl_autorefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_autorefresh.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_autorefresh.Location = new System.Drawing.Point(370, 0);
            this.lbl_autorefresh.Name = "lbl_autorefresh";
            this.lbl_autorefresh.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lbl_autorefresh.Size = new System.Drawing.Size(239, 33);
            this.lbl_autorefresh.TabIndex = 37;
            this.lbl_autorefresh.Text = "Tự động làm mới danh sách LANs";
            this.lbl_autorefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_autorefresh.Click += new System.EventHandler(this.Lbl_autorefresh_Click);
            // 
            // ckb_autorefresh
            // 
            this.ckb_autorefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ckb_autorefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.ckb_autorefresh.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckb_autorefresh.Location = new System.Drawing.Point(609, 0);
            this.ckb_autorefresh.Name = "ckb_autorefresh";
            this.ckb_autorefresh.Size = new System.Drawing.Size(24, 33);
            this.ckb_autorefresh.TabIndex = 36;
            this.ckb_autorefresh.UseVisualStyleBackColor = true;
            this.ckb_autorefresh.CheckedChanged += new System.EventHandler(this.Ckb_autorefresh_CheckedChanged);
            // 
            // btn_join_lan
            // 
            this.btn_join_lan.BackColor = System.Drawing.Color.DodgerBlue;
            this.btn_join_lan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_join_lan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_join_lan.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_join_lan.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_join_lan.Location = new System.Drawing.Point(119, 0);
            this.btn_join_lan.Margin = new System.Windows.Forms.Padding(2);
            this.btn_join_lan.Name = "btn_join_lan";
            this.btn_join_lan.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn_join_lan.Size = new System.Drawing.Size(110, 33);
            this.btn_join_lan.TabIndex = 35;
            this.btn_join_lan.Text = "Join LAN";
            this.btn_join_lan.UseVisualStyleBackColor = false;
            this.btn_join_lan.Click += new System.EventHandler(this.Btn_join_lan_Click);
            // 
            // pn_top
            // 
            this.pn_top.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_top.Controls.Add(this.cbo_statuses);
            this.pn_top.Controls.Add(this.lbl_refresh);
            this.pn_top.Controls.Add(this.txb_search_room);
            this.pn_top.Location = new System.Drawing.Point(15, 4);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(633, 30);
            this.pn_top.TabIndex = 32;
            // 
            // cbo_statuses
            // 
            this.cbo_statuses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_statuses.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbo_statuses.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_statuses.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbo_statuses.FormattingEnabled = true;
            this.cbo_statuses.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbo_statuses.Location = new System.Drawing.Point(339, 1);
            this.cbo_statuses.Margin = new System.Windows.Forms.Padding(0);
            this.cbo_statuses.Name = "cbo_statuses";
            this.cbo_statuses.Size = new System.Drawing.Size(211, 27);
            this.cbo_statuses.TabIndex = 65;
            this.cbo_statuses.SelectionChangeCommitted += new System.EventHandler(this.Cbo_statuses_SelectionChangeCommitted);
            // 
            // lbl_refresh
            // 
            this.lbl_refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_refresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_refresh.Image = global::QuavoVia.Properties.Resources.refresh;
            this.lbl_refresh.Location = new System.Drawing.Point(602, 0);
            this.lbl_refresh.Name = "lbl_refresh";
            this.lbl_refresh.Size = new System.Drawing.Size(31, 30);
            this.lbl_refresh.TabIndex = 64;
            this.lbl_refresh.Click += new System.EventHandler(this.Lbl_refresh_Click);
            // 
            // txb_search_room
            // 
            this.txb_search_room.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_search_room.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txb_search_room.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_search_room.Location = new System.Drawing.Point(0, 1);
            this.txb_search_room.Margin = new System.Windows.Forms.Padding(2);
            this.txb_search_room.Name = "txb_search_room";
            this.txb_search_room.Size = new System.Drawing.Size(337, 26);
            this.txb_search_room.TabIndex = 37;
            this.txb_search_room.TextChanged += new System.EventHandler(this.Txb_search_room_TextChanged);
            this.txb_search_room.GotFocus += new System.EventHandler(this.FocusTxbSearch);
            this.txb_search_room.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txb_search_location_KeyDown);
            this.txb_search_room.LostFocus += new System.EventHandler(this.LostForcusTxtSearch);
            // 
            // PanelListRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.pn_top);
            this.Controls.Add(this.grv_rooms);
            this.Controls.Add(this.pn_auto_server);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PanelListRoom";
            this.Size = new System.Drawing.Size(661, 555);
            ((System.ComponentModel.ISupportInitialize)(this.grv_rooms)).EndInit();
            this.pn_auto_server.ResumeLayout(false);
            this.pn_top.ResumeLayout(false);
            this.pn_top.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
