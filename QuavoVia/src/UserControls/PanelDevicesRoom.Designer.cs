namespace QuavoVia.UserControls
{
    partial class PanelDevicesRoom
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grv_devices_online = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_refresh = new System.Windows.Forms.Label();
            this.lbl_infors = new System.Windows.Forms.Label();
            this.lbl_back_detail = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grv_devices_online)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grv_devices_online
            // 
            this.grv_devices_online.AllowUserToAddRows = false;
            this.grv_devices_online.AllowUserToDeleteRows = false;
            this.grv_devices_online.AllowUserToOrderColumns = true;
            this.grv_devices_online.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grv_devices_online.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            this.grv_devices_online.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.grv_devices_online.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_devices_online.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grv_devices_online.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grv_devices_online.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grv_devices_online.ColumnHeadersHeight = 33;
            this.grv_devices_online.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_devices_online.DefaultCellStyle = dataGridViewCellStyle2;
            this.grv_devices_online.GridColor = System.Drawing.SystemColors.Control;
            this.grv_devices_online.Location = new System.Drawing.Point(14, 83);
            this.grv_devices_online.Name = "grv_devices_online";
            this.grv_devices_online.ReadOnly = true;
            this.grv_devices_online.RowHeadersWidth = 51;
            this.grv_devices_online.Size = new System.Drawing.Size(633, 460);
            this.grv_devices_online.TabIndex = 17;
            this.grv_devices_online.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_users_online_in_CellClick);
            this.grv_devices_online.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.Grv_users_online_in_CellPainting);
            this.grv_devices_online.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Grv_devices_online_DataError);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lbl_refresh);
            this.panel1.Controls.Add(this.lbl_infors);
            this.panel1.Location = new System.Drawing.Point(14, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(633, 27);
            this.panel1.TabIndex = 18;
            // 
            // lbl_refresh
            // 
            this.lbl_refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_refresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_refresh.Image = global::QuavoVia.Properties.Resources.refresh;
            this.lbl_refresh.Location = new System.Drawing.Point(602, 0);
            this.lbl_refresh.Name = "lbl_refresh";
            this.lbl_refresh.Size = new System.Drawing.Size(31, 27);
            this.lbl_refresh.TabIndex = 63;
            this.lbl_refresh.Click += new System.EventHandler(this.Lbl_refresh_Click);
            // 
            // lbl_infors
            // 
            this.lbl_infors.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_infors.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_infors.Location = new System.Drawing.Point(0, 0);
            this.lbl_infors.Name = "lbl_infors";
            this.lbl_infors.Size = new System.Drawing.Size(488, 27);
            this.lbl_infors.TabIndex = 61;
            this.lbl_infors.Text = "Online devices on LAN:";
            this.lbl_infors.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lbl_back_detail
            // 
            this.lbl_back_detail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_back_detail.Image = global::QuavoVia.Properties.Resources.back_16;
            this.lbl_back_detail.Location = new System.Drawing.Point(12, 7);
            this.lbl_back_detail.Name = "lbl_back_detail";
            this.lbl_back_detail.Size = new System.Drawing.Size(28, 27);
            this.lbl_back_detail.TabIndex = 64;
            this.lbl_back_detail.Click += new System.EventHandler(this.Lbl_back_detail_Click);
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(14, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(162, 2);
            this.label5.TabIndex = 58;
            // 
            // PanelDevicesRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.lbl_back_detail);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grv_devices_online);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PanelDevicesRoom";
            this.Size = new System.Drawing.Size(661, 555);
            ((System.ComponentModel.ISupportInitialize)(this.grv_devices_online)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView grv_devices_online;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_infors;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbl_back_detail;
        private System.Windows.Forms.Label lbl_refresh;
    }
}
