namespace QuavoVia.UserControls
{
    partial class PanelConfirmConn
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pn_body = new System.Windows.Forms.Panel();
            this.pn_search = new System.Windows.Forms.Panel();
            this.cbo_protocol = new System.Windows.Forms.ComboBox();
            this.txb_search_server = new System.Windows.Forms.TextBox();
            this.grv_servers = new System.Windows.Forms.DataGridView();
            this.pn_top = new System.Windows.Forms.Panel();
            this.lbl_ping = new System.Windows.Forms.Label();
            this.lbl_reion_name = new System.Windows.Forms.Label();
            this.lbl_close = new System.Windows.Forms.Label();
            this.pn_body.SuspendLayout();
            this.pn_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grv_servers)).BeginInit();
            this.pn_top.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_body
            // 
            this.pn_body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_body.BackColor = System.Drawing.SystemColors.Control;
            this.pn_body.Controls.Add(this.pn_search);
            this.pn_body.Controls.Add(this.grv_servers);
            this.pn_body.Location = new System.Drawing.Point(2, 33);
            this.pn_body.Name = "pn_body";
            this.pn_body.Size = new System.Drawing.Size(341, 352);
            this.pn_body.TabIndex = 1;
            // 
            // pn_search
            // 
            this.pn_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_search.Controls.Add(this.cbo_protocol);
            this.pn_search.Controls.Add(this.txb_search_server);
            this.pn_search.Location = new System.Drawing.Point(2, 2);
            this.pn_search.Name = "pn_search";
            this.pn_search.Size = new System.Drawing.Size(341, 29);
            this.pn_search.TabIndex = 19;
            // 
            // cbo_protocol
            // 
            this.cbo_protocol.Dock = System.Windows.Forms.DockStyle.Right;
            this.cbo_protocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_protocol.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbo_protocol.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_protocol.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbo_protocol.FormattingEnabled = true;
            this.cbo_protocol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbo_protocol.Location = new System.Drawing.Point(205, 0);
            this.cbo_protocol.Margin = new System.Windows.Forms.Padding(0);
            this.cbo_protocol.Name = "cbo_protocol";
            this.cbo_protocol.Size = new System.Drawing.Size(136, 27);
            this.cbo_protocol.TabIndex = 44;
            this.cbo_protocol.SelectionChangeCommitted += new System.EventHandler(this.Cbo_protocol_SelectionChangeCommitted);
            // 
            // txb_search_server
            // 
            this.txb_search_server.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txb_search_server.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txb_search_server.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txb_search_server.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txb_search_server.Location = new System.Drawing.Point(0, 0);
            this.txb_search_server.Margin = new System.Windows.Forms.Padding(2);
            this.txb_search_server.Name = "txb_search_server";
            this.txb_search_server.Size = new System.Drawing.Size(203, 26);
            this.txb_search_server.TabIndex = 40;
            this.txb_search_server.TextChanged += new System.EventHandler(this.Txb_search_server_TextChanged);
            this.txb_search_server.GotFocus += new System.EventHandler(this.FocusTxbSearch);
            this.txb_search_server.LostFocus += new System.EventHandler(this.LostForcusTxtSearch);
            // 
            // grv_servers
            // 
            this.grv_servers.AllowUserToAddRows = false;
            this.grv_servers.AllowUserToDeleteRows = false;
            this.grv_servers.AllowUserToOrderColumns = true;
            this.grv_servers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grv_servers.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllHeaders;
            this.grv_servers.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.grv_servers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grv_servers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grv_servers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grv_servers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grv_servers.ColumnHeadersHeight = 33;
            this.grv_servers.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grv_servers.DefaultCellStyle = dataGridViewCellStyle2;
            this.grv_servers.GridColor = System.Drawing.SystemColors.Control;
            this.grv_servers.Location = new System.Drawing.Point(0, 31);
            this.grv_servers.Name = "grv_servers";
            this.grv_servers.ReadOnly = true;
            this.grv_servers.RowHeadersWidth = 51;
            this.grv_servers.Size = new System.Drawing.Size(341, 321);
            this.grv_servers.TabIndex = 18;
            this.grv_servers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grv_servers_CellClick);
            // 
            // pn_top
            // 
            this.pn_top.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_top.Controls.Add(this.lbl_ping);
            this.pn_top.Controls.Add(this.lbl_reion_name);
            this.pn_top.Controls.Add(this.lbl_close);
            this.pn_top.Location = new System.Drawing.Point(0, 0);
            this.pn_top.Name = "pn_top";
            this.pn_top.Size = new System.Drawing.Size(345, 33);
            this.pn_top.TabIndex = 5;
            // 
            // lbl_ping
            // 
            this.lbl_ping.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_ping.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_ping.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ping.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_ping.Image = global::QuavoVia.Properties.Resources.refresh_white;
            this.lbl_ping.Location = new System.Drawing.Point(251, 0);
            this.lbl_ping.Name = "lbl_ping";
            this.lbl_ping.Size = new System.Drawing.Size(47, 33);
            this.lbl_ping.TabIndex = 6;
            this.lbl_ping.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_ping.Click += new System.EventHandler(this.Lbl_ping_Click);
            this.lbl_ping.MouseHover += new System.EventHandler(this.Lbl_ping_MouseHover);
            // 
            // lbl_reion_name
            // 
            this.lbl_reion_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_reion_name.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_reion_name.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_reion_name.Location = new System.Drawing.Point(0, 0);
            this.lbl_reion_name.Name = "lbl_reion_name";
            this.lbl_reion_name.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lbl_reion_name.Size = new System.Drawing.Size(242, 33);
            this.lbl_reion_name.TabIndex = 5;
            this.lbl_reion_name.Text = "Region Name";
            this.lbl_reion_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_close
            // 
            this.lbl_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_close.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_close.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbl_close.Image = global::QuavoVia.Properties.Resources.close_white;
            this.lbl_close.Location = new System.Drawing.Point(298, 0);
            this.lbl_close.Name = "lbl_close";
            this.lbl_close.Size = new System.Drawing.Size(47, 33);
            this.lbl_close.TabIndex = 3;
            this.lbl_close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_close.Click += new System.EventHandler(this.Lbl_close_Click);
            // 
            // PanelConfirmConn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.Controls.Add(this.pn_top);
            this.Controls.Add(this.pn_body);
            this.Name = "PanelConfirmConn";
            this.Size = new System.Drawing.Size(345, 387);
            this.Load += new System.EventHandler(this.PanelConfirmConn_Load);
            this.pn_body.ResumeLayout(false);
            this.pn_search.ResumeLayout(false);
            this.pn_search.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grv_servers)).EndInit();
            this.pn_top.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pn_body;
        private System.Windows.Forms.Panel pn_search;
        private System.Windows.Forms.ComboBox cbo_protocol;
        private System.Windows.Forms.TextBox txb_search_server;
        private System.Windows.Forms.DataGridView grv_servers;
        private System.Windows.Forms.Panel pn_top;
        private System.Windows.Forms.Label lbl_close;
        private System.Windows.Forms.Label lbl_reion_name;
        private System.Windows.Forms.Label lbl_ping;
    }
}
