namespace QuavoVia.UserControls
{
    partial class BoxDevicesOnRoom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.pn_action = new System.Windows.Forms.Panel();
            this.btn_refresh = new QuavoVia.Components.CustomButton();
            this.btn_back = new QuavoVia.Components.CustomButton();
            this.lbl_title_global = new System.Windows.Forms.Label();
            this.pn_search = new System.Windows.Forms.Panel();
            this.cbo_statuses = new QuavoVia.Components.CustomComboBox();
            this.txb_search = new QuavoVia.Components.CustomTextBox();
            this.pn_action.SuspendLayout();
            this.pn_search.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_action
            // 
            this.pn_action.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_action.Controls.Add(this.btn_refresh);
            this.pn_action.Controls.Add(this.btn_back);
            this.pn_action.Controls.Add(this.lbl_title_global);
            this.pn_action.Location = new System.Drawing.Point(12, 5);
            this.pn_action.Name = "pn_action";
            this.pn_action.Size = new System.Drawing.Size(640, 50);
            this.pn_action.TabIndex = 46;
            // 
            // btn_refresh
            // 
            this.btn_refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_refresh.BackColor = System.Drawing.Color.FromArgb(84, 184, 255);
            this.btn_refresh.BackgroundColor = System.Drawing.Color.FromArgb(84, 184, 255);
            this.btn_refresh.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_refresh.BorderRadius = 5;
            this.btn_refresh.BorderSize = 0;
            this.btn_refresh.FlatAppearance.BorderSize = 0;
            this.btn_refresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_refresh.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_refresh.ForeColor = System.Drawing.Color.White;
            this.btn_refresh.Location = new System.Drawing.Point(563, 6);
            this.btn_refresh.Name = "btn_refresh";
            this.btn_refresh.Size = new System.Drawing.Size(74, 34);
            this.btn_refresh.TabIndex = 20;
            this.btn_refresh.Text = "Refresh";
            this.btn_refresh.TextColor = System.Drawing.Color.White;
            this.btn_refresh.UseVisualStyleBackColor = false;
            this.btn_refresh.Click += new System.EventHandler(this.btn_refresh_Click);
            // 
            // btn_back
            // 
            this.btn_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_back.BackColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_back.BackgroundColor = System.Drawing.Color.FromArgb(30, 42, 75);
            this.btn_back.BorderColor = System.Drawing.Color.PaleVioletRed;
            this.btn_back.BorderRadius = 5;
            this.btn_back.BorderSize = 0;
            this.btn_back.FlatAppearance.BorderSize = 0;
            this.btn_back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_back.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_back.ForeColor = System.Drawing.Color.White;
            this.btn_back.Location = new System.Drawing.Point(483, 6);
            this.btn_back.Name = "btn_back";
            this.btn_back.Size = new System.Drawing.Size(74, 34);
            this.btn_back.TabIndex = 21;
            this.btn_back.Text = "Back";
            this.btn_back.TextColor = System.Drawing.Color.White;
            this.btn_back.UseVisualStyleBackColor = false;
            this.btn_back.Click += new System.EventHandler(this.btn_back_Click);
            // 
            // lbl_title_global
            // 
            this.lbl_title_global.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_title_global.Font = new System.Drawing.Font("Segoe UI", 17.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl_title_global.ForeColor = System.Drawing.Color.White;
            this.lbl_title_global.Location = new System.Drawing.Point(0, 12);
            this.lbl_title_global.Name = "lbl_title_global";
            this.lbl_title_global.Size = new System.Drawing.Size(477, 28);
            this.lbl_title_global.TabIndex = 17;
            this.lbl_title_global.Text = "Devices on LAN";
            // 
            // pn_search
            // 
            this.pn_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_search.Controls.Add(this.cbo_statuses);
            this.pn_search.Controls.Add(this.txb_search);
            this.pn_search.Location = new System.Drawing.Point(12, 58);
            this.pn_search.Name = "pn_search";
            this.pn_search.Size = new System.Drawing.Size(640, 32);
            this.pn_search.TabIndex = 48;
            // 
            // cbo_statuses
            // 
            this.cbo_statuses.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.cbo_statuses.BorderColor = System.Drawing.Color.MediumSlateBlue;
            this.cbo_statuses.BorderRadius = 0;
            this.cbo_statuses.BorderSize = 0;
            this.cbo_statuses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_statuses.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbo_statuses.ForeColor = System.Drawing.Color.DimGray;
            this.cbo_statuses.IconColor = System.Drawing.Color.White;
            this.cbo_statuses.IsEnable = true;
            this.cbo_statuses.ListBackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.cbo_statuses.ListTextColor = System.Drawing.Color.White;
            this.cbo_statuses.Location = new System.Drawing.Point(340, 0);
            this.cbo_statuses.MinimumSize = new System.Drawing.Size(95, 20);
            this.cbo_statuses.MyFont = new System.Drawing.Font("Segoe UI", 10F);
            this.cbo_statuses.Name = "cbo_statuses";
            this.cbo_statuses.SelectedTextColor = System.Drawing.Color.White;
            this.cbo_statuses.Size = new System.Drawing.Size(148, 27);
            this.cbo_statuses.TabIndex = 21;
            this.cbo_statuses.Texts = "";
            this.cbo_statuses.OnSelectedIndexChanged += new System.EventHandler(this.cbo_statuses_OnSelectedIndexChanged);
            // 
            // txb_search
            // 
            this.txb_search.AppendRightImage = null;
            this.txb_search.AppendRightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.BackColor = System.Drawing.Color.FromArgb(15, 39, 74);
            this.txb_search.BorderColor = System.Drawing.Color.FromArgb(150, 156, 170);
            this.txb_search.BorderFocusColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.txb_search.BorderRadius = 0;
            this.txb_search.BorderSize = 1;
            this.txb_search.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.ForeColor = System.Drawing.Color.FromArgb(196, 196, 206);
            this.txb_search.IsPasswordChar = false;
            this.txb_search.IsReadOnly = false;
            this.txb_search.LeftImage = global::QuavoVia.Properties.Resources.search_icon;
            this.txb_search.LeftImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.Location = new System.Drawing.Point(0, 0);
            this.txb_search.Margin = new System.Windows.Forms.Padding(4);
            this.txb_search.Multiline = false;
            this.txb_search.MyFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txb_search.Name = "txb_search";
            this.txb_search.Padding = new System.Windows.Forms.Padding(7);
            this.txb_search.RightImage = global::QuavoVia.Properties.Resources.icon_clear;
            this.txb_search.RightImageCursor = System.Windows.Forms.Cursors.Default;
            this.txb_search.Size = new System.Drawing.Size(333, 28);
            this.txb_search.SizeRightImage = new System.Drawing.Size(0, 0);
            this.txb_search.SpaceRightImage = null;
            this.txb_search.TabIndex = 20;
            this.txb_search.Texts = "";
            this.txb_search.UnderlinedStyle = true;
            this.txb_search.UseAppendRightImage = false;
            this.txb_search.UseLeftImage = true;
            this.txb_search.UseRightImage = false;
            this.txb_search.UseSpaceRightImage = false;
            this.txb_search.WithLefImage = 0;
            this.txb_search._TextChanged += new System.EventHandler(this.txb_search__TextChanged);
            this.txb_search._ClickRightImage += new System.EventHandler(this.txb_search__ClickRightImage);
            // 
            // BoxDevicesOnRoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(1, 14, 51);
            this.Controls.Add(this.pn_search);
            this.Controls.Add(this.pn_action);
            this.Name = "BoxDevicesOnRoom";
            this.Size = new System.Drawing.Size(655, 473);
            this.pn_action.ResumeLayout(false);
            this.pn_search.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView grv_devices;
        private System.Windows.Forms.Panel pn_action;
        private System.Windows.Forms.Label lbl_title_global;
        private QuavoVia.Components.CustomButton btn_refresh;
        private QuavoVia.Components.CustomButton btn_back;
        private System.Windows.Forms.Panel pn_search;
        private QuavoVia.Components.CustomComboBox cbo_statuses;
        private QuavoVia.Components.CustomTextBox txb_search;
    }
}
